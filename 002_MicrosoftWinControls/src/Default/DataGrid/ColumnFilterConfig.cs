/*
 * Holds the settings FrmColumnFilter reads to build its popup filter panel. PanelType picks which
 * panel gets created, and ListOne copies BackColor, ForeColor, Font and LineHeight onto its rows.
 * It also enumerates DataSource and reads each row's DisplayMember member to get the row's text.
 * The setters store any value without checks.
 */
using Microsoft.WinControls.Default.SelectControl;
using System.Drawing;
using Microsoft.Common;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class ColumnFilterConfig
    {
        private ColumnFilterPanelType m_panelType;
        public ColumnFilterPanelType PanelType
        {
            get { return m_panelType; }
            set { m_panelType = value; }
        }

        private bool m_autoSize = true;

        public bool AutoSize
        {
            get { return m_autoSize; }
            set { m_autoSize = value; }
        }

        private Color m_foreColor = Color.White;
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        /// <summary>
        /// The alpha of 235 out of 255 makes the black nearly opaque. ListOne uses this as its own
        /// back color and repaints unhighlighted rows with it.
        /// </summary>
        private Color m_backColor = Color.FromArgb(235, 0, 0, 0);
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        public Font Font { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// Each list row's Label gets this height, so the default gives 45-pixel rows.
        /// </summary>
        private int m_lineHeight = 45;
        public int LineHeight
        {
            get { return m_lineHeight; }
            set { m_lineHeight = value; }
        }
        public int OffsetX { get; set; }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public object DataSource { get; set; }
    }
}
