/*
 * Selects, looks up and flags combo box entries by matching a string against a column or property
 * of the box's bound data source. Each method reads DataSource and ValueMember or DisplayMember at
 * call time and handles two source shapes: a DataTable, read row by row through its columns, and
 * an IEnumerable<object>, read through Entity.GetProperty. A value matches when its ToString()
 * equals the given string exactly. The selecting methods stop at the first match and use its
 * position as the combo index, so they rely on the box listing items in data-source order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using System.Data;

namespace Microsoft.WinControls.Common
{
    public class ComboBoxTool
    {
        /// <summary>
        /// Each early return below leaves the current selection as it was; only a search that runs
        /// and finds nothing clears it to -1 at the end.
        /// </summary>
        public static void SetComboBoxValue(ComboBox _cmb, string _value)
        {
            var _dataSource = _cmb.DataSource;
            var _valueMember = _cmb.ValueMember;
            if (_dataSource == null || _valueMember == null)
            {
                return;
            }
            if (_dataSource is DataTable)
            {
                var _dt = _dataSource as DataTable;
                if (!_dt.Columns.Contains(_valueMember))
                {
                    return;
                }
                for (var i = 0; i < _dt.Rows.Count; i++)
                {
                    var _valueData = _dt.Rows[i][_valueMember];
                    // DBNull cells are skipped, so an empty cell never matches. The row index
                    // doubles as the combo index.
                    if (_valueData != System.DBNull.Value && _valueData.ToString().Equals(_value))
                    {
                        _cmb.SelectedIndex = i;
                        return;
                    }
                }
            }
            else
            {
                // A List of class instances passes this cast through covariance. A list of value
                // types does not, so it gives null and the method returns without touching the
                // selection.
                var _source = _dataSource as IEnumerable<object>;
                if (_source == null)
                {
                    return;
                }
                var i = 0;
                foreach (var data in _source)
                {
                    var _valueData = Entity.GetProperty(data, _valueMember);
                    if (_valueData != null && _valueData.ToString().Equals(_value))
                    {
                        _cmb.SelectedIndex = i;
                        return;
                    }
                    i++;
                }
            }
            _cmb.SelectedIndex = -1;
        }

        /// <summary>
        /// Returns the matching DataRow for a DataTable source, or the matching source object
        /// otherwise. It returns null when nothing matches or the source or member is missing. A
        /// _valueType of "value" searches ValueMember; any other string searches DisplayMember.
        /// </summary>
        public static object GetComboBoxItem(ComboBox _cmb, string _value, string _valueType = "value")
        {
            var _dataSource = _cmb.DataSource;
            var _typeMember = _valueType.Equals("value")? _cmb.ValueMember : _cmb.DisplayMember;
            if (_dataSource == null || _typeMember == null)
            {
                return null;
            }
            if (_dataSource is DataTable)
            {
                var _dt = _dataSource as DataTable;
                if (!_dt.Columns.Contains(_typeMember))
                {
                    return null;
                }
                for (var i = 0; i < _dt.Rows.Count; i++)
                {
                    var _valueData = _dt.Rows[i][_typeMember];
                    if (_valueData != System.DBNull.Value && _valueData.ToString().Equals(_value))
                    {
                        return _dt.Rows[i];
                    }
                }
            }
            else
            {
                var _source = _dataSource as IEnumerable<object>;
                if (_source == null)
                {
                    return null;
                }
                var i = 0;
                foreach (var data in _source)
                {
                    var _valueData = Entity.GetProperty(data, _typeMember);
                    if (_valueData != null && _valueData.ToString().Equals(_value))
                    {
                        return data;
                    }
                    i++;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the other methods, this one walks the combo's Items rather than the data source.
        /// It reads the _displayMember argument through Entity.GetComplexProperty, not the box's
        /// own DisplayMember. A box with no DataSource always ends with no selection.
        /// </summary>
        public static void SetComboBoxText(ComboBox _cmb, string _displayMember, string _valueMember, string _text)
        {
            if (_cmb.DataSource != null)
            {
                for (var i = 0; i < _cmb.Items.Count; i++)
                {
                    var _valueData = Entity.GetComplexProperty<object>(_cmb.Items[i], _displayMember);
                    if (_valueData != null && _valueData.ToString().Equals(_text))
                    {
                        _cmb.SelectedIndex = i;
                        return;
                    }
                }
            }
            _cmb.SelectedIndex = -1;
        }

        /// <summary>
        /// Writes _trueValue into the mark column or property of every entry whose value matches,
        /// and _falseValue into all others. Several entries can therefore be marked when values
        /// repeat. For a DataTable, both the match column and the mark column must exist, otherwise
        /// nothing is written.
        /// </summary>
        public static void MarkComboBoxItem(ComboBox _cmb, string _value, string _markPropertyName, object _trueValue, object _falseValue, string _valueType = "value")
        {
            var _dataSource = _cmb.DataSource;
            var _valueMember = _valueType.Equals("value") ? _cmb.ValueMember : _cmb.DisplayMember;
            if (_dataSource == null || _valueMember == null)
            {
                return;
            }

            // Null flags fall back to the strings "1" and "0", so every entry always receives one
            // of two values.
            _trueValue =_trueValue == null ? "1" : _trueValue;
            _falseValue = _falseValue == null ? "0": _falseValue;

            if (_dataSource is DataTable)
            {
                var _dt = _dataSource as DataTable;
                if (!_dt.Columns.Contains(_valueMember) || !_dt.Columns.Contains(_markPropertyName))
                {
                    return;
                }
                for (var i = 0; i < _dt.Rows.Count; i++)
                {
                    var _valueData = _dt.Rows[i][_valueMember];
                    if (_valueData != System.DBNull.Value && _valueData.ToString().Equals(_value))
                    {
                        _dt.Rows[i][_markPropertyName] = _trueValue;

                    }
                    else
                    {
                        _dt.Rows[i][_markPropertyName] = _falseValue;
                    }
                }
            }
            else
            {
                var _source = _dataSource as IEnumerable<object>;
                if (_source == null)
                {
                    return;
                }
                foreach (var data in _source)
                {
                    var _valueData = Entity.GetProperty(data, _valueMember);
                    if (_valueData != null && _valueData.ToString().Equals(_value))
                    {
                        Entity.SetProperty(data, _markPropertyName, _trueValue);
                        continue;
                    }
                    Entity.SetProperty(data, _markPropertyName, _falseValue);
                }
            }
        }
    }
}
