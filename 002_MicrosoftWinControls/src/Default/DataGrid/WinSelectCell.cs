/*
 * A text box cell whose editor is WinSelectCellEditingControl, configured from its
 * DatGridViewWinSelectColumnEx. Its value is not stored in the cell: GetCellData reads the
 * ValueMember property of the row's DataBoundItem, and ValueType and EditedFormattedValue both
 * come from that. InitializeEditingControl raises the grid's before-show callback, copies the
 * column's settings and the row's bound item into the editor, refreshes it, and raises the
 * after-show callback. Finally it points the editor's ValueChanged at this cell, which forwards
 * changes to the column's CellValueChanged with the remembered row index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Common;
using Microsoft.WinControls.Default.SelectControl;

namespace Microsoft.WinControls.Default.DataGrid
{
	public class WinSelectCell : DataGridViewTextBoxCell
	{
		public WinSelectCell()
			: base()
		{

		}
		/// <summary>
		/// Row last passed to InitializeEditingControl; stays -1 until the first edit and is used
		/// as the row in the CellValueChanged arguments.
		/// </summary>
		private int m_rowIndex = -1;
		public override Type EditType
		{
			get
			{
				return typeof(WinSelectCellEditingControl);
			}
		}

		/// <summary>
		/// Follows the runtime type of the bound property value, so an int property gives
		/// typeof(int); unbound rows, a null value or an empty ValueMember give typeof(object).
		/// </summary>
		public override Type ValueType
		{
			get
			{
				object _value = GetCellData();
				if (_value != null)
				{
					return _value.GetType();
				}
				else
				{
					return typeof(object);
				}
			}
		}

		public override object DefaultNewRowValue
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Declared without override, so it hides the base EditedFormattedValue only when called
		/// through a WinSelectCell reference.
		/// </summary>
		public object EditedFormattedValue
		{
			get
			{
				return GetCellData();
			}
		}

		public void col_selectControlDataChanged(object _sender, object _data, string _text, object _value, object _tag)
		{
			DatGridViewWinSelectColumnEx _col = this.OwningColumn as DatGridViewWinSelectColumnEx;
			if (_col.CellValueChanged != null)
			{
				DataGridViewCellEventArgs _evt = new DataGridViewCellEventArgs(ColumnIndex, m_rowIndex);
				_col.CellValueChanged(DataGridView, _evt);
			}
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			m_rowIndex = rowIndex;
			// Mono's text box cell would put its own text box in place of this cell's editor
			if (Environment.OSVersion.Platform == PlatformID.Win32NT) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

			DataGridViewEx _dgv = this.DataGridView as DataGridViewEx;
			DataGridViewCellEventArgs _evt = new DataGridViewCellEventArgs(this.OwningColumn.Index, this.OwningRow.Index);
			if (_dgv.BeforeShowCellEditControl != null)
			{
				_dgv.BeforeShowCellEditControl(this, _evt);
			}

			DatGridViewWinSelectColumnEx _col = this.OwningColumn as DatGridViewWinSelectColumnEx;
			WinSelectCellEditingControl _ctrl = (DataGridView.EditingControl as WinSelectCellEditingControl);

			_ctrl.Dock = DockStyle.None;
			_ctrl.BorderStyle = BorderStyle.FixedSingle;
			_ctrl.TextBox.ForeColor = Color.Red;
			_ctrl.TextBox.Location = new Point(3, 3);
			_ctrl.Config = _col.DialogConfig;
			_ctrl.Binder.DisplayMember = _col.DisplayMember;
			_ctrl.Binder.ValueMemeber = _col.ValueMember;
			_ctrl.Data = this.OwningRow.DataBoundItem;
			_ctrl.SelectForm = _col.Dialog;
			_ctrl.RefreshData();

			if (_dgv.AfterShowCellEditControl != null)
			{
				_dgv.AfterShowCellEditControl(this, _evt);
			}

			// The editor is reused across cells, so the handler is rebound to the cell being edited.
			if (_ctrl.ValueChanged == null || _ctrl.ValueChanged.Target != this)
			{
				_ctrl.ValueChanged = new SelectControlDataChangedHandler(col_selectControlDataChanged);
			}
		}

		/// <summary>
		/// 获取数据对象的属性
		/// </summary>
		/// <returns></returns>
		protected object GetCellData()
		{
			object _o = this.OwningRow.DataBoundItem;
			DatGridViewWinSelectColumnEx _col = this.DataGridView.Columns[this.ColumnIndex] as DatGridViewWinSelectColumnEx;
			if (_col != null && _o != null && !string.IsNullOrEmpty(_col.ValueMember))
			{
				return Entity.GetProperty(_o, _col.ValueMember);
			}
			else
			{
				return null;
			}
		}
	}
}
