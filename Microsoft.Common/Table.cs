/*
 * Moves data between ADO.NET DataTables and entity objects: it writes or removes columns, and
 * turns rows into new T instances by copying each column into a property through
 * Entity.SetProperty. Both converters parse their mapping and exclusion strings into
 * case-insensitive lookups and hand each row to ConvertRow; the list version parses them once for
 * all rows. ConvertRow copies the flat columns first, then applies the collapse entries, which
 * either clear a nested property or fill the child object already held by the entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace Microsoft.Common
{
    /// <summary>
    /// 数据表操作类：行与实体的转换，列的设置与移除
    /// </summary>
    public static class Table
    {
        /// <summary>
        /// 设置行中列的值，列不存在时不做任何事，null写为DBNull
        /// </summary>
        public static void SetValue(DataRow _row, string _columnName, object _value)
        {
            if (!_row.Table.Columns.Contains(_columnName)) return;
            _row[_columnName] = _value ?? DBNull.Value;
        }

        /// <summary>
        /// 移除表中的列，不存在的列忽略
        /// </summary>
        /// <param name="_table">数据表</param>
        /// <param name="_fields">要移除的列</param>
        /// <param name="_separator">列之间的分隔符，默认为逗号</param>
        public static void RemoveColumns(DataTable _table, string _fields, string _separator = null)
        {
            if (_table == null || string.IsNullOrEmpty(_fields)) return;
            // A null separator means a comma, and empty pieces are dropped; for example "Id, Name
            // ,,Age" gives three names, each trimmed before the lookup, and a name with no
            // matching column is skipped.
            foreach (string _field in _fields.Split(new[] { _separator ?? "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                string _name = _field.Trim();
                if (_table.Columns.Contains(_name)) _table.Columns.Remove(_name);
            }
        }

        /// <summary>
        /// 把数据行转为实体，行为null时返回默认值
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_mapping">字段对照，如"Col as Property,..."；不在对照中的列按同名属性读取</param>
        /// <param name="_exFields">不读取的列，以逗号分隔</param>
        /// <param name="_collapseConfig">嵌套对象的字段对照</param>
        public static T ConvertRowToData<T>(DataRow _row, string _mapping, string _exFields = null, List<CollapseData> _collapseConfig = null) where T : new()
        {
            if (_row == null) return default(T);
            // The mapping and exclusion strings are parsed on every call, so for many rows
            // ConvertTableToList, which parses them once, does less work.
            return ConvertRow<T>(_row, ParseMapping(_mapping), ParseFields(_exFields), _collapseConfig);
        }

        /// <summary>
        /// 把数据表转为实体列表，表为null时返回空列表
        /// </summary>
        public static List<T> ConvertTableToList<T>(DataTable _table, string _mapping, string _exFields = null, List<CollapseData> _collapseConfig = null) where T : new()
        {
            List<T> _list = new List<T>();
            if (_table == null) return _list;
            Dictionary<string, string> _map = ParseMapping(_mapping);
            HashSet<string> _exclude = ParseFields(_exFields);
            foreach (DataRow _row in _table.Rows)
            {
                // Rows are converted in table order, so list index i matches Rows[i].
                _list.Add(ConvertRow<T>(_row, _map, _exclude, _collapseConfig));
            }
            return _list;
        }

        private static T ConvertRow<T>(DataRow _row, Dictionary<string, string> _map, HashSet<string> _exclude, List<CollapseData> _collapseConfig) where T : new()
        {
            T _data = new T();
            foreach (DataColumn _column in _row.Table.Columns)
            {
                // Exclusion ignores case because ParseFields builds an OrdinalIgnoreCase set.
                if (_exclude.Contains(_column.ColumnName)) continue;
                string _property;
                // An unmapped column goes to the property of the same name; a mapped one, e.g.
                // "Col as Property", goes to Property.
                if (!_map.TryGetValue(_column.ColumnName, out _property)) _property = _column.ColumnName;
                Entity.SetProperty(_data, _property, _row[_column]);
            }
            if (_collapseConfig == null) return _data;
            // Collapse entries run after the flat columns, so a property they set can replace a
            // value written above.
            foreach (CollapseData _collapse in _collapseConfig)
            {
                // Convert.ToString gives "" for DBNull, so with EmptyValue null a DBNull in
                // EmptyField counts as empty and the nested property is set to null instead of
                // being filled.
                if (!string.IsNullOrEmpty(_collapse.EmptyField) && _row.Table.Columns.Contains(_collapse.EmptyField)
                    && Convert.ToString(_row[_collapse.EmptyField]) == (_collapse.EmptyValue ?? ""))
                {
                    Entity.SetProperty(_data, _collapse.PropertyName, null);
                    continue;
                }
                // Only the columns named in the nested mapping go into the child object, which the entity holds already.
                object _child = Entity.GetProperty(_data, _collapse.PropertyName);
                foreach (KeyValuePair<string, string> _pair in ParseMapping(_collapse.Mapping))
                {
                    // Mapping keys are column names here; a key with no column in the table is
                    // skipped.
                    if (_row.Table.Columns.Contains(_pair.Key)) Entity.SetProperty(_child, _pair.Value, _row[_pair.Key]);
                }
            }
            return _data;
        }

        /// <summary>
        /// 解析字段对照"Col as Property,..."为 列名→属性名（列名不区分大小写）
        /// </summary>
        private static Dictionary<string, string> ParseMapping(string _mapping)
        {
            // Keys compare without case, so "col as X" and "COL as Y" hit the same entry and the
            // later one wins.
            Dictionary<string, string> _map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(_mapping)) return _map;
            foreach (string _item in _mapping.Split(','))
            {
                // Splits on "as" with whitespace on both sides, in any case: "Code AS GoodCode"
                // gives ["Code", "GoodCode"]; an item without "as" gives one part and maps the
                // column to itself.
                string[] _parts = Regex.Split(_item.Trim(), @"\s+as\s+", RegexOptions.IgnoreCase);
                // Skips empty items, such as the one between two adjacent commas.
                if (_parts[0] == "") continue;
                _map[_parts[0]] = _parts.Length > 1 ? _parts[1].Trim() : _parts[0];
            }
            return _map;
        }

        private static HashSet<string> ParseFields(string _fields)
        {
            HashSet<string> _set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(_fields)) return _set;
            // Names are trimmed, and names differing only in case collapse into one entry.
            foreach (string _field in _fields.Split(',')) _set.Add(_field.Trim());
            return _set;
        }
    }
}
