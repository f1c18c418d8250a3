using System;
using System.Windows.Forms;

namespace Microsoft.WinControls
{

    public class DatGridViewWinSelectColumnEx : DataGridViewColumn
    {

        public DataGridViewCellEventHandler CellValueChanged;
        private string displayMember;

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value; }
        }
        private string valueMember;

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value; }
        }

        private object dialogConfig;

        public object DialogConfig
        {
            get { return dialogConfig; }
            set { dialogConfig = value; }
        }

        private SelectControl.SelectDialogBase dialog;

        public SelectControl.SelectDialogBase Dialog
        {
            get { return dialog; }
            set { dialog = value; }
        }

        public DatGridViewWinSelectColumnEx()
            : base(new WinSelectCell())
        {
        }

        // By default, this column type creates cells of type WinSelectCell.
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a WinSelectCell.
                if (value != null &&
                    !typeof(WinSelectCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be WinSelectCell");
                }
                base.CellTemplate = value;
            }
        }
    }

    public class WinSelectCell : DataGridViewTextBoxCell
    {
        int m_rowIndex = -1;

        public override Type EditType
        {
            get
            {
                return typeof(WinSelectCellEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                var v = GetCellData();
                if (v != null) return v.GetType();//推断类型
                return typeof(object);
            }
        }        

        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        public object EditedFormattedValue
        {
            get
            {
                return GetCellData();
            }
        }

        public WinSelectCell()
            : base()
        {
        }

        public void col_selectControlDataChanged(object _sender, object _data, string _text, object _value, object _tag)
        {
            var col = this.OwningColumn as DatGridViewWinSelectColumnEx;
            if (col.CellValueChanged != null)
            {
                DataGridViewCellEventArgs ee = new DataGridViewCellEventArgs(this.ColumnIndex, m_rowIndex);
                col.CellValueChanged(this.DataGridView, ee);
            }


        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            m_rowIndex = rowIndex;
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewEx grid = this.DataGridView as DataGridViewEx;
            DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(this.OwningColumn.Index, this.OwningRow.Index);
            if (grid.BeforeShowCellEditControl != null)
                grid.BeforeShowCellEditControl.Invoke(this, args);

            var col = this.OwningColumn as DatGridViewWinSelectColumnEx;
            var ctl = this.DataGridView.EditingControl as WinSelectCellEditingControl;
            ctl.Dock = DockStyle.None;
            ctl.BorderStyle = BorderStyle.FixedSingle;
            ctl.TextBox.ForeColor =System.Drawing.Color.Red;
            ctl.TextBox.Location = new System.Drawing.Point(3, 3);
            ctl.Config = col.DialogConfig;
            ctl.Binder.DisplayMemeber = col.DisplayMember;
            ctl.Binder.ValueMemeber = col.ValueMember;
            ctl.Data = this.OwningRow.DataBoundItem;
            ctl.SelectForm = col.Dialog;
            ctl.RefreshData();

            if (grid.AfterShowCellEditControl != null)
                grid.AfterShowCellEditControl.Invoke(this, args);

            ctl.ValueChanged = new SelectControl.SelectControlDataChangedHandler(this.col_selectControlDataChanged);

        }

        protected object GetCellData()
        {
            var item = this.OwningRow.DataBoundItem;
            var dataGrid = this.DataGridView.Columns[this.ColumnIndex] as DatGridViewWinSelectColumnEx;
            if (dataGrid != null && item != null && !string.IsNullOrEmpty(dataGrid.ValueMember))
            {
                return Microsoft.Common.Entity.GetProperty(item, dataGrid.ValueMember);
            }
            return null;
        }
    }

    #region WinSelect edit control
    class WinSelectCellEditingControl : WinControls.SelectControl.WinSelect, IDataGridViewEditingControl
    {
        DataGridView dataGridView;
        int rowIndex;
        bool valueChanged = false;

        public WinSelectCellEditingControl()
            : base()
        {
        }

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

        // Implements the IDataGridViewEditingControl.RepositionEditingControlOnValueChange 
        // property.
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        // Implements the IDataGridViewEditingControl.EditingControlDataGridView 
        // property.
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

        // Implements the IDataGridViewEditingControl.EditingControlValueChanged 
        // property.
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

        // Implements the IDataGridViewEditingControl.EditingPanelCursor property.
        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(
            Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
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
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // No preparation needs to be done.
        }
    }
    #endregion
}
