/*
 * A text box column whose CellTemplate setter accepts only TextBoxExCell or its subclasses,
 * together with TextBoxExCell, a subclass of the standard text box cell that adds no members.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class DataGridViewTextBoxColumnEx : DataGridViewTextBoxColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get
            {
                DataGridViewCell _value = base.CellTemplate;
                
                return base.CellTemplate;
            }
            set
            {
                // The check passes only when value's type is TextBoxExCell or a subclass of it.
                if (value != null &&
                !typeof(TextBoxExCell).IsAssignableFrom(value.GetType()))
                {
                    // A null template is let through to the base setter.
                    throw new InvalidCastException("Must be TextBoxExCell");
                }
                base.CellTemplate = value;
            }
        }
    }

    public class TextBoxExCell : DataGridViewTextBoxCell
    {
      
    }
}
