/*
 * A text box column that carries a list of CellIconData and an icon X/Y offset, which
 * DataGridViewExtension.GetIconOffsetX and GetIconOffsetY read back. Its cell template is
 * restricted to TextBoxExCell or a subtype.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls
{
    public class DataGridViewTextBoxColumnEx : DataGridViewTextBoxColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Accepts a TextBoxExCell or a type derived from it; null passes so the template
                // can be cleared.
                if (value != null && !typeof(TextBoxExCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be TextBoxExCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Null by default, and nothing here creates the list, so callers must assign one before
        /// adding icons.
        /// </summary>
        List<CellIconData> m_icons = null;

        public List<CellIconData> Icons
        {
            get { return m_icons; }
            set { m_icons = value; }
        }

        /// <summary>
        /// Both offsets start at 0, the same value the extension methods report for columns of
        /// other types.
        /// </summary>
        int m_iconOffsetX = 0;

        public int IconOffsetX
        {
            get { return m_iconOffsetX; }
            set { m_iconOffsetX = value; }
        }
        int m_iconOffsetY = 0;

        public int IconOffsetY
        {
            get { return m_iconOffsetY; }
            set { m_iconOffsetY = value; }
        }
    }
}
