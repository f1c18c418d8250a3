/*
 * Holds one print setup as stored by PrintSetupDao: an Id and name plus a nested paper setup and
 * label setup, each a serializable class. PrintSetupDao flattens the nested objects into Paper_*
 * and Label_* columns and rebuilds them through its collapse mappings. LabelData is filled
 * afterwards from LabelDao rather than from columns. Summary joins the paper and label settings
 * into one display line.
 */
using System;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;

namespace Microsoft.WinControls.Designers.CacheDao.Print
{
    /// <summary>
    /// 打印配置数据
    /// </summary>
    [Serializable]
    public class PrintSetupData: AppBaseData
    {
        public PrintSetupData()
        {
        }
        private long m_setupId ;
        /// <summary>
        /// 配置Id
        /// </summary>
        public long SetupId
        {
            get { return m_setupId; }
            set { m_setupId = value; }
        }
        private string m_setupName;
        /// <summary>
        /// 配置名称
        /// </summary>
        public string SetupName
        {
            get { return m_setupName; }
            set { m_setupName = value; }
        }
        /// <summary>
        /// A default instance is created here so CreateSetupRow and Summary can read paper fields
        /// without a null check.
        /// </summary>
        private PrintPaperSetupData m_paperSetupData = new PrintPaperSetupData();
        /// <summary>
        /// 纸张配置数据
        /// </summary>
        public PrintPaperSetupData PaperSetupData
        {
            get { return m_paperSetupData; }
            set { m_paperSetupData = value; }
        }
        /// <summary>
        /// A default instance is created here so the Label_* columns can be written even when no
        /// label has been chosen.
        /// </summary>
        private PrintLabelSetupData m_labelSetupData = new PrintLabelSetupData();
        /// <summary>
        /// 标签配置数据
        /// </summary>
        public PrintLabelSetupData LabelSetupData
        {
            get { return m_labelSetupData; }
            set { m_labelSetupData = value; }
        }
        /// <summary>
        /// 配置概要
        /// </summary>
        public string Summary
        {
            get {
                // Example: width 100, height 50, vertical, all margins 5 give "100mm*50mm  纵向
                // 上-5mm  下-5mm  左-5mm  右-5mm" as the paper part.
                decimal width = PaperSetupData.Width;
                decimal height = PaperSetupData.Height;
                // Only the exact string "vertical" shows as 纵向; any other value, including null,
                // shows as 横向.
                string direction = PaperSetupData.Direction == "vertical" ? "纵向" : "横向";
                string margin = string.Format("上-{0}mm  下-{1}mm  左-{2}mm  右-{3}mm",
                        PaperSetupData.Margin.Top,
                        PaperSetupData.Margin.Bottom,
                        PaperSetupData.Margin.Left,
                        PaperSetupData.Margin.Right);
                string paper = string.Format("{0}mm*{1}mm  {2} {3}", width, height, direction, margin);
                // The label part stays 未设置 until LabelData is attached, which
                // PrintSetupDao.AttachLabelInfo does after a select.
                string label = "未设置";
                if (LabelSetupData != null && LabelSetupData.LabelData != null)
                {
                    PrintLabelSetupData item = LabelSetupData;
                    // RowCount is shown as rows per page and ColCount as labels per row, followed
                    // by the row and column spacing in mm.
                    label = string.Format("{0}  每页{1}行 每行{2}个标签 行间隔{3}mm 列间隔{4}mm",
                            item.LabelData.LabelName,
                            item.RowCount, item.ColCount, item.RowSpace, item.ColSpace);
                }
                string result = string.Format("纸张：{0}   标签：{1}", paper, label);
                return result;
            }
        }   
    }
    /// <summary>
    /// 纸张配置数据
    /// </summary>
    [Serializable]
    public class PrintPaperSetupData
    {
        public PrintPaperSetupData()
        { 
        }
        private decimal m_width;
        /// <summary>
        /// 纸张宽度
        /// </summary>
        public decimal Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
        private decimal m_height;
        /// <summary>
        /// 纸张高度
        /// </summary>
        public decimal Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        private MarginData m_margin = new MarginData();
        /// <summary>
        /// 边距
        /// </summary>
        public MarginData Margin
        {
            get { return m_margin; }
            set { m_margin = value; }
        }
        /// <summary>
        /// Defaults to "vertical", the one value Summary shows as 纵向.
        /// </summary>
        private string m_direction = "vertical";
        /// <summary>
        /// 方向
        /// </summary>
        public string Direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }
    }
    /// <summary>
    /// 标签配置数据
    /// </summary>
    [Serializable]
    public class PrintLabelSetupData
    {
        public PrintLabelSetupData()
        { 
        }
        /// <summary>
        /// LabelId is the stored key; LabelData below has no column and is filled by
        /// PrintSetupDao.AttachLabelInfo from LabelDao using this Id.
        /// </summary>
        private long m_labelId ;
        /// <summary>
        /// 标签Id
        /// </summary>
        public long LabelId
        {
            get { return m_labelId; }
            set { m_labelId = value; }
        }
        /// <summary>
        /// 标签数据。
        /// </summary>
        private LabelData m_labelData;
        /// <summary>
        /// 标签数据。
        /// </summary>
        public LabelData LabelData
        {
            get { return m_labelData; }
            set { m_labelData = value; }
        }
        /// <summary>
        /// Row and column counts both default to 1, so a new setup lays out a single label per
        /// page.
        /// </summary>
        private int m_rowCount = 1;
        /// <summary>
        /// 行数
        /// </summary>
        public int RowCount
        {
            get { return m_rowCount; }
            set { m_rowCount = value; }
        }
        private int m_rowSpace;
        /// <summary>
        /// 行间距
        /// </summary>
        public int RowSpace
        {
            get { return m_rowSpace; }
            set { m_rowSpace = value; }
        }
        private int m_colCount = 1;
        /// <summary>
        /// 列数
        /// </summary>
        public int ColCount
        {
            get { return m_colCount; }
            set { m_colCount = value; }
        }
        private int m_colSpace;
        /// <summary>
        /// 列间距
        /// </summary>
        public int ColSpace
        {
            get { return m_colSpace; }
            set { m_colSpace = value; }
        }
        private decimal m_offsetX = 0;
        /// <summary>
        /// 横向偏移量
        /// </summary>
        public decimal OffsetX
        {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }
        private decimal m_offsetY = 0;
        /// <summary>
        ///纵向偏移量
        /// </summary>
        public decimal OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }
        /// <summary>
        /// Stored in the Label_ReverseAngle column by PrintSetupDao.
        /// </summary>
        private int m_reverseAngle;
        /// <summary>
        /// 反转角度。
        /// </summary>
        public int ReverseAngle
        {
            get { return m_reverseAngle; }
            set { m_reverseAngle = value; }
        }
        private int m_applyBarCodeFormat = 16;
        /// <summary>
        /// 条码应用格式。
        /// </summary>
        public int ApplyBarCodeFormat
        {
            get { return m_applyBarCodeFormat; }
            set { m_applyBarCodeFormat = value; }
        }
    }
}
