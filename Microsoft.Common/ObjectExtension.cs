/*
 * Exposes Entity's item, property and list helpers as extension methods on any object, plus two
 * standalone string checks. Each simple-name and multi-level-path pair calls the same Entity
 * method with the string passed unchanged, so any path handling lies with Entity. GetCount counts
 * whatever Entity.GetItems returns for the source.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Common
{
    /// <summary>
    /// 对象扩展方法：以对象本身调用Entity的属性读写
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// 获取数据源中的项数：null为0，DataTable为行数，集合为项数，单个对象为1
        /// </summary>
        public static int GetCount(object _source)
        {
            // An ICollection gives its Count directly; any other sequence is counted by calling
            // GetItems a second time and enumerating it.
            ICollection _collection = Entity.GetItems(_source) as ICollection;
            if (_collection != null) return _collection.Count;
            int _count = 0;
            foreach (object _item in Entity.GetItems(_source)) _count++;
            return _count;
        }

        /// <summary>
        /// 取值，规则同Entity.GetValue
        /// </summary>
        public static T GetValue<T>(this object _data, string _propertyName)
        {
            return Entity.GetValue<T>(_data, _propertyName);
        }

        /// <summary>
        /// 取多级路径的值，规则同Entity.GetValue
        /// </summary>
        public static T GetComplexValue<T>(this object _data, string _propertyPath)
        {
            return Entity.GetValue<T>(_data, _propertyPath);
        }

        /// <summary>
        /// 获取属性值，找不到时返回null
        /// </summary>
        public static object GetProperty(this object _data, string _propertyName)
        {
            return Entity.GetProperty(_data, _propertyName);
        }

        /// <summary>
        /// 获取多级属性值
        /// </summary>
        public static object GetComplexProperty(this object _data, string _propertyPath)
        {
            return Entity.GetProperty(_data, _propertyPath);
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        public static void SetProperty(this object _data, string _propertyName, object _value)
        {
            Entity.SetProperty(_data, _propertyName, _value);
        }

        /// <summary>
        /// 设置多级属性值
        /// </summary>
        public static void SetComplexProperty(this object _data, string _propertyPath, object _value)
        {
            Entity.SetProperty(_data, _propertyPath, _value);
        }

        /// <summary>
        /// 把数据源转换为列表，规则同Entity.ConvertObjectToList
        /// </summary>
        public static List<T> ConvertObjectToList<T>(this object _source)
        {
            return Entity.ConvertObjectToList<T>(_source);
        }

        /// <summary>
        /// 数组中是否存在指定的值
        /// </summary>
        /// <param name="_array">数组</param>
        /// <param name="_value">值</param>
        /// <param name="_isIgnoreCase">是否忽略大小写</param>
        public static bool ArrayExistValue(this string[] _array, string _value, bool _isIgnoreCase)
        {
            // A null array contains nothing.
            if (_array == null) return false;
            // Ordinal comparison does not vary with the current culture; string.Equals also treats
            // a null item and a null value as equal.
            StringComparison _comparison = _isIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (string _item in _array)
            {
                if (string.Equals(_item, _value, _comparison)) return true;
            }
            return false;
        }

        /// <summary>
        /// 文本是否为取行数据中子列表的属性路径（如"Items"或"Detail.Items"）
        /// </summary>
        public static bool IsIncludeListChildItemFilter(this string _path)
        {
            if (string.IsNullOrEmpty(_path)) return false;
            foreach (string _name in _path.Split('.'))
            {
                // Each dot-separated part must start with a letter or underscore, so
                // "Detail.Items" passes while "Items.", "a..b" and "2a" fail on an empty or
                // digit-led part.
                if (_name == "" || !(char.IsLetter(_name[0]) || _name[0] == '_')) return false;
                foreach (char _c in _name)
                {
                    // The remaining characters must be letters, digits or underscores, so "a-b"
                    // fails; char.IsLetter accepts non-Latin letters too.
                    if (!char.IsLetterOrDigit(_c) && _c != '_') return false;
                }
            }
            return true;
        }
    }
}
