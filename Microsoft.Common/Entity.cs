using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace Microsoft.Common
{
    /// <summary>
    /// 实体操作类：按名称读写对象的属性（支持"A.B.C"多级路径），列表的转换、排序与关联
    /// </summary>
    /// <remarks>
    /// The data may be any object (public or non-public properties and fields, base classes
    /// included), a DataRow or DataRowView (by column name) or a dictionary (by key). A name that
    /// does not resolve reads as null and is ignored on write, so callers can probe objects that
    /// may lack a member.
    /// </remarks>
    public static class Entity
    {
        /// <summary>
        /// DeclaredOnly because FindMember walks the base types itself. Each level is searched
        /// once, a derived member is found before a base member of the same name, and private base
        /// members are reached too.
        /// </summary>
        private const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        #region 读取属性

        /// <summary>
        /// 获取属性值，找不到时返回null
        /// </summary>
        /// <param name="_data">实体对象</param>
        /// <param name="_propertyName">属性名称，可为多级路径</param>
        public static object GetProperty(object _data, string _propertyName)
        {
            object _value;
            // A missing member and a member holding null both read as null here.
            TryGetPath(_data, _propertyName, out _value);
            return _value;
        }

        /// <summary>
        /// 获取属性值并转换为指定类型，找不到、为空或不能转换时返回默认值
        /// </summary>
        public static T GetProperty<T>(object _data, string _propertyName, T _defaultValue)
        {
            object _value;
            // TryConvert fails on null and DBNull, so an empty value also gives the default.
            if (TryGetPath(_data, _propertyName, out _value) && TryConvert(_value, typeof(T), out _value))
            {
                return (T)_value;
            }
            return _defaultValue;
        }

        /// <summary>
        /// 获取多级属性值（如"Owner.Name"）
        /// </summary>
        public static object GetComplexProperty(object _data, string _propertyPath)
        {
            return GetProperty(_data, _propertyPath);
        }

        /// <summary>
        /// 获取多级属性值并转换为指定类型，失败时返回类型默认值
        /// </summary>
        public static T GetComplexProperty<T>(object _data, string _propertyPath)
        {
            return GetProperty<T>(_data, _propertyPath, default(T));
        }

        /// <summary>
        /// 取值：找不到或为空时，字符串返回""，其他类型返回默认值
        /// </summary>
        public static T GetValue<T>(object _data, string _propertyName)
        {
            object _value;
            if (TryGetPath(_data, _propertyName, out _value) && TryConvert(_value, typeof(T), out _value))
            {
                return (T)_value;
            }
            // Callers compare or measure the text straight away, so a missing string is empty.
            if (typeof(T) == typeof(string))
            {
                return (T)(object)"";
            }
            return default(T);
        }

        /// <summary>
        /// 取多级路径的值，规则同GetValue
        /// </summary>
        public static T GetComplexValue<T>(object _data, string _propertyPath)
        {
            return GetValue<T>(_data, _propertyPath);
        }

        /// <summary>
        /// 把列表中每一项的显示属性连接成以逗号分隔的文本
        /// </summary>
        /// <param name="_source">列表或单个对象</param>
        /// <param name="_displayMember">显示属性</param>
        /// <param name="_tailMember">尾注属性，有值时以"文本(尾注)"显示</param>
        /// <param name="_markMember">标记属性，有值时只取标记等于_markTrueValue的项</param>
        /// <param name="_markTrueValue">选中标记的值</param>
        /// <param name="_isIncludeEmpty">是否保留空文本</param>
        public static string GetValueString(object _source, string _displayMember, string _tailMember = null, string _markMember = null, string _markTrueValue = null, bool _isIncludeEmpty = false)
        {
            List<string> _texts = new List<string>();
            foreach (object _item in ConvertObjectToList<object>(_source))
            {
                // A missing mark reads as "", so with a null _markTrueValue only items whose mark
                // is missing or empty are kept.
                if (!string.IsNullOrEmpty(_markMember) && GetValue<string>(_item, _markMember) != (_markTrueValue ?? ""))
                {
                    continue;
                }
                string _text = GetValue<string>(_item, _displayMember);
                if (!string.IsNullOrEmpty(_tailMember))
                {
                    string _tail = GetValue<string>(_item, _tailMember);
                    if (_tail != "") _text += "(" + _tail + ")";
                }
                if (_text != "" || _isIncludeEmpty)
                {
                    _texts.Add(_text);
                }
            }
            return string.Join(",", _texts);
        }

        #endregion

        #region 设置属性

        /// <summary>
        /// 设置属性值，值按属性类型转换；找不到属性或不能转换时不做任何事
        /// </summary>
        public static void SetProperty(object _data, string _propertyName, object _value)
        {
            if (_data == null || string.IsNullOrEmpty(_propertyName)) return;
            // TrySetMember also reports true when the member exists but the value cannot be
            // converted. Such a write is dropped here, and the dotted fallback is not tried.
            if (TrySetMember(_data, _propertyName, _value)) return;
            // The whole name is tried first, so a column or key that itself contains dots is
            // written directly. Only then is the text before the last dot read as the owner path:
            // "Owner.Address.City" reads "Owner.Address" and sets "City" on it.
            int _dot = _propertyName.LastIndexOf('.');
            // No dot, or a leading dot, leaves no owner path.
            if (_dot <= 0) return;
            object _owner;
            if (TryGetPath(_data, _propertyName.Substring(0, _dot), out _owner) && _owner != null)
            {
                TrySetMember(_owner, _propertyName.Substring(_dot + 1), _value);
            }
        }

        /// <summary>
        /// 设置多级属性值（如"Owner.Name"）
        /// </summary>
        public static void SetComplexProperty(object _data, string _propertyPath, object _value)
        {
            SetProperty(_data, _propertyPath, _value);
        }

        #endregion

        #region 列表转换

        /// <summary>
        /// 把数据源转换为列表：List直接返回；DataTable取行；其他集合逐项取出（不是T的项略过）；单个对象成为只有一项的列表；null为空列表
        /// </summary>
        public static List<T> ConvertObjectToList<T>(object _source)
        {
            // A List<T> comes back as the same instance, so changes to the result change the
            // source. Every other source gives a new list.
            List<T> _list = _source as List<T>;
            if (_list != null) return _list;
            _list = new List<T>();
            foreach (object _item in GetItems(_source))
            {
                // Items that are not T, null included, are dropped without error.
                if (_item is T) _list.Add((T)_item);
            }
            return _list;
        }

        /// <summary>
        /// 获取数据源中的项数
        /// </summary>
        public static int GetListCount(object _source)
        {
            return ObjectExtension.GetCount(_source);
        }

        /// <summary>
        /// 以指定属性的值为键，把列表转为字典（键重复时后者覆盖前者）
        /// </summary>
        /// <typeparam name="T">列表项的数据类型</typeparam>
        public static Dictionary<string, object> ConvertListToDictionary<T>(IEnumerable _list, string _keyName)
        {
            Dictionary<string, object> _dic = new Dictionary<string, object>();
            foreach (object _item in GetItems(_list))
            {
                // A missing key reads as "", so all such items share the "" key and only the last
                // is kept.
                _dic[GetValue<string>(_item, _keyName)] = _item;
            }
            return _dic;
        }

        /// <summary>
        /// 获取父对象的子列表中的最后一项
        /// </summary>
        public static object GetLastItem(object _parent, string _childListName)
        {
            List<object> _children = ConvertObjectToList<object>(GetProperty(_parent, _childListName));
            // A missing or null child list counts as empty and gives null.
            return _children.Count == 0 ? null : _children[_children.Count - 1];
        }

        /// <summary>
        /// 按属性排序，多个属性以逗号分隔（如"Left,Top"），排序稳定
        /// </summary>
        /// <param name="_list">列表</param>
        /// <param name="_propertyNames">排序属性</param>
        /// <param name="_isDesc">是否倒序</param>
        public static List<T> Sort<T>(List<T> _list, string _propertyNames, bool _isDesc = false)
        {
            if (_list == null || string.IsNullOrEmpty(_propertyNames)) return _list;
            IOrderedEnumerable<T> _sorted = null;
            // OrderBy and ThenBy are stable, so items equal on every key keep their input order.
            // _isDesc applies to every key. The result is a new list and the input is not
            // reordered.
            foreach (string _name in _propertyNames.Split(','))
            {
                string _property = _name.Trim();
                if (_property == "") continue;
                // _property is a fresh variable on each pass. The ordering runs only at ToList, so
                // a variable shared across passes would make every key read the last name.
                Func<T, object> _key = item => GetProperty(item, _property);
                if (_sorted == null)
                {
                    _sorted = _isDesc ? _list.OrderByDescending(_key, ValueComparer.Instance) : _list.OrderBy(_key, ValueComparer.Instance);
                }
                else
                {
                    _sorted = _isDesc ? _sorted.ThenByDescending(_key, ValueComparer.Instance) : _sorted.ThenBy(_key, ValueComparer.Instance);
                }
            }
            // When every name is blank, the input list comes back as is.
            return _sorted == null ? _list : _sorted.ToList();
        }

        /// <summary>
        /// 按动作在列表的指定位置增加、修改或删除一项，初始列表同步处理
        /// </summary>
        /// <param name="_sourceList">显示的列表</param>
        /// <param name="_action">动作指令：Add,Edit,Delete</param>
        /// <param name="_index">在显示列表中的位置</param>
        /// <param name="_data">数据</param>
        /// <param name="_initList">初始的完整列表，可为空</param>
        public static void ResetListItem<T>(List<T> _sourceList, string _action, int _index, T _data, List<T> _initList)
        {
            if (_sourceList == null) return;
            // An unknown or null action changes nothing.
            switch ((_action ?? "").ToLower())
            {
                case "add":
                    // The new item goes below the current row, or at the end when there is none.
                    _sourceList.Insert(_index >= 0 && _index < _sourceList.Count ? _index + 1 : _sourceList.Count, _data);
                    // The full list gets the item at its end, not beside its displayed position.
                    // The reference check keeps the item from being added twice when both
                    // arguments are the same list.
                    if (_initList != null && !ReferenceEquals(_initList, _sourceList)) _initList.Add(_data);
                    break;
                case "edit":
                    // An index out of range leaves both lists unchanged.
                    if (_index < 0 || _index >= _sourceList.Count) return;
                    T _old = _sourceList[_index];
                    _sourceList[_index] = _data;
                    if (_initList != null && !ReferenceEquals(_initList, _sourceList))
                    {
                        // The old item is found by Equals, so the first equal item is replaced. If
                        // none is equal, the full list is left as is.
                        int _ix = _initList.IndexOf(_old);
                        if (_ix >= 0) _initList[_ix] = _data;
                    }
                    break;
                case "delete":
                    if (_index < 0 || _index >= _sourceList.Count) return;
                    T _removed = _sourceList[_index];
                    _sourceList.RemoveAt(_index);
                    // Remove also takes only the first equal item.
                    if (_initList != null && !ReferenceEquals(_initList, _sourceList)) _initList.Remove(_removed);
                    break;
            }
        }

        #endregion

        #region 主从关联

        /// <summary>
        /// 取出列表中每一项的子对象
        /// </summary>
        public static List<TChild> GetChildList<TParent, TChild>(List<TParent> _list, string _childName)
        {
            List<TChild> _result = new List<TChild>();
            if (_list == null) return _result;
            foreach (TParent _item in _list)
            {
                object _child = GetProperty(_item, _childName);
                // Null children and children of another type are skipped, so the result can be
                // shorter than _list.
                if (_child is TChild) _result.Add((TChild)_child);
            }
            return _result;
        }

        /// <summary>
        /// 收集单个对象与列表中的编号，去重后以逗号连接
        /// </summary>
        /// <param name="_data">单个对象，可为空</param>
        /// <param name="_dataPath">单个对象上编号的路径</param>
        /// <param name="_list">列表，可为空</param>
        /// <param name="_listProperty">列表项上编号的属性</param>
        public static string GetChildIds(object _data, string _dataPath, IEnumerable _list, string _listProperty)
        {
            List<string> _ids = new List<string>();
            if (_data != null) _ids.Add(GetValue<string>(_data, _dataPath));
            foreach (object _item in GetItems(_list))
            {
                _ids.Add(GetValue<string>(_item, _listProperty));
            }
            // Empty ids, including those of missing properties, are dropped, and a repeated id is
            // kept once.
            return string.Join(",", _ids.Where(id => id != "").Distinct());
        }

        /// <summary>
        /// 把子列表中键值相同的项设到主列表每一项的属性上，没有对应项时设为空
        /// </summary>
        /// <param name="_primaryList">主列表</param>
        /// <param name="_childList">子列表</param>
        /// <param name="_propertyName">主列表项上接收子项的属性</param>
        /// <param name="_primaryKey">主列表项的键属性</param>
        /// <param name="_childKey">子列表项的键属性</param>
        public static void JoinPrimaryChild<TPrimary, TChild>(List<TPrimary> _primaryList, List<TChild> _childList, string _propertyName, string _primaryKey, string _childKey)
        {
            // A null child list still runs the loop, so every primary item gets the empty value.
            if (_primaryList == null) return;
            Dictionary<string, TChild> _children = new Dictionary<string, TChild>();
            if (_childList != null)
            {
                foreach (TChild _child in _childList)
                {
                    string _key = GetValue<string>(_child, _childKey);
                    // The first child with a key wins here, unlike ConvertListToDictionary where
                    // the last wins. Children with a missing key share the "" key and so match
                    // primaries whose key is missing.
                    if (!_children.ContainsKey(_key)) _children.Add(_key, _child);
                }
            }
            foreach (TPrimary _item in _primaryList)
            {
                TChild _child;
                // With no match _child stays default(TChild), which for a reference type clears
                // the property.
                _children.TryGetValue(GetValue<string>(_item, _primaryKey), out _child);
                SetProperty(_item, _propertyName, _child);
            }
        }

        #endregion

        #region 分页

        /// <summary>
        /// 把分页查询的结果转为实体列表的分页结果
        /// </summary>
        /// <param name="_page">分页数据</param>
        /// <param name="_mapping">字段对照，如"Col as Property,..."</param>
        /// <param name="_collapseConfig">嵌套对象的字段对照</param>
        public static PaginationResult<List<T>> ConvertToPaginationResult<T>(this DataPage _page, string _mapping, List<CollapseData> _collapseConfig = null) where T : new()
        {
            PaginationResult<List<T>> _result = new PaginationResult<List<T>>();
            _result.Data = Table.ConvertTableToList<T>(_page.Table, _mapping, null, _collapseConfig);
            // The paging figures are copied unchanged; only the rows are mapped.
            _result.RecNum = _page.RecNum;
            _result.PageIndex = _page.PageIndex;
            _result.PageSize = _page.PageSize;
            _result.PageCount = _page.PageCount;
            return _result;
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 逐项列出数据源：DataTable为行，IListSource为其列表，字符串与非集合对象为自身
        /// </summary>
        internal static IEnumerable GetItems(object _source)
        {
            if (_source == null) return new object[0];
            DataTable _table = _source as DataTable;
            // Checked before IListSource because a DataTable is also an IListSource whose list is
            // its default view. Checking it first gives callers DataRow items.
            if (_table != null) return _table.Rows;
            IListSource _listSource = _source as IListSource;
            if (_listSource != null) return _listSource.GetList();
            IEnumerable _items = _source as IEnumerable;
            // A string is enumerable as characters, so it is excluded and yields itself as one
            // item.
            if (_items != null && !(_source is string)) return _items;
            return new object[] { _source };
        }

        /// <summary>
        /// 读取一个名称或多级路径。行与字典先按整个名称取列或键，再按路径逐级取
        /// </summary>
        private static bool TryGetPath(object _data, string _path, out object _value)
        {
            _value = null;
            if (_data == null || string.IsNullOrEmpty(_path)) return false;
            if (TryGetMember(_data, _path, out _value)) return true;
            int _dot = _path.IndexOf('.');
            // The path splits at the first dot, and the rest is again tried whole on the owner
            // before splitting further.
            if (_dot <= 0) return false;
            object _owner;
            if (!TryGetMember(_data, _path.Substring(0, _dot), out _owner)) return false;
            // A null or missing owner makes this return false, so a break anywhere in the path
            // reads as missing.
            return TryGetPath(_owner, _path.Substring(_dot + 1), out _value);
        }

        private static bool TryGetMember(object _data, string _name, out object _value)
        {
            _value = null;
            DataRowView _view = _data as DataRowView;
            DataRow _row = _view != null ? _view.Row : _data as DataRow;
            if (_row != null && _row.Table.Columns.Contains(_name))
            {
                // Reading through the view takes the value of the view's row version.
                _value = _view != null ? _view[_name] : _row[_name];
                // DBNull reads as null, so callers see one kind of empty.
                if (_value == DBNull.Value) _value = null;
                return true;
            }
            IDictionary _dic = _data as IDictionary;
            if (_dic != null)
            {
                // Keys match only by the dictionary's own comparer, so a key of another type never
                // matches.
                if (!_dic.Contains(_name)) return false;
                _value = _dic[_name];
                return true;
            }
            MemberInfo _member = FindMember(_data.GetType(), _name, true);
            PropertyInfo _property = _member as PropertyInfo;
            if (_property != null)
            {
                // An exception thrown by the getter is not caught here.
                _value = _property.GetValue(_data, null);
                return true;
            }
            FieldInfo _field = _member as FieldInfo;
            if (_field != null)
            {
                _value = _field.GetValue(_data);
                return true;
            }
            return false;
        }

        private static bool TrySetMember(object _data, string _name, object _value)
        {
            DataRowView _view = _data as DataRowView;
            DataRow _row = _view != null ? _view.Row : _data as DataRow;
            if (_row != null && _row.Table.Columns.Contains(_name))
            {
                DataColumn _column = _row.Table.Columns[_name];
                object _cellValue;
                // Null and DBNull both store DBNull, the only empty a cell holds.
                if (_value == null || _value == DBNull.Value) _cellValue = DBNull.Value;
                else if (!TryConvert(_value, _column.DataType, out _cellValue)) return true;
                if (_view != null) _view[_name] = _cellValue;
                else _row[_name] = _cellValue;
                return true;
            }
            IDictionary _dic = _data as IDictionary;
            if (_dic != null)
            {
                // A dotted name that is not already a key returns false, so SetProperty can walk
                // it as a path. Any other name is stored, adding the key if new.
                if (_name.IndexOf('.') > 0 && !_dic.Contains(_name)) return false;
                _dic[_name] = _value;
                return true;
            }
            MemberInfo _member = FindMember(_data.GetType(), _name, false);
            // Read-only properties and readonly fields are not found for writes, so they report
            // false.
            if (_member == null) return false;
            PropertyInfo _property = _member as PropertyInfo;
            Type _type = _property != null ? _property.PropertyType : ((FieldInfo)_member).FieldType;
            object _target;
            if (_value == null || _value == DBNull.Value)
            {
                // Empty sets a value type to its default (or null for Nullable<>).
                _target = _type.IsValueType && Nullable.GetUnderlyingType(_type) == null ? Activator.CreateInstance(_type) : null;
            }
            else if (!TryConvert(_value, _type, out _target))
            {
                return true;
            }
            // An exception thrown by the setter is not caught here.
            if (_property != null) _property.SetValue(_data, _target, null);
            else ((FieldInfo)_member).SetValue(_data, _target);
            return true;
        }

        /// <summary>
        /// 按名称找属性或字段（非公开成员与基类成员也找），先区分大小写再不区分
        /// </summary>
        private static MemberInfo FindMember(Type _type, string _name, bool _isRead)
        {
            // The case-sensitive pass covers the whole hierarchy before any case-insensitive
            // match. So "Name" on a base class wins over "name" on a derived class.
            foreach (BindingFlags _case in new[] { BindingFlags.Default, BindingFlags.IgnoreCase })
            {
                for (Type _t = _type; _t != null; _t = _t.BaseType)
                {
                    // Listing properties, unlike Type.GetProperty by name, does not throw when
                    // several share a name, such as indexer overloads. Indexers are skipped below.
                    foreach (PropertyInfo _property in _t.GetProperties(MemberFlags | _case))
                    {
                        if (string.Compare(_property.Name, _name, _case == BindingFlags.IgnoreCase) == 0
                            && _property.GetIndexParameters().Length == 0
                            && (_isRead ? _property.CanRead : _property.CanWrite))
                        {
                            return _property;
                        }
                    }
                    FieldInfo _field = _t.GetField(_name, MemberFlags | _case);
                    // At each level, a property is preferred over a field of the same name.
                    if (_field != null && (_isRead || !_field.IsInitOnly)) return _field;
                }
            }
            return null;
        }

        /// <summary>
        /// 转换为指定类型：同类型直接返回；枚举按名称或数值；"1"/"0"可为布尔；字符串转对象按JSON读取
        /// </summary>
        internal static bool TryConvert(object _value, Type _type, out object _result)
        {
            _result = null;
            // Null and DBNull never convert, which makes callers fall back to their defaults.
            if (_value == null || _value == DBNull.Value) return false;
            if (_type.IsInstanceOfType(_value))
            {
                // An instance of the type, subclasses included, is passed through as is.
                _result = _value;
                return true;
            }
            // Nullable<X> converts as X.
            Type _target = Nullable.GetUnderlyingType(_type) ?? _type;
            try
            {
                string _text = _value as string;
                if (_target == typeof(string))
                {
                    _result = _value.ToString();
                }
                else if (_target.IsEnum)
                {
                    // Enum text matches names case-insensitively or numeric text. A number is
                    // taken by value, even one no member has.
                    _result = _text != null ? Enum.Parse(_target, _text, true) : Enum.ToObject(_target, _value);
                }
                else if (_target == typeof(bool) && _text != null && (_text.Trim() == "1" || _text.Trim() == "0"))
                {
                    _result = _text.Trim() == "1";
                }
                else if (_text != null && _target != typeof(object) && Type.GetTypeCode(_target) == TypeCode.Object)
                {
                    // Text goes to class or struct types as JSON. Blank text fails instead of
                    // deserializing.
                    if (_text.Trim() == "") return false;
                    _result = JsonConvert.DeserializeObject(_text, _target);
                }
                else if (_value is IConvertible && typeof(IConvertible).IsAssignableFrom(_target))
                {
                    // Blank text fails instead of throwing. ChangeType follows the current culture
                    // and rounds to even when narrowing: double 2.5 to int gives 2, and 3.5 gives
                    // 4.
                    if (_text != null && _text.Trim() == "") return false;
                    _result = Convert.ChangeType(_value, _target);
                }
                else
                {
                    return false;
                }
                // JSON "null" yields null and counts as a failure.
                return _result != null;
            }
            catch (FormatException) { }
            catch (InvalidCastException) { }
            catch (OverflowException) { }
            catch (ArgumentException) { }
            catch (JsonException) { }
            // Only the caught conversion errors end here as false; other exceptions reach the
            // caller.
            return false;
        }

        /// <summary>
        /// 排序比较：空值在前，数值按大小，同类可比较的按其规则，其余按文本
        /// </summary>
        private class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object _x, object _y)
            {
                // Nulls sort first ascending and last with _isDesc.
                if (_x == null || _y == null) return _x == null ? (_y == null ? 0 : -1) : 1;
                // Mixed numeric types compare by value through decimal, so int 10 sorts after
                // double 9.5.
                if (IsNumber(_x) && IsNumber(_y)) return Convert.ToDecimal(_x).CompareTo(Convert.ToDecimal(_y));
                // Same-type values use their own comparison, so strings here compare
                // culture-sensitively.
                if (_x.GetType() == _y.GetType() && _x is IComparable) return ((IComparable)_x).CompareTo(_y);
                // Values of different non-numeric types compare by ordinal text: string "10" sorts
                // before int 9.
                return string.CompareOrdinal(_x.ToString(), _y.ToString());
            }

            private static bool IsNumber(object _value)
            {
                // Char and bool are not numbers here.
                switch (Type.GetTypeCode(_value.GetType()))
                {
                    case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                    case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                    case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                        return true;
                }
                return false;
            }
        }

        #endregion
    }
}
