/*
 * Works on DataGridView contents: collecting the current row or every row whose property matches a
 * value, checking an edited cell's number range, greying out disabled cells while formatting,
 * handing the current row to a list-reset helper, and telling whether the cell being edited
 * differs from its stored value. GetSelectedList returns a schema-only copy of a DataTable source
 * filled by ImportRow, or a List<object> of bound items for any other source; GetDataRow unwraps
 * the bound item for the table case. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Common
{
    public class GridTool
    {
        /// <summary>
        ///  获取 DataGridView 已选择的数据。
        /// </summary>
        /// <param name="_dg">DataGridView</param>
        /// <returns></returns>
        public static object GetSelectedList(DataGridView _dg)
        {
            // Takes the current row only, whether or not it is selected, since _isUseSelectMode is
            // passed as false.
            return GetSelectedList(_dg, "one", null, null, false);
        }

        /// <summary>
        ///  获取 DataGridView 已选择的数据。
        /// </summary>
        /// <param name="_dg">DataGridView</param>
        /// <param name="_selectMode">选择模式：one-选择的当前行，all-选择的所有有状态的行</param>
        /// <param name="_checkPropertyName">所有有状态的行数据属性名</param>
        /// <param name="_checkValue">所有有状态的行匹配值</param>
        /// <returns></returns>
        public static object GetSelectedList(DataGridView _dg, string _selectMode, string _checkPropertyName, string _checkValue,bool  _isUseSelectMode=true)
        {
            // With no data source the result is null, not an empty container.
            if (_dg.DataSource == null)
            {
                return null;
            }

            // The test accepts DataTable and any subclass of it, so typed tables take the table branch.
            bool isTable = _dg.DataSource is System.Data.DataTable;

            object bean = null;
            System.Data.DataTable dtb = null;
            List<object> list = null;

            if (isTable)
            {
                // Clone copies the columns and constraints but no rows, so the result never shares
                // rows with the grid's table.
                dtb = ((System.Data.DataTable)_dg.DataSource).Clone();
                bean = dtb;
            }
            else
            {
                list = new List<object>();
                bean = list;
            }

            // Any mode string other than "one" is handled as the property-match mode.
            if (_selectMode == "one")
            {
                bool selectFlag = false;
                if (_dg.CurrentRow != null)
                { 
                    // With _isUseSelectMode false the current row counts even when not
                    // highlighted; otherwise it must also be selected.
                    if (!_isUseSelectMode)
                    {
                        selectFlag = true;
                    }
                    else
                    {
                        if (_dg.CurrentRow.Selected)
                        {
                            selectFlag = true;
                        }
                    }
                }


                if (_dg.CurrentRow != null && selectFlag)
                {
                    if (isTable)
                    {
                        // A DataTable source binds each row as a DataRowView, which GetDataRow
                        // unwraps so ImportRow can copy its values into the clone.
                        dtb.ImportRow(GetDataRow(_dg.CurrentRow.DataBoundItem));
                    }
                    else
                    {
                        list.Add(_dg.CurrentRow.DataBoundItem);
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow r in _dg.Rows)
                {
                    // The property value is compared as text, so for a bool property _checkValue
                    // must be "True" or "False" as bool.ToString writes them; a null value never
                    // matches.
                    object checkValue = Microsoft.Common.Entity.GetProperty(r.DataBoundItem, _checkPropertyName);

                    if (checkValue != null && checkValue.ToString() == _checkValue)
                    {
                        if (isTable)
                        {
                            dtb.ImportRow(GetDataRow(r.DataBoundItem));
                        }
                        else
                        {
                            list.Add(r.DataBoundItem);
                        }
                    }
                }
            }

            // The caller gets a DataTable or a List<object> according to the source type and must
            // cast it; when nothing matches it is empty, not null.
            return bean;
        }

        /// <summary>
        /// 获取行绑定项对应的数据行
        /// </summary>
        /// <param name="_item">绑定项</param>
        /// <returns></returns>
        private static System.Data.DataRow GetDataRow(object _item)
        {
            // A DataRowView yields its underlying row; otherwise the item is returned if it is a
            // DataRow, or null.
            System.Data.DataRowView view = _item as System.Data.DataRowView;
            return view != null ? view.Row : _item as System.Data.DataRow;
        }


        /// <summary>
        /// 验证输入的范围值是否正常
        /// </summary>
        /// <param name="_dg"></param>
        /// <param name="_rix"></param>
        /// <param name="_cix"></param>
        /// <param name="_min"></param>
        /// <param name="_max"></param>
        /// <param name="_isIncludeSign"></param>
        /// <returns></returns>
        public static bool ValidateRange(DataGridView _dg, int _rix, int _cix, decimal _min, decimal _max, bool _isIncludeSign)
        {
            // EditedFormattedValue is the text now in the editor, not the committed Value, so the
            // check can run before the edit is committed; out-of-range indexes make the indexers
            // throw.
            return Microsoft.Common.NumericTool.CheckRange(_dg.Rows[_rix].Cells[_cix].EditedFormattedValue.ToString(), _min, _max, _isIncludeSign);
        }

        /// <summary>
        /// 设置单元格禁用样式
        /// </summary>
        /// <param name="_dg">DataGridView</param>
        /// <param name="e">DataGridViewCellFormattingEventArgs</param>
        /// <param name="_isEnable">是否可用</param>
        public static void SetCellDisabledColor(DataGridView _dg, DataGridViewCellFormattingEventArgs e, bool _isEnable)
        {
            // When enabled, the grid-wide default colors are written back, which also replaces any
            // colors a column or row style would have given this cell.
            e.CellStyle.ForeColor = !_isEnable ? Color.Silver : _dg.DefaultCellStyle.ForeColor;
            e.CellStyle.SelectionForeColor = !_isEnable ? Color.Gray : _dg.DefaultCellStyle.SelectionForeColor;
            e.CellStyle.SelectionBackColor = !_isEnable ? Color.WhiteSmoke : _dg.DefaultCellStyle.SelectionBackColor;
        }

        /// <summary>
        /// 重置装态指定集合在指定列表位置
        /// </summary>
        /// <typeparam name="T">任意数据类别</typeparam>
        /// <param name="_dg">DataGridView</param>
        /// <param name="_action">动作指令：Edit,Delete,Add</param>
        /// <param name="_data">数据</param>
        /// <param name="_bean">集合所在的对象</param>
        public static void ResetList<T>(DataGridView _dg, string _action, T _data, object _bean) where T :class
        {
            //定位到指定索引位置
            int row = _dg.CurrentCell.RowIndex;

            // The grid's current row index is used as the position in SourceList, so CurrentCell
            // must not be null; both lists are read from properties of those names on _bean.
            List<T> sourceList = Microsoft.Common.Entity.GetProperty<List<T>>(_bean, "SourceList", null);
            List<T> initList = Microsoft.Common.Entity.GetProperty<List<T>>(_bean, "InitList", null);

            Microsoft.Common.Entity.ResetListItem(sourceList, _action, row, _data, initList);

            // Refresh repaints the grid so it shows the list after the change.
            _dg.Refresh();
        }

        /// <summary>
        /// 画单元格图标
        /// </summary>
        /// <param name="_dc"></param>
        /// <param name="_g"></param>
        /// <param name="_bounds"></param>
        /// <param name="_rix"></param>
        public static void DrawCellIcon(DataGridViewColumn _dc, Graphics _g, Rectangle _bounds, int _rix)
        {

        }

        /// <summary>
        /// 获得当前单元格数据的修改状态
        /// </summary>
        /// <param name="_dg">DataGridView</param>
        /// <returns>ture-已修改，false-未修改</returns>
        public static bool GetCurrentCellModifyStatus(DataGridView _dg)
        {
            // True is only possible while a cell editor is open; with no grid, no current cell or
            // no editing control the result is false.
            if (_dg != null)
            {
                if (_dg.CurrentCell != null && _dg.EditingControl != null)
                {
                    DataGridViewCell cell = _dg.CurrentCell;
                    DataGridViewColumn column = _dg.Columns[cell.ColumnIndex];

                    // Both sides become text, with null read as an empty string, before comparing.
                    string editValue = cell.EditedFormattedValue == null ? "" : cell.EditedFormattedValue.ToString();
                    string value = cell.Value==null?"":cell.Value.ToString();

                    
                    // The switch keys on the lower-cased short name of the column's value type,
                    // such as "decimal" or "double".
                    switch (column.ValueType.Name.ToLower())
                    {
                        case "int64":
                        case "int":
                        case "float":
                        case "long":
                        case "single":
                        case "decimal":
                        case "double":
                            {
                                // An empty numeric entry counts as 0, so clearing a cell holding 0
                                // is no change; values are compared as numbers, so editing 1.5 to
                                // "1.50" is no change either.
                                editValue = editValue == "" ? "0" : editValue;
                                value = value == "" ? "0" : value;

                                // Text that does not parse as a double, such as a half-typed "-",
                                // is compared as text instead.
                                double editNum, valueNum;
                                if (!double.TryParse(editValue, out editNum) || !double.TryParse(value, out valueNum) ? editValue != value : editNum != valueNum)
                                {
                                    return true;
                                }

                                break;
                            }
                        default:
                            {
                                // Other types compare exact text, so an added space counts as a
                                // change.
                                if (editValue != value)
                                {
                                    return true;
                                }

                                break;
                            }
                    }
                }
            }

            return false;
        }
    }
}
