/*
 * Drives four pickers shown in a form and checks what each one hands back: Navigator's filters and
 * summary, RichSelect's two grids, GroupSelectEx's checked items, and CheckBoxListEx's value and
 * text. Most input goes through Ui.Click on the real child controls, so each control's own event
 * wiring runs. The two-list picker's toolbar buttons are raised as item-click events instead. Rows
 * come from Row.Named, which numbers their ids "1", "2", "3" by position; that is why values read
 * back as those ids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Composite.Common;
using Microsoft.WinControls.Composite.Navigate;
using Microsoft.WinControls.Composite.RichSelect;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.GroupSelect;
using Xunit;
using X = Enterprise.Tests.WinControls.Inputs.Ui;

namespace Enterprise.Tests.WinControls.Grids
{
    // The filter navigator, the two-list picker, the grouped picker and the check-box lists.
    [Collection("WinForms")]
    public class PickerTests
    {
        /// <summary>
        /// Each group row carries a Name and its Items, the member that
        /// GroupConfig.ItemDataSourceMember points to.
        /// </summary>
        public class Group
        {
            public string Name { get; set; }
            public List<Row> Items { get; set; }
        }

        [Fact]
        public void Navigator_opens_its_blocks_and_reports_the_checked_options_as_filters()
        {
            var navigator = new Navigator { Dock = DockStyle.Fill };
            var changes = 0;
            navigator.AfterSelectChanged = (s, e) => changes++;
            var places = Row.Named("北京", "上海");
            using (Ui.Show(navigator, 300, 600))
            {
                // The option block starts expanded and the tree block does not. The tree allows
                // several checks and builds itself from ParentId under the root value "0".
                navigator.AddBlock(new BlockConfig { Title = "产地", BlockType = BlockType.Option, DisplayMember = "Name", ValueMember = "Id", DefaultItemHeight = 25, IsInitExpanded = true }, places);
                navigator.AddBlock(new BlockConfig { Title = "分类", BlockType = BlockType.Tree, IsMutilSelect = true, PrimaryMember = "Id", DisplayMember = "Name", ValueMember = "Id", ParentMember = "ParentId", RootValue = "0", TreeItemHeight = 22 },
                    new List<Row> { new Row { Id = "a", Name = "水果", ParentId = "0" }, new Row { Id = "b", Name = "苹果", ParentId = "a" } });
                navigator.InitEcStatus();
                // A handler attached after the blocks were added hears their changes too.
                var later = 0;
                navigator.AfterSelectChanged += (s, e) => later++;
                Ui.Pump();
                var blocks = Ui.All<BlockBase>(navigator).ToList();
                // Expanded, the option block is taller than its two 25-pixel rows alone (50);
                // collapsed, the tree block is only its banner head.
                Assert.True(blocks.Single(b => b is OptionBlock).Height > 25 * places.Count);
                Assert.Equal(blocks.Single(b => b is TreeBlock).bannerHead.Height, blocks.Single(b => b is TreeBlock).Height);

                Ui.Click(Ui.All<CheckBoxEx>(navigator).Single(c => c.Text == "北京"));

                // One click raises AfterSelectChanged once in each handler.
                Assert.Equal(1, changes);
                Assert.Equal(1, later);
                // The single filter's Config is the option block's config, and its Data holds the
                // checked rows.
                var filter = (FilterItemData)navigator.GetFilter().Single();
                Assert.Equal("产地", ((BlockConfig)filter.Config).Title);
                Assert.Same(places[0], ((List<object>)filter.Data).Single());
                // The summary is ■, then the block title, then the checked names in full-width
                // brackets.
                Assert.Equal("■产地（北京）", navigator.GetFilterSummary());

                // A checked tree node is a filter too, until the navigator is cleared.
                var treeBlock = blocks.Single(b => b is TreeBlock);
                // Clicking the title expands the tree block; the node click then lands 5 pixels
                // inside the node's left edge, halfway down.
                X.Click(treeBlock.lblTitle);
                var tree = Ui.All<TreeViewEx>(treeBlock).Single();
                var node = tree.Nodes[0].Bounds;
                X.Click(tree, node.X + 5, node.Y + node.Height / 2);
                Assert.Equal(2, navigator.GetFilter().Count);
                // After ClearFilter one filter item is still returned, with empty Data, and the
                // summary is an empty string.
                navigator.ClearFilter();
                Assert.Empty((List<object>)((FilterItemData)navigator.GetFilter().Single()).Data);
                Assert.Equal("", navigator.GetFilterSummary());
            }
        }

        [Fact]
        public void Two_list_picker_moves_the_selected_rows_down_and_back()
        {
            var picker = new RichSelect { Dock = DockStyle.Fill };
            var goods = Row.Named("苹果", "香蕉", "菠萝").Cast<object>().ToList();
            using (Ui.Show(picker, 900, 620))
            {
                // Both grids show only the Name column and key their rows on Id.
                foreach (var grid in new[] { picker.List.Grid, picker.CheckedList.Grid })
                {
                    grid.AutoGenerateColumns = false;
                    grid.PrimaryKeyField = "Id";
                    grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name" });
                }
                picker.List.ShowData(new PaginationResult<List<object>> { Data = goods, RecNum = 3, PageSize = 10, PageCount = 1 });
                Ui.Pump();
                picker.List.Grid.Rows[0].Selected = true;
                picker.List.Grid.Rows[2].Selected = true;
                picker.List.SetEnabled();
                // Raises the Add button's click as if it were pressed. The two selected rows
                // appear in the checked list in source order, and their source rows are disabled.
                Ui.Raise(picker.List.toolbar, "OnItemClicked", new ToolStripItemClickedEventArgs(picker.List.toolbar.Items["tbbAdd"]));
                Ui.Pump();

                // chosen is a deferred LINQ query, so each assertion reads the checked grid again.
                var chosen = picker.CheckedList.Grid.Rows.Cast<DataGridViewRow>().Select(r => ((Row)r.DataBoundItem).Name);
                Assert.Equal(new[] { "苹果", "菠萝" }, chosen);
                Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(i => picker.List.Grid.GetRowEnable(i)));

                picker.CheckedList.Grid.ClearSelection();
                picker.CheckedList.Grid.Rows[0].Selected = true;
                // Removing the first checked row drops it from the checked list and enables its
                // source row again.
                Ui.Raise(picker.CheckedList.toolbar, "OnItemClicked", new ToolStripItemClickedEventArgs(picker.CheckedList.toolbar.Items["tbbRemove"]));
                Ui.Pump();

                Assert.Equal(new[] { "菠萝" }, chosen);
                Assert.True(picker.List.Grid.GetRowEnable(0));
            }
        }

        // A page handed to the list before it is shown is there once it is.
        [Fact]
        public void Two_list_picker_takes_a_page_before_it_is_shown()
        {
            var list = new RichSelectList { Dock = DockStyle.Fill };
            // ShowData is called before the list is shown.
            list.ShowData(new PaginationResult<List<object>> { Data = Row.Named("苹果").Cast<object>().ToList(), RecNum = 1, PageSize = 10, PageCount = 1 });
            using (Ui.Show(list))
            {
                Assert.Equal(1, list.Grid.RowCount);
                Assert.NotNull(list.PageBar);
            }
        }

        [Fact]
        public void Grouped_picker_keeps_one_choice_in_a_single_group_and_all_in_a_multiple_one()
        {
            var picker = new GroupSelectEx { Width = 500 };
            var groups = new List<Group>
            {
                new Group { Name = "辣度", Items = Row.Named("微辣", "中辣", "特辣") },
                new Group { Name = "加料", Items = Row.Named("加蛋", "加肉") }
            };
            // Gives each group its config; only the group named 辣度 is limited to a single choice.
            picker.GetGroupConfigHandler = g =>
            {
                var config = new GroupConfig { ItemDataSourceMember = "Items", IsOnlySelectOne = ((Group)g).Name == "辣度" };
                config.HeaderStyle.DisplayMember = "Name";
                config.ItemStyle.DisplayMember = "Name";
                config.ItemStyle.ValueMember = "Id";
                config.ItemStyle.Width = 90;
                config.ItemStyle.Height = 40;
                config.ChildItems.Add(new RichLabelItem { DisplayMember = "Name" });
                return config;
            };
            var host = new Panel { Dock = DockStyle.Fill };
            host.Controls.Add(picker);
            using (Ui.Show(host, 520, 300))
            {
                picker.ShowData(groups);
                Ui.Pump();
                var items = Ui.All<CheckBoxEx>(picker).ToList();
                // In the single-choice group, checking 特辣 after 微辣 unchecks 微辣. Both items in the
                // other group stay checked.
                foreach (var name in new[] { "微辣", "特辣", "加蛋", "加肉" })
                {
                    Ui.Click(items.Single(i => i.Text == name));
                }

                // There is one Group control per data group; the full type name avoids the nested
                // test class of the same name.
                Assert.Equal(2, Ui.All<Microsoft.WinControls.Default.GroupSelect.Group>(picker).Count());
                // The sort only moves 特辣 to the front; OrderBy is stable, so the other two keep
                // the order they were returned in.
                Assert.Equal(new[] { "特辣", "加蛋", "加肉" }, picker.GetCheckedItems<Row>().Select(o => o.Name).OrderBy(n => n == "特辣" ? 0 : 1));
            }
        }

        [Fact]
        public void Check_box_list_starts_from_the_data_and_writes_each_check_back()
        {
            var places = Row.Named("北京", "上海", "广州");
            // With StatusMember set to On, this row starts checked, so the value starts as its id
            // "1".
            places[0].On = "1";
            var list = new CheckBoxListEx { Dock = DockStyle.Fill, ArrangeMode = ArrangeMode.Horizontal, DisplayMember = "Name", ValueMember = "Id", StatusMember = "On", DataSource = places };
            var single = new CheckBoxEx { Text = "记住", Dock = DockStyle.Bottom };
            var icon = new CheckIconEx { Dock = DockStyle.Bottom };
            var host = new Panel { Dock = DockStyle.Fill };
            host.Controls.AddRange(new Control[] { list, single, icon });
            var checks = 0;
            list.AfterChecked = (s, e) => checks++;
            using (Ui.Show(host))
            {
                list.Create();
                Assert.Equal("1", list.GetValue());

                // Clicking the third item adds its id and name, writes "1" into that row's On, and
                // raises AfterChecked once.
                Ui.Click(list.Items[2]);
                Ui.Click(single);
                Ui.Click(icon);

                Assert.Equal("1,3", list.GetValue());
                Assert.Equal("北京,广州", list.GetText());
                Assert.Equal("1", places[2].On);
                Assert.Equal(1, checks);
                // The separate check box turns on with a single click.
                Assert.True(single.Checked);
                Assert.False(icon.Value);

                // Set from code, the checks raise nothing.
                list.SetStauts("2", true);
                // The value becomes just "2", so ids 1 and 3 are no longer checked after the call.
                Assert.Equal("2", list.GetValue());
                Assert.Equal(1, checks);
            }
        }

        // Rows flagged by the disabled member are greyed; every item still shows its name.
        [Fact]
        public void Check_box_list_greys_the_flagged_rows_and_names_every_item()
        {
            var places = Row.Named("北京", "上海");
            places[1].On = "1";
            // Rows whose On equals the DisabledValue "1" are disabled, which here is 上海.
            var list = new CheckBoxListEx { Dock = DockStyle.Fill, DisplayMember = "Name", ValueMember = "Id", DisabledMember = "On", DisabledValue = "1", DataSource = places };
            using (Ui.Show(list))
            {
                list.Create();
                Assert.Equal(new[] { "北京", "上海" }, list.Items.Select(i => i.Text));
                Assert.Equal(new[] { true, false }, list.Items.Select(i => i.Enabled));
            }
        }

        /// <summary>
        /// With one choice allowed, clicking another item moves the check (0 then 2 gives "3").
        /// Clicking the checked item again keeps it, unless IsAllowEmpty is set, in which case the
        /// value clears to "".
        /// </summary>
        [Theory]
        [InlineData(false, new[] { 0, 2 }, "3")]
        [InlineData(false, new[] { 0, 0 }, "1")]
        [InlineData(true, new[] { 0, 0 }, "")]
        public void Check_box_list_with_one_choice_moves_or_keeps_it(bool allowEmpty, int[] clicks, string value)
        {
            var list = new CheckBoxListEx { Dock = DockStyle.Fill, DisplayMember = "Name", ValueMember = "Id", IsOnlySelectOne = true, IsAllowEmpty = allowEmpty, DataSource = Row.Named("北京", "上海", "广州") };
            using (Ui.Show(list))
            {
                list.Create();
                foreach (var i in clicks)
                {
                    Ui.Click(list.Items[i]);
                }

                Assert.Equal(value, list.GetValue());
            }
        }
    }
}
