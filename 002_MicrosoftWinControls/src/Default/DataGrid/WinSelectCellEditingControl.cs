using System.Windows.Forms;
using Microsoft.WinControls.Default.SelectControl;

namespace Microsoft.WinControls.Default.DataGrid
{
	/// <summary>
	/// WinSelect hosted as a grid editor. The formatted value is the control's Value passed through
	/// unchanged.
	/// </summary>
	internal class WinSelectCellEditingControl : WinSelect, IDataGridViewEditingControl
	{
		public WinSelectCellEditingControl()
			: base()
		{
			
		}

		private DataGridView dataGridView;
		private bool valueChanged = false;
		private int rowIndex;

		// Implements the IDataGridViewEditingControl.EditingControlFormattedValue 
		// property.
		public object EditingControlFormattedValue
		{
			get
			{
				return Value;
			}
			set
			{
				Value = value;
			}
		}

		// Implements the IDataGridViewEditingControl.EditingControlRowIndex 
		// property.
		public int EditingControlRowIndex
		{
			get
			{
				return rowIndex;
			}
			set
			{
				rowIndex = value;
			}
		}

		// Implements the IDataGridViewEditingControl 
		// .RepositionEditingControlOnValueChange property.
		public bool RepositionEditingControlOnValueChange
		{
			get
			{
				return false;
			}
		}

		// Implements the IDataGridViewEditingControl .EditingControlDataGridView property.
		public DataGridView EditingControlDataGridView
		{
			get
			{
				return dataGridView;
			}
			set
			{
				dataGridView = value;
			}
		}

		// Implements the IDataGridViewEditingControl .EditingControlValueChanged property.
		public bool EditingControlValueChanged
		{
			get
			{
				return valueChanged;
			}
			set
			{
				valueChanged = value;
			}
		}

		// Implements the IDataGridViewEditingControl
		// .EditingPanelCursor property.
		public Cursor EditingPanelCursor
		{
			get
			{
				return base.Cursor;
			}
		}

		// Implements the IDataGridViewEditingControl
		// .GetEditingControlFormattedValue method.
		public object GetEditingControlFormattedValue(
			DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		// Implements the IDataGridViewEditingControl
		// .ApplyCellStyleToEditingControl method.
		public void ApplyCellStyleToEditingControl(
			DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Only the font is taken from the cell style. Colours are set in
			// WinSelectCell.InitializeEditingControl.
			this.Font = dataGridViewCellStyle.Font;
		}

		// Implements the IDataGridViewEditingControl.EditingControlWantsInputKey
		// method.
		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			// Let the control handle the keys listed.
			switch (key & Keys.KeyCode)
			{
				// Navigation keys stay in the control and are not used to move between cells.
				case Keys.Left:
				case Keys.Up:
				case Keys.Down:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageDown:
				case Keys.PageUp:
					return true;
				default:
					// Other keys go to the control only when the grid does not claim them.
					return !dataGridViewWantsInputKey;
			}
		}

		// Implements the IDataGridViewEditingControl.PrepareEditingControlForEdit
		// method.
		public void PrepareEditingControlForEdit(bool selectAll)
		{
			// No preparation needs to be done.
		}
	}
}
