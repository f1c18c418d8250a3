/*
 * Static helpers for DataGridView. GetSelectedList collects chosen rows into the same shape as the
 * grid's source: a DataTable with the source's schema, or a List<object> of bound items. The other
 * helpers check a cell against a numeric range, colour a cell as disabled, rebuild a bound bean's
 * list, and tell whether the current edit changed the cell's stored value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using Microsoft.Common;

namespace Microsoft.WinControls.Common
{
    public class GridTool
    {
        /// <summary>
        /// The shorthand uses "one" mode with _isUseSelectMode false, so the current row is
        /// returned even when it is not highlighted.
        /// </summary>
        public static object GetSelectedList(DataGridView _dg)
        {
            return GetSelectedList(_dg, "one", null, null, false);
        }

        /// <summary>
        /// Returns null when the grid has no DataSource; otherwise the result is empty rather than
        /// null when no row qualifies. Any _selectMode other than "one" scans every row.
        /// </summary>
        public static object GetSelectedList(DataGridView _dg, string _selectMode, string _checkPropertyName, string _checkValue, bool _isUseSelectMode=true)
        {
            if (_dg.DataSource == null)
                return null;

            bool isDataTable = _dg.DataSource is DataTable;

            object ret = null;
            DataTable dt = null;
            List<object> coll = null;

            if (isDataTable)
            {
                // Clone copies only the schema; rows are added below with ImportRow, so the result
                // is detached from the grid's table.
                dt = (_dg.DataSource as DataTable).Clone();
                ret = (object)dt;
            }
            else
            {
                coll = new List<object>();
                ret = (object)coll;
            }

            if (_selectMode == "one")
            {
                bool isCurrentSelected = false;
                if (_dg.CurrentRow != null)
                {
                    // When select mode is not used, having a current row is enough; otherwise that
                    // row must also be Selected.
                    if (!_isUseSelectMode)
                    {
                        isCurrentSelected = true;
                    }
                    else if (_dg.CurrentRow.Selected)
                    {
                        isCurrentSelected = true;
                    }
                }
                if (_dg.CurrentRow != null && isCurrentSelected)
                {
                    if (isDataTable)
                    {
                        DataRowView drvCurrent = _dg.CurrentRow.DataBoundItem as DataRowView;
                        // A current row whose bound item is not a DataRowView adds nothing to the
                        // table.
                        if (drvCurrent != null) dt.ImportRow(drvCurrent.Row);
                    }
                    else
                    {
                        coll.Add(_dg.CurrentRow.DataBoundItem);
                    }
                }
            }
            else
            {
                object oCheckValue;
                foreach (DataGridViewRow _dr in _dg.Rows)
                {
                    // The match compares ToString output exactly and is case-sensitive. For
                    // example, with _checkPropertyName "IsChecked" and _checkValue "True", a row
                    // qualifies when that property prints as "True"; rows where it is null are
                    // skipped.
                    oCheckValue = Entity.GetProperty(_dr.DataBoundItem, _checkPropertyName);
                    if (oCheckValue != null && oCheckValue.ToString() == _checkValue)
                    {
                        if (isDataTable)
                        {
                            DataRowView drvItem = _dr.DataBoundItem as DataRowView;
                            if (drvItem != null) dt.ImportRow(drvItem.Row);
                        }
                        else
                        {
                            coll.Add(_dr.DataBoundItem);
                        }
                    }
                }
            }
            return ret;
        }

        public static bool ValidateRange(DataGridView _dg, int _rix, int _cix, decimal _min, decimal _max, bool _isIncludeSign)
        {
            // Checks the cell's edited text, not its stored value, so a value still being typed is
            // tested.
            DataGridViewCell _dc = _dg.Rows[_rix].Cells[_cix];
            Object val = _dc.EditedFormattedValue; 
            bool b = NumericTool.CheckRange(val.ToString(), _min, _max, true);
            return b;
        }

        public static void SetCellDisabledColor(DataGridView _dg, DataGridViewCellFormattingEventArgs e, bool _isEnable)
        {
            // Disabled cells show silver text, gray selected text and a white-smoke selection;
            // enabled cells return to the grid's default style.
            e.CellStyle.ForeColor = (!_isEnable) ? Color.Silver : _dg.DefaultCellStyle.ForeColor;
            e.CellStyle.SelectionForeColor = (!_isEnable) ? Color.Gray : _dg.DefaultCellStyle.SelectionForeColor;
            e.CellStyle.SelectionBackColor = (!_isEnable) ? Color.WhiteSmoke : _dg.DefaultCellStyle.SelectionBackColor;
        }

        public static void ResetList<T>(DataGridView _dg, string _action, T _data, Object _bean) where T : class
        {
            // Requires a current cell; its row index tells Entity.ResetListItem which item _action
            // applies to.
            int currentRix = _dg.CurrentCell.RowIndex;
            // The bean's lists are found by the property names "SourceList" and "InitList".
            List<T> sourceList = Entity.GetProperty<List<T>>(_bean, "SourceList");
            List<T> initList = Entity.GetProperty<List<T>>(_bean, "InitList");
            Entity.ResetListItem<T>(sourceList, _action, currentRix, _data, initList);
            _dg.Refresh();
        }

        public static void DrawCellIcon(DataGridViewColumn _dc, Graphics _g, Rectangle _bounds, int _rix)
        {
            if (_dc is DataGridViewTextBoxColumnEx)
            {
            }
        }

        /// <summary>
        /// Reports a change only while an editor is open on the current cell; with no grid, cell or
        /// editor it returns false.
        /// </summary>
        public static bool GetCurrentCellModifyStatus(DataGridView _dg)
        {
            if (_dg != null && _dg.CurrentCell != null && _dg.EditingControl != null)
            {
                DataGridViewCell _dc = _dg.CurrentCell;
                DataGridViewColumn _dcl = _dg.Columns[_dc.ColumnIndex];
                // Null on either side is treated as an empty string before comparing.
                string _new = (_dc.EditedFormattedValue == null) ? "" : _dc.EditedFormattedValue.ToString();
                string _old = (_dc.Value == null) ? "" : _dc.Value.ToString();
                // Numeric columns are matched by the lowercased name of the column's value type;
                // for example, Decimal gives "decimal".
                switch (_dcl.ValueType.Name.ToLower())
                {
                    case "int64":
                    case "int":
                    case "float":
                    case "long":
                    case "single":
                    case "decimal":
                    case "double":
                        // For numeric columns, empty counts as "0" and values compare as doubles,
                        // so "1.50" against "1.5" is not a change. If either side fails to parse,
                        // the raw strings are compared.
                        _new = (_new == "") ? "0" : _new;
                        _old = (_old == "") ? "0" : _old;
                        double dNew, dOld;
                        if ((!double.TryParse(_new, out dNew) || !double.TryParse(_old, out dOld)) ? _new != _old : dNew != dOld)
                        {
                            return true;
                        }
                        break;
                    default:
                        if (_new != _old)
                        {
                            return true;
                        }
                        break;
                }
            }
            return false;
        }
    }
}
