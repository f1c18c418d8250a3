/*
 * Describes one label sheet for the designer: its size in pixels, how many labels sit on a page in
 * rows and columns with their gaps, a background and the list of element configs, all saved with
 * the label. Width and Height are the stored sizes, while mmWidth and mmHeight are JSON-ignored
 * views that convert through PixelScale. Field defaults use DesignerEnvironment.PixelScale when
 * the object is built, giving a 60 by 40 mm sheet, and deserialization then overwrites them with
 * the saved pixel values and scale.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 标签纸（画布）数据：尺寸、背景、每页排列及其上的元素，随标签一起保存
    /// </summary>
    [Serializable]
    public class PaperData
    {
        /// <summary>
        /// 保存时1毫米对应的像素数，打印时按它换算
        /// </summary>
        private int m_pixelScale = DesignerEnvironment.PixelScale;

        /// <summary>
        /// 保存时1毫米对应的像素数
        /// </summary>
        public int PixelScale
        {
            // The scale the pixel sizes were saved at; changing it leaves Width and Height as they
            // are but changes the millimetres read back from them.
            get { return m_pixelScale; }
            set { m_pixelScale = value; }
        }

        /// <summary>
        /// 宽度（像素），默认60毫米
        /// </summary>
        private int m_width = 60 * DesignerEnvironment.PixelScale;

        /// <summary>
        /// 宽度（像素）
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        /// <summary>
        /// 高度（像素），默认40毫米
        /// </summary>
        private int m_height = 40 * DesignerEnvironment.PixelScale;

        /// <summary>
        /// 高度（像素）
        /// </summary>
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// 宽度（毫米），由像素换算，不单独保存
        /// </summary>
        [JsonIgnore]
        public int mmWidth
        {
            // Integer division drops the remainder, so a Width of 485 at a scale of 8 reads as 60
            // mm.
            get { return m_width / m_pixelScale; }
            // Multiplies by the scale held at the moment of the set, so PixelScale must already be
            // final before millimetres are written.
            set { m_width = value * m_pixelScale; }
        }

        /// <summary>
        /// 高度（毫米），由像素换算，不单独保存
        /// </summary>
        [JsonIgnore]
        public int mmHeight
        {
            get { return m_height / m_pixelScale; }
            set { m_height = value * m_pixelScale; }
        }

        /// <summary>
        /// 每页行数
        /// </summary>
        private int m_pageRowCount = 1;

        /// <summary>
        /// 每页行数
        /// </summary>
        public int PageRowCount
        {
            // Defaults to one row and one column, a single label per page, while both spans
            // default to 0.
            get { return m_pageRowCount; }
            set { m_pageRowCount = value; }
        }

        /// <summary>
        /// 行距
        /// </summary>
        private int m_pageRowSpan;

        /// <summary>
        /// 行距
        /// </summary>
        public int PageRowSpan
        {
            get { return m_pageRowSpan; }
            set { m_pageRowSpan = value; }
        }

        /// <summary>
        /// 每行标签数
        /// </summary>
        private int m_pageColCount = 1;

        /// <summary>
        /// 每行标签数
        /// </summary>
        public int PageColCount
        {
            get { return m_pageColCount; }
            set { m_pageColCount = value; }
        }

        /// <summary>
        /// 列距
        /// </summary>
        private int m_pageColSpan;

        /// <summary>
        /// 列距
        /// </summary>
        public int PageColSpan
        {
            get { return m_pageColSpan; }
            set { m_pageColSpan = value; }
        }

        /// <summary>
        /// 背景
        /// </summary>
        private BackgroundData m_background = new BackgroundData();

        /// <summary>
        /// 背景
        /// </summary>
        public BackgroundData Background
        {
            get { return m_background; }
            set { m_background = value; }
        }

        /// <summary>
        /// 元素列表
        /// </summary>
        private List<DesignerElementConfig> m_elementList = new List<DesignerElementConfig>();

        /// <summary>
        /// 元素列表
        /// </summary>
        public List<DesignerElementConfig> ElementList
        {
            // Returns the live list, so callers that add or remove elements change what gets saved
            // with the label.
            get { return m_elementList; }
            set { m_elementList = value; }
        }
    }
}
