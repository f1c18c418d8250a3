/*
 * Holds the look of a list view footer: paging-button style, border style and color, back color,
 * font, height, button and label fore colors, and whether a paging summary and a select-all button
 * are shown. Most setters save the old value, store the new one and pass both to NotifyParent from
 * PropertyBase, so an owning control can react. IsShowSelectAllButton and ButtonOY only store
 * their value and make no NotifyParent call.
 */
using System.Drawing;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.ListView
{
    /// <summary>
    /// 表尾样式
    /// </summary>
    public class FooterStyle : PropertyBase
    {
        /// <summary>
        /// Defaults: large arrow paging buttons, a solid light-gray border, a white background and
        /// 45 pixels of height.
        /// </summary>
        private PageButtonStyle m_pageButtonStyle = PageButtonStyle.ArrowLarger;
        private BorderStyle m_borderSytle = BorderStyle.Solid;
        private Color m_borderColor = Color.FromArgb(200, 200, 200);
        
        private Color m_backColor = Color.White;
        /// <summary>
        /// Each FooterStyle creates its own Font instance as the default.
        /// </summary>
        private Font m_font = new Font("宋体", 9);
        private int m_height = 45;

        /// <summary>
        /// Button and label text start in the system ControlText color.
        /// </summary>
        private Color m_buttonForeColor = SystemColors.ControlText;
        private Color m_lableForeColor = SystemColors.ControlText;

        private bool m_isShowPageSummary = false;
        private bool m_isShowSelectAllButton = false;

        private int m_buttonOY = 0;

        public FooterStyle() {
        }

        #region 属性
        /// <summary>
        /// 分页按钮样式：点击“上一页、下一页”按钮样式
        /// </summary>
        public PageButtonStyle PageButtonStyle {
            get { return m_pageButtonStyle; }
            // The old value is captured before the assignment so NotifyParent gets both values.
            // NotifyParent runs on every set, even when the value is unchanged.
            set { PageButtonStyle oldV = m_pageButtonStyle; m_pageButtonStyle = value; NotifyParent(oldV, value); }
        }

        /// <summary>
        /// 边框样式
        /// </summary>
        public BorderStyle BorderSytle {
            get { return m_borderSytle; }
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
            // The Font object is stored by reference, not copied, and the previous one is passed
            // to NotifyParent.
            set { Font oldV = m_font; m_font = value; NotifyParent(oldV, value); }
        }

        /// <summary>
        /// 头高度
        /// </summary>
        public int Height {
            get { return m_height; }
            // Any int is accepted here, including 0 or negative values; there is no range check.
            set { int oldV = m_height; m_height = value; NotifyParent(oldV, value); }
        }

        /// <summary>
        /// 按钮前景色
        /// </summary>
        public Color ButtonForeColor {
            get { return m_buttonForeColor; }
            set { Color oldV = m_buttonForeColor; m_buttonForeColor = value; NotifyParent(oldV, value); }
        }

        /// <summary>
        /// 标签的前景色
        /// </summary>
        public Color LableForeColor {
            get { return m_lableForeColor; }
            set { Color oldV = m_lableForeColor; m_lableForeColor = value; NotifyParent(oldV, value); }
        }

        /// <summary>
        /// 是否显示翻页的信息
        /// </summary>
        public bool IsShowPageSummary {
            get { return m_isShowPageSummary; }
            // Changing whether the page summary is shown notifies the parent like the other
            // appearance setters do.
            set { bool oldV = m_isShowPageSummary; m_isShowPageSummary = value; NotifyParent(oldV, value); }
        }

        /// <summary>
        /// 是否显示全选按钮
        /// </summary>
        public bool IsShowSelectAllButton {
            get { return m_isShowSelectAllButton; }
            set { m_isShowSelectAllButton = value; }
        }
        /// <summary>
        /// 按钮横向偏移
        /// </summary>
        public int ButtonOY {
            get { return m_buttonOY; }
            // Stored as given, with no range check.
            set { m_buttonOY = value; }
        }
        #endregion
    }
}
