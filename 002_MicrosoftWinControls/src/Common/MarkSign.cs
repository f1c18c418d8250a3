/*
 * Holds the settings that IconProvider.GetMarkIcon reads to draw a mark: its type, pixel size and
 * fill color. It also holds X and Y offset values that default to 14 and 3.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 标记
    /// </summary>
    public class MarkSign
    {
        private MarkSignType m_type;

        /// <summary>
        /// 类型
        /// </summary>
        public MarkSignType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Defaults to 9x9. GetMarkIcon creates a bitmap of exactly this size, so both dimensions
        /// must be positive.
        /// </summary>
        private Size m_size = new Size(9, 9);
        /// <summary>
        /// 大小
        /// </summary>
        public System.Drawing.Size Size
        {
            get { return m_size; }
            set { m_size = value; }
        }
        /// <summary>
        /// The default is an opaque near-black; the dot fill uses this color as it is, alpha
        /// included.
        /// </summary>
        private Color m_fillColor = Color.FromArgb(10, 10, 10);
        /// <summary>
        /// 填充色
        /// </summary>
        public Color FillColor
        {
            get { return m_fillColor; }
            set { m_fillColor = value; }
        }

        private int m_offstX = 14;
        /// <summary>
        /// 横坐标偏移量
        /// </summary>
        public int OffstX
        {
            get { return m_offstX; }
            set { m_offstX = value; }
        }
        private int m_offstY = 3;
        /// <summary>
        /// 纵坐标偏移量
        /// </summary>
        public int OffstY
        {
            get { return m_offstY; }
            set { m_offstY = value; }
        }
    }
}
