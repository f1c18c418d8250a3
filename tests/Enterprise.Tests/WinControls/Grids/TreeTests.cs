/*
 * Tests the data-bound tree, the check rules of TreeTool, and the tree rows of the grid. NewTree
 * builds a tree from flat rows linked by Id and ParentId and wires AfterCheck to
 * TreeTool.CheckNode. Through that handler, checking a node changes its children and parents too.
 * The Tree and Grid subclasses expose the protected mouse and cell handlers so the tests can press
 * nodes and click cells. The grid test binds nested Node objects and uses the expand state kept in
 * each node to show or hide its children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Xunit;

namespace Enterprise.Tests.WinControls.Grids
{
    // The data-bound tree, the check rules it rests on and the tree rows of the grid.
    [Collection("WinForms")]
    public class TreeTests
    {
        /// <summary>
        /// A nested row for the grid: State holds the expand flag that TreeConfig reads, and Parent
        /// is set by the grid when the rows are bound.
        /// </summary>
        public class Node
        {
            public string Name { get; set; }
            public string Ec { get; set; }
            public string State { get; set; }
            public Node Parent { get; set; }
            public List<Node> Children { get; set; }
        }

        class Tree : TreeViewEx
        {
            public void Press(TreeNode node)
            {
                // Presses 5 pixels inside the node's bounds, so the press lands on that node.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 5, node.Bounds.Y + 5, 0));
            }
        }

        class Grid : DataGridViewEx
        {
            public void ClickCell(int row, int column)
            {
                OnCellClick(new DataGridViewCellEventArgs(column, row));
            }
        }

        /// <summary>
        /// The rows get ids 1 to 5 in order; two rows hang under id "1", one under id "4", and the
        /// rest have the root value "0", which gives two top nodes.
        /// </summary>
        static Tree NewTree()
        {
            var tree = new Tree { Dock = DockStyle.Fill, PrimaryMember = "Id", DisplayMember = "Name", ParentMember = "ParentId", RootValue = "0", CheckBoxes = true, DrawMode = TreeViewDrawMode.OwnerDrawText, ItemHeight = 24 };
            // Every change to Checked, by press or by code, goes through CheckNode, which carries
            // it through the branch.
            tree.AfterCheck += (s, e) => TreeTool.CheckNode(e.Node);
            var rows = Row.Named("水果", "苹果", "香蕉", "蔬菜", "白菜");
            foreach (var row in rows) row.ParentId = row.Name == "苹果" || row.Name == "香蕉" ? "1" : row.Name == "白菜" ? "4" : "0";
            tree.Create(rows);
            tree.ExpandAll();
            return tree;
        }

        static string Checked(TreeViewEx tree)
        {
            // Lists the checked rows' names in the order GetCheckedList returns them.
            return string.Join(",", tree.GetCheckedList().Cast<Row>().Select(c => c.Name));
        }

        [Fact]
        public void Tree_builds_its_nodes_from_the_rows_and_hands_back_the_checked_ones()
        {
            var tree = NewTree();
            using (Ui.Show(tree, 400, 400))
            {
                Assert.Equal(new[] { "水果", "蔬菜" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(5, tree.NodeList.Count);
                // With all five nodes expanded, the height that fits them is five rows: 5 × 24 =
                // 120 pixels.
                Assert.Equal(5 * tree.ItemHeight, tree.ResetToFitHeight());

                // Pressing the second top node selects it, and it is then expected to be checked
                // along with its one child.
                tree.Press(tree.Nodes[1]);
                Ui.Pump();

                Assert.Same(tree.Nodes[1], tree.SelectedNode);
                Assert.Equal("蔬菜,白菜", Checked(tree));
            }
        }

        [Fact]
        public void The_top_node_is_the_one_under_the_named_parent_or_else_the_root()
        {
            var tree = NewTree();
            using (Ui.Show(tree, 400, 400))
            {
                var apple = tree.NodeList.Single(n => n.Text == "苹果");
                // With a parent named as given, the result is the node under that parent; with no
                // such parent, it is the top of the node's branch, or the node itself if it is
                // already at the top.
                Assert.Same(apple, TreeTool.GetTopNode(apple, "水果"));
                Assert.Same(tree.Nodes[0], TreeTool.GetTopNode(apple, "肉"));
                Assert.Same(tree.Nodes[1], TreeTool.GetTopNode(tree.Nodes[1], "肉"));
            }
        }

        [Theory]
        [InlineData(new[] { "苹果" }, "水果,苹果")]
        [InlineData(new[] { "水果", "苹果", "香蕉" }, "")]
        [InlineData(new[] { "水果", "苹果" }, "水果,香蕉")]
        public void Checking_a_node_carries_to_its_children_and_parents(string[] presses, string result)
        {
            var tree = NewTree();
            using (Ui.Show(tree, 400, 400))
            {
                foreach (var name in presses)
                {
                    var node = tree.NodeList.Single(n => n.Text == name);
                    // Each press toggles one node, so pressing a node that is already checked
                    // unchecks it.
                    node.Checked = !node.Checked;
                }

                Assert.Equal(result, Checked(tree));
            }
        }

        [Fact]
        public void Grid_tree_rows_open_and_close_under_their_parent()
        {
            var grid = new Grid { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Ec", DataPropertyName = "Ec", Width = 30 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name" });
            // The Ec column shows the expand icon, State "0" means collapsed and "1" expanded, and
            // children come from Children, with their parent held in Parent.
            var config = grid.TreeConfig;
            config.EcIconPropertyName = "Ec";
            config.StatusPropertyName = "State";
            config.CollapsedValue = "0";
            config.ExpandedValue = "1";
            config.ParentPropertyName = "Parent";
            config.ChildListName = "Children";
            var rows = new List<Node>
            {
                new Node { Name = "水果", State = "1", Children = new List<Node> { new Node { Name = "苹果", State = "0" }, new Node { Name = "香蕉", State = "0" } } },
                new Node { Name = "蔬菜", State = "0", Children = new List<Node> { new Node { Name = "白菜", State = "0" } } }
            };
            System.Func<string> shown = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => ((Node)r.DataBoundItem).Name));
            using (Ui.Show(grid))
            {
                // Only the expanded first row shows its children; the second row's child stays
                // hidden.
                grid.SetBindSource(rows);
                Assert.Equal("水果,苹果,香蕉,蔬菜", shown());
                Assert.Same(rows[0], rows[0].Children[0].Parent);

                // Clicking the icon cell of row 3 expands the second parent, and clicking row 0
                // then collapses the first one, so their States end up "0" and "1".
                grid.ClickCell(3, 0);
                Assert.Equal("水果,苹果,香蕉,蔬菜,白菜", shown());
                grid.ClickCell(0, 0);
                Assert.Equal("水果,蔬菜,白菜", shown());
                Assert.Equal(new[] { "0", "1" }, rows.Select(r => r.State));
            }
        }
    }
}
