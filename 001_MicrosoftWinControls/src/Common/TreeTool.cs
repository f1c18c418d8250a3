/*
 * Builds, walks and queries Windows Forms TreeView node trees whose Tag holds either a DataRow or
 * an object read through the Microsoft.Common.Entity reflection helpers. The CreateTreeNode
 * overloads first put one node per record into a Hashtable, then link the nodes by a parent key or
 * by the longest code prefix; the dictionary and list builders flatten that result without its
 * root. AddNodes does a depth-first, parent-before-children walk, and many of the other methods
 * read their nodes from it. The image methods encode image indexes in each node's Name, which the
 * expand, collapse and select handlers parse back, and CheckNode spreads check state under a
 * static re-entrancy flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
namespace Microsoft.WinControls.Common
{
    /*
     * 实现树控件的通用功能。可绑定到TreeView控件的事件上实现
     */
    public class TreeTool
    {
        #region---------TreeNode相关方法----------

        /// <summary>
        /// 根据传入的表生成树
        /// :1.先把所有的节点放入临时池
        /// :2.再一次添加进根节点
        /// </summary>
        /// <param name="_dataTable">数据源表</param>
        /// <param name="_primaryColName">主键字段名称</param>
        /// <param name="_parentColName">父节点对应的主键字段名称</param>
        /// <param name="_textColName">显示的文本字段名称</param>
        /// <param name="_rootNodeText">根节点文字</param>
        /// <param name="_topNodeTag">顶级父节点的Parent字段的值</param>
        /// <returns></returns>
        public static TreeNode CreateTreeNode(DataView _dataView, string _primaryColName, string _parentColName,  string _textColName, string _rootNodeText, object  _topNodeTag, string _nodeName = "")
        {
            // The root's Tag is a fresh row from the view's table with only the primary column set
            // to _topNodeTag, so code reading the root's Tag sees the top-level key. NewRow does
            // not add the row to the table, so the row never appears in the data.
            TreeNode rootNode = new TreeNode();
            rootNode.Name = _nodeName;
            rootNode.Text = _rootNodeText;
            DataRow tag = _dataView.Table.NewRow();
            tag[_primaryColName] = _topNodeTag;
            rootNode.Tag = tag;
            // An empty view gives back the lone root, with its Tag row already set.
            if (_dataView.Count < 1) return rootNode;
            
            // Pass one creates every node before any linking. Because of that, a child row may
            // come before its parent row in the view and still find its parent in pass two.
            Hashtable temp = new Hashtable();
            for (int i = 0; i < _dataView.Count; i++)
            {
                TreeNode newNode = new TreeNode(); 
                newNode.Name = _nodeName;
                newNode.Tag = _dataView[i].Row;
                newNode.Text = _dataView[i][_textColName].ToString().Trim();
                // The key is the raw column object, not its text, so a parent value only matches
                // when it has the same type and value as the primary value; a boxed int 5 and a
                // boxed long 5 are different keys. Hashtable.Add throws on a duplicate key, so two
                // rows with the same primary value stop the build.
                temp.Add(_dataView[i][_primaryColName], newNode);
                // DoEvents pumps pending window messages after each row to keep the UI responding,
                // which also means other event handlers can run while the tree is half built.
                Application.DoEvents();//释放控制权限
            }
            //再一次性的连接形成树//
            for (int i = 0; i < _dataView.Count; i++)
            {
                // With no parent column every row reads as "", so every row lands directly under
                // the root as a flat list. Otherwise a row is top-level when its parent value is
                // DBNull, empty, or equal to _topNodeTag after trimming and lower-casing both
                // sides; for example, _topNodeTag 0 and a parent cell "0" put the row under the
                // root.
                object parentFlag = string.IsNullOrEmpty(_parentColName) ? "" : _dataView[i][_parentColName];
                //---如果是顶级节点添加---
                if (parentFlag == DBNull.Value || parentFlag.ToString() == "" ||parentFlag.ToString().Trim().ToLower() == _topNodeTag.ToString().Trim().ToLower())
                {
                      // Node lookup again uses the raw primary value, matching the key stored in
                      // pass one.
                      rootNode.Nodes.Add(  (TreeNode)(temp[_dataView[i][_primaryColName]]));
                }
                else
                {
                    // A row whose parent value has no node in the table is left out of the tree
                    // altogether, along with everything beneath it.
                    if (temp[_dataView[i][_parentColName]]!=null)
                        ((TreeNode)(temp[_dataView[i][_parentColName]])).Nodes.Add(((TreeNode)(temp[_dataView[i][_primaryColName]])));
                }
            }
            return rootNode;
        }

        /// <summary>
        /// 根据传入的表生成树:适用于没有父子关系的字段
        /// 如果第一级节点的位数加上下级最大的位数还大于下级节点的有效位数则该字码作为下级子节点加入
        /// </summary>
        /// <param name="_dataView">数据源表</param>
        /// <param name="_codeColName">节点字码字段</param>
        /// <param name="_textColName">显示的文本字段名称</param>
        /// <param name="_rootNodeText">根节点文字</param>
        /// <returns>返回树的根节点</returns>
        public static TreeNode CreateTreeNode(DataView _dataView, string _codeColName, string _textColName, string _rootNodeText, string _nodeName = "")
        {
            // Links records only by their code text: each node's parent is the node whose code is
            // the longest proper prefix of its own code found in the data. Unlike the parent-key
            // overload, the root here gets no Tag.
            TreeNode rootNode = new TreeNode();
            rootNode.Name = _nodeName;
            rootNode.Text = _rootNodeText;
            

            // With no rows the bare root is returned.
            if (_dataView.Count < 1) return rootNode;

            Hashtable temp = new Hashtable();
            TreeNode newNode = null;
            DataRow dr = null;
            for (int i = 0; i < _dataView.Count; i++)//先根据字码段顺序在循环//
            {
                dr = _dataView[i].Row;
                newNode = new TreeNode();
                newNode.Name = _nodeName;
                newNode.Tag = dr;
                newNode.Text = _dataView[i][_textColName].ToString().Trim();
                // Keys are trimmed code strings, so " 01" and "01" collide, and Hashtable.Add
                // throws on a repeated code.
                temp.Add(_dataView[i][_codeColName].ToString().Trim(), newNode);
                Application.DoEvents();//释放控制权//
            }
            //再一次性的连接形成树.1.首先构建树的格式,通过对现有的字码段的长度排序重新定义//
            string str = null;//为回收元素声明一个临时节点//.解决大数据量的节点替换慢的问题在这此声明临时变量//
            // Pass two attaches each node under the node with the longest matching prefix, or
            // under the root when no prefix matches.
            for (int i = 0; i < _dataView.Count; i++)//循环表的所有行//
            {
                str = _dataView[i][_codeColName].ToString().Trim();
                int ILength = -1;//记录当前父节点的位置//
                // Lengths are tried from Length-1 down to 1, so the first hit is the longest
                // prefix. For codes "01", "0102" and "010203": "010203" misses "01020" and hits
                // "0102"; "0102" misses "010" and hits "01"; "01" misses "0" and goes to the root.
                // A one-character code never enters the loop. A code such as "0105" goes under
                // "01" even when no "0105" sibling chain exists.
                for (int length = str.Length - 1; length > 0; length--)
                {
                    if (temp.ContainsKey(str.Substring(0, length)))
                    {
                        ILength = length;
                        break;
                    }
                }
                // ILength stays -1 only when no shorter prefix of this code exists among the keys,
                // making the node a child of the root.
                if (ILength == -1) //如果不包含则加入为子节点//
                    rootNode.Nodes.Add((TreeNode)(temp[str]));
                else
                    ((TreeNode)(temp[str.Substring(0, ILength)])).Nodes.Add((TreeNode)(temp[str]));//在父节点里面加入节点//
            }
            return rootNode;
        }

        /// <summary>
        /// 根据传入的表生成树
        /// 1.先把所有的节点放入临时池
        /// 2.再一次添加进根节点
        /// </summary>
        /// <param name="_list">数据源表</param>
        /// <param name="_primaryColName">主键字段名称</param>
        /// <param name="_parentColName">父节点对应的主键字段名称</param>
        /// <param name="_textColName">显示的文本字段名称</param>
        /// <param name="_rootNodeText">根节点文字</param>
        /// <param name="_topNodeTag">顶级父节点的Parent字段的值</param>
        /// <returns></returns>
        public static TreeNode CreateTreeNode<T>(IList<T> _list, string _primaryColName, string _parentColName, string _textColName, string _rootNodeText, object _topNodeTag, string _nodeName = "") where T : class, new()
        {
            // The root's Tag is a new T whose primary and text properties are set through
            // Entity.SetProperty to _topNodeTag and _rootNodeText. This gives the root a record of
            // the same type as its children.
            T rootData = new T();
            Microsoft.Common.Entity.SetProperty(rootData, _primaryColName, _topNodeTag);
            Microsoft.Common.Entity.SetProperty(rootData, _textColName, _rootNodeText);
            TreeNode rootNode = new TreeNode();
            rootNode.Name = _nodeName;
            rootNode.Text = _rootNodeText;
            rootNode.Tag = rootData;
            // An empty list returns the root with its Tag already set.
            if (_list.Count < 1) return rootNode;

            // Keys here are the ToString text of the primary property, unlike the DataView
            // overload's raw objects. As a result a parent stored as int 5 finds a primary stored
            // as "5".
            Hashtable temp = new Hashtable();
            foreach(T data in _list)
            {
                T tag = data;
                TreeNode newNode = new TreeNode();
                newNode.Name = _nodeName;
                newNode.Tag = tag;
                object text = Microsoft.Common.Entity.GetProperty(tag, _textColName);
                // A null text property shows as an empty label instead of failing.
                if (text == null)
                    newNode.Text = "";
                else
                    newNode.Text = Microsoft.Common.Entity.GetProperty(tag, _textColName).ToString();
                // Hashtable.Add throws when two records have the same primary text.
                string key = Microsoft.Common.Entity.GetProperty(tag, _primaryColName).ToString();
                temp.Add(key, newNode);
                Application.DoEvents();//释放控制权限
            }
            //再一次性的连接形成树//
            foreach(T data in _list)
            {
                T tag = data;
                // An empty parent property name makes parentFlag "", sending every record to the
                // root.
                object parentFlag = string.IsNullOrEmpty(_parentColName) ? "" : Microsoft.Common.Entity.GetProperty(tag, _parentColName);
                // primaryFlag is the same text key that pass one stored the node under.
                string primaryFlag = string.IsNullOrEmpty(_primaryColName) ? "" : Microsoft.Common.Entity.GetProperty(tag, _primaryColName).ToString();
                //---如果是顶级节点添加---
                if (parentFlag == null || parentFlag.ToString() == "" || parentFlag.ToString().Trim().ToLower() == _topNodeTag.ToString().Trim().ToLower())
                    rootNode.Nodes.Add((TreeNode)(temp[primaryFlag]));
                else
                {
                    // A record is linked only when both its parent's node and its own node exist.
                    // A record whose parent key is missing is left out of the tree with its
                    // subtree.
                    if (temp.ContainsKey(parentFlag.ToString()) && temp[parentFlag.ToString()] != null && temp.ContainsKey(primaryFlag))
                    {
                        TreeNode parentNode = (TreeNode)(temp[parentFlag.ToString()]);
                        TreeNode childNode = (TreeNode)(temp[primaryFlag]);
                        // Because of the guard, a record naming itself as its own parent ends up
                        // attached nowhere, neither under the root nor under another node.
                        if (parentNode != childNode)//2013/05/07:修复父节点和子节点相同再次循环导致的停止响应//
                            parentNode.Nodes.Add(childNode);
                    }
                }
            }
            return rootNode;
        }

        /// <summary>
        /// 根据传入的表生成树:适用于没有父子关系的字段
        /// 如果第一级节点的位数加上下级最大的位数还大于下级节点的有效位数则该字码作为下级子节点加入
        /// </summary>
        /// <param name="_list">数据源表</param>
        /// <param name="_codeColName">节点字码字段</param>
        /// <param name="_textColName">显示的文本字段名称</param>
        /// <param name="_rootNodeText">根节点文字</param>
        /// <returns>返回树的根节点</returns>
        public static TreeNode CreateTreeNode<T>(IList<T> _list, string _codeColName, string _textColName, string _rootNodeText, string _nodeName = "") where T : class, new()
        {
            // Generic form of the code-prefix build, reading the code and text through
            // Entity.GetProperty. The root has no Tag.
            TreeNode rootNode = new TreeNode();
            rootNode.Name = _nodeName;
            rootNode.Text = _rootNodeText;
            // With an empty list the root comes back bare.
            if (_list.Count < 1) return rootNode;

            Hashtable temp = new Hashtable();
            TreeNode newNode = null;
            T dr = null;
            foreach(T data in _list)
            {
                dr = data;
                newNode = new TreeNode();
                newNode.Name = _nodeName;
                newNode.Tag = dr;
                // The text property is read and converted with no null check, unlike the
                // parent-key overload.
                newNode.Text = Microsoft.Common.Entity.GetProperty(data, _textColName).ToString().Trim();
                string str = Microsoft.Common.Entity.GetProperty(data, _codeColName).ToString().Trim();
                // The key is the trimmed code text; a repeated code makes Hashtable.Add throw.
                temp.Add(str, newNode);
                Application.DoEvents();//释放控制权//
            }
            //再一次性的连接形成树.1.首先构建树的格式,通过对现有的字码段的长度排序重新定义//
            string str2 = null;//为回收元素声明一个临时节点//.解决大数据量的节点替换慢的问题在这此声明临时变量//
            // Pass two works exactly as the DataView version: longest existing proper prefix wins,
            // otherwise the node goes to the root.
            foreach(T data in _list)
            {
                dr = data;
                str2 = Microsoft.Common.Entity.GetProperty(data, _codeColName).ToString().Trim();
                int ILength = -1;//记录当前父节点的位置//
                // Example: with "01" and "0102" present, "010203" tries "01020" and then "0102",
                // and is attached under "0102".
                for (int length = str2.Length - 1; length > 0; length--)
                {
                    if (temp.ContainsKey(str2.Substring(0, length)))
                    {
                        ILength = length;
                        break;
                    }
                }
                if (ILength == -1) //如果不包含则加入为子节点//
                    rootNode.Nodes.Add((TreeNode)(temp[str2]));
                else
                    ((TreeNode)(temp[str2.Substring(0, ILength)])).Nodes.Add((TreeNode)(temp[str2]));//在父节点里面加入节点//
            }
            return rootNode;
        }

        /// <summary>
        /// 根据树控件数据源产生树的字典(Tag为空的节点会被忽略)
        /// </summary>
        /// <typeparam name="T">树的Tag类型(可以是DataRow或自定义类型)</typeparam>
        /// <param name="_dataView">树的数据源</param>
        /// <param name="_primaryColName">树的Id名称</param>
        /// <param name="_parentColName">树形结构的父级Id名称</param>
        /// <param name="_textColName">树的Text名称</param>
        /// <param name="_rootNodeText">要加入的根节点Text</param>
        /// <param name="_topNodeTag">顶级节点父级Id</param>
        /// <returns>树字典</returns>
        public static Dictionary<int, TreeNode>  CreateTreeDictionary<T>(DataView _dataView, string _primaryColName, string _parentColName, string _textColName, string _rootNodeText,object _topNodeTag) where T : class, new()
        {
            // Builds the tree, flattens it without the root, then keys each node by the integer in
            // its primary column or property.
            TreeNode node = CreateTreeNode(_dataView, _primaryColName, _parentColName, _textColName, _rootNodeText, _topNodeTag);
            // BrowseRoot gets no key name here, so it returns the List and the as-cast yields it.
            List<TreeNode> list = BrowseRoot<T>(node) as List<TreeNode>;
            return ConvertToDictionary(list, _primaryColName);
        }

        /// <summary>
        /// 根据树控件数据源产生树的字典(Tag为空的节点会被忽略)
        /// </summary>
        /// <typeparam name="T">树的Tag类型(可以是DataRow或自定义类型)</typeparam>
        /// <param name="_dataView">树的数据源</param>
        /// <param name="_primaryColName">树的Id名称</param>
        /// <param name="_parentColName">树形结构的父级Id名称</param>
        /// <param name="_textColName">树的Text名称</param>
        /// <param name="_rootNodeText">要加入的根节点Text</param>
        /// <returns>树字典</returns>
        public static Dictionary<int, TreeNode> CreateTreeDictionary<T>(DataView _dataView, string _codeColName, string _textColName, string _rootNodeText) where T : class, new()
        {
            // The dictionary is keyed by the code column parsed as an int, so every code must be
            // numeric text. Leading zeros vanish, so code "0102" becomes key 102, and two codes
            // that parse to the same number make the Add fail.
            TreeNode node = CreateTreeNode(_dataView, _codeColName, _textColName, _rootNodeText, "");
            List<TreeNode> list = BrowseRoot<T>(node) as List<TreeNode>;
            return ConvertToDictionary(list, _codeColName);
        }

        /// <summary>
        /// 根据树控件数据源产生树的字典(Tag为空的节点会被忽略)
        /// </summary>
        /// <typeparam name="T">树的Tag类型(可以是DataRow或自定义类型)</typeparam>
        /// <param name="_list">树的数据源</param>
        /// <param name="_primaryColName">树的Id名称</param>
        /// <param name="_parentColName">树形结构的父级Id名称</param>
        /// <param name="_textColName">树的Text名称</param>
        /// <param name="_rootNodeText">要加入的根节点Text</param>
        /// <param name="_topNodeTag">顶级节点父级Id</param>
        /// <returns>树字典</returns>
        public static Dictionary<int, TreeNode> CreateTreeDictionary<T>(IList<T> _list, string _primaryColName, string _parentColName, string _textColName, string _rootNodeText, object _topNodeTag) where T : class, new()
        {
            // Typed-list version: each Tag is a T, so ConvertToDictionary reads the id with
            // Entity.GetValue<int> instead of from a DataRow.
            TreeNode node = CreateTreeNode<T>(_list, _primaryColName, _parentColName, _textColName, _rootNodeText, _topNodeTag);
            List<TreeNode> list = BrowseRoot<T>(node) as List<TreeNode>;
            return ConvertToDictionary(list,_primaryColName);
        }

        /// <summary>
        /// 根据树控件数据源产生树的字典(Tag为空的节点会被忽略)
        /// </summary>
        /// <typeparam name="T">树的Tag类型(可以是DataRow或自定义类型)</typeparam>
        /// <param name="_dataView">树的数据源</param>
        /// <param name="_primaryColName">树的Id名称</param>
        /// <param name="_parentColName">树形结构的父级Id名称</param>
        /// <param name="_textColName">树的Text名称</param>
        /// <param name="_rootNodeText">要加入的根节点Text</param>
        /// <returns>树字典</returns>
        public static Dictionary<int, TreeNode> CreateTreeDictionary<T>(IList<T> _list, string _codeColName, string _textColName, string _rootNodeText,string _primaryColName=null) where T : class, new()
        {
            // The code-prefix tree is keyed by _primaryColName when given, otherwise by the code
            // property read as an int.
            TreeNode node = CreateTreeNode<T>(_list, _codeColName, _textColName, _rootNodeText, "");
            List<TreeNode> list = BrowseRoot<T>(node) as List<TreeNode>;
            // _primaryColName defaults to null; the code property is then used as the key name.
            return ConvertToDictionary(list, _primaryColName ?? _codeColName);
        }

        /// <summary>
        /// 根据树控件数据源产生树的列表(Tag为空的节点会被忽略)
        /// </summary>
        /// <typeparam name="T">树的Tag类型(可以是DataRow或自定义类型)</typeparam>
        /// <param name="_dataView">树的数据源</param>
        /// <param name="_primaryColName">树的Id名称</param>
        /// <param name="_parentColName">树形结构的父级Id名称</param>
        /// <param name="_textColName">树的Text名称</param>
        /// <param name="_rootNodeText">要加入的根节点Text</param>
        /// <param name="_topNodeTag">顶级节点父级Id</param>
        /// <returns>树字典</returns>
        public static List<TreeNode> CreateTreeNodeList<T>(DataView _dataView, string _primaryColName, string _parentColName, string _textColName, string _rootNodeText,object _topNodeTag) where T : class, new()
        {
            // Same build as the matching CreateTreeDictionary overload, but returns the flattened
            // list in depth-first, parent-before-children order, without the root.
            TreeNode node = CreateTreeNode(_dataView, _primaryColName, _parentColName, _textColName, _rootNodeText, _topNodeTag);
            List<TreeNode> list = BrowseRoot<T>(node) as List<TreeNode>;
            return list;
        }

        /// <summary>
        /// 根据树控件数据源产生树的列表(Tag为空的节点会被忽略)
        /// </summary>
        /// <typeparam name="T">树的Tag类型(可以是DataRow或自定义类型)</typeparam>
        /// <param name="_dataView">树的数据源</param>
        /// <param name="_primaryColName">树的Id名称</param>
        /// <param name="_parentColName">树形结构的父级Id名称</param>
        /// <param name="_textColName">树的Text名称</param>
        /// <param name="_rootNodeText">要加入的根节点Text</param>
        /// <returns>树字典</returns>
        public static List<TreeNode> CreateTreeNodeList<T>(DataView _dataView, string _codeColName, string _textColName, string _rootNodeText) where T : class, new()
        {
            // Returns the code-prefix tree as a flat list. Its order follows the tree walk, not
            // the view's row order.
            TreeNode node = CreateTreeNode(_dataView, _codeColName, _textColName, _rootNodeText, "");
            List<TreeNode> list = BrowseRoot<T>(node) as List<TreeNode>;
            return list;
        }

        /// <summary>
        /// 根据树控件数据源产生树的列表(Tag为空的节点会被忽略)
        /// </summary>
        /// <typeparam name="T">树的Tag类型(可以是DataRow或自定义类型)</typeparam>
        /// <param name="_list">树的数据源</param>
        /// <param name="_primaryColName">树的Id名称</param>
        /// <param name="_parentColName">树形结构的父级Id名称</param>
        /// <param name="_textColName">树的Text名称</param>
        /// <param name="_rootNodeText">要加入的根节点Text</param>
        /// <param name="_topNodeTag">顶级节点父级Id</param>
        /// <returns>树字典</returns>
        public static List<TreeNode> CreateTreeNodeList<T>(IList<T> _list, string _primaryColName, string _parentColName, string _textColName, string _rootNodeText, object _topNodeTag) where T : class, new()
        {
            // Typed-list flattening. Records that were left out of the tree, such as those with
            // unknown parents, are absent from the list.
            TreeNode node = CreateTreeNode<T>(_list, _primaryColName, _parentColName, _textColName, _rootNodeText, _topNodeTag);
            List<TreeNode> list = BrowseRoot<T>(node) as List<TreeNode>;
            return list;
        }

        /// <summary>
        /// 根据树控件数据源产生树的列表(Tag为空的节点会被忽略)
        /// </summary>
        /// <typeparam name="T">树的Tag类型(可以是DataRow或自定义类型)</typeparam>
        /// <param name="_list">树的数据源</param>
        /// <param name="_primaryColName">树的Id名称</param>
        /// <param name="_parentColName">树形结构的父级Id名称</param>
        /// <param name="_textColName">树的Text名称</param>
        /// <param name="_rootNodeText">要加入的根节点Text</param>
        /// <returns>树字典</returns>
        public static List<TreeNode> CreateTreeNodeList<T>(IList<T> _list, string _codeColName, string _textColName, string _rootNodeText, string _primaryColName = null) where T : class, new()
        {
            // Flattens the generic code-prefix tree.
            TreeNode node = CreateTreeNode<T>(_list, _codeColName, _textColName, _rootNodeText, "");
            List<TreeNode> list = BrowseRoot<T>(node) as List<TreeNode>;
            return list;
        }

        /// <summary>
        /// 遍历根节点下的所有节点(不包括根节点)
        /// </summary>
        /// <typeparam name="T">树的Tag类型</typeparam>
        /// <param name="_root">根节点</param>
        /// <param name="_primaryColName">主键名称(不为空时返回字典,否则返回节点列表)</param>
        /// <returns>节点列表或字典</returns>
        private static object BrowseRoot<T>(TreeNode _root, string _primaryColName = null) where T : class, new()
        {
            // Index 0 of the flattened list is always _root itself, so copying from 1 drops
            // exactly the root.
            List<TreeNode> list = new List<TreeNode>();
            List<TreeNode> nodes = BrowserNodesToList(_root);
            for (int i = 1; i < nodes.Count; i++)//不包括根节点//
            {
                list.Add(nodes[i]);
            }
            // Only a non-empty key name turns the result into a dictionary; otherwise callers get
            // the List<TreeNode>.
            if (!string.IsNullOrEmpty(_primaryColName))
                return Microsoft.Common.Entity.ConvertListToDictionary<T>((IList)list, _primaryColName);
            return list;
        }

        /// <summary>
        /// 把树的Tag转换为字典
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_list">树结点的列表</param>
        /// <param name="_idName">主键名称</param>
        /// <returns>把树结点的Tag作为Value的字典</returns>
       private static Dictionary<int, TreeNode> ConvertToDictionary(List<TreeNode> _list, string _idName)
        {
            // The Tag kind is decided once from the first node's type name, and every later node
            // is read the same way. DataRow tags have the column text parsed with int.Parse; other
            // tags are read with Entity.GetValue<int>.
            Dictionary<int, TreeNode> path = new Dictionary<int, TreeNode>();
            bool isDataRow=false;
            if (_list.Count > 0) isDataRow = (_list[0].Tag.GetType().Name == "DataRow");
            foreach (TreeNode node in _list)
            {
                // 如果没有Tag则跳过 //
                if (node.Tag == null) continue; 
                // Nodes with a null Tag are skipped before this point.
                int id = 0;
                if (isDataRow == true)
                    id = int.Parse(((DataRow)node.Tag)[_idName].ToString());
                else
                    id = Microsoft.Common.Entity.GetValue<int>(node.Tag, _idName);
                // Dictionary.Add throws when two nodes resolve to the same id.
                path.Add(id, node);
            }
            return path;
        }
        #endregion
        
        #region---Tree Image Funtion-------

        /// <summary>
        /// 把Image添加到ImageList后，设置到树的各各节点上，注意：节点上Tag为数据行且含有_imageCollapsedColName ，_imageExpandedColName为属性
        /// </summary>
        /// <param name="_rootNode">树的根节点</param>
        /// <param name="_imageCollapsedColName">折叠时的图片对应的属性</param>
        /// <param name="_imageExpandedColName">伸展时的图片对应的属性</param>
        /// <param name="_imageWidth">图片宽度</param>
        /// <param name="_imageHeight">图片高度</param>
        public static System.Windows.Forms.ImageList CreateTreeNodeImageListByTable(System.Windows.Forms.TreeNode _rootNode, string _imageCollapsedColName, string _imageExpandedColName, int _imageWidth, int _imageHeight)
        {
            // Root images are omitted, so the root keeps no image (index -1).
            return CreateTreeNodeImageListByTable(_rootNode, _imageCollapsedColName, _imageExpandedColName, _imageWidth, _imageHeight,null,null);
        }
        public static System.Windows.Forms.ImageList CreateTreeNodeImageListByTable(System.Windows.Forms.TreeNode _rootNode, string _imageCollapsedColName, string _imageExpandedColName, int _imageWidth, int _imageHeight,string _rootCollapsedImage,string _rootExpandedImage)
        {
            // Attaches the image-swap handlers to the TreeView that owns _rootNode, so the node
            // must already be in a TreeView. Each call subscribes the three handlers again.
            BindingTreeIocnsEvents(_rootNode.TreeView);
            // The caller must assign the returned ImageList to the TreeView; every index set below
            // points into it.
            System.Windows.Forms.ImageList m_imageList = new ImageList();
            m_imageList.ImageSize = new Size(_imageWidth, _imageHeight);
            int index = 0;
            // Root images take slots 0 (collapsed) and 1 (expanded). The name "0_1" encodes both
            // slots for the handlers, and the images of the other nodes start at slot 2.
            if (_rootCollapsedImage != null)
            {
                m_imageList.Images.Add(Image.FromFile(_rootCollapsedImage));
                m_imageList.Images.Add(Image.FromFile(_rootExpandedImage));
                _rootNode.ImageIndex = 0;
                _rootNode.SelectedImageIndex = 0;
                _rootNode.Name = "0_1";
                index = 2;
            }
            else
            {
                // With no root images, -1 leaves the root without a picture.
                _rootNode.ImageIndex = -1;
                _rootNode.SelectedImageIndex = -1;
            }
            // The loop starts at 1 because entry 0 is _rootNode, which was handled above.
            ArrayList nodes = BrowserNodes(_rootNode);
            TreeNode node = null;
            string path = null;
            for (int i = 1; i < nodes.Count; i++)
            {
                node = (TreeNode)nodes[i];
                // Each Tag must be a DataRow with both columns, whose values are image file paths.
                // A path that does not exist adds no image and leaves that part of the Name
                // unchanged.
                path = ((System.Data.DataRow)node.Tag)[_imageCollapsedColName].ToString();
                if (System.IO.File.Exists(path))
                {
                    // The collapsed image at slot n sets ImageIndex and makes the Name "n",
                    // replacing any name set at build time.
                    m_imageList.Images.Add(Image.FromFile(path));
                    node.ImageIndex = index;
                    node.SelectedImageIndex = index;
                    node.Name = index.ToString();
                    index++;
                }

                path = ((System.Data.DataRow)node.Tag)[_imageExpandedColName].ToString();
                if (System.IO.File.Exists(path))
                {
                    m_imageList.Images.Add(Image.FromFile(path));
                    // The expanded image at slot m turns the Name into "n_m", or "null_m" when
                    // there was no collapsed image. Example: starting at slot 2 with both files
                    // present gives ImageIndex 2, Name "2_3", and the next node starts at 4.
                    node.Name = string.IsNullOrEmpty(node.Name) ? ("null_" + index.ToString()) : (node.Name + "_" + index.ToString());
                    index++;
                }
            }
            return m_imageList;
        }

        /// <summary>
        /// 把Image添加到ImageList后，设置到树的各各节点上，注意：节点上Tag为数据行且含有_imageCollapsedColName ，_imageExpandedColName为属性
        /// </summary>
        /// <param name="_tree">树的根节点</param>
        /// <param name="_imageCollapsedColName">折叠时的图片对应的属性</param>
        /// <param name="_imageExpandedColName">伸展时的图片对应的属性</param>
        /// <param name="_imageWidth">图片宽度</param>
        /// <param name="_imageHeight">图片高度</param>
        /// <returns></returns>
        public static System.Windows.Forms.ImageList CreateTreeNodeImageListByTable(System.Windows.Forms.TreeView _tree, string _imageCollapsedColName, string _imageExpandedColName, int _imageWidth, int _imageHeight)
        {
            // Same as the root-node overload with no root images, but walks the whole TreeView.
            BindingTreeIocnsEvents(_tree);
            System.Windows.Forms.ImageList m_imageList = new ImageList();
            m_imageList.ImageSize = new Size(_imageWidth, _imageHeight);
            int index = 0;
            // The list holds every top-level node followed by its descendants. Starting at 1 skips
            // only the very first top-level node.
            ArrayList nodes = BrowserNodes(_tree);
            TreeNode node = null;
            string path = null;
            for (int i = 1; i < nodes.Count; i++)
            {
                node = (TreeNode)nodes[i];
                // As in the other table overload, both columns must exist on each node's DataRow,
                // and missing files are skipped.
                path = ((System.Data.DataRow)node.Tag)[_imageCollapsedColName].ToString();
                if (System.IO.File.Exists(path))
                {
                    m_imageList.Images.Add(Image.FromFile(path));
                    node.ImageIndex = index;
                    node.SelectedImageIndex = index;
                    // A lone collapsed image gives a Name without "_", which the handlers below
                    // ignore.
                    node.Name = index.ToString();
                    index++;
                }

                path = ((System.Data.DataRow)node.Tag)[_imageExpandedColName].ToString();
                if (System.IO.File.Exists(path))
                {
                    m_imageList.Images.Add(Image.FromFile(path));
                    // The underscore form is what lets the collapse and expand handlers swap
                    // between the two slots.
                    node.Name = string.IsNullOrEmpty(node.Name) ? ("null_" + index.ToString()) : (node.Name + "_" + index.ToString());
                    index++;
                }
            }
            return m_imageList;
        }

        /// <summary>
        /// 把Image添加到ImageList后，设置到树的各各节点上，注意：节点上Tag为数据行且含有_imageCollapsedColName ，_imageExpandedColName为属性
        /// </summary>
        /// <param name="_rootNode">树的根节点</param>
        /// <param name="_imageCollapsedColName">折叠时的图片对应的属性</param>
        /// <param name="_imageExpandedColName">伸展时的图片对应的属性</param>
        /// <param name="_imageWidth">图片宽度</param>
        /// <param name="_imageHeight">图片高度</param>
        public static System.Windows.Forms.ImageList CreateTreeNodeImageListByList(System.Windows.Forms.TreeNode _rootNode, string _imageCollapsedColName, string _imageExpandedColName, int _imageWidth, int _imageHeight)
        {
            // Object-tag version with no root images; the root's ImageIndex becomes -1.
            return CreateTreeNodeImageListByList(_rootNode, _imageCollapsedColName, _imageExpandedColName, _imageWidth, _imageHeight, null, null);
        }
        public static System.Windows.Forms.ImageList CreateTreeNodeImageListByList(System.Windows.Forms.TreeNode _rootNode, string _imageCollapsedColName, string _imageExpandedColName, int _imageWidth, int _imageHeight, string _rootCollapsedImage, string _rootExpandedImage)
        {
            // The tags may be any object, read through Entity.GetProperty; otherwise this matches
            // the DataRow overload slot for slot.
            BindingTreeIocnsEvents(_rootNode.TreeView);
            System.Windows.Forms.ImageList m_imageList = new ImageList();
            m_imageList.ImageSize = new Size(_imageWidth, _imageHeight);
            int index = 0;
            // Root slots 0 and 1 and the "0_1" name follow the same encoding as the DataRow
            // version.
            if (_rootCollapsedImage != null)
            {
                m_imageList.Images.Add(Image.FromFile(_rootCollapsedImage));
                m_imageList.Images.Add(Image.FromFile(_rootExpandedImage));
                _rootNode.ImageIndex = 0;
                _rootNode.SelectedImageIndex = 0;
                _rootNode.Name = "0_1";
                index = 2;
            }
            else
            {
                _rootNode.ImageIndex = -1;
                _rootNode.SelectedImageIndex = -1;
            }
            // Entry 0 of the flattened list is the root, so the loop below begins at 1.
            ArrayList nodes = BrowserNodes(_rootNode);
            TreeNode node = null;
            string path = null;
            for (int i = 1; i < nodes.Count; i++)
            {
                node = (TreeNode)nodes[i];
                // The property value is converted to text as a path. A path that does not exist as
                // a file adds nothing.
                path = Microsoft.Common.Entity.GetProperty(node.Tag, _imageCollapsedColName).ToString();
                if (System.IO.File.Exists(path))
                {
                    m_imageList.Images.Add(Image.FromFile(path));
                    node.ImageIndex = index;
                    node.SelectedImageIndex = index;
                    node.Name = index.ToString();
                    index++;
                }

                path = ((Microsoft.Common.Entity.GetProperty(node.Tag, _imageExpandedColName))).ToString();
                if (System.IO.File.Exists(path))
                {
                    m_imageList.Images.Add(Image.FromFile(path));
                    // Same "n_m" / "null_m" naming as above, so the handlers can parse it.
                    node.Name = string.IsNullOrEmpty(node.Name) ? ("null_" + index.ToString()) : (node.Name + "_" + index.ToString());
                    index++;
                }
            }
            return m_imageList;
        }

        /// <summary>
        /// 把Image添加到ImageList后，设置到树的各各节点上，注意：节点上Tag为数据行且含有_imageCollapsedColName ，_imageExpandedColName为属性
        /// </summary>
        /// <param name="_tree">树的根节点</param>
        /// <param name="_imageCollapsedColName">折叠时的图片对应的属性</param>
        /// <param name="_imageExpandedColName">伸展时的图片对应的属性</param>
        /// <param name="_imageWidth">图片宽度</param>
        /// <param name="_imageHeight">图片高度</param>
        /// <returns></returns>
        public static System.Windows.Forms.ImageList CreateTreeNodeImageListByList(System.Windows.Forms.TreeView _tree, string _imageCollapsedColName, string _imageExpandedColName, int _imageWidth, int _imageHeight)
        {
            // Unlike the DataRow TreeView overload, this loop starts at 0, so the first top-level
            // node also gets images.
            BindingTreeIocnsEvents(_tree);
            System.Windows.Forms.ImageList m_imageList = new ImageList();
            m_imageList.ImageSize = new Size(_imageWidth, _imageHeight);
            int index = 0;
            ArrayList nodes = BrowserNodes(_tree);
            TreeNode node = null;
            string path = null;
            for (int i = 0; i < nodes.Count; i++)
            {
                node = (TreeNode)nodes[i];
                // Each Tag must expose both properties; their text is used as an image file path.
                path = ((object)Microsoft.Common.Entity.GetProperty(node.Tag, _imageCollapsedColName)).ToString();
                if (System.IO.File.Exists(path))
                {
                    m_imageList.Images.Add(Image.FromFile(path));
                    node.ImageIndex = index;
                    node.SelectedImageIndex = index;
                    // The slot counter starts at 0 here because no root slots are reserved.
                    node.Name = index.ToString();
                    index++;
                }

                path = Microsoft.Common.Entity.GetProperty(node.Tag, _imageExpandedColName).ToString();
                if (System.IO.File.Exists(path))
                {
                    m_imageList.Images.Add(Image.FromFile(path));
                    // The expanded slot is appended to the Name for the handlers to read back.
                    node.Name = string.IsNullOrEmpty(node.Name) ? ("null_" + index.ToString()) : (node.Name + "_" + index.ToString());
                    index++;
                }
            }
            return m_imageList;
        }

        /// <summary>
        /// 绑定树的各种事件，绑定后处理树的子节点的Image(当展开或折叠相应的节点时触发)
        /// </summary>
        /// <param name="_tree"></param>
        public static void BindingTreeIocnsEvents(System.Windows.Forms.TreeView _tree)
        {
            // Handlers are static and read only the node's Name. Any TreeView whose node names
            // follow the "n_m" form gets the image swap.
            _tree.AfterCollapse += new TreeViewEventHandler(treeView1_AfterCollapse);
            _tree.AfterExpand += new TreeViewEventHandler(treeView1_AfterExpand);
            _tree.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
        }
        /// <summary>
        /// Only names with "_" after the first character are handled. "2_3" sets image 2; "null_5"
        /// has no collapsed slot, so it falls back to the expanded slot 5; the root's "0_1" gives
        /// 0.
        /// </summary>
        private static void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Node.Name) && e.Node.Name.IndexOf("_") > 0)
            {
                string[] strs = e.Node.Name.Split('_');
                if (strs[0] != "null")
                    e.Node.ImageIndex = int.Parse(strs[0]);
                else
                    e.Node.ImageIndex = int.Parse(strs[1]);

                // SelectedImageIndex is kept equal so a selected node shows the same picture as an
                // unselected one.
                e.Node.SelectedImageIndex = e.Node.ImageIndex;
            }
        }
        /// <summary>
        /// For "2_3" the expanded slot 3 is shown; for "null_5" slot 5. Names without "_" after the
        /// first character keep whatever image they had.
        /// </summary>
        private static void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Node.Name) && e.Node.Name.IndexOf("_") > 0)
            {
                string[] strs = e.Node.Name.Split('_');
                if (strs.Length > 1)
                    e.Node.ImageIndex = int.Parse(strs[1]);
                else
                    e.Node.ImageIndex = int.Parse(strs[0]);

                // Kept in step with ImageIndex for the same reason as on collapse.
                e.Node.SelectedImageIndex = e.Node.ImageIndex;
            }
        }
        /// <summary>
        /// Selecting a node whose name is in the encoded form copies its current (collapsed or
        /// expanded) image into SelectedImageIndex, so selection does not switch the picture.
        /// </summary>
        private static void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string[] strs = e.Node.Name.Split('_');
            if (!string.IsNullOrEmpty(e.Node.Name) && e.Node.Name.IndexOf("_") > 0)
            {

                e.Node.SelectedImageIndex = e.Node.ImageIndex;
            }
        }
        #endregion

        #region-----树的遍历操作-------

        /// <summary>
        /// 遍历树的所有节点
        /// </summary>
        /// <param name="_treeView">树控件对象</param>
        /// <returns></returns>
        public static ArrayList BrowserNodes(System.Windows.Forms.TreeView _treeView)
        {
            // Order: each top-level node, then its whole subtree, before the next top-level node.
            // An empty TreeView gives an empty list.
            ArrayList list = new ArrayList();
            foreach (System.Windows.Forms.TreeNode child in _treeView.Nodes)
            {
                AddNodes(child, list);
            }
            return list;
        }

        /// <summary>
        /// 遍历树的所有节点
        /// </summary>
        /// <param name="_nodeList">树节点集合</param>
        /// <returns></returns>
        public static ArrayList BrowserNodes(List<System.Windows.Forms.TreeNode> _nodeList)
        {
            // The same walk, started from each node in the given list in turn. A node that also
            // sits inside another listed node's subtree appears twice.
            ArrayList list = new ArrayList();
            foreach (System.Windows.Forms.TreeNode child in _nodeList)
            {
                AddNodes(child, list);
            }
            return list;
        }

        /// <summary>
        /// 遍历树的所有节点
        /// </summary>
        /// <param name="_treeNode">树节点</param>
        /// <returns></returns>
        public static ArrayList BrowserNodes(System.Windows.Forms.TreeNode _treeNode)
        {
            // The result always starts with _treeNode itself, which is why callers start reading
            // at index 1 to skip it.
            ArrayList list = new ArrayList();
            AddNodes(_treeNode, list);
            return list;
        }

        /// <summary>
        /// Pre-order recursion: a node is added before its children, and children follow Nodes
        /// order. For root R with children A (child A1) and B, the list is R, A, A1, B. Recursion
        /// depth equals tree depth.
        /// </summary>
        private static void AddNodes(System.Windows.Forms.TreeNode _treeNode, ArrayList _list)
        {
            _list.Add(_treeNode);
            if (_treeNode.Nodes.Count != 0)
            {
                foreach (System.Windows.Forms.TreeNode child in _treeNode.Nodes)
                {
                    AddNodes(child, _list);
                }
            }
        }

        /// <summary>
        /// 遍历树的所有节点
        /// </summary>
        /// <param name="_treeView">树控件对象</param>
        /// <returns></returns>
        public static List<System.Windows.Forms.TreeNode> BrowserNodesToList(System.Windows.Forms.TreeView _treeView)
        {
            // Typed-list version of the TreeView walk, in the same order.
            List<System.Windows.Forms.TreeNode> list = new List<System.Windows.Forms.TreeNode>();
            foreach (System.Windows.Forms.TreeNode child in _treeView.Nodes)
            {
                AddNodes(child, list);
            }
            return list;
        }

        /// <summary>
        /// 遍历树的所有节点
        /// </summary>
        /// <param name="_nodeList">树节点集合</param>
        /// <returns></returns>
        public static List<System.Windows.Forms.TreeNode> BrowserNodesToList(List<System.Windows.Forms.TreeNode> _list)
        {
            // Starts a walk from each node of _list; nested starting nodes are listed again.
            List<System.Windows.Forms.TreeNode> list = new List<System.Windows.Forms.TreeNode>();
            foreach (System.Windows.Forms.TreeNode child in _list)
            {
                AddNodes(child, list);
            }
            return list;
        }

        /// <summary>
        /// 遍历树的所有节点
        /// </summary>
        /// <param name="_treeNode">树节点</param>
        /// <returns></returns>
        public static List<System.Windows.Forms.TreeNode> BrowserNodesToList(System.Windows.Forms.TreeNode _treeNode)
        {
            // The first entry is always _treeNode, which BrowseRoot relies on to drop the root.
            List<System.Windows.Forms.TreeNode> list = new List<System.Windows.Forms.TreeNode>();
            AddNodes(_treeNode, list);
            return list;
        }

        /// <summary>
        /// Same pre-order walk as the ArrayList version, filling a typed list.
        /// </summary>
        public static void AddNodes(System.Windows.Forms.TreeNode _treeNode, List<System.Windows.Forms.TreeNode> _list)
        {
            _list.Add(_treeNode);
            if (_treeNode.Nodes.Count != 0)
            {
                foreach (System.Windows.Forms.TreeNode child in _treeNode.Nodes)
                {
                    AddNodes(child, _list);
                }
            }
        }

        /// <summary>
        /// _isOnlyChild true leaves out only the starting node. Recursive calls always pass false,
        /// so every descendant is included.
        /// </summary>
        public static void AddNodes(System.Windows.Forms.TreeNode _treeNode, List<System.Windows.Forms.TreeNode> _list, bool _isOnlyChild)
        {
            if(!_isOnlyChild) _list.Add(_treeNode);
            if (_treeNode.Nodes.Count != 0)
            {
                foreach (System.Windows.Forms.TreeNode child in _treeNode.Nodes)
                {
                    AddNodes(child, _list, false);
                }
            }
        }

        /// <summary>
        /// 获取指定节点的过滤条件(主要用于SQL的WHERE 条件)
        /// </summary>
        /// <param name="_treeNode">指定的节点</param>
        /// <param name="_filterColName">过滤表对用的字段</param>
        /// <param name="_includeSelf">是否包含自己</param>
        /// <returns>过滤条件字符串</returns>
        public static string GetFilterByNode(System.Windows.Forms.TreeNode _treeNode, string _filterColName, bool _includeSelf)
        {
            // A node without a Tag yields "", meaning no filter at all.
            if (_treeNode.Tag == null) return "";
            // Every node in the subtree must carry a DataRow Tag that contains _filterColName.
            ArrayList list = BrowserNodes(_treeNode);
            // When the node itself is excluded and it has no children, the literal text "false" is
            // returned instead of an empty string.
            if (!_includeSelf && list.Count == 1) return "false";
            string filter = "";
            DataRow row = null;
            int i = 0;
            // Starting at 1 skips the node itself, which is entry 0 of the walk.
            if (!_includeSelf) i = 1;//如果不包括自节点则从子节点开始//
            for (; i < list.Count; i++)
            {
                row = (DataRow)((TreeNode)(list[i])).Tag;
                // The first value starts the filter and later values are joined with " OR ".
                // String columns are quoted with single quotes doubled inside; other types are
                // written bare. Example: int column Id, node 3 with children 5 and 7, self
                // included, gives "Id=3 OR Id=5 OR Id=7".
                if (i == 1 && filter == "")
                {
                    // The type test uses the column's DataType.Name, so only System.String columns
                    // get quotes.
                    if (row.Table.Columns[_filterColName].DataType.Name == "String")
                        filter = _filterColName + "='" + row[_filterColName].ToString().Replace("'", "''") + "'";
                    else
                        filter = _filterColName + "=" + row[_filterColName].ToString();
                }
                else
                {
                    // Each later row applies the same quoting rule and appends its value.
                    if (row.Table.Columns[_filterColName].DataType.Name == "String")
                    {
                        if (filter == "")
                            filter = _filterColName + "='" + row[_filterColName].ToString().Replace("'", "''") + "'";
                        else
                            filter = filter + " OR " + _filterColName + "='" + row[_filterColName].ToString().Replace("'", "''") + "'";
                    }
                    else
                    {
                        if (filter == "")
                            filter = _filterColName + "=" + row[_filterColName].ToString();
                        else
                            filter = filter + " OR " + _filterColName + "=" + row[_filterColName].ToString();
                    }
                }
            }
            return filter;
        }

        #endregion

        #region-----节点处理及函数-----
        /// <summary>
        /// Re-entrancy flag shared by every tree in the process. Setting Checked on other nodes
        /// raises the TreeView's check events; if those handlers call CheckNode again, the nested
        /// call only records its node's state in the row and returns.
        /// </summary>
        static bool m_isProcessing = false;
        // 选中子节点(选中一个节点时子节点及父节点也被选中),并且把指定的值修改为选中状态(一般用于更新)//
        public static void CheckNode(TreeNode _node)
        {
            // Path mode on and no data column: parents are checked along the path, and nothing is
            // written to rows.
            CheckNode(_node, null, true);
        }
        public static void CheckNode(TreeNode _node, string _selectedColName)
        {
            // Writes check state into the named boolean column of each affected DataRow, with path
            // mode on.
            CheckNode(_node, _selectedColName, true);
        }
        public static void CheckNode(TreeNode _node, bool _isChcekPath = true)
        {
            // Lets the caller turn path mode off; no column is written.
            CheckNode(_node, null, _isChcekPath);
        }
        public static void CheckNode(TreeNode _node, string _selectedColName,bool _isChcekPath = true)
        {
            // The row write comes before the guard, so nested calls raised by the cascade below
            // still store each node's state. Any Tag touched while a column name is given must be
            // a DataRow.
            if (_selectedColName != null)
            {
                ((DataRow)_node.Tag)[_selectedColName] = _node.Checked;//设定真实心数据的修改//
            }

            if (m_isProcessing) return;

            m_isProcessing = true;
            TreeNode parent = _node;
            // When checking in path mode, every ancestor up to the top is checked too and, with a
            // column, marked true.
            if (parent.Checked == true && _isChcekPath)
            {
                if (_selectedColName != null)
                {
                    ((DataRow)parent.Tag)[_selectedColName] = true;
                }
                while (parent.Parent != null)
                {
                    parent = parent.Parent;
                    parent.Checked = true;
                    if (_selectedColName != null)
                    {
                        ((DataRow)parent.Tag)[_selectedColName] = true;
                    }
                }
            }
            //对所有节点进行遍历//
            parent = _node;
            // Every descendant copies this node's state, checked or unchecked, whether or not path
            // mode is on.
            ArrayList list = BrowserNodes(parent);
            for (int i = 1; i < list.Count; i++)//不包括自己
            {
                ((TreeNode)list[i]).Checked = _node.Checked;
                if (_selectedColName != null)
                {
                    ((DataRow)((TreeNode)list[i]).Tag)[_selectedColName] = _node.Checked;
                }
            }

            // On uncheck, ancestors left with no checked children are cleared, walking upward.
            if(_isChcekPath) ResetParentNodeChecked(_node, _selectedColName);

            m_isProcessing = false;
        }

        //重置父节点的选中状态//
        private static void ResetParentNodeChecked(TreeNode _node, string _selectedColName)
        {
            // Stops when the node is still checked, has no parent, or the parent is already
            // unchecked; in each case there is nothing to clear.
            if (_node.Checked || _node.Parent == null || _node.Parent.Checked == false) return;
            //判断父节点的子节点(有一个以上为选中状态则返回)//
            foreach (TreeNode n in _node.Parent.Nodes)
            {
                // One checked sibling is enough to keep the parent checked. Example: A has A1 and
                // A2 with A2 unchecked; unchecking A1 finds no checked child, so A is unchecked.
                if (n.Checked == true)
                {
                    return;
                }
            }
            //如果都没有选中则取消父节点的选中//
            _node.Parent.Checked = false;
            if (_selectedColName != null)
            {
                ((DataRow)_node.Tag)[_selectedColName] = _node.Checked;
            }

            // Repeats one level up, so a whole chain of parents emptied by this uncheck is
            // cleared.
            ResetParentNodeChecked(_node.Parent, _selectedColName);
        }

        /// <summary>
        /// Checks every node whose DataRow has a true value in a column literally named "Selected".
        /// It never unchecks a node, and every Tag must be a DataRow with that column.
        /// </summary>
        public static void InitTree(TreeView _treeView, string _selectedColName)
        {
            //因为信道的关联表中的Selected字段对应的是Show的状态时绑定//
            ArrayList nodes = BrowserNodes(_treeView);
            for (int i = 0; i < nodes.Count; i++)
            {
                if (Convert.ToBoolean(((DataRow)((TreeNode)nodes[i]).Tag)["Selected"]) == true)
                {
                    ((TreeNode)nodes[i]).Checked = true;//只有当Selected字段为真时选中//
                }
            }
        }
        #endregion

        #region 树的处理方法
        /// <summary>
        /// 去掉树节点的复选框选中
        /// </summary>
        /// <param name="_tree"></param>
        /// <param name="_exType"></param>
        /// <param name="_exNode">当_exType为parent时,子节点(该类型除外);当_extype为node时,为除node外的节点</param>
        public static void ClearChecked(TreeView _tree, TreeClearCheckExceptionType _exType, TreeNode _exNode)
        {
            // Visits every node in the tree. In the parent case _exNode itself is unchecked; when
            // _exNode is null there, top-level nodes keep their check because their Parent is
            // null.
            ArrayList list = BrowserNodes(_tree);
            foreach(TreeNode node in list)
            {
                switch(_exType)
                {
                    case TreeClearCheckExceptionType.parent:
                        // The parent case keeps the check on the direct children of _exNode, and
                        // the node case keeps it on _exNode only. For every other value, all
                        // nodes are unchecked.
                        if (node.Parent != _exNode) node.Checked = false;
                        break;
                    case TreeClearCheckExceptionType.node:
                        if (node != _exNode) node.Checked = false;
                        break;
                    default:
                        node.Checked = false;
                        break;
                }
            }
        }

        /// <summary>
        /// 向某一个子节点里面增加一个数据行节点
        /// </summary>
        /// <param name="_treeNode">树节点</param>
        /// <param name="_row">要添加的对象(DataRow类型或Model类型)</param>
        /// <param name="_txtColName">要显示对的文字字段的名称</param>
        public static void AddNode(TreeNode _treeNode, DataRow _row, string _txtColName)
        {
            // The child's images are offset from the parent's ImageIndex: a parent at slot 0 gives
            // the child slots 2 and 3. The child gets no Name, so the image-swap handlers leave it
            // alone.
            TreeNode child = new TreeNode();
            child.Tag = _row;
            child.Text = _row[_txtColName].ToString().Trim();
            child.ImageIndex = _treeNode.ImageIndex + 2;
            child.SelectedImageIndex = _treeNode.ImageIndex + 3;
            // Text is taken from the row once; later row edits need RefreshNode.
            _treeNode.Nodes.Add(child);
        }

        /// <summary>
        /// 从子节点里删除某一个节点
        /// </summary>
        /// <param name="_treeNode">要删除的节点</param>
        public static void DeleteNode(TreeNode _treeNode)
        {
            // Every node in the subtree, the node itself included, must have a DataRow Tag. Each
            // row gets DataRow.Delete: newly added rows leave the table, and others are marked
            // Deleted until changes are accepted.
            ArrayList list = BrowserNodes(_treeNode);
            foreach (TreeNode node in list)
            {
                ((DataRow)node.Tag).Delete();
            }
            // Removal from the tree comes after the rows so the walk still sees the full subtree.
            _treeNode.Remove();
        }

        /// <summary>
        /// 刷新节点名称
        /// </summary>
        /// <param name="_treeNode">要刷新的节点</param>
        /// <param name="_txtColName">字段名称</param>
        public static void RefreshNode(TreeNode _treeNode, string _txtColName)
        {
            // Re-reads the label from the row after the row has been edited; the Tag must be a
            // DataRow.
            DataRow dr = ((DataRow)_treeNode.Tag);
            _treeNode.Text = dr[_txtColName].ToString().Trim();
        }

        /// <summary>
        /// 当前节点到根节点的深度//默认为0//
        /// </summary>
        /// <param name="_node">要计算的节点</param>
        /// <returns>返回深度</returns>
        public static int GetNodeDeep(TreeNode _node)
        {
            if (_node == null || _node.Parent == null) return 0;
            // The count starts at 0 and adds one for each step up. For example, a child of the
            // root gives 1 and a grandchild gives 2, while the root itself gives 0.
            int deep = 0;
            for (TreeNode node = _node; node.Parent != null; node = node.Parent)
            {
                deep += 1;
            }
            return deep;
        }

        /// <summary>
        /// 查询当前节点的子节点的最大深度 //默认为0//
        /// </summary>
        /// <param name="_node">要计算的节点</param>
        /// <returns>返回深度</returns>
        public static int GetChildNodeDeep(TreeNode _node)
        {
            // Returns the depth, counted from the tree's top, of the deepest node in the subtree,
            // not the depth relative to _node. A node at depth 2 with a grandchild gives 4, and a
            // leaf gives its own depth.
            ArrayList list = BrowserNodes(_node);
            int deep = 0;
            int temp;
            foreach (TreeNode n in list)
            {
                temp = GetNodeDeep(n);
                if (temp > deep) deep = temp;
            }
            return deep;
        }

        /// <summary>
        /// 查询作为子节点的节点里面的最大深度 //默认为0//
        /// </summary>
        /// <param name="_treeCol"></param>
        /// <returns></returns>
        public static int GetTreeDeep(TreeView _tree)
        {
            // Maximum depth over the whole tree. Top-level nodes count 0, so a tree with only
            // top-level nodes gives 0, and an empty tree also gives 0.
            ArrayList list = BrowserNodes(_tree);
            int deep = 0;
            int temp;
            foreach (TreeNode n in list)
            {
                temp = GetNodeDeep(n);
                if (temp > deep) deep = temp;
            }
            return deep;
        }

        /// <summary>
        /// 获取节点数文本路径(使用"."分割)
        /// </summary>
        /// <param name="_node"></param>
        /// <returns></returns>
        public static string GetPathText(TreeNode _node)
        {
            if (_node == null) return "";
            // Collects the node and its ancestors from bottom to top.
            List<TreeNode> list = new List<TreeNode>();
            list.Add(_node);
            for (; _node.Parent != null; _node = _node.Parent)
            {
                list.Add(_node.Parent);
            }
            StringBuilder str = new StringBuilder();

            // Reads the list backwards so the path runs from top to bottom. Root > A > B gives
            // ".Root.A.B", and the leading dot is removed below. Dots inside node texts are not
            // escaped.
            for (int i = 0; i < list.Count; i++)
            {
                str.Append("." + list[list.Count - i - 1].Text);
            }
            string path = str.ToString();
            if (!string.IsNullOrEmpty(path)) path = path.Substring(1);
            return path;

        }

        /// <summary>
        /// 获取节点的Id路径(使用","分割)
        /// </summary>
        /// <param name="_node"></param>
        /// <returns></returns>
        public static string GetPathId(TreeNode _node,string _idName)
        {
            // A null node gives an empty path.
            if (_node == null) return "";

            List<TreeNode> list = new List<TreeNode>();
            list.Add(_node);

            // Collects the node and its ancestors, innermost first.
            for (; _node.Parent != null; _node = _node.Parent)
            {
                list.Add(_node.Parent);
            }
            StringBuilder str = new StringBuilder();
            int i = 0;
            // Appends ids from top to bottom. A node with no Tag, or whose property is null, adds
            // nothing: tags with ids 0, 3 and 7 on Root > A > B give "0,3,7", and a tagless root
            // gives "3,7".
            while (i < list.Count)
            {
                TreeNode tempNode = list[list.Count - i - 1];
                if (tempNode.Tag != null)
                {
                    object pv=Microsoft.Common.Entity.GetProperty(tempNode.Tag, _idName);
                    if (pv != null)
                    {
                        str.Append("," + pv.ToString());
                    }
                }
                i++;
            }

            string path = str.ToString();
            if (!string.IsNullOrEmpty(path)) path = path.Substring(1);
            return path;
        }

        /// <summary>
        /// 展开节点的所有父节点
        /// </summary>
        /// <param name="_node"></param>
        public static void ExpandPath(TreeNode _node)
        {
            // Expands the ancestors from the nearest parent upward so the node becomes reachable.
            // The node itself is not expanded.
            for (TreeNode node = _node.Parent; node != null; node = node.Parent)
            {
                node.Expand();
            }
        }

        /// <summary>
        /// 保存树的节点状态(根据树的节点的Tag -> ID -> 字典(树节点的展开状态和节点的Tag))
        /// </summary>
        /// <param name="_tree">要保存状态的树控件对象</param>
        /// <param name="_idPropertyName">树节点的Tag的ID属性名称</param>
        /// <param name="_currentNodeId">当前节点的ID(如果为0取当前节点)</param>
        /// <returns></returns>
        public static TreeViewStateData SaveTreeViewState(TreeView _tree, string _idPropertyName, int _currentNodeId=0)
        {
            // Records positive ids only. Nodes whose id reads as 0 or less are neither saved as
            // expanded nor stored by id, and two nodes with the same positive id make Add throw.
            Dictionary<int,bool> idExpandedDict=new Dictionary<int,bool>();
            Dictionary<int, object> idTagDict = new Dictionary<int, object>();
            ArrayList tempNodes = BrowserNodes(_tree);
            foreach (TreeNode node in tempNodes)
            {
                int id = Microsoft.Common.Entity.GetValue<int>(node.Tag, _idPropertyName);
                if (id > 0)
                {
                    if (node.IsExpanded) idExpandedDict.Add(id, true);
                    idTagDict.Add(id, node.Tag);
                }
            }
            
            // The selected node's Tag is taken as the default selection.
            object currentNodeTag = (_tree.SelectedNode != null && _tree.SelectedNode.Tag != null) ? _tree.SelectedNode.Tag : null;
            // Without an explicit id, the selected node's id is used. With an explicit id, its Tag
            // replaces the selection when known; an unknown id keeps the selected node's Tag but
            // reports the given id.
            if (_currentNodeId == 0 && currentNodeTag != null)
            {
                _currentNodeId = Microsoft.Common.Entity.GetValue<int>(currentNodeTag, _idPropertyName);
            }
            else
            {
                if(idTagDict.ContainsKey(_currentNodeId))
                    currentNodeTag = idTagDict[_currentNodeId];
            }

            // Only expanded ids go into ExpandedList, so a missing key means collapsed.
            TreeViewStateData tvsd = new TreeViewStateData();
            tvsd.ExpandedList = idExpandedDict;
            tvsd.SelectedData = currentNodeTag;
            tvsd.SelectedId = _currentNodeId;
            return tvsd;
        }

        /// <summary>
        /// 根据要展开的状态数据集合加载树的展开节点(请用在_tree_Expanded等事件中调用,不要在其它事件中调用,因为缺少TreeView的NodeMouseClick的regmion)
        /// </summary>
        /// <param name="_tree">要显示的树</param>
        /// <param name="_idPropertyName">树节点的Tag的ID属性名称</param>
        /// <param name="_expandState">树要展开的状态数据</param>
        public static void LoadNodeViewStateForExpanded(TreeNode _node, string _idPropertyName, TreeViewStateData _viewState)
        {
            // Handles only the node passed in and does not visit its children, so it must be
            // called for each node as it appears. A null node or state does nothing.
            TreeViewStateData state=_viewState;
            if (_node == null || state == null) return;
            int id=Microsoft.Common.Entity.GetValue<int>(_node.Tag, _idPropertyName);
            if(_viewState.ExpandedList!=null && _viewState.ExpandedList.ContainsKey(id))
            {
                _node.Expand();
            }
        }

        /// <summary>
        /// 根据要选中的状态数据加载树的节点
        /// </summary>
        /// <param name="_tree">要显示的树</param>
        /// <param name="_idPropertyName">树节点的Tag的ID属性名称</param>
        /// <param name="_selectedState">树要展开的状态数据</param>
        /// <returns>选择成功返回true,否则返回false</returns>
        public static bool LoadNodeViewStateForSelected(TreeView _tree, string _idPropertyName, TreeViewStateData _viewState)
        {
            // Returns false without touching the selection when no selected data was saved.
            if (_viewState == null || _viewState.SelectedData == null) return false;
            // The selection is cleared first, so a failed match leaves nothing selected.
            _tree.SelectedNode = null;
            // The id is read from the saved Tag rather than SelectedId, so nodes match by id even
            // after the tree was rebuilt with new Tag objects.
            int selectedId = _viewState.SelectedData != null ? Microsoft.Common.Entity.GetValue<int>(_viewState.SelectedData, _idPropertyName) : -1;
            ArrayList tempNodes = BrowserNodes(_tree);
            
            // The first node in walk order with that id wins.
            foreach (TreeNode node in tempNodes)
            {
                int id = Microsoft.Common.Entity.GetValue<int>(node.Tag, _idPropertyName);
                if (id == selectedId)
                {
                    _tree.SelectedNode = node;
                    return true;
                }// if (id == selectedId)
            }// foreach (TreeNode node in tempNodes)
            return false;
        }


        #endregion

        #region------树与实体的绑定(根据节点的Tag转器成实体)------

        /// <summary>
        /// 筛选指定节点的编码格式
        /// </summary>
        /// <param name="_parentNode">要筛选的节点(传入空则取编码的第一位的值)</param>
        /// <param name="_format">节点编码格式</param>
        /// <param name="_codeColName">字码名称(需要添加父级时使用)</param>
        /// <param name="_isAddParent">是否添加父级节点的编码长度</param>
        /// <returns>返回筛选的节点</returns>
        public static int GetNodeCodeLen(TreeNode _parentNode, string _format,string _codeColName, bool _isAddParent)
        {
            // The format lists the code length of each level, e.g. "{2}-{2}-{3}"; braces and
            // spaces are stripped and the text split on '-'. An empty or blank format returns 0.
            if (string.IsNullOrEmpty(_format)) _format = "";
            string format = _format.ToString().Replace(" ", "").Replace("{","").Replace("}","");
            string[] codeRuleLen = format.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            if (codeRuleLen.Length == 0) return 0;
            int prevLen = 0;
            // The level index is the parent's depth plus one, or 0 with no parent. With format
            // "2-2-3", a parent at depth 0 gives index 1 and length 2; a parent deeper than the
            // format allows gives 0.
            if (_parentNode != null)
            {
                prevLen = GetNodeDeep(_parentNode) + 1;
            }
            int curLen = prevLen < codeRuleLen.Length ? int.Parse(codeRuleLen[prevLen]) : 0;
            // When asked, the parent's code length is added to the level length. Parent code "01"
            // with level length 2 gives 4. Parts of the format that are not numbers make int.Parse
            // throw.
            if (_isAddParent && _parentNode != null && _parentNode.Tag != null)
            {
                curLen = Microsoft.Common.Entity.GetValue<string>(_parentNode.Tag, _codeColName).Length + curLen;
            }
            return curLen;
        }

        /// <summary>
        /// 获取指定的顶级父节点
        /// </summary>
        /// <param name="_node">要获取底的节点</param>
        /// <param name="_parentName">父节点属性名称</param>
        /// <param name="_topValue">判断顶级节点的属性值</param>
        /// <returns>记录下级某节点父节点属性值对应的顶级父节点的Tag的集合.ex(1:树的Tag)</returns>
        public static TreeNode GetTopNode(TreeNode _node, string _parentName, int _topValue)
        {
            // Without a property name this simply climbs to the top node of the tree.
            TreeNode curNode = _node;
            if (string.IsNullOrEmpty(_parentName))
            {
                for (; curNode.Parent != null; curNode = curNode.Parent) { }
            }
            else
            {
                // A node without a Tag is returned as is.
                if (curNode.Tag != null)
                {
                    object tag = curNode.Tag;
                    int pv = tag is DataRow ? int.Parse(((DataRow)tag)[_parentName].ToString()) : Microsoft.Common.Entity.GetValue<int>(tag, _parentName);
                    // Climbs while the parent value differs from _topValue and the parent has a
                    // Tag. Example: _topValue 0 and chain C(parent 5) -> B(id 5, parent 2) -> A(id
                    // 2, parent 0) returns A. A tagless parent, such as a code-prefix root, stops
                    // the climb below it.
                    while (pv != _topValue && curNode.Parent != null && curNode.Parent.Tag != null)
                    {
                        curNode = curNode.Parent;
                        tag = curNode.Tag;
                        pv = tag is DataRow ? int.Parse(((DataRow)tag)[_parentName].ToString()) : Microsoft.Common.Entity.GetValue<int>(tag, _parentName);
                    }
                }
            }

            return curNode;
        }

        /// <summary>
        /// 获取最顶级节点
        /// </summary>
        /// <param name="_node"></param>
        /// <param name="_topText"></param>
        /// <returns></returns>
        public static TreeNode GetTopNode(TreeNode _node, string _topText)
        {
            TreeNode node = _node;
            // Climbs until the parent's Text equals _topText. The node returned is the one
            // directly under that parent, or the top node when no parent has that text.
            for (; node.Parent != null && node.Parent.Text != _topText; node = node.Parent) { }
            return node;//通过Text判断得到节点//
        }

        /// <summary>
        /// 从树控件上获取指定位置的节点(注:树控件的ShowNodeToolTips属性要设为false，否则不起作用，或通过DoubleClick或Click等事件来获得节点):
        /// 方法一:
        ///  private void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        ///  {
        ///     TreeNode TNode = treeView1.GetNodeAt(e.X  , e.Y  );
        ///      MessageBox.Show( "您双击的是：["+ node.Text+"]节点" );
        ///  }
        /// 方法二(此方式在VS2010中测试有效):
        /// private void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        ///  {
        ///     Point point = new Point(Control.MousePosition.X, Control.MousePosition.Y);
        ///     point = treeView1.PointToClient(point);
        ///     TreeNode TNode=treeView1.GetNodeAt(point);
        ///     MessageBox.Show( "您双击的是：["+ node.Text+"]节点" );
        ///  }
        /// </summary>
        /// <param name="_treeView">树控件</param>
        /// <returns>返回节点或空</returns>
        public static TreeNode GetTreeNodeAtPoint(TreeView _treeView)
        {
            // Uses the current mouse position, not event coordinates, converted from screen to
            // control coordinates. Null is returned when the cursor is not over a node.
            Point p = new Point(Cursor.Position.X, Cursor.Position.Y);
            p = _treeView.PointToClient(p);
            TreeNode node = _treeView.GetNodeAt(p);
            return node;
        }


        /// <summary>
        /// 获取树控件的中选择的节点对应的Tag
        /// </summary>
        /// <typeparam name="T">数据行类型或自定义类型</typeparam>
        /// <param name="_tree">树控件</param>
        /// <returns>树节点的Tag列表</returns>
        public static List<T> GetCheckedNodes<T>(TreeView _tree) where T : class
        {
            // Collects checked nodes in walk order, top-level nodes included.
            ArrayList nodes = BrowserNodes(_tree);
            List<TreeNode>  nodesList = new List<TreeNode>();
            foreach (object n in nodes)
            {
                TreeNode node = (TreeNode)n;
                if(node.Checked) nodesList.Add(node);
            }
            // The TreeNode test compares only the type's simple Name, and then the node list
            // itself is returned through the as-cast.
            if (typeof(T).Name == "TreeNode") return nodesList as List<T>;//返回节点的集合..非Tag;//
            List<T> result = new List<T>();
            foreach (TreeNode node in nodesList)
            {
                // Tags that are not T become null entries rather than being skipped, so the result
                // count equals the checked-node count.
                T tag = node.Tag as T;
                result.Add(tag);
            }
            return result;
        }

        /// <summary>
        /// 通过指定节点获取所选择的节点的集合值(此节点一般为根节点,重点：此方法中不会忽略根节点,所以最好传根节点)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_node">要查询的节点</param>
        /// <param name="_isIncludeSelf">是否包含当前节点</param>
        /// <returns>返回T类型的列表</returns>
        public static List<T> GetCheckedNodes<T>(TreeNode _node, bool _isIncludeSelf = true) where T : class
        {
            // A null node gives an empty list.
            if (_node == null) return new List<T>();
            //获取到其子节点及自身的所有节点//
            ArrayList nodes = BrowserNodes(_node);
            List<TreeNode> nodesList = new List<TreeNode>();
            // Starting at 1 drops the node itself from the checked set.
            int startIndex = _isIncludeSelf ? 0 : 1;//0或1开始//
            for (int i = startIndex; i < nodes.Count; i++)
            {
                TreeNode node = nodes[i] as TreeNode;
                if (node.Checked) nodesList.Add(node);
            }
            // TreeNode requests get the nodes rather than their tags.
            if (typeof(T).Name == "TreeNode") return nodesList as List<T>;//返回节点的集合..非Tag;//
            List<T> result = new List<T>();
            foreach (TreeNode node in nodesList)
            {
                if (!_isIncludeSelf && _node == node)
                {
                    continue;
                }
                else
                {
                    // A Tag that is not T adds a null entry.
                    T tag = node.Tag as T;
                    result.Add(tag);
                }
            }
            return result;
        }

        /// <summary>
        /// 从SQL的WHERE语认中获取指定节点的过选择的When 子句的IDS字符串
        /// </summary>
        /// <param name="_node">要查询的节点</param>
        /// <param name="_proertyName">属性的名称</param>
        /// <param name="_isIncludeSelf">是否包含当前节点</param>
        /// <returns>返回字符串(",1,3,4)</returns>
        public static string GetCheckedIds(TreeNode _node, string _proertyName, bool _isIncludeSelf = true)
        {
            // Takes the tags of checked nodes as objects, so every kind of Tag comes through.
            List<object> result=TreeTool.GetCheckedNodes<object>(_node, _isIncludeSelf);
            StringBuilder filter = new StringBuilder();
            //循环得到过滤子句字符串连接//
            foreach(object obj in result)
            {
                // Only positive ids are kept and comma-joined; checked tags with ids 1, 3, 4 and 0
                // give "1,3,4". No checked ids gives "".
                int id= Microsoft.Common.Entity.GetValue<int>(obj, _proertyName);
                if (id > 0) filter.Append("," + id);
            }
            string ids = filter.ToString();
            if (!string.IsNullOrEmpty(ids)) ids = ids.Substring(1);
            return ids;
        }

        /// <summary>
        /// 获取指定节点的选择的信息(重点：此方法会忽略根节点，所有在指定根节点时请指定为其父节点)
        /// </summary>
        /// <param name="_node">要查询的节点</param>
        /// <param name="_proertyName">属性的名称</param>
        /// <param name="_isIncludeSelf">是否包含当前节点</param>
        /// <returns>返回字符串(",1,3,4")</returns>
        public static string GetCheckedText(TreeNode _node, bool _isIncludeSelf = true)
        {
            // Joins the texts of checked nodes with commas in walk order; trimming applies only to
            // the ends of the whole string.
            List<TreeNode> result = TreeTool.GetCheckedNodes<TreeNode>(_node, _isIncludeSelf);
            StringBuilder filter = new StringBuilder();
            //循环得到过滤子句字符串连接//
            foreach (TreeNode obj in result)
            {
                string text = obj.Text;
                filter.Append("," + text);
            }
            string ids = filter.ToString();
            if (!string.IsNullOrEmpty(ids)) ids = ids.Substring(1);
            return ids.Trim();
        }

        /// <summary>
        /// 根据节点的Tag获取对应的节点(例:对跨度道集按距离或时间查询由数据库获取所有数据所以要找到节点所对应的数据)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_tree">要查询的树</param>
        /// <param name="_data">要查询的值(如果是用SQL获取的集合值需要转化为实体类)</param>
        /// <param name="_isUseCurrentNodeWhenEmpty">如果没找到是否返回当前节点</param>
        /// <returns>节点</returns>
        public static TreeNode GetNodeByData(TreeView _tree, string _idName,object _data, bool _isUseCurrentNodeWhenEmpty = true)
        {
            // Tries reference identity of the Tag first, then the id read from _data.
            ArrayList nodes = BrowserNodes(_tree);
            TreeNode node = GetNodeByTag(nodes, _data);
            if (node == null)
            {
                //根据对象的Id查找//
                int id = Microsoft.Common.Entity.GetValue<int>(_data, _idName);
                node=GetNodeById(nodes, _idName, id);
            }
                
            // When neither search finds a node, the selected node is returned if allowed, which
            // may itself be null.
            if (node== null && _isUseCurrentNodeWhenEmpty ) node = _tree.SelectedNode;
            return node;
        }

        /// <summary>
        /// 根据id获取对应的节点
        /// </summary>
        /// <param name="_tree">树控件</param>
        /// <param name="_idName">节点的Ｉｄ属性名称</param>
        /// <param name="_id">要获取的ｉｄ</param>
        /// <param name="_isUseCurrentNodeWhenEmpty">如果没有是否返回当前节点</param>
        /// <returns>找到返回节点，否则返回当前节点</returns>
        public static TreeNode GetNodeById(TreeView _tree, string _idName, int _id,bool _isUseCurrentNodeWhenEmpty=true)
        {
            // Searches by id alone; _idName may list several property names.
            ArrayList nodes = BrowserNodes(_tree);
            TreeNode node = GetNodeById(nodes, _idName, _id);
            if (node == null && _isUseCurrentNodeWhenEmpty) node = _tree.SelectedNode;
            return node;
        }

        /// <summary>
        /// 通过指定的值和属性名称在此节点的路径中查询是否包括这个域是否与其些等(如果该域不为空，但查询值为NotNull则返回不空的节点)
         /// <param name="_curNode">要查询的节点</param>
        /// <param name="_propertyName">属性名称</param>
        /// <param name="_value">要查询的值</param>
        /// </summary>
        /// <returns>如果找到则返回,否则返回NULL</returns>
        public static TreeNode GetNodeFromPath(TreeNode _curNode, string _propertyName, string _value)
        {
            // Checks the node itself and then each ancestor, so the nearest match wins. A null
            // _value is compared as "".
            TreeNode node = _curNode;
            if (_value == null) _value = "";
            for (; node != null; node = node.Parent)
            {
                // Nodes without a Tag are passed over, not treated as a mismatch.
                if (node.Tag == null) continue;
                string temp = Microsoft.Common.Entity.GetValue<string>(node.Tag, _propertyName);
                //判断为NotNull时只要当前值不为空则说明已找到了//
                switch (_value)
                {
                    // "NotNull" matches the first node whose property text is non-empty.
                    case "NotNull":
                        if (!string.IsNullOrEmpty(temp))
                        {
                            return node;
                        }
                        break;
                    // Any other value needs an exact, case-sensitive string match.
                    default:
                        //判断为值相等则找到//
                        if (temp.ToString().Equals(_value))
                        {
                            return node;
                        }
                        break;
                }
            }
            return null;
            
        }

        /// <summary>
        /// 获取节点子节点的数据(按照树的创建的顺序排序)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_node">要获取子节点的节点</param>
        /// <returns>返回实体类行测的数据</returns>
        public static List<T> GetChildNodeDataList<T>(TreeNode _node) where T : class
        {
            // Reads only direct children, in Nodes order. Tagless children are skipped, and tags
            // that are not T become null entries.
            List<T> list = new List<T>();
            foreach (TreeNode node in _node.Nodes)
            {
                if (node.Tag != null)
                {
                    list.Add(node.Tag as T);
                }
            }
            return list;
        }

        /// <summary>
        /// 判断节点上节点是否已展开(当节点展开时其上级节点也展开,当节点折叠时,其子节点也折叠)
        /// </summary>
        /// <param name="_node">要查询的节点</param>
        /// <returns>可视返回true 否则返回false</returns>
        public static bool GetNodeVisible(TreeNode _node)
        {
            // A top-level node counts as visible.
            if (_node.Parent == null) return true;
            TreeNode node = _node.Parent;
            // Climbs while ancestors are expanded. Reaching null means every ancestor is expanded,
            // so the node counts as visible; any collapsed ancestor gives false. Scroll position
            // and control visibility are not considered.
            for (; node != null && node.IsExpanded == true; node = node.Parent)
            {
            }
            return node != null ? false : true;
            
        }


        /// <summary>
        /// 根据树的节点的画图列表排序剖面输入输出间距列表
        /// </summary>
        /// <typeparam name="T">集合的类类型</typeparam>
        /// <param name="_referNodeList">引用节点列表</param>
        /// <param name="_referPropertyName">引用节点的节点属性名称</param>
        /// <param name="_list">待排序的列表</param>
        /// <param name="_listParentPropertyName">待排序的列表父节点的属性</param>
        /// <param name="_listSortPropertyName">待排序的列表排序的属性</param>
        /// <returns>返回排序后的列表</returns>
        public static List<T> SortList<T>(
            List<TreeNode> _referNodeList, string _referPropertyName,
            List<T> _list, string _listParentPropertyName, string _listSortPropertyName)
                         where T : class
        {
            // index is the 1-based position of each reference node. Each item whose parent
            // property text equals that node's property text gets the position as its sort value.
            int index = 0;
            foreach (TreeNode node in _referNodeList)
            {
                index++;
                foreach (T sv in _list)
                {
                    // An item matching several nodes keeps the last position, and an item matching
                    // none keeps its old sort value. For nodes [X, Y], an item pointing at Y gets
                    // 2.
                    if (Microsoft.Common.Entity.GetValue<string>(sv, _listParentPropertyName) ==
                        Microsoft.Common.Entity.GetValue<string>(node.Tag, _referPropertyName))
                    {
                        Microsoft.Common.Entity.SetProperty(sv, _listSortPropertyName, index);
                    }
                }
            }
            // Entity.Sort then orders the list by the sort property just written.
            List<T> ranklist = Microsoft.Common.Entity.Sort<T>(_list, _listSortPropertyName);
            return ranklist;
        }

        /// <summary>
        /// 根据树的节点的画图列表排序剖面输入输出间距列表
        /// </summary>
        /// <typeparam name="T">集合的类类型</typeparam>
        /// <param name="_referNode">参考节点(一般为boot节点递归时会包含参考节点)</param>
        /// <param name="_referPropertyName">参考节点的节点属性名称</param>
        /// <param name="_list">待排序的列表</param>
        /// <param name="_listParentPropertyName">待排序的列表父节点的属性</param>
        /// <param name="_listSortPropertyName">待排序的列表排序的属性</param>
        /// <returns>返回排序后的列表</returns>
        public static List<T> SortList<T>(
            TreeNode _referNode, string _referPropertyName,
            List<T> _list, string _listParentPropertyName, string _listSortPropertyName)
                         where T : class
        {
            // The reference list starts with _referNode itself, followed by its subtree in walk
            // order, so the reference node gets position 1.
            List<TreeNode> referNodeList = BrowserNodesToList(_referNode);
           return SortList<T>(referNodeList, _referPropertyName, _list, _listParentPropertyName, _listSortPropertyName);
        }

        #region-------内部方法---------
        //根据Tag获取树的节点(树中找到指定ID节点)
        private static TreeNode GetNodeByTag(ArrayList _nodes, object _data)
        {
            // == on object compares references, so only the very same Tag instance matches, not an
            // equal copy.
            foreach (TreeNode node in _nodes)
            {
                if (node.Tag == _data)//判断对象为同一个对象//
                {
                    return node;
                }
            }
            return null;
        }

        //根据ID获取树的节点(树中找到指定ID节点)
        private static TreeNode GetNodeById(ArrayList _nodes, string _idName, int _id)
        {
            // _idName may hold several property names separated by commas. A node matches when any
            // of them equals _id; with "A,B" a node whose B holds the id matches even if A
            // differs.
            string[] idPropertyNameList = _idName.Split(',');
            foreach (TreeNode node in _nodes)
            {
                // Tagless nodes cannot carry an id and are skipped.
                if (node.Tag == null) continue;
                foreach (string proName in idPropertyNameList)
                {
                    int id = Microsoft.Common.Entity.GetValue<int>(node.Tag, proName);
                    if (id.ToString() == _id.ToString())
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        #endregion

        #endregion
    }

    
}
