/*
 * Flattens a tree of items into one list in display order, writing each item's parent into it by a
 * configured property name along the way. GetView starts a depth-first walk at the top level with
 * a null parent. Each item is added before its children, and its children are visited only while
 * its status differs from the collapsed value. SetChildItemsOwner separately sets the parent
 * property on the direct children of a single item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Common;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 将 List 类型的数据转换成可以显示 TreeView 的列表数据格式
    /// 父子数据两端必须有父关系属性
    /// </summary>
    public class ListTreeViewTool
    {
        public static List<T> GetView<T>(List<T> _soruce, ListTreeViewConfig _cfg) where T : class
        {
            List<T> viewlist = new List<T>();
            ListTreeViewTool.GetTreeViewList<T>(_soruce, viewlist, _cfg, null);
            return viewlist;
        }

        public static void SetChildItemsOwner(object _item, ListTreeViewConfig _cfg)
        {
            if (string.IsNullOrEmpty(_cfg.ChildListName) || string.IsNullOrEmpty(_cfg.ParentPropertyName))
            {
                return;
            }
            IEnumerable list = Entity.GetProperty(_item, _cfg.ChildListName) as IEnumerable;
            if (list == null)
            {
                return;
            }
            foreach (object o in list)
            {
                Entity.SetProperty(o, _cfg.ParentPropertyName, _item);
            }
        }

        /// <summary>
        /// Walks the tree depth first. A child list that is not a collection of T is skipped.
        /// </summary>
        private static void GetTreeViewList<T>(List<T> _srcList, List<T> _rsList, ListTreeViewConfig _cfg, object _parent) where T : class
        {
            string collapsedvalue = _cfg.CollapsedValue == null ? "" : _cfg.CollapsedValue.ToString();
            foreach (T t in _srcList)
            {
                Entity.SetProperty(t, _cfg.ParentPropertyName, _parent);
                _rsList.Add(t);
                if (!Entity.GetProperty<string>(t, _cfg.StatusPropertyName, "").Equals(collapsedvalue))
                {
                    object childlist = Entity.GetProperty(t, _cfg.ChildListName);
                    IEnumerable<T> children = childlist as IEnumerable<T>;
                    if (children != null)
                    {
                        // A List<T> is walked as it stands, and any other IEnumerable<T> is first
                        // copied into a new list. For example, A (expanded, with children A1 and
                        // A2) followed by B yields A, A1, A2, B, where A1 and A2 get A as their
                        // parent and A and B get null.
                        GetTreeViewList<T>(childlist as List<T> ?? new List<T>(children), _rsList, _cfg, t);
                    }
                }
            }
        }


    }
}
