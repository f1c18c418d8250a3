using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// Text box column whose cell template has to be a RichLabelExCell, with a padding value and a
    /// list of rich label items.
    /// </summary>
    public class DataGridViewRichLabelColumnEx : DataGridViewTextBoxColumn
    {
        private List<RichLabelItem> m_items = new List<RichLabelItem>();

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null is let through so the template can be cleared; any other value must be a
                // RichLabelExCell or a type derived from it, or the setter throws.
                if (value != null &&
                    !typeof(RichLabelExCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be TextBoxExCell");
                }
                base.CellTemplate = value;
            }
        }

        public Padding CellPadding { get; set; }

        /// <summary>
        /// The setter keeps the list it is given, so the caller and the column share it afterwards;
        /// setting null leaves Items null.
        /// </summary>
        public List<RichLabelItem> Items
         {
             get { return m_items; }
             set { m_items = value; }
         }
    }

    public class RichLabelExCell : DataGridViewTextBoxCell
    {
        public RichLabelExCell()
            : base()
        {
        }
    }
}
