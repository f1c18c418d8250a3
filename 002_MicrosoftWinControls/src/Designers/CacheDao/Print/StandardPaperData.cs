/*
 * Holds one standard paper size as StandardPaperDao maps it from the ModuleCode, PaperId,
 * PaperName, Width, Height and Description columns, plus a Checked flag and a Summary line for
 * display.
 */
using System;
using Microsoft.WinControls.Designers.CacheDao.Label;

namespace Microsoft.WinControls.Designers.CacheDao.Print
{
    /// <summary>
    /// 标准纸张数据
    /// </summary>
    [Serializable]
    public class StandardPaperData
    {
        public StandardPaperData()
        {
        }
        private long m_paperId;
        /// <summary>
        /// 纸张Id
        /// </summary>
        public long PaperId
        {
            get { return m_paperId; }
            set { m_paperId = value; }
        }
        private string m_paperName;
        /// <summary>
        /// 纸张名称
        /// </summary>
        public string PaperName
        {
            get { return m_paperName; }
            set { m_paperName = value; }
        }
        private int m_width;
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
        private int m_height;
        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        /// <summary>
        /// 标准纸张概要
        /// </summary>
        public string Summary
        {
            get {
                // Example: name A4, width 210 and height 297 give "A4 210mm×297mm ", ending with a
                // space.
                string result = string.Format("{0} {1}mm×{2}mm ",
                       PaperName, Width, Height);
                return result;
            }
        }
        private string m_description;
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }
        /// <summary>
        /// Checked is a text flag, "0" by default, and it is not among the columns StandardPaperDao
        /// maps.
        /// </summary>
        private string m_checked = "0";
        /// <summary>
        /// 是否选中(0-未选/1-已选。

        /// </summary>
        public string Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        private string m_moduleCode="";
        public string ModuleCode
        {
            get { return m_moduleCode; }
            set { m_moduleCode = value; }
        }
    }
}
