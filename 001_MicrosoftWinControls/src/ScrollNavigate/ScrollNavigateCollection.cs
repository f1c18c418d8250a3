/*
 * A typed list of ScrollItemData built on CollectionBase. Count, the indexer, Add and Remove all
 * go through the base class's List, so its storage and validation hooks apply. ScrollItemData is a
 * plain holder for text, a string value, an object payload and a tag.
 */
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.WinControls.Default.ScrollNavigate
{
    /// <summary>
    /// 滚动项集合
    /// </summary>
    public class ScrollNavigateCollection:System.Collections.CollectionBase
    {

        private ArrayList m_items = null;

        public ScrollNavigateCollection()
        {
            m_items = new ArrayList();
        }

        public int Count
        {
            // Hides the base Count but returns the same value, read through List.
            get  {return List.Count;}
        }

        public ScrollItemData this[int _index]
        {
            get
            {
                // An index outside 0..Count-1 throws ArgumentOutOfRangeException from List.
                return (ScrollItemData)List[_index];
            }
            set
            {
                List[_index] = value;
            }
        }

        public void Add(ScrollItemData _item)
        {
            // CollectionBase's default validation rejects a null item with ArgumentNullException.
            List.Add(_item);
        }

        public void Remove(ScrollItemData _item)
        {
            // Items are found with Equals, which is reference equality for ScrollItemData; an item
            // not in the list makes CollectionBase throw ArgumentException.
            List.Remove(_item);
        }
    }

    /// <summary>
    /// 滚动项数据
    /// </summary>
    public class ScrollItemData
    {

        /// <summary>
        /// A new item shows "&lt;item&gt;" until Text is set.
        /// </summary>
        private string m_text = "<item>";
        private string m_value;
        private object m_data;
        private object m_tag;

        public ScrollItemData()
        { }

        /// <summary>
        /// 文本
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        /// <summary>
        /// 数据
        /// </summary>
        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }
        /// <summary>
        /// 标记
        /// </summary>
        public object Tag
        { 
            get { return m_tag;}
            set { m_tag = value; }
        }
    }
}
