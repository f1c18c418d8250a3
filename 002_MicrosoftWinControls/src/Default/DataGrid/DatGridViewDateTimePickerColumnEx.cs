/*
 * A grid column for DateTimePickerCell: the constructor supplies one as the cell template, and the
 * CellTemplate setter rejects any non-null cell that is not a DateTimePickerCell or derived from
 * it.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
	/// <summary>
	/// 日期选择器列
	/// </summary>
	public class DatGridViewDateTimePickerColumnEx : DataGridViewColumn
	{
		public DatGridViewDateTimePickerColumnEx()
			: base(new DateTimePickerCell())
        {

        }

		public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }

            set
            {
                // The template must be DateTimePickerCell or a type derived from it.
                if (value != null &&
                  !typeof(DateTimePickerCell).IsAssignableFrom(value.GetType()))
                {
                    // A null template skips this check and reaches the base setter.
                    throw new InvalidCastException("Must be DateTimePickerCell");
                }

                base.CellTemplate = value;
            }
        }


    }
}
