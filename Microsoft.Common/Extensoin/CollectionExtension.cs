/*
 * Adds collection helpers: GetCount forwards to ObjectExtension.GetCount, and GetFirst returns the
 * value of whichever entry the dictionary enumerates first.
 */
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
        /// 获取字典第一项的值，空字典或null为null
        /// </summary>
        public static object GetFirst(this IDictionary _source)
        {
            if (_source == null) return null;
            // Returns on the first iteration, so only one entry is read; an empty dictionary skips
            // the loop and falls through to null.
            foreach (DictionaryEntry _entry in _source) return _entry.Value;
            return null;
        }
    }
}
