/*
 * Stores the visual settings for group items: where the corners are rounded and how far, plus
 * border, text and background colors for the normal, selected and mouse-over states, and a
 * selected font. Its property names match the ones Group reads from a GroupConfig's item style.
 * Each property only reads or writes its backing field, with no validation and no change
 * notification.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.GroupSelect
{
    public class GroupItemBinder
    {
        /// <summary>
        /// By default all four corners are rounded.
        /// </summary>
        private AnchorStyles m_borderAnchor =
            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        /// <summary>
        /// The default radius is 8, and any int is stored as given with no range check.
        /// </summary>
        private int m_radius = 8;
        /// <summary>
        /// Both border colors default to Color.Empty, while the text and background colors default
        /// to the system control text and control colors.
        /// </summary>
        private Color m_borderColor = Color.Empty;
        private Color m_foreColor = SystemColors.ControlText;
        private Color m_backColor = SystemColors.Control;
        /// <summary>
        /// The selected text and background colors default to the same values as the normal ones,
        /// so selection shows no color change until these are set.
        /// </summary>
        private Color m_selectedBorderColor = Color.Empty;
        private Color m_selectedForeColor = SystemColors.ControlText;
        private Color m_selectedBackColor = SystemColors.Control;
        /// <summary>
        /// The mouse-over colors also equal the normal defaults, so hovering shows no change until
        /// these are set.
        /// </summary>
        private Color m_mouseOverForeColor = SystemColors.ControlText;
        private Color m_mouseOverBackColor = SystemColors.Control;

        /// <summary>
        /// Does nothing itself; every default comes from the field initializers above.
        /// </summary>
        public GroupItemBinder()
        {
        }

        #region ArcAnchor
        /// <summary>
        /// 圆角位置
        /// </summary>
        public AnchorStyles ArcAnchor
        {
            get { return m_borderAnchor; }
            set { m_borderAnchor = value; }
        }
        #endregion

        #region Radius
        /// <summary>
        /// 圆角大小,如果要无圆角请设置为0
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }
        #endregion

        #region BorderColor
        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }
        #endregion


        #region ForeColor

        /// <summary>
        /// 前景色
        /// </summary>
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        #endregion

        #region BackColor

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        #endregion

        #region SelectedBorderColor

        /// <summary>
        /// 选择的项边框色
        /// </summary>
        public Color SelectedBorderColor
        {
            get { return m_selectedBorderColor; }
            set { m_selectedBorderColor = value; }
        }

        #endregion

        #region SelectedForeColor

        /// <summary>
        /// 选择的项内容色
        /// </summary>
        public Color SelectedForeColor
        {
            get { return m_selectedForeColor; }
            set { m_selectedForeColor = value; }
        }

        #endregion

        #region SelectedBackColor

        /// <summary>
        /// 选择的项背景色
        /// </summary>
        public Color SelectedBackColor
        {
            get { return m_selectedBackColor; }
            set { m_selectedBackColor = value; }
        }

        #endregion

        #region MouseOverForeColor

        /// <summary>
        /// 鼠标滑过的内容色
        /// </summary>
        public Color MouseOverForeColor
        {
            get { return m_mouseOverForeColor; }
            set { m_mouseOverForeColor = value; }
        }

        #endregion

        #region MouseOverBackColor

        /// <summary>
        /// 鼠标滑过的项背景色
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        #endregion

        #region SelectedFont

        /// <summary>
        /// 选择的项字体
        /// </summary>
        public Font SelectedFont { get; set; }

        #endregion
    }
}
