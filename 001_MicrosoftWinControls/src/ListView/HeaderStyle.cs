/*
 * Holds the look of a list view header: border style, color and offset, fore and back colors,
 * font, text alignment and height. The setters for BorderSytle, BorderColor, BackColor, Font and
 * Height pass the old and new value to NotifyParent from PropertyBase. BorderOffsetY, ForeColor
 * and Align only store the value.
 */
using System.Drawing;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.ListView
{
    /// <summary>
    /// 列表头样式
    /// </summary>
    public class HeaderStyle : PropertyBase
    {
        private BorderStyle m_borderSytle = BorderStyle.Solid;
        private Color m_borderColor = Color.FromArgb(200, 200, 200);
        private int m_borderOffsetY = 0;

        private Color m_foreColor = Color.White;
        private Color m_backColor = Color.White;
        private Font m_font = new Font("宋体", 9);
        /// <summary>
        /// Near alignment by default, which is the leading edge of the text direction.
        /// </summary>
        private StringAlignment m_align = StringAlignment.Near;
        /// <summary>
        /// Header height defaults to 40 pixels; any int is accepted by the setter.
        /// </summary>
        private int m_height = 40;

        public HeaderStyle() {
        }

        #region 属性
        /// <summary>
        /// 边框样式
        /// </summary>
        public BorderStyle BorderSytle {
            get { return m_borderSytle; }
            // NotifyParent runs on every set, even when the new value equals the old one.
            set { BorderStyle oldV = m_borderSytle; m_borderSytle = value; NotifyParent(oldV, value); }
        }
        
        /// <summary>
        /// 边颜色
        /// </summary>
        public Color BorderColor {
            get { return m_borderColor; }
            set { Color oldV = m_borderColor; m_borderColor = value; NotifyParent(oldV, value); }
        }

        /// <summary>
        /// 边横坐标偏移
        /// </summary>
        public int BorderOffsetY {
            get { return m_borderOffsetY; }
            set { m_borderOffsetY = value; }
        }
        
        /// <summary>
        /// 前景色
        /// </summary>
        public Color ForeColor {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackColor {
            get { return m_backColor; }
            set { Color oldV = m_backColor; m_backColor = value; NotifyParent(oldV, value); }
        }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font {
            get { return m_font; }
            // The Font object is kept by reference, and the previous one is passed to
            // NotifyParent.
            set { Font oldV = m_font; m_font = value; NotifyParent(oldV, value); }
        }

        /// <summary>
        /// 字体对其方向
        /// </summary>
        public StringAlignment Align {
            get { return m_align; }
            set { m_align = value; }
        }
           
        /// <summary>
        /// 头高度
        /// </summary>
        public int Height {
            get { return m_height; }
            set { int oldV = m_height; m_height = value; NotifyParent(oldV, value); }
        }
        #endregion  
    }
}
