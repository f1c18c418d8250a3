/*
 * Specializes BlockBase with a tree view as the body content. CreateContent binds the tree to the
 * data through the config's member names and root value. It gives the tree check boxes
 * (AfterCheck) or single selection (AfterSelect) according to IsMutilSelect, and either kind of
 * change raises AfterSelectChanged. GetFilter reports the checked nodes, GetFilterSummary
 * describes the selected node, and ClearFilter resets both.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls.Composite.Common;
using Microsoft.WinControls.Composite.BaseBlock;

namespace Microsoft.WinControls.Composite.Navigate
{
    /// <summary>
    /// 树形筛选块
    /// </summary>
    public partial class TreeBlock : BlockBase
    {
        #region Field
        /// <summary>
        /// Null until CreateContent runs.
        /// </summary>
        private TreeViewEx tree;
        #endregion

        #region Constructor
        public TreeBlock()
        {
            InitializeComponent();
            this.BorderStyle = BorderStyle.None;
            CustomBorderStyle = Microsoft.WinControls.Default.CustomBorderStyle.None;
        }
        #endregion

        #region Event
        private void tree_afterSelect(object sender, TreeViewEventArgs e)
        {
            if (AfterSelectChanged != null)
            {
                // Listeners receive the AfterSelectChanged delegate as sender, and the tree's
                // event args, which carry the node.
                AfterSelectChanged(this.AfterSelectChanged, e);
            }
        }

        private void tree_afterCheck(object sender, TreeViewEventArgs e)
        {
            if (AfterSelectChanged != null)
            {
                AfterSelectChanged(this.AfterSelectChanged, e);
            }
        }
        #endregion

        #region Method
        public override Control CreateContent(BlockConfig _cfg, object _data)
        {
            tree = new TreeViewEx();
            tree.Dock = DockStyle.Fill;
            tree.Scrollable = true;
            tree.BorderStyle = BorderStyle.None;
            tree.CurrentNodeBackColor = SystemColors.Highlight;
            tree.ItemHeight = _cfg.TreeItemHeight;
            tree.Indent = 25; //子级别缩进25像素
 
            tree.Font = _cfg.Body.Font;

            // Set before the branch, so single-selection trees are owner drawn as well.
            tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
            tree.FullRowSelect = true;
            tree.HideSelection = true;

            // Check boxes only for multi-select. Single-select trees report through AfterSelect
            // instead.
            if (_cfg.IsMutilSelect)//可选类型树
            {
                tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
                tree.CheckBoxes = true;
                tree.AfterCheck += new TreeViewEventHandler(tree_afterCheck);
            }
            else //单选类型树
            {
                tree.AfterSelect += new TreeViewEventHandler(tree_afterSelect);
                tree.HideSelection = true;
            }
            
            tree.PrimaryMember = _cfg.PrimaryMember;
            tree.DisplayMember = _cfg.DisplayMember;
            tree.ValueMember = _cfg.ValueMember;
            tree.ParentMember = _cfg.ParentMember;
            tree.RootValue = _cfg.RootValue;
            tree.DataSource = _data;

            // Added before ResetHeight, which finds the tree as bannerBody.Controls[0] and asks it
            // to fit its height.
            this.bannerBody.Controls.Add(tree);

            tree.Create(null);
            this.ResetHeight();

            return tree;
        }

        /// <summary>
        /// 获取当前块的筛选条件项
        /// </summary>
        /// <returns></returns>
        public override FilterItemData GetFilter()
        {
            FilterItemData item = new FilterItemData();
            item.Config = Config as BlockConfig;
            item.Data = (tree as TreeViewEx).GetCheckedList();

            // Returns null instead of an empty item when no node is checked, so callers can drop
            // this block from the filter.
            return item.Data.GetCount() == 0 ? null : item;
        }

        /// <summary>
        /// 清空
        /// </summary>
        public override void ClearFilter()
        {
            // Clears the selection as well as the checks, because GetFilterSummary reads
            // SelectedNode while GetFilter reads the checked list.
            tree.SelectedNode = null;
            tree.ClearChecked();
        }

        /// <summary>
        /// 获取简化字符串
        /// </summary>
        /// <returns></returns>
        public override string GetFilterSummary()
        {
            // The summary uses only the selected node, so a check box tree that has checks but no
            // selected node gives an empty string.
            if (tree.SelectedNode == null)
            {
                return "";
            }
            string title = Config != null ? Config.Title : "";
            string selText = tree.SelectedNode.Text;

            return string.Format("{0}（{1}）", title, selText);
        }
        #endregion
    }
}
