/*
 * Gives a typed list of ContentItemConfig items on top of CollectionBase, with Count, an indexer,
 * Add and Remove all going through the base class's List.
 */
using System.Collections;

namespace Microsoft.WinControls.Default.ListView
{
    public class ContentLabelCollection:System.Collections.CollectionBase
    {

        /// <summary>
        /// 集合
        /// </summary>
        private ArrayList m_items=null;




        /// <summary>
        /// 构造函数
        /// </summary>
        public ContentLabelCollection()
        {
            m_items = new ArrayList();
        }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            // Reads the count of the base List that Add and Remove change.
            get{return this.List.Count;}

        }

         /// <summary>
        /// 索引器
        /// </summary>
        public ContentItemConfig this[int _index]
        {
            // Casts each stored entry back to ContentItemConfig; an index outside 0 to Count-1
            // throws.
            get{return (ContentItemConfig)this.List[_index];}
            set{this.List[_index]=value;}
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="_item"></param>
        public void Add(ContentItemConfig _item)
        {
            // The base List check rejects null entries.
            this.List.Add(_item);
        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="_item"></param>
        public void Remove(ContentItemConfig _item)
        {
            // Removes the first matching entry through the base List.
            this.List.Remove(_item);
        }

    }
}
