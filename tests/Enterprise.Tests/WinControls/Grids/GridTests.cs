/*
 * Tests for the extended grid, run through a small subclass that can fake a header click. Each
 * test builds a three-column grid over a list of Row items and shows it through Ui or Inputs.Ui.
 * It then checks the bound objects, the pixels drawn, or the state of the header filter popup. The
 * class is in the "WinForms" collection, so its tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Default.DataGrid;
using Xunit;

namespace Enterprise.Tests.WinControls.Grids
{
    // The extended grid with its drawing and extensions, and its header filter popup.
    [Collection("WinForms")]
    public class GridTests
    {
        // The header click a user makes on a filtered column.
        class Grid : DataGridViewEx
        {
            /// <summary>
            /// Row index -1 is the header row in WinForms. The click is a single left click at (5,
            /// 5), handed straight to the protected handler as a real mouse click would be.
            /// </summary>
            public void ClickHeader(int column)
            {
                OnColumnHeaderMouseClick(new DataGridViewCellMouseEventArgs(column, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            }
        }

        /// <summary>
        /// CheckColumnName and PrimaryKeyField point at the "On" column and the Id property, so
        /// GetCheckedIds returns Id values. Without the new-row placeholder, RowCount equals the
        /// item count.
        /// </summary>
        static Grid NewGrid(List<Row> goods)
        {
            var grid = new Grid { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, CheckColumnName = "On", PrimaryKeyField = "Id" };
            // The check column treats "1" and "0" as its true and false values, matching the
            // strings that Goods puts in Row.On.
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "On", DataPropertyName = "On", TrueValue = "1", FalseValue = "0" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name", HeaderText = "名称", Width = 120 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Kind", DataPropertyName = "Kind", HeaderText = "类别", Width = 120 });
            grid.SetBindSource(goods);
            return grid;
        }

        static List<Row> Goods(int count)
        {
            // Even indexes get Kind "f" and odd ones "v", and every row starts unchecked. For
            // example, Goods(3) gives g0/f, g1/v and g2/f.
            return Enumerable.Range(0, count).Select(i => new Row { Id = "g" + i, Name = "商品" + i, Kind = i % 2 == 0 ? "f" : "v", On = "0" }).ToList();
        }

        [Fact]
        public void Grid_draws_its_rows_and_hands_back_the_checked_enabled_ones()
        {
            var goods = Goods(5);
            var grid = NewGrid(goods);
            using (Ui.Show(grid))
            {
                // Worked trace: row 2 is disabled and checking all then skips it. Toggling row 4
                // unchecks it again, leaving rows 0, 1 and 3 checked, as the two asserts below
                // expect.
                grid.SetRowEnable(2, false);
                grid.SetCheckedStatus(true);
                grid.SwitchCellCheckStatus(4);
                grid.SetRowColor(1, Color.Black, Color.Yellow);
                var icon = new Bitmap(10, 10);
                using (var g = Graphics.FromImage(icon)) g.Clear(Color.Red);
                grid.Rows[3].Cells[1].SetIcon(icon);
                grid.SetCellEnable(3, 1, false);
                Ui.Pump();

                Assert.Equal(5, grid.RowCount);
                Assert.Equal(new[] { "商品0", "商品1", "商品3" }, grid.GetCheckedList<Row>().Select(g => g.Name));
                Assert.Equal("g0,g1,g3", grid.GetCheckedIds());
                var cell = grid.GetCellDisplayRectangle(1, 1, false);
                // The point sits 5 px inside the cell's right edge, past the short text, so it
                // reads the yellow back colour set for row 1.
                Assert.Equal(Color.Yellow.ToArgb(), Ui.PixelAt(grid, new Point(cell.Right - 5, cell.Top + cell.Height / 2)).ToArgb());
                // The disabled cell still shows its icon, under the disabled colour.
                cell = grid.GetCellDisplayRectangle(1, 3, false);
                // Left + 6 lands inside the 10 px red icon, while the right edge shows only the
                // WhiteSmoke of the disabled cell.
                var drawn = Ui.PixelAt(grid, new Point(cell.Left + 6, cell.Top + cell.Height / 2));
                var masked = Ui.PixelAt(grid, new Point(cell.Right - 5, cell.Top + cell.Height / 2));
                Assert.True(drawn.R - drawn.G > 40);
                Assert.Equal(Color.WhiteSmoke.ToArgb(), masked.ToArgb());
            }
        }

        [Fact]
        public void Grid_pages_down_to_the_first_row_past_the_page_and_not_past_the_last_row()
        {
            var grid = NewGrid(Goods(30));
            using (Ui.Show(grid))
            {
                grid.CurrentCell = grid.Rows[0].Cells[1];
                // PageDown moves to the row just after the last visible one. From row 29, the last
                // of 30, the current cell stays where it is.
                var last = grid.EndVisibleRowIndex;
                grid.PageDown();
                Assert.True(last > 0);
                Assert.Equal(last + 1, grid.CurrentCell.RowIndex);

                grid.CurrentCell = grid.Rows[29].Cells[1];
                grid.PageDown();
                Assert.Equal(29, grid.CurrentCell.RowIndex);
            }
        }

        [Theory]
        [InlineData("remove a row")]
        [InlineData("stop")]
        [InlineData("reset the source")]
        public void Grid_binding_is_resumed_after_each_pause(string pause)
        {
            var goods = Goods(5);
            var grid = NewGrid(goods);
            using (Ui.Show(grid))
            {
                // Each branch pauses binding in its own way: removing item 1 through the grid,
                // stopping and restarting, or swapping in a new list. In every case the
                // BindingSource must end up not suspended.
                if (pause == "remove a row") grid.RomoveBindingRow(1, goods);
                else if (pause == "stop") { grid.StopBinding(); grid.StartBinding(); }
                else grid.ResetBindingSource(Goods(3));

                Assert.False(((BindingSource)grid.DataSource).IsBindingSuspended);
            }
        }

        [Fact]
        public void Grid_removes_the_selected_rows_and_keeps_the_others()
        {
            var grid = NewGrid(Goods(5));
            using (Ui.Show(grid))
            {
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // Row 1 is both selected and disabled, and RemoveSelectedItems still hands back
                // exactly that item.
                grid.SetRowEnable(1, false);
                Assert.True(grid.IsExistSelectedRows(true));
                Assert.True(grid.IsExistUnSelectedRows(true));

                Assert.Equal("商品1", ((Row)grid.RemoveSelectedItems().Single()).Name);
                Assert.Equal(new[] { "商品0", "商品2", "商品3", "商品4" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Row)r.DataBoundItem).Name));
            }
        }

        [Fact]
        public void Grid_saves_a_value_into_the_row_of_its_cell_and_clears_checks_without_a_key()
        {
            var goods = Goods(5);
            var grid = NewGrid(goods);
            // With no primary key, ClearChecked must still reset the check value on every bound
            // item.
            grid.PrimaryKeyField = null;
            using (Ui.Show(grid))
            {
                // One edit is made while a current cell exists and one while there is none. Both
                // must reach the bound Row objects.
                grid.CurrentCell = grid.Rows[0].Cells[1];
                grid.Rows[2].Cells[1].Value = "改";
                grid.CurrentCell = null;
                grid.Rows[3].Cells[1].Value = "换";
                Assert.Equal(new[] { "商品0", "商品1", "改", "换", "商品4" }, goods.Select(g => g.Name));

                goods[1].On = "1";
                grid.ClearChecked();
                Assert.Equal("0", goods[1].On);
            }
        }

        [Fact]
        public void Grid_checks_an_unchecked_row_on_a_ctrl_click()
        {
            var goods = Goods(5);
            // The value as a store hands it back: equal to the column's false value, not the same string.
            goods[2].On = new string('0', 1);
            var grid = NewGrid(goods);
            // With the custom multi-select on, a ctrl-click on a row checks it instead of only
            // selecting it.
            grid.IsApplyCustomMutilSelect = true;
            using (var form = Inputs.Ui.Host(700, 450))
            {
                form.Controls.Add(grid);
                Inputs.Ui.Pump(200);
                grid.CurrentCell = grid.Rows[0].Cells[1];
                var cell = grid.GetCellDisplayRectangle(1, 2, false);
                Inputs.Ui.X("keydown ctrl");
                // The click lands 10 px into row 2's Name cell while ctrl is held down around it.
                Inputs.Ui.Click(grid, cell.Left + 10, cell.Top + cell.Height / 2);
                Inputs.Ui.X("keyup ctrl");

                Assert.Equal("1", goods[2].On);
            }
        }

        [Fact]
        public void Filter_popup_lists_the_options_and_hands_the_clicked_one_to_the_grid()
        {
            var grid = NewGrid(Goods(3));
            var options = Row.Named("全部", "水果", "蔬菜");
            // ListSelectOne shows one clickable label for each item of DataSource, with text taken
            // from the Name property.
            grid.Columns["Kind"].SetFilter(new ColumnFilterConfig { PanelType = ColumnFilterPanelType.ListSelectOne, DataSource = options, DisplayMember = "Name", LineHeight = 30 });
            DataGridViewColumn filtered = null;
            object chosen = null;
            grid.AfterFilterConfirm = (column, value) => { filtered = column; chosen = value; };
            using (Ui.Show(grid))
            {
                grid.ClickHeader(2);
                Ui.Pump();
                // The open popup is kept in the header cell's Tag, so the test can reach it there.
                var popup = (FrmColumnFilter)grid.Columns["Kind"].HeaderCell.Tag;
                Assert.True(popup.Visible);
                // The header takes the popup's dark colours while it is open, and its own after.
                var header = grid.GetCellDisplayRectangle(2, -1, false);
                var corner = new Point(header.Right - 4, header.Top + 4);
                // The pixel just left of the header belongs to the neighbouring header, which
                // keeps the plain colour used for the later comparison.
                var plain = Ui.PixelAt(grid, new Point(header.Left - 4, header.Top + 4));
                Assert.True(Ui.PixelAt(grid, corner).R < 40);
                var labels = Ui.All<Label>(popup).ToList();
                // Labels are put in the order of the options, so the test does not depend on the
                // order in which the popup adds them.
                Assert.Equal(new[] { "全部", "水果", "蔬菜" }, labels.Select(l => l.Text).OrderBy(t => options.FindIndex(o => o.Name == t)));

                Ui.Click(labels.First(l => l.Text == "水果"));
                Ui.Pump();

                Assert.False(popup.Visible);
                Assert.Equal(plain, Ui.PixelAt(grid, corner));
                Assert.Equal("Kind", filtered.Name);
                // Same checks reference identity: the grid receives the option object itself.
                Assert.Same(options[1], chosen);
            }
        }

        [Fact]
        public void Filter_on_a_time_range_returns_the_chosen_span_and_a_second_header_click_hides_it()
        {
            var grid = NewGrid(Goods(3));
            grid.Columns["Kind"].SetFilter(new ColumnFilterConfig { PanelType = ColumnFilterPanelType.TimeSpan, Width = 400, Height = 240 });
            DateTimeSpan span = null;
            grid.AfterFilterConfirm = (column, value) => span = (DateTimeSpan)value;
            using (Ui.Show(grid))
            {
                grid.ClickHeader(2);
                Ui.Pump();
                var popup = (FrmColumnFilter)grid.Columns["Kind"].HeaderCell.Tag;
                var from = (Microsoft.WinControls.Default.DateTimePickerEx)Ui.Find(popup, "timeFrom");
                var to = (Microsoft.WinControls.Default.DateTimePickerEx)Ui.Find(popup, "timeTo");

                ((Button)Ui.Find(popup, "btnCancel")).PerformClick();
                // Cancel leaves both pickers at midnight today and passes nothing to
                // AfterFilterConfirm.
                Assert.Equal(DateTime.Today, from.Value);
                Assert.Equal(DateTime.Today, to.Value);

                from.Value = DateTime.Today.AddHours(2);
                to.Value = DateTime.Today.AddHours(5);
                ((Button)Ui.Find(popup, "btnConfirm")).PerformClick();
                Ui.Pump();
                Assert.Equal(DateTime.Today.AddHours(2), span.From);
                Assert.Equal(DateTime.Today.AddHours(5), span.To);
                Assert.False(popup.Visible);

                // A first header click after confirming reopens the same popup, and a second click
                // hides it again.
                grid.ClickHeader(2);
                Ui.Pump();
                Assert.True(popup.Visible);
                grid.ClickHeader(2);
                Assert.False(popup.Visible);
            }
        }
    }
}
