using System;
using System.Windows.Forms;
using Microsoft.Common;
using System.Collections;
using Microsoft.Common.Extensoin;

namespace Microsoft.WinControls.Extensions
{
    public static class DragEventArgsExtension
    {
        /// <summary>
        /// 拖动的来源对象在列表上显示NODE的时候都是TAG的属性，但是数据同来自DATA属性
        /// </summary>
        public static Object GetSource(this DragEventArgs _args)
        {
            // Reads the first entry of the Hashtable at innerData.data (.NET Framework's data
            // object) and returns its "data" property; Mono's data object keeps its entries in a
            // list instead, whose first entry's "data" is read when the Hashtable is not there.
            return Entity.GetProperty((Entity.GetComplexProperty(_args.Data, "innerData.data") as Hashtable).GetFirst(),"data") ?? Entity.GetComplexProperty(_args.Data, "entries.data");
        }
        /// <summary>
        /// 拖动的数据对象在列表上显示NODE的时候都是TAG的属性，但是数据来自TAG属性，而不是DATA属性
        /// </summary>
        public static Object GetData(this DragEventArgs _args)
        {
            // Same path as GetSource, but returns data.Tag, where the node carries the dragged
            // item's data.
            return Entity.GetProperty((Entity.GetComplexProperty(_args.Data, "innerData.data") as Hashtable).GetFirst(),"data.Tag");
        }
    }
}
