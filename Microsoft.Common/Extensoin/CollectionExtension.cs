using System.Collections;

namespace Microsoft.Common.Extensoin
{
    /// <summary>
    /// 集合扩展方法
    /// </summary>
    public static class CollectionExtension
    {
        /// <summary>
        /// 获取数据源中的项数：null为0，DataTable为行数，集合为项数，单个对象为1
        /// </summary>
        public static int GetCount(this object _source)
        {
            return ObjectExtension.GetCount(_source);
        }

        /// <summary>
        /// 获取第一项：字典为第一项的值，集合为第一项，空集合或null为null
        /// </summary>
        public static object GetFirst(this object _source)
        {
            IDictionary _dic = _source as IDictionary;
            if (_dic != null)
            {
                foreach (DictionaryEntry _entry in _dic) return _entry.Value;
                return null;
            }
            if (_source == null) return null;
            foreach (object _item in Entity.GetItems(_source)) return _item;
            return null;
        }
    }
}
