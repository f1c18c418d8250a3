/*
 * A DataGridView text-box cell whose editor is a check-box list, keeping the list and the row's
 * bound item in step. InitializeEditingControl loads the column's mapping settings and data source
 * into the editor, calls Create, and only then attaches chkList_afterChecked. DetachEditingControl
 * removes that handler when the edit ends. Each check in the editor runs chk_checked inside the
 * list, which raises AfterChecked into this cell. The handler writes the joined texts and values
 * back to the bound item and notifies the column. The cell's value is read from the bound item's
 * ValueMember rather than stored in the cell.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.DataGrid;
using System.Drawing.Design;
using System.Drawing;

namespace Microsoft.WinControls
{
    #region 基于文本框和按钮的自定义列

    #region 数据表格弹出框架列类 DataGridViewCheckBoxListColumnEx class
    public class CheckBoxListCellExCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Clears the grid-level IsProcessing flag one tick after a check has been handled, so
        /// AfterChecked events raised before that tick return early in chkList_afterChecked.
        /// </summary>
        private System.Windows.Forms.Timer timerProcessing;
        private IContainer components;
        /// <summary>
        /// The list that raised the last AfterChecked; the timer tick uses it to clear its
        /// GridParameter flag.
        /// </summary>
        private CheckBoxListEx chkList = null;
        public CheckBoxListCellExCell()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerProcessing = new System.Windows.Forms.Timer(this.components);
            this.timerProcessing.Tick += new System.EventHandler(this.timerProcessing_Tick);
        }

        /// <summary>
        /// 获取 单元格编辑控件 类型
        /// </summary>
        public override System.Type EditType
        {
            get
            {
                return typeof(CheckBoxListCellExCellEditingControl);
            }
        }

        /// <summary>
        /// Reports the runtime type of the bound item's ValueMember value, or Object when there is
        /// no value, e.g. for an unbound row or an empty ValueMember.
        /// </summary>
        public override System.Type ValueType
        {
            get
            {
                object _tmp = GetCellData();
                if (_tmp != null)
                    return _tmp.GetType();
                else
                    return typeof(System.Object);
            }
        }

        /// <summary>
        /// A new row starts with null rather than an empty string.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Hides the base property of the same name and returns the bound ValueMember value instead
        /// of the editor's text.
        /// </summary>
        public object EditedFormattedValue
        {
            get
            {
                return GetCellData();
            }
        }

        /// <summary>
        /// Runs after each check change in the editor. The sender is normally the list itself,
        /// since chk_checked raises AfterChecked with the list as sender; a CheckBox sender is
        /// mapped to its parent list.
        /// </summary>
        public void chkList_afterChecked(object _sender, EventArgs e)
        {
            chkList = _sender as CheckBoxListEx;

            CheckBoxListEx _chkList = chkList;
            if (_chkList == null)
            {
                chkList = (_sender as CheckBox).Parent as CheckBoxListEx;
                _chkList = chkList;
            }
            // While the grid flag is set, during editor set-up or until the timer's next tick, the
            // change is not written back again.
            if (_chkList.GridParameter.IsProcessing)
                return;

            _chkList.GridParameter.IsProcessing = true;


            DataGridViewCheckBoxListColumnEx _column = _chkList.GridParameter.Column as DataGridViewCheckBoxListColumnEx;
            System.Windows.Forms.DataGridViewRow _row = _chkList.GridParameter.Row;


            object _currentItem = _chkList.GridParameter.Row.DataBoundItem;
            // With a mark member the list has already written each item's status into that item's
            // own data, so the bound item is only updated here when no mark member is set.
            // Example: checking items A and C with values 1 and 3 writes "A,C" to DisplayMember
            // and "1,3" to ValueMember.
            if (String.IsNullOrEmpty(_column.DataSourceMarkMember))
            {
                if (!String.IsNullOrEmpty(_column.DisplayMember))
                {
                    string _dataText = _chkList.GetText() ?? "";
                    Entity.SetComplexProperty(_currentItem, _column.DisplayMember, _dataText);
                }

                if (!String.IsNullOrEmpty(_column.ValueMember))
                {
                    string _dataValue = _chkList.GetValue() ?? "";
                    Entity.SetComplexProperty(_currentItem, _column.ValueMember, _dataValue);
                }
            }
            // The column's own CellValueChanged delegate is raised, with the grid as sender and
            // the column and row index of this edit.
            if (_column.CellValueChanged != null)
            {
                DataGridViewCellEventArgs _currentCell = new DataGridViewCellEventArgs(_column.Index, _row.Index);
                _column.CellValueChanged(this.DataGridView, _currentCell);
            }
            // Keeps the flag set until the next timer tick rather than clearing it here.
            timerProcessing.Start();

        }

        private void timerProcessing_Tick(object sender, EventArgs e)
        {
            timerProcessing.Stop();
            chkList.GridParameter.IsProcessing = false;
        }

        /// <summary>
        /// The editor must have its members and data source before Create builds the items. The
        /// handler is attached, and the flag cleared, only after Create and the
        /// AfterShowCellEditControl hook have run.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell would put its own text box in place of this cell's editor
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            DataGridViewEx _gridView = this.DataGridView as DataGridViewEx;
            DataGridViewCheckBoxListColumnEx _column = this.OwningColumn as DataGridViewCheckBoxListColumnEx;
            DataGridViewRow _row = this.DataGridView.Rows[rowIndex];
            Object _currentItem = this.OwningRow.DataBoundItem;


            CheckBoxListCellExCellEditingControl _cellEditor = this.DataGridView.EditingControl as CheckBoxListCellExCellEditingControl;
            _cellEditor.BackColor = Color.White;


            // A fresh GridParameter for each edit ties the editor to this row and column;
            // IsProcessing stays true until the end so chkList_afterChecked ignores any check
            // raised during set-up.
            _cellEditor.GridParameter = new GridParameterData();
            _cellEditor.GridParameter.Row = _row;
            _cellEditor.GridParameter.Column = _column;
            _cellEditor.GridParameter.IsProcessing = true;

            _cellEditor.DisplayMember = _column.DataSourceDisplayMember;
            _cellEditor.ValueMember = _column.DataSourceValueMember;

            _cellEditor.StatusMember = _column.DataSourceMarkMember;
            _cellEditor.StatusTrueValue = _column.DataSourceMarkTrueValue;
            _cellEditor.StatusFalseValue = _column.DataSourceMarkFalseValue;

            _cellEditor.DisabledMember = _column.DataSourceDisabledMember;
            _cellEditor.DisabledValue = _column.DataSourceDisabledValue;

            // Detached before being attached again, so a repeated edit of this cell does not stack a
            // second handler; DetachEditingControl removes it when the edit ends, as the editing
            // control is reused across cells.
            _cellEditor.AfterChecked -= new EventHandler(chkList_afterChecked);

            // GridView is private on the list, so it is assigned by name; the list reads it only
            // for the colours of its empty prompt.
            Entity.SetProperty(_cellEditor, "GridView", DataGridView);

            DataGridViewCellEventArgs _currentCell = new DataGridViewCellEventArgs(_column.Index, _row.Index);
            if (_gridView.BeforeShowCellEditControl != null)
                _gridView.BeforeShowCellEditControl(this, _currentCell);

            // The column's data source is copied only when the editor has none, so one set by a
            // BeforeShowCellEditControl handler is kept.
            if (_cellEditor.DataSource == null && _column.DataSource != null)
            {
                SetDataSource(_column, _cellEditor);
            }

            _cellEditor.Create();

            // The cell's Tag keeps the data source the items were built from.
            _row.Cells[_column.Index].Tag = _cellEditor.DataSource;


            if (_gridView.AfterShowCellEditControl != null)
                _gridView.AfterShowCellEditControl(this, _currentCell);

            _cellEditor.AfterChecked += new EventHandler(chkList_afterChecked);

            _cellEditor.GridParameter.IsProcessing = false;
        }

        public override void DetachEditingControl()
        {
            CheckBoxListCellExCellEditingControl _cellEditor = this.DataGridView == null ? null : this.DataGridView.EditingControl as CheckBoxListCellExCellEditingControl;
            if (_cellEditor != null)
                _cellEditor.AfterChecked -= new EventHandler(chkList_afterChecked);
            base.DetachEditingControl();
        }

        /// <summary>
        /// Returns the bound item's value at the column's ValueMember, or null when the column is
        /// not this type, the row has no bound item, or ValueMember is empty.
        /// </summary>
        protected object GetCellData()
        {
            object _currentItem = this.OwningRow.DataBoundItem;

            DataGridViewCheckBoxListColumnEx _column = this.DataGridView.Columns[this.ColumnIndex] as DataGridViewCheckBoxListColumnEx;
            if (_column != null && _currentItem != null && !String.IsNullOrEmpty(_column.ValueMember))
            {
                return Entity.GetComplexValue<object>(_currentItem, _column.ValueMember);
            }

            return null;
        }

        /// <summary>
        /// A data source whose type name is String is not copied, so a string data source leaves
        /// the editor without items and Create shows the prompt.
        /// </summary>
        private void SetDataSource(DataGridViewCheckBoxListColumnEx _dc, CheckBoxListCellExCellEditingControl _cell)
        {
            if (_dc.DataSource.GetType().Name.ToLower() != "string")
            {
                _cell.DataSource = (_dc.DataSource as Object);
            }
        }
    }
    #endregion

    #endregion
}
