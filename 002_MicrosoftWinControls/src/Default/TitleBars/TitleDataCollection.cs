/*
 * Typed TitleData wrapper over CollectionBase: Count, the indexer, Add and Remove all go through
 * the inner List, so CollectionBase's change hooks still run.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Microsoft.WinControls.Default.TitleBars
{
    public class TitleDataCollection : CollectionBase
    {
        private ArrayList m_items;

        public TitleDataCollection()
        {
            m_items = new ArrayList();
        }

        public Int32 Count
        {
            get { return this.List.Count; }
        }

        public TitleData this[Int32 _index]
        {
            get { return (TitleData)this.List[_index]; }
            set { this.List[_index] = value; }
        }

        public void Add(TitleData _item)
        {
            this.List.Add(_item);
        }

        public void Remove(TitleData _item)
        {
            this.List.Remove(_item);
        }
    }
}
