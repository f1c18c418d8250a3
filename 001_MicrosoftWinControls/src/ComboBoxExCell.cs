/*
 * A data grid cell that edits a value through a combo box and reads and writes that value on the
 * row's bound data item, using paths set on its DatGridViewComboBoxColumnEx.
 * InitializeEditingControl sets up the grid's shared editing control: it builds a
 * GridParameterData with IsProcessing true, fills the list and initial text, and attaches
 * cmb_textChanged to both TextChanged and SelectedIndexChanged. Each change then pushes the
 * combo's text and value into the bound item, or marks list items when a mark member is
 * configured. It then raises the column's CellValueChanged and refreshes the grid. IsProcessing
 * stays true until timerProcessing ticks, so changes in that window are ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls
{
    public class ComboBoxExCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// One-shot timer that clears IsProcessing after a change has been handled; its Interval is
        /// left at the Windows Forms default of 100 ms.
        /// </summary>
        private System.Windows.Forms.Timer timerProcessing;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The combo box last handled by cmb_textChanged; the timer tick needs it to reset that
        /// control's IsProcessing flag.
        /// </summary>
        private ComboBoxEx cmb;

        public ComboBoxExCell()
            : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerProcessing = new System.Windows.Forms.Timer(this.components);
            this.timerProcessing.Tick += new System.EventHandler(this.timerProcessing_Tick);
        }
     
        /// <summary>
        /// The grid creates or reuses a control of this type as the editor;
        /// InitializeEditingControl casts the grid's EditingControl back to it.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(ComboBoxCellExCellEditingControl);
            }
        }

        /// <summary>
        /// The value type follows the current bound value, so it can change from row to row; when
        /// GetCellData returns null it falls back to object.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                object v = GetCellData();
                if (v != null)
                    return v.GetType();
                else
                    return typeof(object);
                
            }
        }

        /// <summary>
        /// New rows start with no value, so their combo shows nothing until the bound item supplies
        /// one.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Hides the base property rather than overriding it, so code that holds this cell as a
        /// DataGridViewCell, such as GridTool, still gets the base value, not the bound value.
        /// </summary>
        public object EditedFormattedValue
        {
            get
            {
                return GetCellData();
            }
        }

        /// <summary>
        /// Handles both TextChanged and SelectedIndexChanged, so one selection can arrive twice;
        /// the IsProcessing flag lets only the first call through until the timer ticks.
        /// </summary>
        public void cmb_textChanged(object _sender, EventArgs e)
        {
            // Stored in the field as well as the local so that timerProcessing_Tick can reach the
            // same control later.
            ComboBoxEx _cmb = cmb = _sender as ComboBoxEx;
            // True during InitializeEditingControl and from a handled change until the tick, so
            // the writes made here cannot re-enter this handler.
            if (_cmb.GridParameter.IsProcessing)
                return;
            _cmb.GridParameter.IsProcessing = true;

            DatGridViewComboBoxColumnEx _col = _cmb.GridParameter.Column as DatGridViewComboBoxColumnEx;
            DataGridViewRow _row = _cmb.GridParameter.Row;
            Object _currentTarget = _cmb.GridParameter.Row.DataBoundItem;

            // With no DisplayMember, oldValue stays empty, so any non-empty text counts as a
            // change for CellValueChanged below.
            string oldValue = "";
            if (!String.IsNullOrEmpty(_col.DisplayMember))
            {
                oldValue = Entity.GetComplexValue<string>(_currentTarget, _col.DisplayMember);
            }

            // The bound item is written only when no mark member is set; in mark mode the list
            // items are marked and the row is not touched.
            if (string.IsNullOrEmpty(_col.DataSourceMarkMember))
            {
                if (!string.IsNullOrEmpty(_col.DisplayMember))
                {
                    string tmp = _cmb.Text;
                    // A null Text is stored as an empty string, so the display member never
                    // receives null from here.
                    if (tmp == null) tmp = "";
                    Entity.SetComplexProperty(_currentTarget, _col.DisplayMember, tmp);
                }
                // The value is written only when the text changed: the selected item's value, or
                // the value of the item found by its text.
                if (!string.IsNullOrEmpty(_col.ValueMember) && !_cmb.Text.Equals(oldValue))
                {
                    // The value comes first from the selected item's DataSourceValueMember field.
                    object selectedItem = _cmb.SelectedItem;
                    object oVal = null;
                    if (selectedItem != null)
                    {
                        oVal = Entity.GetComplexProperty(selectedItem, _col.DataSourceValueMember);
                    }
                    // Typed text with no selection falls back to finding the item whose text
                    // matches; a DataRow is read by column only if that column exists.
                    if (oVal == null)
                    {
                        object cmbItem = ComboBoxTool.GetComboBoxItem(_cmb, _cmb.Text, "text");
                        if (cmbItem != null)
                        {
                            if (cmbItem.GetType().Name == "DataRow")
                            {
                                DataRow dr = cmbItem as DataRow;
                                if (dr.Table.Columns.Contains(_cmb.ValueMember))
                                    oVal = (cmbItem as DataRow)[_cmb.ValueMember];
                            }
                            else
                            {
                                // _cmb.ValueMember holds the column's DataSourceValueMember, set
                                // in InitializeEditingControl.
                                oVal = Entity.GetProperty(cmbItem, _cmb.ValueMember);
                            }
                        }
                    }
                    // If no item matched, oVal is still null and null is written, which clears the
                    // bound value.
                    Entity.SetComplexProperty(_currentTarget, _col.ValueMember, oVal);
                }
            }
            else
            {
                // Passes the column's true and false mark values and the current text to
                // ComboBoxTool.MarkComboBoxItem.
                ComboBoxTool.MarkComboBoxItem(_cmb, _cmb.Text, _col.DataSourceMarkMember, _col.DataSourceMarkTrueValue, _col.DataSourceMarkFalseValue, "text");
            }

            // Raised only when the text differs from the old display value; for example "Red" to
            // "Blue" raises it, while re-selecting "Red" does not.
            if (_col.CellValueChanged != null && !oldValue.Equals(_cmb.Text))
            {
                DataGridViewCellEventArgs _ddcv = new DataGridViewCellEventArgs(_col.Index, _row.Index);
                _col.CellValueChanged((object)DataGridView, _ddcv);
            }
            // When the cell has left the grid, the grid recorded in GridParameter is refreshed
            // instead.
            if (DataGridView != null)
            {
                DataGridView.Refresh();
            }
            else if (_cmb.GridParameter != null && _cmb.GridParameter.Grid !=null)
            {
                _cmb.GridParameter.Grid.Refresh();
            }
            // The flag set at the top is released by the tick, not here.
            timerProcessing.Start();           
        }

        private void timerProcessing_Tick(object sender, EventArgs e)
        {
            // Stopped first so the timer fires once per change.
            this.timerProcessing.Stop();

            cmb.GridParameter.IsProcessing = false;
        }

        /// <summary>
        /// Runs each time editing starts on this cell, on a control the grid may reuse between
        /// cells.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell would put its own text box in place of this cell's editor
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            DataGridViewEx _dg = DataGridView as DataGridViewEx;
            DatGridViewComboBoxColumnEx _dc = OwningColumn as DatGridViewComboBoxColumnEx;
            DataGridViewRow _row = DataGridView.Rows[rowIndex];
            object _data = OwningRow.DataBoundItem;

            // Assumes the grid built its editor from EditType.
            ComboBoxCellExCellEditingControl cell = DataGridView.EditingControl as ComboBoxCellExCellEditingControl;

            cell.DropDownStyle = _dc.DropDownStyle;
            cell.BackColor = Color.White;
            cell.FlatStyle = FlatStyle.Flat;

            // A fresh parameter object per edit ties the control to this row, column and grid;
            // IsProcessing true keeps the setup steps below from reaching cmb_textChanged.
            cell.GridParameter = new GridParameterData();
            cell.GridParameter.Row = _row;
            cell.GridParameter.Column = _dc;
            cell.GridParameter.Grid = _dg;
            cell.GridParameter.IsProcessing = true;

            // Removed first so the handlers added at the end are not doubled on a reused control;
            // removing a handler that is absent has no effect.
            cell.TextChanged -= cmb_textChanged;
            cell.SelectedIndexChanged -= cmb_textChanged;

            cell.DisplayMember = _dc.DataSourceDisplayMember;
            cell.ValueMember = _dc.DataSourceValueMember;

            // The BeforeShowCellEditControl hook runs before the list is filled, so it can give
            // the control its own DataSource, which the next step then leaves alone.
            DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(_dc.Index, _row.Index);
            if (_dg.BeforeShowCellEditControl != null)
                _dg.BeforeShowCellEditControl((object)this, e);

            // The column's DataSource is used only when nothing has been set on the control yet.
            if (cell.DataSource == null && _dc.DataSource != null)
            {
                SetDataSource(_dc, cell);
            }
            if (cell.DataSource != null && !string.IsNullOrEmpty(_dc.DisplayMember))
            {
                // Initial text comes from the bound item's display member; null becomes an empty
                // string so ToString is safe.
                object oTmp = Entity.GetComplexProperty(_data, _dc.DisplayMember);
                if (oTmp == null) oTmp = "";
                ComboBoxTool.SetComboBoxText(cell, _dc.DataSourceDisplayMember, _dc.DataSourceValueMember, oTmp.ToString());
            }

            if (_dg.AfterShowCellEditControl != null)
                _dg.AfterShowCellEditControl((object)this, e);

            // Handlers go back on only after setup is done, and IsProcessing is cleared last.
            cell.TextChanged += cmb_textChanged;
            cell.SelectedIndexChanged += cmb_textChanged;

            cell.GridParameter.IsProcessing = false;
        }

        public override void DetachEditingControl()
        {
            // The editing control is reused across cells, so this cell's handlers leave it when
            // the edit ends.
            ComboBoxCellExCellEditingControl cell = this.DataGridView == null ? null : this.DataGridView.EditingControl as ComboBoxCellExCellEditingControl;
            // When the cell has no grid or the editor is of another type, no handlers are removed.
            if (cell != null)
            {
                cell.TextChanged -= cmb_textChanged;
                cell.SelectedIndexChanged -= cmb_textChanged;
            }
            base.DetachEditingControl();
        }

        /// <summary>
        /// Returns the bound item's value at the column's ValueMember, or null when the row has no
        /// bound item, the column is another type, or ValueMember is empty.
        /// </summary>
        protected object GetCellData()
        {
            object _data = OwningRow.DataBoundItem;
            DatGridViewComboBoxColumnEx _dc = DataGridView.Columns[ColumnIndex] as DatGridViewComboBoxColumnEx;
            
            if (_dc != null && _data != null && !String.IsNullOrEmpty(_dc.ValueMember))
            {
                return Entity.GetComplexValue<object>(_data, _dc.ValueMember);
            }
            return null;
        }

        /// <summary>
        /// A data source whose type name is "String", in any case, is not given to the editor,
        /// which keeps whatever source it had.
        /// </summary>
        private void SetDataSource(DatGridViewComboBoxColumnEx _dc, ComboBoxCellExCellEditingControl _cell)
        {
            if (_dc.DataSource.GetType().Name.ToLower() != "string")
            {
                _cell.DataSource = _dc.DataSource;
            }
        }
    }

    /// <summary>
    /// The editor the grid hosts for ComboBoxExCell; the formatted value it reports to the grid is
    /// SelectedValue, not the displayed text.
    /// </summary>
    class ComboBoxCellExCellEditingControl : ComboBoxEx, IDataGridViewEditingControl
    {
        DataGridView dataGridView;
        int rowIndex;
        bool valueChanged = false;

        public ComboBoxCellExCellEditingControl()
        {
        }

        /// <summary>
        /// Tied to the list's ValueMember, so this value is null when nothing in the list is
        /// selected.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                return SelectedValue;
            }
            set
            {
                SelectedValue = value; 
            }
        }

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

        /// <summary>
        /// False means the grid never moves the editor when its value changes.
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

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

        /// <summary>
        /// Only the font is taken from the cell style; BackColor is set to white in
        /// InitializeEditingControl.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        /// <summary>
        /// Paging, Home, End and arrow keys always stay in the combo box; for example, Down changes
        /// the selection instead of moving to the next row. Other keys go to the combo box only
        /// when the grid does not claim them.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Empty, so starting an edit selects no text.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }
    }


}
