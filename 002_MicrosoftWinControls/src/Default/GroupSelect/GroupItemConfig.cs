/*
 * Holds the settings for each item in a group of selectable items: size, corner radius and the
 * sides that get arcs, margin and padding, and colors for the normal, selected and mouse-over
 * states. Binding members map each data item to its display text, value, status and disabled
 * flags. Selection behavior comes from two flags, IsOnlySelectOne and IsAllowEmpty, and both are
 * false by default. Every member is a plain stored value with no validation or change
 * notification, so consumers decide how the settings combine.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Microsoft.WinControls.Default.GroupSelect
{
    public class GroupItemConfig
    {
        /// <summary>
        /// Width and Height have no initializer and default to 0; the code that reads them decides
        /// what a zero size means.
        /// </summary>
        private int m_width;
        private int m_height;
        private bool m_isOnlySelectOne;
        /// <summary>
        /// Radius defaults to 8 and is stored unchecked, so zero or negative values pass through.
        /// </summary>
        private int m_radius = 8;
        private Padding m_margin = new Padding(1);
        private Padding m_padding = new Padding(0);
        /// <summary>
        /// Border colors default to Color.Empty, whose IsEmpty is true, so a reader can tell an
        /// unset border color from a real one; fore and back colors default to system control
        /// colors instead.
        /// </summary>
        private Color m_BorderColor = Color.Empty;
        private Color m_ForeColor = SystemColors.ControlText;
        private Color m_BackColor = SystemColors.Control;
        private Color m_selectedBorderColor = Color.Empty;
        private Color m_selectedForeColor = SystemColors.ControlText;
        private Color m_selectedBackColor = SystemColors.Control;
        private Color m_mouseOverForeColor = SystemColors.ControlText;
        private Color m_mouseOverBackColor = SystemColors.Control;
        /// <summary>
        /// All four anchor flags are set by default; assigning, for example, AnchorStyles.Top |
        /// AnchorStyles.Left leaves only those two sides set.
        /// </summary>
        private AnchorStyles m_arcAnchor = AnchorStyles.Top
            | AnchorStyles.Bottom
            | AnchorStyles.Left
            | AnchorStyles.Right;
        public GroupItemConfig()
        { 
        
        }
        public AnchorStyles ArcAnchor
        {
            get { return m_arcAnchor; }
            set { m_arcAnchor = value; }
        }
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }
        public Padding Margin
        {
            get { return m_margin; }
            set { m_margin = value; }
        }
        public Padding Padding
        {
            get { return m_padding; }
            set { m_padding = value; }
        }
        public int Width
        {
            get { return m_width; }
            set
            {
                m_width = value;
            }
        }
        public int Height
        {
            get { return m_height; }
            set
            {
                m_height = value;
            }
        }
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; }
        }
        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; }
        }
        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }
        /// <summary>
        /// SelectedFont has no initializer, so it stays null until assigned.
        /// </summary>
        public Font SelectedFont { get; set; }
        public Color SelectedBorderColor
        {
            get { return m_selectedBorderColor; }
            set { m_selectedBorderColor = value; }
        }
        public Color SelectedForeColor
        {
            get { return m_selectedForeColor; }
            set { m_selectedForeColor = value; }
        }
        public Color SelectedBackColor
        {
            get { return m_selectedBackColor; }
            set { m_selectedBackColor = value; }
        }
        public Color MouseOverForeColor
        {
            get { return m_mouseOverForeColor; }
            set { m_mouseOverForeColor = value; }
        }
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string StatusMember { get; set; }
        /// <summary>
        /// StatusTrueValue, StatusFalseValue and DisabledValue are held as strings and default to
        /// null, like the member names around them.
        /// </summary>
        public string StatusTrueValue { get; set; }
        public string StatusFalseValue { get; set; }
        public string DisabledMember { get; set; }
        public string DisabledValue { get; set; }
        /// <summary>
        /// Browsable(false) hides DataSource from property grids such as the designer's, so it has
        /// to be set in code; it is typed as Object and accepts any value.
        /// </summary>
        [Browsable(false)]
        public Object DataSource { get; set; }
        /// <summary>
        /// With no initializer, ArrangeMode starts at the enum's zero value.
        /// </summary>
        public Microsoft.WinControls.Default.CheckBoxList.ArrangeMode ArrangeMode { get; set; }
        public bool IsOnlySelectOne
        {
            get { return m_isOnlySelectOne; }
            set { m_isOnlySelectOne = value; }
        }
        public bool IsAllowEmpty { get; set; }
    }
}
