using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Microsoft.WinControls.Default.TabHeader
{
    /// <summary>
    /// Tab 单体数据集合
    /// </summary>
    public class TabHeaderDataCollection : CollectionBase
    {
        private List<TabHeaderData> m_items;

        public TabHeaderDataCollection()
        {
            m_items = new List<TabHeaderData>();
        }

        /// <summary>
        /// 取得数据项个数
        /// </summary>
        public int Count
        {
            // Reads CollectionBase's inner list, the same one Add, Remove and the indexer use.
            get { return this.List.Count; }
        }

        /// <summary>
        /// 根据索引值获取/设置对应的 TabHeaderData 数据
        /// </summary>
        /// <param name="_index"></param>
        /// <returns></returns>
        public TabHeaderData this[int _index]
        {
            get { return (TabHeaderData)this.List[_index]; }
            set { this.List[_index] = value; }
        }

        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="_item"></param>
        public void Add(TabHeaderData _item)
        {
            // CollectionBase validation rejects null. Duplicates are accepted.
            this.List.Add(_item);
        }

        /// <summary>
        /// 移除数据项
        /// </summary>
        /// <param name="_item"></param>
        public void Remove(TabHeaderData _item)
        {
            // CollectionBase throws ArgumentException when the item is not in the list.
            this.List.Remove(_item);
        }
    }
}
