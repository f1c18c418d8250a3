/*
 * Builds WinForms TreeNode hierarchies from DataView rows or typed object lists, and provides
 * helpers to flatten, search, check, decorate and restore those trees. Each builder runs two
 * passes: the first creates one node per row and stores it in a Hashtable, and the second attaches
 * every node to its parent or to a synthetic root. Parents are found either through an
 * id/parent-id pair or through the longest code prefix. Most other helpers start from a
 * depth-first pre-order walk (AddNodes), and many skip index 0 of that walk to leave out the
 * starting node. The icon helpers encode image indexes into node Name as "collapsed_expanded",
 * which the static tree event handlers parse back. CheckNode uses a static flag so that calls
 * nested inside its own check changes return early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;

using Microsoft.Common;

using System.Text;
namespace Microsoft.WinControls.Common 
{
    /// <summary>
    /// Every member is static. The only state shared between calls and between trees is
    /// m_isProcessing.
    /// </summary>
    public class TreeTool
    {
        /// <summary>
        /// Set to true for the body of CheckNode and reset at its end. While it is true, a nested
        /// CheckNode call still writes its own selected column and then returns before changing any
        /// other node.
        /// </summary>
        static bool m_isProcessing = false;
        #region ==TreeNode==============================
        /// <summary>
        /// Builds a tree from rows linked by a primary column and a parent column, under a
        /// synthetic root whose Text is _rootNodeText. Example: rows (1, parent 0), (2, parent 1)
        /// and (3, parent 0) with _topNodeTag 0 give root → {1 → {2}, 3}. Rows are read in view
        /// order, so the view's sort sets sibling order.
        /// </summary>
        public static TreeNode CreateTreeNode(DataView _dataView, string _primaryColName, string _parentColName,
             string _textColName, string _rootNodeText, object _topNodeTag, string _nodeName = "")
        {
            TreeNode rootNode = new TreeNode();
            rootNode.Name = _nodeName;
            rootNode.Text = _rootNodeText;
            // NewRow gives a row with the table's schema that is not added to the table. The root
            // Tag is therefore a DataRow like the child tags but stays outside the data.
            // _topNodeTag must be convertible to the primary column's type, or the assignment
            // throws.
            DataRow tag = _dataView.Table.NewRow();
            tag[_primaryColName] = _topNodeTag;            
            rootNode.Tag = tag;
            // An empty view still yields the root, with its Tag already set.
            if (_dataView.Count < 1)
            {
                return rootNode;
            }
            // Keys are the raw boxed primary values, so a parent value matches only when its boxed
            // type and value are equal. For example, an int 5 finds an int 5 key but not a long 5
            // key.
            Hashtable nodesHashtable = new Hashtable();
            for (int i = 0; i < _dataView.Count; i++)
            {
                TreeNode newNode = new TreeNode();
                newNode.Name = _nodeName;
                newNode.Tag = _dataView[i].Row;
                newNode.Text = _dataView[i][_textColName].ToString().Trim();              
                // Duplicate primary values make Hashtable.Add throw, so the primary column must be
                // unique within the view.
                nodesHashtable.Add(_dataView[i][_primaryColName], newNode);
                // DoEvents pumps pending window messages while many rows load, so UI event
                // handlers can run in the middle of the build.
                Application.DoEvents();
            }
            // Every node already exists after the first pass, so a child may come before its
            // parent in the view and still be attached correctly.
            for (int j = 0; j < _dataView.Count; j++)
            {
                // With no parent column, the parent value is "", so every row takes the root
                // branch and the result is a flat, one-level list.
                object currentParentValue = string.IsNullOrEmpty(_parentColName) ? "" : _dataView[j][_parentColName];
                // A row is top-level when its parent is DBNull, empty, or equal to _topNodeTag
                // after trimming and lowercasing. For example, parent " 0 " matches _topNodeTag 0.
                // A row whose parent id is not in the view fails both branches and is left out of
                // the tree.
                if ((currentParentValue == DBNull.Value || currentParentValue.ToString() == "" || currentParentValue.ToString().Trim().ToLower() == _topNodeTag.ToString().Trim().ToLower()))
                {
                    rootNode.Nodes.Add((TreeNode)nodesHashtable[_dataView[j][_primaryColName]]);
                }
                else if (nodesHashtable[_dataView[j][_parentColName]] != null)
                    ((TreeNode)nodesHashtable[_dataView[j][_parentColName]]).Nodes.Add((TreeNode)nodesHashtable[_dataView[j][_primaryColName]]);
            }
            // The returned root is not attached to any TreeView; the caller has to add it.
            return rootNode;
        }
        /// <summary>
        /// Builds a tree from hierarchical codes, where each node's parent is the node whose code
        /// is the longest proper prefix of its own. Example: codes "01", "0101" and "010102".
        /// "010102" tries "01010" (absent) and then "0101" (present), so it goes under "0101". "01"
        /// only tries "0", which is absent, so it goes under the root.
        /// </summary>
        public static TreeNode CreateTreeNode(DataView _dataView, string _codeColName, string _textColName, string _rootNodeText, string _nodeName = "")
        {
            TreeNode rootNode = new TreeNode();
            rootNode.Name = _nodeName;
            rootNode.Text = _rootNodeText;
            if (_dataView.Count < 1)
            {
                return rootNode;
            }
            // Keys here are the trimmed code strings, unlike the raw values used by the id/parent
            // overload.
            Hashtable nodesHashtable = new Hashtable();
            TreeNode newNode = null;
            for (int i = 0; i < _dataView.Count; i++)
            {
                newNode = new TreeNode();
                newNode.Name = _nodeName;
                newNode.Tag = _dataView[i].Row;
                newNode.Text = _dataView[i][_textColName].ToString().Trim();
                // Two rows with the same trimmed code make Add throw.
                nodesHashtable.Add(_dataView[i][_codeColName].ToString().Trim(), newNode);
                Application.DoEvents();
            }
            string _Code = null;
            for (int i = 0; i < _dataView.Count; i++)
            {
                _Code = _dataView[i][_codeColName].ToString().Trim();
                int curNodeCodeLen = -1;
                // The prefix length counts down from Length-1 and stops before 0, so the code
                // itself and the empty string are never tried as parents. A one-character or empty
                // code always lands under the root.
                for (int j = _Code.Length - 1; j > 0; j--)
                {
                    if (nodesHashtable.ContainsKey(_Code.Substring(0, j)))
                    {
                        curNodeCodeLen = j;
                        break;
                    }
                }
                // -1 means no shorter prefix of this code exists among the loaded codes. Gaps are
                // skipped: "010102" still finds "01" when "0101" is absent.
                if (curNodeCodeLen == -1)
                {
                    rootNode.Nodes.Add((TreeNode)nodesHashtable[_Code]);
                }
                else
                {
                    ((TreeNode)nodesHashtable[_Code.Substring(0, curNodeCodeLen)]).Nodes.Add((TreeNode)nodesHashtable[_Code]);
                }
            }
            return rootNode;
        }
     
    #endregion

        #region Bind Nodes List

        /// <summary>
        /// Object-list version of the id/parent builder. The root Tag is a new T whose primary and
        /// text properties are set through Entity.SetProperty. Unlike the DataView version, keys
        /// are the ToString text of the primary value, so an int Id 7 and a string ParentId "7"
        /// match.
        /// </summary>
        public static TreeNode CreateTreeNode<T>(IList<T> _list, string _primaryColName, string _parentColName,
    string _textColName, string _rootNodeText, object _topNodeTag, string _nodeName = "") where T : class, new()
        {
            T entity = new T();
            Entity.SetProperty(entity, _primaryColName, _topNodeTag);
            Entity.SetProperty(entity, _textColName, _rootNodeText);
            TreeNode rootNode = new TreeNode();
            rootNode.Name = _nodeName;
            rootNode.Text = _rootNodeText;
            rootNode.Tag = entity;
            if (_list.Count < 1)
            {
                return rootNode;
            }
            Hashtable nodesHashtable = new Hashtable();
            foreach (T item in _list)
            {
                TreeNode newNode = new TreeNode();
                newNode.Name = _nodeName;
                newNode.Tag = item;
                // A null text property gives an empty node text rather than a failure.
                if (Entity.GetProperty(item, _textColName) == null)
                {
                    newNode.Text = "";
                }
                else
                {
                    newNode.Text = Entity.GetProperty(item, _textColName).ToString();
                }
                // ToString is called on the primary value directly, so every item needs a primary
                // value. Duplicate texts make Add throw.
                var key = Entity.GetProperty(item, _primaryColName).ToString();
               
                nodesHashtable.Add(key, newNode);
                Application.DoEvents();
            }

            foreach (T item in _list)
            {
                // An empty _parentColName makes every item top-level, as in the DataView version.
                object currentParentValue = string.IsNullOrEmpty(_parentColName) ? "" : Entity.GetProperty(item, _parentColName);
                string currentParentKey = string.IsNullOrEmpty(_primaryColName) ? "" : Entity.GetProperty(item, _primaryColName).ToString();
                // A null or empty parent, or a parent equal to _topNodeTag ignoring case and
                // surrounding spaces, puts the item under the root.
                if ((currentParentValue == null || currentParentValue.ToString() == "" || currentParentValue.ToString().Trim().ToLower() == _topNodeTag.ToString().Trim().ToLower()))
                {
                    rootNode.Nodes.Add((TreeNode)nodesHashtable[currentParentKey??"" ]);
                }
                else if (nodesHashtable.ContainsKey(currentParentValue + "") && nodesHashtable[currentParentValue + ""] != null&&nodesHashtable.ContainsKey(currentParentKey))
                {
                   // The parent value is turned into a string by appending "" so that it matches
                   // the string keys. An item whose parent is not in the list is skipped and stays
                   // out of the tree.
                   TreeNode parentNode=(TreeNode)nodesHashtable[currentParentValue + ""];
                   TreeNode curNode = ((TreeNode)nodesHashtable[currentParentKey]);
                   // An item whose parent id equals its own id would become its own child. It is
                   // skipped here and stays detached.
                   if (parentNode != curNode)
                   {
                       parentNode.Nodes.Add(curNode);
                   }
                }
            }
            return rootNode;
        }
        /// <summary>
        /// Object-list version of the code-prefix builder. It has no root Tag, and it walks the
        /// same longest-proper-prefix search as the DataView code overload.
        /// </summary>
        public static TreeNode CreateTreeNode<T>(IList<T> _list, string _codeColName, string _textColName, string _rootNodeText, string _nodeName = "") where T : class, new()
        {
            TreeNode rootNode = new TreeNode();
            rootNode.Name = _nodeName;
            rootNode.Text = _rootNodeText;
            if (_list.Count < 1)
            {
                return rootNode;
            }
            Hashtable nodesHashtable = new Hashtable();
            TreeNode newNode = null;
            foreach (T item in _list)
            {
                newNode = new TreeNode();
                newNode.Name = _nodeName;
                newNode.Tag = item;
                // Unlike the id/parent list overload, a null text property is not replaced with ""
                // here. ToString is called directly, so every item needs a text value.
                newNode.Text = Entity.GetProperty(item, _textColName).ToString().Trim();
                var keyCode = Entity.GetProperty(item, _codeColName).ToString().Trim();
                nodesHashtable.Add(keyCode, newNode);
                Application.DoEvents();
            }
            foreach (T item in _list)
            {
                var keyCode = Entity.GetProperty(item, _codeColName).ToString().Trim();
                int curNodeCodeLen = -1;
                // Same descending prefix search as the DataView code overload. j stops above 0, so
                // single-character codes always attach to the root.
                for (int j = keyCode.Length - 1; j > 0; j--)
                {
                    if (nodesHashtable.ContainsKey(keyCode.Substring(0, j)))
                    {
                        curNodeCodeLen = j;
                        break;
                    }
                }
                if (curNodeCodeLen == -1)
                {
                    rootNode.Nodes.Add((TreeNode)nodesHashtable[keyCode]);
                }
                else
                {
                    ((TreeNode)nodesHashtable[keyCode.Substring(0, curNodeCodeLen)]).Nodes.Add((TreeNode)nodesHashtable[keyCode]);
                }
            }

            return rootNode;
        }
        /// <summary>
        /// Get all nodes dictionary from tree base on datatable
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, TreeNode> CreateTreeDictionary<T>(DataView _dataView, string _primaryColName, string _parentColName,
    string _textColName, string _rootNodeText, object _topNodeTag) where T : class, new()
        {
            // Builds the tree, flattens it without its root, and keys each node by the integer
            // value of _primaryColName in its Tag. Duplicate ids make ConvertToDictionary throw.
            var list = CreateTreeNodeList<T>(_dataView, _primaryColName, _parentColName, _textColName, _rootNodeText, _topNodeTag);
            return ConvertToDictionary(list, _primaryColName);
        }
        /// <summary>
        /// Code-based variant. The dictionary key is the code column parsed as an int, so codes
        /// must be numeric text. "0101" becomes key 101, and codes such as "01" and "001" both map
        /// to 1, which makes the second Add throw.
        /// </summary>
        public static Dictionary<int, TreeNode> CreateTreeDictionary<T>(DataView _dataView, string _codeColName, string _textColName, string _rootNodeText) where T : class, new()
        {
            var list = CreateTreeNodeList<T>(_dataView, _codeColName, _textColName, _rootNodeText);
            return ConvertToDictionary(list, _codeColName);
        }
        public static Dictionary<int, TreeNode> CreateTreeDictionary<T>(IList<T> _list, string _primaryColName, string _parentColName,
    string _textColName, string _rootNodeText, object _topNodeTag) where T : class, new()
        {
            var dataList = CreateTreeNodeList<T>(_list, _primaryColName, _parentColName, _textColName, _rootNodeText, _topNodeTag);
            return(ConvertToDictionary(dataList, _primaryColName));
        }
        /// <summary>
        /// _primaryColName, when given, replaces the code property as the dictionary key, so
        /// non-numeric codes can still be used with a separate integer id.
        /// </summary>
        public static Dictionary<int, TreeNode> CreateTreeDictionary<T>(IList<T> _list, string _codeColName, string _textColName, string _rootNodeText, string _primaryColName = null) where T : class, new()
        {
            var dataList = CreateTreeNodeList<T>(_list, _codeColName, _textColName, _rootNodeText);
            return (ConvertToDictionary(dataList, _primaryColName ?? _codeColName));
        }
        /// <summary>
        /// Convert Node List sto nodes ditionary
        /// </summary>
        /// <param name="_list"></param>
        /// <param name="_idName">in  tag, idname value as the primary key in dictionary </param>
        /// <returns></returns>
        private static Dictionary<int, TreeNode> ConvertToDictionary(List<TreeNode> _list, string _idName)
        {
            // Only the first node's Tag is inspected, by its exact type name. Its choice of
            // DataRow column reading versus Entity property reading then applies to the whole
            // list. The first node therefore needs a non-null Tag, and an empty list gives an
            // empty dictionary.
            Dictionary<int, TreeNode> list = new Dictionary<int, TreeNode>();
            bool isTag = false;
            if (_list.Count > 0)
            {
                string name = _list[0].Tag.GetType().Name;
                isTag = name == "DataRow";
            }
            foreach (var node in _list)
            {
                if (node.Tag != null)
                {
                    int key = 0;
                    if (isTag)
                    {
                        // The column value is converted by int.Parse on its text, so DBNull or
                        // non-numeric text throws.
                        key = int.Parse(((DataRow)node.Tag)[_idName].ToString());
                    }
                    else
                    {
                       key = Entity.GetValue<int>(node.Tag, _idName);
                    }
                    // Nodes with a null Tag are skipped. A repeated key makes Add throw.
                    list.Add(key, node);
                }
            }
            return list;
        }
        /// <summary>
        /// Get all nodes list from tree base on datatable result
        /// </summary>
        /// <returns></returns>
        public static List<TreeNode> CreateTreeNodeList<T>(DataView _dataView, string _primaryColName, string _parentColName,
     string _textColName, string _rootNodeText, object _topNodeTag) where T : class, new()
        {
            // Returns every node of the built tree in pre-order, without the synthetic root. No
            // key column is passed to BrowseRoot, so it returns a List and the cast succeeds.
            return BrowseRoot<T>(CreateTreeNode(_dataView, _primaryColName, _parentColName, _textColName, _rootNodeText, _topNodeTag, "")) as List<TreeNode>; ;
        }
        /// <summary>
        /// Code-prefix variant. The explicit null keeps BrowseRoot on its list branch.
        /// </summary>
        public static List<TreeNode> CreateTreeNodeList<T>(DataView _dataView, string _codeColName, string _textColName, string _rootNodeText)where T : class, new()
        {
            return BrowseRoot<T>(CreateTreeNode(_dataView, _codeColName, _textColName, _rootNodeText) , null) as List<TreeNode>;
        }
        /// <summary>
        /// Object-list variant of the flattened id/parent tree. Element 0 is the first top-level
        /// node.
        /// </summary>
        public static List<TreeNode> CreateTreeNodeList<T>(IList<T> _list, string _primaryColName, string _parentColName,
         string _textColName, string _rootNodeText, object _topNodeTag) where T : class, new()
        {
            return BrowseRoot<T>(CreateTreeNode<T>(_list, _primaryColName, _parentColName, _textColName, _rootNodeText, _topNodeTag, "")) as List<TreeNode>; ;
        }
        /// <summary>
        /// _primaryColName is accepted but not passed on, so the result is the same as calling
        /// without it.
        /// </summary>
        public static List<TreeNode> CreateTreeNodeList<T>(IList<T> _list, string _codeColName, string _textColName, string _rootNodeText, string _primaryColName = null) where T : class, new()
        {
            return BrowseRoot<T>(CreateTreeNode<T>(_list, _codeColName, _textColName, _rootNodeText)) as List<TreeNode>; 
        }
        /// <summary>
        /// Flattens the tree in pre-order and drops index 0, which is _root itself. With a key
        /// column it returns Entity.ConvertListToDictionary's result instead of the list. Callers
        /// that cast to List&lt;TreeNode&gt; rely on the column being null or empty.
        /// </summary>
        private static object BrowseRoot<T>(TreeNode _root, string _primaryColName=null) where T : class, new()
        {
            List<TreeNode> list = new List<TreeNode>();
            List<TreeNode> children = BrowserNodesToList(_root);
            //ommit the root node
            for (int i = 1; i < children.Count; i++)
            {
                list.Add(children[i]);
            }
            if (!string.IsNullOrEmpty(_primaryColName))
            {
                return Entity.ConvertListToDictionary<T>(list, _primaryColName);
            }
            else
            {
                return list;
            }
        }
        #endregion

        #region ImageList Of TreeNodes
        /// <summary>
        /// Shorthand that leaves the root without images.
        /// </summary>
        public static ImageList CreateTreeNodeImageListByTable(TreeNode _rootNode, string _imageCollapsedColName, string _imageExpandedColName,
             int _imageWidth, int _imageHeight)
        {
            return CreateTreeNodeImageListByTable(_rootNode, _imageCollapsedColName, _imageExpandedColName, _imageWidth, _imageHeight, null, null);
        }
        /// <summary>
        /// Loads one collapsed and one optional expanded image per descendant from file paths in
        /// each Tag's DataRow. It records the indexes in the node: ImageIndex holds the collapsed
        /// index, and Name holds "collapsed_expanded". Example with root images: the root takes 0
        /// and 1 (Name "0_1"). Node A with both files gets 2 and 3 (Name "2_3"). Node B with only
        /// an expanded file and an empty Name gets "null_4".
        /// </summary>
        public static ImageList CreateTreeNodeImageListByTable(TreeNode _rootNode, string _imageCollapsedColName, string _imageExpandedColName,
             int _imageWidth, int _imageHeight, string _rootCollapsedImage, string _rootExpandedImage)
        {
            // The root must already belong to a TreeView, because the handlers are attached to
            // _rootNode.TreeView. Each call subscribes them again.
            BindingTreeIocnsEvents(_rootNode.TreeView);
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(_imageWidth, _imageHeight);
            int i = 0;
            if (_rootCollapsedImage != null)
            {
                // Root images are loaded without a File.Exists check, so a missing path throws.
                // _rootExpandedImage must be given whenever _rootCollapsedImage is.
                imageList.Images.Add(Image.FromFile(_rootCollapsedImage));
                imageList.Images.Add(Image.FromFile(_rootExpandedImage));
                _rootNode.ImageIndex = 0;
                _rootNode.SelectedImageIndex = 0;
                _rootNode.Name = "0_1";
                i = 2;
            }
            else
            {
                // -1 leaves the root without an image from this list.
                _rootNode.ImageIndex = -1;
                _rootNode.SelectedImageIndex = -1;
            }
            ArrayList _children = BrowserNodes(_rootNode);
            TreeNode node = null;
            string imageName = null;
            // Starts at 1 because index 0 of the walk is the root itself.
            for (int j = 1; j < _children.Count; j++)
            {
                node = (TreeNode)_children[j];
                // A DBNull or empty path converts to "", and File.Exists("") is false, so that
                // image is simply skipped and i does not advance.
                imageName = ((DataRow)node.Tag)[_imageCollapsedColName].ToString();
                if (File.Exists(imageName))
                {
                    imageList.Images.Add(Image.FromFile(imageName));
                    node.ImageIndex = i;
                    node.SelectedImageIndex = i;
                    // Name is overwritten with the index text, replacing any name set by the
                    // builders. The expanded step below then extends it to "collapsed_expanded".
                    node.Name = i.ToString();
                    i++;
                }
                imageName = ((DataRow)node.Tag)[_imageExpandedColName].ToString();
                if (File.Exists(imageName))
                {
                    imageList.Images.Add(Image.FromFile(imageName));
                    // With no collapsed image, Name keeps its earlier value. If that value is
                    // empty, the "null_" prefix lets the collapse handler tell that there is no
                    // collapsed index.
                    node.Name = (string.IsNullOrEmpty(node.Name)) ? ("null_" + i.ToString()) : (node.Name + "_" + i.ToString());
                    i++;
                }
            }
            return imageList;
        }
        /// <summary>
        /// Whole-tree variant without root images. The walk starts at index 1, so the first
        /// top-level node, which is element 0 of BrowserNodes(TreeView), gets no image. Image
        /// indexes then start at 0.
        /// </summary>
        public static ImageList CreateTreeNodeImageListByTable(TreeView _tree, string _imageCollapsedColName, string _imageExpandedColName,
             int _imageWidth, int _imageHeight)
        {
            BindingTreeIocnsEvents(_tree);
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(_imageWidth, _imageHeight);
            int i = 0;
            ArrayList nodes = BrowserNodes(_tree);
            TreeNode node = null;
            string imageName = null;
            for (int j = 1; j < nodes.Count; j++)
            {
                node = (TreeNode)nodes[j];
                imageName = ((DataRow)node.Tag)[_imageCollapsedColName].ToString();
                if (File.Exists(imageName))
                {
                    imageList.Images.Add(Image.FromFile(imageName));
                    node.ImageIndex = i;
                    node.SelectedImageIndex = i;
                    node.Name = i.ToString();
                    i++;
                }
                imageName = ((DataRow)node.Tag)[_imageExpandedColName].ToString();
                if (File.Exists(imageName))
                {
                    imageList.Images.Add(Image.FromFile(imageName));
                    node.Name = (string.IsNullOrEmpty(node.Name)) ? ("null_" + i.ToString()) : (node.Name + "_" + i.ToString());
                    i++;
                }
            }
            return imageList;
        }
        /// <summary>
        /// Shorthand that leaves the root without images; reads paths from object properties.
        /// </summary>
        public static ImageList CreateTreeNodeImageListByList(TreeNode _rootNode, string _imageCollapsedColName, string _imageExpandedColName,
    int _imageWidth, int _imageHeight)
        {
            return CreateTreeNodeImageListByList(_rootNode, _imageCollapsedColName, _imageExpandedColName, _imageWidth, _imageHeight, null, null);
        }
        /// <summary>
        /// Same as the DataView overload, but paths come from Tag properties through
        /// Entity.GetProperty. ToString is called directly, so both properties need non-null values
        /// on every descendant.
        /// </summary>
        public static ImageList CreateTreeNodeImageListByList(TreeNode _rootNode, string _imageCollapsedColName, string _imageExpandedColName,
             int _imageWidth, int _imageHeight, string _rootCollapsedImage, string _rootExpandedImage)
        {
            BindingTreeIocnsEvents(_rootNode.TreeView);
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(_imageWidth, _imageHeight);
            int i = 0;
            if (_rootCollapsedImage != null)
            {
                imageList.Images.Add(Image.FromFile(_rootCollapsedImage));
                imageList.Images.Add(Image.FromFile(_rootExpandedImage));
                _rootNode.ImageIndex = 0;
                _rootNode.SelectedImageIndex = 0;
                _rootNode.Name = "0_1";
                i = 2;
            }
            else
            {
                _rootNode.ImageIndex = -1;
                _rootNode.SelectedImageIndex = -1;
            }
            ArrayList _children = BrowserNodes(_rootNode);
            TreeNode node = null;
            string imageName = null;
            for (int j = 1; j < _children.Count; j++)
            {
                node = (TreeNode)_children[j];
                imageName = Entity.GetProperty(node.Tag, _imageCollapsedColName).ToString();
                if (File.Exists(imageName))
                {
                    imageList.Images.Add(Image.FromFile(imageName));
                    node.ImageIndex = i;
                    node.SelectedImageIndex = i;
                    node.Name = i.ToString();
                    i++;
                }
                imageName = Entity.GetProperty(node.Tag, _imageExpandedColName).ToString();
                if (File.Exists(imageName))
                {
                    imageList.Images.Add(Image.FromFile(imageName));
                    node.Name = (string.IsNullOrEmpty(node.Name)) ? ("null_" + i.ToString()) : (node.Name + "_" + i.ToString());
                    i++;
                }
            }
            return imageList;
        }
        /// <summary>
        /// Whole-tree variant reading object properties. Unlike the DataView TreeView overload, it
        /// starts at index 0, so every node, including the first top-level one, is processed.
        /// </summary>
        public static ImageList CreateTreeNodeImageListByList(TreeView _tree, string _imageCollapsedColName, string _imageExpandedColName,
    int _imageWidth, int _imageHeight)
        {
            BindingTreeIocnsEvents(_tree);
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(_imageWidth, _imageHeight);
            int i = 0;
            ArrayList nodes = BrowserNodes(_tree);
            TreeNode node = null;
            string imageName = null;
            for (int j = 0; j < nodes.Count; j++)
            {
                node = (TreeNode)nodes[j];
                imageName = Entity.GetProperty(node.Tag, _imageCollapsedColName).ToString();
                if (File.Exists(imageName))
                {
                    imageList.Images.Add(Image.FromFile(imageName));
                    node.ImageIndex = i;
                    node.SelectedImageIndex = i;
                    node.Name = i.ToString();
                    i++;
                }
                imageName = Entity.GetProperty(node.Tag, _imageExpandedColName).ToString();
                if (File.Exists(imageName))
                {
                    imageList.Images.Add(Image.FromFile(imageName));
                    node.Name = (string.IsNullOrEmpty(node.Name)) ? ("null_" + i.ToString()) : (node.Name + "_" + i.ToString());
                    i++;
                }
            }
            return imageList;
        }
        #endregion

        #region Bind Functions

        /// <summary>
        /// Subscribes the three static handlers that swap icons according to the encoded Name.
        /// Calling it twice on the same tree subscribes them twice.
        /// </summary>
        public static void BindingTreeIocnsEvents(TreeView _tree)
        {
            _tree.AfterCollapse += new TreeViewEventHandler(treeView1_AfterCollapse);
            _tree.AfterExpand += new TreeViewEventHandler(treeView1_AfterExpand);
            _tree.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
        }
        /// <summary>
        /// Restores the collapsed icon for names that hold an underscore after position 0. "2_3"
        /// gives 2, "0_1" gives 0, and "null_4" gives 4, so a node with only an expanded image
        /// shows that image when collapsed too. Each part must parse as an int; a Name like "a_b"
        /// throws.
        /// </summary>
        static void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Node.Name))
            {
                if (e.Node.Name.IndexOf("_") > 0)
                {
                    string[] Split = e.Node.Name.Split('_');
                    if (Split[0] != "null")
                    {
                        e.Node.ImageIndex = int.Parse(Split[0]);
                    }
                    else
                    {
                        e.Node.ImageIndex = int.Parse(Split[1]);
                    }
                    // Keeping SelectedImageIndex equal to ImageIndex stops the icon from changing
                    // when the node is selected.
                    e.Node.SelectedImageIndex = e.Node.ImageIndex;
                }
            }
        }
        /// <summary>
        /// Shows the expanded icon: "2_3" gives 3 and "null_4" gives 4. Names without an
        /// underscore, such as "2", are left alone because they already hold the only index.
        /// </summary>
        static void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Node.Name))
            {
                if (e.Node.Name.IndexOf("_") > 0)
                {
                    string[] Split = e.Node.Name.Split('_');
                    if (Split.Length > 1)
                    {
                        e.Node.ImageIndex = int.Parse(Split[1]);
                    }
                    else
                    {
                        e.Node.ImageIndex = int.Parse(Split[0]);
                    }
                    e.Node.SelectedImageIndex = e.Node.ImageIndex;
                }
            }
        }
        /// <summary>
        /// For nodes with an encoded Name, re-syncs the selected icon to whichever collapsed or
        /// expanded icon the node currently shows.
        /// </summary>
        static void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string[] Split = e.Node.Name.Split('_');
            if (!string.IsNullOrEmpty(e.Node.Name))
            {
                if (e.Node.Name.IndexOf("_") > 0)
                {
                    e.Node.SelectedImageIndex = e.Node.ImageIndex;
                }
            }
        }

        /********************************************************************/
        /*                      BROWSER GIVEN TREE                          */
        /********************************************************************/
        public static ArrayList BrowserNodes(TreeView _treeView)
        {
            // Pre-order walk over all top-level nodes in display order. Element 0 is the first
            // top-level node, not a root.
            ArrayList nodelist = new ArrayList();
            foreach (TreeNode tn in _treeView.Nodes)
            {
                AddNodes(tn, nodelist);
            }
            return nodelist;
        }
        /// <summary>
        /// Pre-order walk of each listed node and its subtree, concatenated in list order. A node
        /// listed under its ancestor appears twice.
        /// </summary>
        public static ArrayList BrowserNodes(List<TreeNode> _nodeList)
        {
            ArrayList nodelist = new ArrayList();
            foreach (TreeNode node in _nodeList)
            {
                AddNodes(node, nodelist);
            }
            return nodelist;
        }
        /// <summary>
        /// Element 0 is always _treeNode itself, which is why many callers start their loops at 1
        /// to exclude it.
        /// </summary>
        public static ArrayList BrowserNodes(TreeNode _treeNode)
        {
            ArrayList nodelist = new ArrayList();
            AddNodes(_treeNode, nodelist);
            return nodelist;
        }

        /// <summary>
        /// Recursive pre-order: a node is added before its children, and the recursion depth equals
        /// the subtree height.
        /// </summary>
        static void AddNodes(TreeNode _treeNode, ArrayList _list)
        {
            _list.Add(_treeNode);
            if (_treeNode.Nodes.Count != 0)
            {
                foreach (TreeNode n in _treeNode.Nodes)
                {
                    AddNodes(n,_list);
                }
            }
        }
        ///List<TreeNode>
        public static List<TreeNode> BrowserNodesToList(TreeView _treeView)
        {
            // Typed counterpart of BrowserNodes(TreeView), with the same pre-order and the same
            // element 0.
            List<TreeNode> nodelist = new List<TreeNode>();
            foreach (TreeNode tn in _treeView.Nodes)
            {
                AddNodes(tn, nodelist);
            }
            return nodelist;
        }
        /// <summary>
        /// Typed counterpart of BrowserNodes(List&lt;TreeNode&gt;).
        /// </summary>
        public static List<TreeNode> BrowserNodesToList(List<TreeNode> _list)
        {
            List<TreeNode> nodelist = new List<TreeNode>();
            foreach (TreeNode tn in _list)
            {
                AddNodes(tn, nodelist);
            }
            return nodelist;
        }
        /// <summary>
        /// Typed counterpart of BrowserNodes(TreeNode); element 0 is _treeNode.
        /// </summary>
        public static List<TreeNode> BrowserNodesToList(TreeNode _treeNode)
        {
            List<TreeNode> nodelist = new List<TreeNode>();
            AddNodes(_treeNode, nodelist);
            return nodelist;
        }
        /// <summary>
        /// Appends into the caller's list, so repeated calls on one list accumulate results.
        /// </summary>
        public static void AddNodes(TreeNode _treeNode, List<TreeNode> _list)
        {
            _list.Add(_treeNode);
            if (_treeNode.Nodes.Count != 0)
            {
                foreach (TreeNode n in _treeNode.Nodes)
                {
                    AddNodes(n, _list);
                }
            }
        }
        /// <summary>
        /// _isOnlyChild affects only the top call, since recursion always passes false. Example: A
        /// with children B and C, called with true, yields [B, B's subtree…, C, …] but not A.
        /// </summary>
        public static void AddNodes(TreeNode _treeNode, List<TreeNode> _list, bool _isOnlyChild)
        {
            if (!_isOnlyChild)
            {
                _list.Add(_treeNode);
            }
            if (_treeNode.Nodes.Count != 0)
            {
                foreach (TreeNode n in _treeNode.Nodes)
                {
                    AddNodes(n, _list, false);
                }
            }
        }

        /// <summary>
        /// Builds a DataView RowFilter text that ORs the _filterColName value of _treeNode and its
        /// descendants. Example: Id 1 with children 2 and 3, _includeSelf true, gives "Id=1 OR Id=2
        /// OR Id=3". Every Tag in the subtree must be a DataRow containing that column.
        /// </summary>
        public static string GetFilterByNode(TreeNode _treeNode, string _filterColName, bool _includeSelf)
        {
            // A node without a Tag, such as a root built without one, gives "", which sets no
            // filter on a DataView.
            if (_treeNode.Tag == null)
            {
                return "";
            }
            ArrayList tn = BrowserNodes(_treeNode);
            // With the node excluded and no descendants, there is nothing to OR, so the literal
            // text "false" is returned instead.
            if (!_includeSelf && tn.Count == 1)
            {
                return "false";
            }
            string filter = "";
            DataRow dr = null;
            int index = 0;
            if (!_includeSelf)
            {
                index = 1;
            }
            for (int i = index; i < tn.Count; i++)
            {
                dr = (DataRow)((TreeNode)tn[i]).Tag;
                if (i == index)
                {
                    // String columns are quoted, with single quotes doubled, so O'Neil becomes
                    // Name='O''Neil'. Other types are written unquoted, so their text must already
                    // be valid in a filter expression.
                    if (dr.Table.Columns[_filterColName].DataType.Name == "String")
                    {
                        filter = _filterColName + "='" + dr[_filterColName].ToString().Replace("'", "''") + "'";
                    }
                    else
                    {
                        filter = _filterColName + "=" + dr[_filterColName].ToString();
                    }
                }
                else
                {
                    if (dr.Table.Columns[_filterColName].DataType.Name == "String")
                    {
                        if (filter == "")
                        {
                            filter = _filterColName + "='" + dr[_filterColName].ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            filter = filter + " OR " + _filterColName + "='" + dr[_filterColName].ToString().Replace("'", "''") + "'";
                        }
                    }
                    else
                    {
                        if (filter == "")
                        {
                            filter = _filterColName + "=" + dr[_filterColName].ToString();
                        }
                        else
                        {
                            filter = filter + " OR " + _filterColName + "=" + dr[_filterColName].ToString();
                        }
                    }
                }
            }
            return filter;
        }

        #endregion

        #region Checked

        /// <summary>
        /// Checks or unchecks the whole subtree, and updates ancestors, without writing any row
        /// column.
        /// </summary>
        public static void CheckNode(TreeNode _node)
        {
            CheckNode(_node, null, true);
        }
        /// <summary>
        /// Same propagation, also storing the checked state into _selectedColName of each affected
        /// DataRow Tag.
        /// </summary>
        public static void CheckNode(TreeNode _node, string _selectedColName)
        {
            CheckNode(_node, _selectedColName,  true);
        }
        /// <summary>
        /// Lets callers turn off ancestor updates while still cascading to descendants.
        /// </summary>
        public static void CheckNode(TreeNode _node, bool _isChcekPath = true)
        {
            CheckNode(_node, null, _isChcekPath);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_node"></param>
        /// <param name="_selectedColName">assign this if need selected status while user is checking when changed</param>
        /// <param name="_isChcekPath">is check parent node</param>
        public static void CheckNode(TreeNode _node,string _selectedColName, bool _isChcekPath=true)
        {
            // The node's own row is written before the re-entry guard, so nested calls made while
            // another CheckNode is changing nodes still record their rows. Every affected Tag must
            // then be a DataRow with that column.
            if (_selectedColName != null)
            {
                var rowSelected = (DataRow)_node.Tag;
                var isSelected = _node.Checked;
                rowSelected[_selectedColName] = isSelected;
            }
            // Setting Checked below can cause CheckNode to be called again for other nodes. This
            // flag makes those calls stop after writing their own row.
            if (m_isProcessing)
                return; 
            m_isProcessing = true;
            TreeNode curNode = _node;
            // Checking a node checks every ancestor up to the top, so a checked leaf always has a
            // fully checked path.
            if (curNode.Checked&&_isChcekPath)
            {
                if (_selectedColName != null)
                {
                    var row = (DataRow)curNode.Tag;
                    row[_selectedColName] = true;
                }
                while (curNode.Parent != null)
                {
                    curNode = curNode.Parent;
                    curNode.Checked = true;
                    if (_selectedColName != null)
                    {
                        var row = (DataRow)curNode.Tag;
                        row[_selectedColName] = true;
                    }
                }
            }
            // Index 0 of the walk is _node itself and is skipped. Every descendant then takes
            // _node's state, so unchecking a parent clears its whole subtree.
            curNode = _node;
              ArrayList treeNode = BrowserNodes(curNode);
            for (int i = 1; i < treeNode.Count; i++)
            {
                ((TreeNode)treeNode[i]).Checked = _node.Checked;
                if (_selectedColName != null)
                {
                   var row= (DataRow)((TreeNode)treeNode[i]).Tag;
                   row[_selectedColName] = _node.Checked;
                }
            }
            // After an uncheck, ancestors with no checked child left are cleared as well.
            if (_isChcekPath)
            {
                ResetParentNodeChecked(_node, _selectedColName);
            }
            
            m_isProcessing = false;
        }
        /// <summary>
        /// Walks upward while the node is unchecked and its parent is checked. The parent is
        /// unchecked only when none of its children is checked. Example: A checked, with children B
        /// and C both unchecked, after B is unchecked. A becomes unchecked, and then the same test
        /// runs for A and its parent.
        /// </summary>
        private static void ResetParentNodeChecked(TreeNode _node, string _selectedColName)
        {
            if (_node.Checked)
            {
                return;
            }
            if (_node.Parent == null)
            {
                return;
            }
            if (_node.Parent.Checked)
            {
                foreach (TreeNode child in _node.Parent.Nodes)
                {
                    if (child.Checked)
                    {
                        return;
                    }
                }
                _node.Parent.Checked = false;
                if (_selectedColName != null)
                {
                    var row = (DataRow)_node.Tag;
                    row[_selectedColName] = _node.Checked;
                }
                ResetParentNodeChecked(_node.Parent, _selectedColName);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_treeView"></param>
        /// <param name="_selectedColName">selected column name. used to init tree data while edit in treenode</param>
        public static void InitTree(TreeView _treeView, string _selectedColName)
        {
            // Checks every node whose DataRow column is true; "Selected" is used when no column is
            // named. It never unchecks a node. Every Tag must be a DataRow with that column, and
            // Convert.ToBoolean throws on DBNull.
            string colName = string.IsNullOrEmpty(_selectedColName) ? "Selected" : _selectedColName;
            ArrayList treeNode = BrowserNodes(_treeView);
            for (int i = 0; i < treeNode.Count; i++)
            {
                if (Convert.ToBoolean(((DataRow)((TreeNode)treeNode[i]).Tag)[colName]))
                {
                    ((TreeNode)treeNode[i]).Checked = true;
                }
            }
        }
        /// <summary>
        /// clear all checked attributes in tree
        /// </summary>
        /// <param name="_tree">tree </param>
        /// <param name="_exType"> when the node checked, the exception status to check sub nodes</param>
        /// <param name="_exNode"> exception node,to stay the ex node as checked or not checked except the sub nodes bellow</param>
        public static void ClearChecked(TreeView _tree, TreeClearCheckExceptionType _exType, TreeNode _exNode)
        {
            // Clears check marks across the tree, with one exception. In parent mode, the direct
            // children of _exNode keep their state; _exNode itself and deeper nodes are cleared.
            // With a null _exNode, that mode keeps the top-level nodes, whose Parent is null. In
            // node mode, only _exNode keeps its state.
            var nodes = BrowserNodes(_tree);
            foreach (TreeNode node in nodes)
            {
                switch (_exType)
                {
                    case TreeClearCheckExceptionType.parent:
                        if (node.Parent != _exNode)
                        {
                            node.Checked = false;
                        }
                        break;
                    case TreeClearCheckExceptionType.node:
                        if (node != _exNode)
                        {
                            node.Checked = false;
                        }
                        break;
                    default:
                        node.Checked = false;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds a child for _row without setting Name, so the encoded-icon handlers leave it alone.
        /// Its images are fixed offsets from the parent's ImageIndex: parent 0 gives 2 and 3, and a
        /// parent with -1 gives 1 and 2.
        /// </summary>
        public static void AddNode(TreeNode _treeNode, DataRow _row, string _txtColName)
        {
            TreeNode newNode = new TreeNode();
            newNode.Tag = _row;
            newNode.Text = _row[_txtColName].ToString().Trim();
            newNode.ImageIndex = _treeNode.ImageIndex + 2;
            newNode.SelectedImageIndex = _treeNode.ImageIndex + 3;
            _treeNode.Nodes.Add(newNode);
        }
        /// <summary>
        /// Marks the row of the node and of every descendant as deleted through DataRow.Delete,
        /// then detaches the node. Every Tag in the subtree must be a DataRow. Rows added since the
        /// last AcceptChanges leave their table at once; others stay marked Deleted until changes
        /// are accepted.
        /// </summary>
        public static void DeleteNode(TreeNode _treeNode)
        {
            ArrayList Nodes = BrowserNodes(_treeNode);
            foreach (TreeNode node in Nodes)
            {
                ((DataRow)node.Tag).Delete();
            }
            _treeNode.Remove();
        }
        /// <summary>
        /// Re-reads the display text from the node's DataRow after the row was edited, trimming it
        /// as the builders do.
        /// </summary>
        public static void RefreshNode(TreeNode _treeNode, string _txtColName)
        {
            DataRow row = (DataRow)_treeNode.Tag;
            _treeNode.Text = row[_txtColName].ToString().Trim();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_node"></param>
        /// <returns>0: root</returns>
        public static int GetNodeDeep(TreeNode _node)
        {
            if (_node == null || _node.Parent == null)
            {
                return 0;
            }
            int deep = 0;
            TreeNode parent = _node;
            while (parent.Parent != null)
            {
                deep++;
                parent = parent.Parent;
            }
            return deep;
        }
        /// <summary>
        /// Returns the greatest absolute depth in the subtree, measured from the top of the tree,
        /// not from _node. Example: _node at depth 2 with a grandchild returns 4.
        /// </summary>
        public static int GetChildNodeDeep(TreeNode _node)
        {  
            ArrayList nodes = BrowserNodes(_node);
            int len = 0;
            foreach (TreeNode node in nodes)
            {
                int _dp = GetNodeDeep(node);
                if (_dp > len)
                {
                    len = _dp;
                }
            }
            return len;
        }
        /// <summary>
        /// Deepest node depth in the tree. An empty tree and a tree with only top-level nodes both
        /// return 0.
        /// </summary>
        public static int GetTreeDeep(TreeView _tree)
        {
            ArrayList nodes = BrowserNodes(_tree);
            int length = 0;
            foreach (TreeNode node in nodes)
            {
                int _dp = GetNodeDeep(node);
                if (_dp > length)
                {
                    length = _dp;
                }
            }
            return length;
        }
        /// <summary>
        /// Collects the node and its ancestors, then writes them top-down joined by dots, for
        /// example "All.Asia.China". Dots inside node texts are not escaped.
        /// </summary>
        public static string GetPathText(TreeNode _node)
        {
            if (_node == null)
            {
                return "";
            }
            System.Collections.Generic.List<TreeNode> pathList = new System.Collections.Generic.List<TreeNode>();
            pathList.Add(_node);
            while (_node.Parent != null)
            {
                pathList.Add(_node.Parent);
                _node = _node.Parent;
            }
            StringBuilder pathStr = new StringBuilder();
            for (int i = 0; i < pathList.Count; i++)
            {
                pathStr.Append("." + pathList[pathList.Count - i - 1].Text);
            }
            string path = pathStr.ToString();
            if (!string.IsNullOrEmpty(path))
            {
                // Drops the leading dot that every segment adds.
                path = path.Substring(1);
            }
            return path;
        }
        /// <summary>
        /// Comma-joined ids from the top down, for example "0,5,12". Nodes without a Tag or without
        /// an id value are skipped and leave no empty slot.
        /// </summary>
        public static string GetPathId(TreeNode _node, string _idName)
        {
            if (_node == null)
            {
                return "";
            }
            List<TreeNode> pathList = new List<TreeNode>();
            pathList.Add(_node);
            while (_node.Parent != null)
            {
                pathList.Add(_node.Parent);
                _node = _node.Parent;
            }
            StringBuilder pathStr = new StringBuilder();
            for (int i = 0; i < pathList.Count; i++)
            {
                TreeNode item = pathList[pathList.Count - i - 1];
                if (item.Tag != null)
                {
                    object id = Entity.GetProperty(item.Tag, _idName);
                    if (id != null)
                        pathStr.Append("," + id.ToString());
                }
            }
            string path = pathStr.ToString();
            if (!string.IsNullOrEmpty(path))
            {
                path = path.Substring(1);
            }
            return path;
        }
        /// <summary>
        /// Expands every ancestor so the node can be seen. The node itself is left as it is.
        /// </summary>
        public static void ExpandPath(TreeNode _node)
        {
            TreeNode parent = _node.Parent;
            while (parent != null)
            {
                parent.Expand();
                parent = parent.Parent;
            }
        }
        /// <summary>
        /// Records the ids of expanded nodes, and the selection, so the tree can be rebuilt and
        /// restored. Only ids greater than 0 are kept, so a root with id 0 is never recorded. Two
        /// nodes sharing an id make Add throw.
        /// </summary>
        public static TreeViewStateData SaveTreeViewState(TreeView _tree,string _idPropertyName,int _currentNodeId=0)
        {
            Dictionary<int, bool> _expandedList = new Dictionary<int, bool>();
            Dictionary<int, object> _tagList = new Dictionary<int, object>();
            var _nodeList =TreeTool.BrowserNodes(_tree);
            foreach (TreeNode node in _nodeList)
            {
                int key = Entity.GetValue<int>(node.Tag, _idPropertyName);
                if (key > 0)
                {
                    if (node.IsExpanded)
                    {
                        _expandedList.Add(key, true);
                    }
                    _tagList.Add(key, node.Tag);
                }
            }
            var _currentNodeTag = _tree.SelectedNode != null && _tree.SelectedNode.Tag != null ? _tree.SelectedNode.Tag : null;
            // With no id given, the selected node's tag supplies the id. Otherwise the tag of the
            // given id is looked up. If the given id matches no saved node, the selected node's
            // tag is kept while SelectedId holds the given id.
            if (_currentNodeId == 0 && _currentNodeTag != null)
               {
                   _currentNodeId = Entity.GetValue<int>(_currentNodeTag, _idPropertyName);
               }
               else if (_tagList.ContainsKey(_currentNodeId))
               {
                   _currentNodeTag = _tagList[_currentNodeId];
               }

            var viewState = new TreeViewStateData()
            {
                ExpandedList = _expandedList,
                SelectedData = _currentNodeTag,
                SelectedId = _currentNodeId
            };
            return viewState;
        }
        /// <summary>
        /// Call for each node of a rebuilt tree: a node is expanded when its id was expanded when
        /// the state was saved. Null node or state returns without change.
        /// </summary>
        public static void LoadNodeViewStateForExpanded(TreeNode _node,string _idPropertyName, TreeViewStateData _viewState)
        {
            var _viewState1 = (TreeViewStateData)_viewState;
            if (_node == null)
            {
                return;
            }
            if (_viewState1 == null)
            {
                return;
            }
            int key = Entity.GetValue<int>(_node.Tag, _idPropertyName);
            if (_viewState.ExpandedList != null&&_viewState.ExpandedList.ContainsKey(key))
            {
                _node.Expand();
            }
        }
        /// <summary>
        /// Clears the selection, then selects the first node in pre-order whose id equals the saved
        /// tag's id. It returns false when no node matches. Matching by id instead of by reference
        /// finds the node even after a rebuild creates new tag objects.
        /// </summary>
        public static bool LoadNodeViewStateForSelected(TreeView _tree,string _idPropertyName, TreeViewStateData _viewState)
        {
            if (_viewState == null || _viewState.SelectedData == null)
            {
                return false;
            }
            _tree.SelectedNode = null;
            int id = _viewState.SelectedData != null ? Entity.GetValue<int>(_viewState.SelectedData, _idPropertyName) : -1;

            var _nodeList = TreeTool.BrowserNodes(_tree);
            foreach (TreeNode node in _nodeList)
            {
                if (Entity.GetValue<int>(node.Tag, _idPropertyName) ==id)
                {
                    _tree.SelectedNode = node;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the code length for a new child from a format such as "{2}-{2}-{3}", read as
        /// levels [2, 2, 3]. Example: parent at depth 0 with code "01" gives level 1 and length 2.
        /// When _isAddParent is true, the parent's length is added, giving 4. Levels beyond the
        /// format give 0, plus the parent length if requested.
        /// </summary>
        public static int GetNodeCodeLen(TreeNode _parentNode, string _format, string _codeColName,  bool _isAddParent)
        {
            if (string.IsNullOrEmpty(_format))
            {
                _format = "";
            }
            // Spaces and braces are stripped before splitting on '-', and empty parts are removed.
            // Every remaining part must parse as an int.
            string[] formats = _format.ToString().Replace(" ", "").Replace("{", "").Replace("}", "").Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            if (formats.Length == 0)
            {
                return 0;
            }
            int deep = 0;
            if (_parentNode != null)
            {
                deep = TreeTool.GetNodeDeep(_parentNode) + 1;
            }
            int len = deep < formats.Length ? int.Parse(formats[deep]) : 0;

            if (_isAddParent && _parentNode != null && _parentNode.Tag != null)
            {
                len = Entity.GetValue<string>(_parentNode.Tag, _codeColName).Length + len;
            }
            return len;
        }
        /// <summary>
        /// With no parent property, it climbs to the top-level ancestor. Otherwise it climbs until
        /// reaching a node whose parent id equals _topValue, or a node without a Tag, or the top.
        /// Example: Beijing(parent 3) → China(parent 2) → Asia(parent 0) with _topValue 0 returns
        /// Asia.
        /// </summary>
        public static TreeNode GetTopNode(TreeNode _node, string _parentName, int _topValue)
        {
            TreeNode root = _node;
            if (string.IsNullOrEmpty(_parentName))
            {
                while (root.Parent != null)
                {
                    root = root.Parent;
                }
            }
            else
            {
                if (root.Tag != null)
                {
                    object _tag = root.Tag;
                    int _parentId = root.Tag is DataRow ? int.Parse(((DataRow)_tag)[_parentName].ToString()) : Entity.GetValue<int>(_tag, _parentName);
                    while (_parentId != _topValue && root.Parent != null)
                    {
                        root = root.Parent;
                        if (root.Tag == null)
                        {
                            break;
                        }
                        _tag = root.Tag;
                        _parentId = _tag is DataRow ? int.Parse(((DataRow)_tag)[_parentName].ToString()) : Entity.GetValue<int>(_tag, _parentName);
                    }
                }
            }
            return root;
        }
        /// <summary>
        /// Returns the ancestor that sits directly under the node with _topText. Example: All →
        /// Asia → China → Beijing with _topText "All", starting at Beijing, returns Asia.
        /// </summary>
        public static TreeNode GetTopNode(TreeNode _node, string _topText)
        {
            TreeNode root = _node;
            // Without an ancestor whose parent has this text, the climb stops at the top node.
            while (root.Parent != null && root.Parent.Text != _topText)
            {
                root = root.Parent;
            }
            return root;
        }

        /// <summary>
        /// Get the node under the mouse cursor
        /// </summary>
        /// <param name="_treeView"></param>
        /// <returns></returns>
        public static TreeNode GetTreeNodeAtPoint(TreeView _treeView)
        {
            // Cursor.Position is in screen coordinates, so it is converted to the tree's client
            // coordinates. GetNodeAt returns null when no node lies under that point.
            System.Drawing.Point point = new Point(Cursor.Position.X, Cursor.Position.Y);
            point = _treeView.PointToClient(point);
            return  _treeView.GetNodeAt(point);
        }
        /// <summary>
        /// 获取选中的节点
        /// </summary>
        /// <returns></returns>
        public static List<T> GetCheckedNodes<T>(TreeView _tree) where T : class
        {
            // Collects checked nodes in pre-order across the whole tree. When T is TreeNode, the
            // node list itself is returned. Otherwise each Tag is cast with as, so a tag of
            // another type becomes a null entry.
            ArrayList list = BrowserNodes(_tree);
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode node in list)
            {
                if (node.Checked)
                {
                    nodes.Add(node);
                }
            }
            //if node
            if (typeof(T).Name == "TreeNode")
            {
                return nodes as List<T>;
            }
            List<T> nodesData = new List<T>();
            foreach (TreeNode node in nodes)
            {
                T data = node.Tag as T;
                nodesData.Add(data);
            }
            return nodesData;
        }
        ///If you do not need all node id, you can pass true for the second parameter
        ///_isIncludeSelf -> if false, the results exclude the current nodes, but only with its children.
        public static List<T> GetCheckedNodes<T>(TreeNode _node, bool _isIncludeSelf = true) where T : class
        {
            // A null node yields an empty list. Starting at index 1 excludes _node, since element
            // 0 of the walk is _node itself.
            if (_node == null)
            {
                return new List<T>();
            }
            ArrayList list = BrowserNodes(_node);
            List<TreeNode> nodes = new List<TreeNode>();
            for (int i = _isIncludeSelf ? 0 : 1; i < list.Count; i++)
            {
                TreeNode node = list[i] as TreeNode;
                if (node.Checked)
                {
                    nodes.Add(node);
                }
            }
            //if node
            if (typeof(T).Name == "TreeNode")
            {
                return nodes as List<T>;
            }
            List<T> nodesData = new List<T>();
            foreach (TreeNode node in nodes)
            {
                if (_isIncludeSelf || _node != node)
                {
                    T data = node.Tag as T;
                    nodesData.Add(data);
                }
            }
            return nodesData;
        }
        /// <summary>
        /// Get checked node ids
        /// </summary>
        /// <param name="_node"></param>
        /// <param name="_isIncludeSelf"></param>
        /// <returns></returns>    
        public static string GetCheckedIds(TreeNode _node, string _proertyName, bool _isIncludeSelf = true)
        {
            // Reading with T as object returns the raw tags. Ids of 0 or less are skipped, so the
            // result looks like "3,8,15" and is "" when nothing qualifies.
            List<object> nodes = GetCheckedNodes<object>(_node, _isIncludeSelf);
            StringBuilder sb = new StringBuilder();
            foreach (object item in nodes)
            {
                int id = Entity.GetValue<int>(item, _proertyName);
                if (id > 0)
                {
                    sb.Append("," + id);
                }
            }
            string strReturn = sb.ToString();
            if (!string.IsNullOrEmpty(strReturn))
            {
                strReturn = strReturn.Substring(1);
            }
            return strReturn;
        }
        /// <summary>
        /// Get checked nodes text
        /// </summary>
        /// <param name="_node"></param>
        /// <param name="_isIncludeSelf"></param>
        /// <returns></returns>  
        public static string GetCheckedText(TreeNode _node, bool _isIncludeSelf = true)
        {
            // Comma-joined texts of checked nodes. An empty text keeps its slot, for example
            // "A,,C". The final Trim removes only outer whitespace.
            List<TreeNode> nodes = GetCheckedNodes<TreeNode>(_node, _isIncludeSelf);
            StringBuilder sb = new StringBuilder();
            foreach (object item in nodes)
            {
                string name = item is TreeNode ? ((TreeNode)item).Text : "";
                if (string.IsNullOrEmpty(name))
                {
                    name = "";
                }
                sb.Append("," + name);
            }
            string strReturn = sb.ToString();
            if (!string.IsNullOrEmpty(strReturn))
            {
                strReturn = strReturn.Substring(1);
            }
            return strReturn.Trim();
        }
        #region ==FIND TREENODE==========================

        /// <summary>
        /// 根据指定ID 获取tree中的对应节点
        /// </summary>
        /// <param name="_tree"></param>
        /// <param name="_idName">指定名称,id =the primery key' name</param>
        /// <param name="_data">根据输入的ID</param>
        /// <returns>tree中的节点</returns>
        /// <remarks> 根据指定ID 获取tree中的对应节点,如果该节点不存在，则返回当前选中节点 </remarks>
        public static TreeNode GetNodeByData(TreeView _tree, string _idName, object _data,bool _isUseCurrentNodeWhenEmpty=true)
        {
            // GetNodeByTag compares references, so it finds the node holding that exact object.
            // The id lookup only runs when no node holds the same instance.
            ArrayList nodes = BrowserNodes(_tree);
            TreeNode result;
            // Tag identity is tried first, and the match falls back to the id value. If neither
            // finds a node, the selected node is returned when _isUseCurrentNodeWhenEmpty is set
            // (it can itself be null); otherwise null.
            result = GetNodeByTag(nodes, _data);
            if (result == null)
            {
                int id = Entity.GetValue<int>(_data, _idName);
                result = GetNodeById(nodes, _idName, id);
            }
            if (result == null&&_isUseCurrentNodeWhenEmpty)
            {
                result = _tree.SelectedNode;
            }
            if (result == null)
            {
                return null;
            }
            return result;
        }
        /// <summary>
        ///根据指定ID 获取tree中的对应节点 
        /// </summary>
        /// <param name="_tree"></param>
        /// <param name="_idName">节点数据id属性名称,id =the primery key'name'</param>
        /// <param name="_id">根据输入的ID</param>
        /// <returns>tree中的节点</returns>
        /// <remarks> 根据指定ID 获取tree中的对应节点,如果该节点不存在，则返回为null </remarks>
        public static TreeNode GetNodeById(TreeView _tree, string _idName, int _id, bool _isUseCurrentNodeWhenEmpty = true)
        {
            // Returns the first node in pre-order whose id matches. When none matches and the flag
            // is set, the selected node is returned instead, and it may be null.
            ArrayList nodes = BrowserNodes(_tree);
            TreeNode node;
            node = GetNodeById(nodes, _idName, _id);
            if (node == null & _isUseCurrentNodeWhenEmpty)
            {
                node = _tree.SelectedNode;
            }
            return node;
        }
        /// <summary>
        /// 根据节点数据对象，沿路径向根上寻找
        /// </summary>
        /// <param name="_curNode"></param>
        /// <param name="_propertyName">数据属性</param>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static TreeNode GetNodeFromPath(TreeNode _curNode,string _propertyName, string _value)
        {
            // Walks from _curNode up to the top and returns the first node whose property text
            // equals _value. A null _value is compared as "". The value "NotNull" instead matches
            // the first node whose property is not empty. Nodes without a Tag are passed over.
            TreeNode node = _curNode;
            if (_value == null)
            {
                _value = "";
            }
            while (node != null)
            {
                if (node.Tag != null)
                {
                    var itemValue = Entity.GetValue<string>(node.Tag, _propertyName);
                    if (_value =="NotNull")
                    {
                        if (!string.IsNullOrEmpty(itemValue))
                        {
                            return node;
                        }
                    }
                    else if (itemValue.ToString().Equals(_value))
                    {
                        return node;
                    }
                }
                node = node.Parent;
            }
            return null;
        }
     
        /// <summary>
        /// Only direct children are read. Null tags are skipped, but a tag of another type is still
        /// added as a null entry.
        /// </summary>
        public static List<T> GetChildNodeDataList<T>(TreeNode _node) where T : class
        {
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
        /// True when every ancestor is expanded, so collapsing does not hide the node; top-level
        /// nodes are always true. Scrolling is not considered. Example: with Asia collapsed, China
        /// under Asia returns false.
        /// </summary>
        public static bool GetNodeVisible(TreeNode _node)
        {
            if (_node.Parent == null)
            {
                return true;
            }
            TreeNode parent = _node.Parent;
            while (parent != null && parent.IsExpanded)
            {
                parent = parent.Parent;
            }
            if (parent != null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gives each list item a sort number equal to the 1-based position of the reference node
        /// whose property matches the item's parent property as text. It then sorts by that number
        /// through Entity.Sort. Example: reference nodes [A(id 1), B(id 2)] give items with parent
        /// 2 the value 2. Items with no match keep their old value. If several nodes match, the
        /// last one wins.
        /// </summary>
        public static List<T> SortList<T>(List<TreeNode> _referNodeList, string _referPropertyName, List<T> _list, string _listParentPropertyName, string _listSortPropertyName) where T : class
        {
            int i = 0;
            foreach (TreeNode node in _referNodeList)
            {
                i++;
                foreach (T item in _list)
                {
                    if (Entity.GetValue<string>(item, _listParentPropertyName) == Entity.GetValue<string>(node.Tag, _referPropertyName))
                    {
                        Entity.SetProperty(item, _listSortPropertyName, i);
                    }
                }
            }
            return Entity.Sort<T>(_list, _listSortPropertyName);
        }
        public static List<T> SortList<T>(TreeNode _referNode, string _referPropertyName, List<T> _list, string _listParentPropertyName, string _listSortPropertyName) where T : class
        {
            // The reference order is the pre-order walk of _referNode and its descendants, so
            // _referNode itself takes position 1.
            return SortList<T>(TreeTool.BrowserNodesToList(_referNode), _referPropertyName, _list, _listParentPropertyName, _listSortPropertyName);
        }
        #region Private
        /// <summary>
        /// Object == on Tag is a reference comparison, so a boxed value equal to a Tag never
        /// matches. The first match in pre-order wins.
        /// </summary>
        static TreeNode GetNodeByTag(ArrayList _nodes, object _data)
        {
            foreach (TreeNode node in _nodes)
            {
                if (node.Tag == _data)
                {
                    return node;
                }
            }
            return null;
        }
        /// <summary>
        /// _idName may hold several property names separated by commas, for example "Id,RefId". A
        /// node matches when any of them equals _id, and the first matching node in pre-order is
        /// returned. Nodes without a Tag are passed over.
        /// </summary>
        static TreeNode GetNodeById(ArrayList _nodes, string _idName, int _id)
        {
            string[] names = _idName.Split(new char[] { ',' });
            foreach (TreeNode node in _nodes)
            {
                if (node.Tag != null)
                {
                    foreach (string item in names)
                    {
                        if (Entity.GetValue<int>(node.Tag, item).ToString() == _id.ToString())
                        {
                            return node;
                        }
                    }
                }

            }
            return null;
        }
        #endregion
        #endregion
    }
}
