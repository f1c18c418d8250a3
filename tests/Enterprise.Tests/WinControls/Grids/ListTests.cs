/*
 * Drives three list controls shown in a form: ListViewEx in its picture view of fixed-size cards,
 * CheckedSetEx as a current-item list over a caller's List, and SortDialog. Data goes in through
 * ShowData, for the card view as a PaginationResult whose RecNum and PageIndex set the paging.
 * Results come back through the ItemClick and PageChanged delegates, through the shared source
 * list, or through the dialog's sort strings. The alias X names the input helper used for real
 * pointer input in the dialog, while Ui shows controls and pumps messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Default.CheckedSet;
using Microsoft.WinControls.Default.ListView;
using Xunit;
using X = Enterprise.Tests.WinControls.Inputs.Ui;

namespace Enterprise.Tests.WinControls.Grids
{
    // The paged card view, the editable item list and the sort dialog.
    [Collection("WinForms")]
    public class ListTests
    {
        /// <summary>
        /// Rows are named 商品0 upward with Price twice the index, so Goods(3) has prices 0, 2 and 4.
        /// </summary>
        static List<Row> Goods(int count)
        {
            return Enumerable.Range(0, count).Select(i => new Row { Name = "商品" + i, Price = i * 2 }).ToList();
        }

        /// <summary>
        /// Cards are 150 by 80 with 6 between them, each showing Name and a Price with a ￥ prefix,
        /// inside an 800 by 500 view.
        /// </summary>
        static ListViewEx NewCards()
        {
            var cards = new ListViewEx { Size = new Size(800, 500) };
            var item = cards.Views.PictureView.ItemConfig;
            item.Width = 150;
            item.Height = 80;
            item.Space = 6;
            item.ContentItems.Add(new ContentItemConfig { DisplayMember = "Name" });
            item.ContentItems.Add(new ContentItemConfig { DisplayMember = "Price", Prefix = "￥" });
            return cards;
        }

        [Fact]
        public void Card_view_shows_a_card_per_row_and_reports_clicks_and_the_next_page()
        {
            var cards = NewCards();
            var goods = Goods(8);
            object clicked = null;
            var pages = new List<int>();
            // ItemClick's sender is the card itself, and its Data is the row it shows.
            cards.ItemClick = (s, e) => clicked = ((DefaultViewItem)s).Data;
            cards.PageChanged = (s, index) => pages.Add(index);
            using (Ui.Show(cards, 820, 540))
            {
                // RecNum is 60 while page 0 shows 8 rows, so there is a next page to move to.
                cards.ShowData(new PaginationResult<List<Row>> { Data = goods, RecNum = 60, PageIndex = 0 });
                Ui.Pump();
                var shown = Ui.All<DefaultViewItem>(cards).ToList();
                Ui.MouseDown(shown[2]);
                // Paging down from index 0 reports index 1 through PageChanged.
                cards.SkipPage(PageDiction.Down);

                Assert.Equal(goods, shown.Select(c => c.Data));
                Assert.Same(goods[2], clicked);
                Assert.Equal(new[] { 1 }, pages);

                // The last page holds fewer rows: only their cards show.
                var last = Goods(3);
                cards.ShowData(new PaginationResult<List<Row>> { Data = last, RecNum = 60, PageIndex = 1 });
                Ui.Pump();
                // Only visible cards are compared, so any hidden cards do not count.
                Assert.Equal(last, Ui.All<DefaultViewItem>(cards).Where(c => c.Visible).Select(c => c.Data));
            }
        }

        // Shown as a grid first, the same page is shown again as cards.
        [Fact]
        public void Card_view_switches_from_the_grid_back_to_cards()
        {
            var cards = NewCards();
            var goods = Goods(8);
            using (Ui.Show(cards, 820, 540))
            {
                // The page is loaded while the grid view is active; after switching back,
                // ShowView(null) draws that same page as cards.
                cards.SetView("grid");
                cards.ShowData(new PaginationResult<List<Row>> { Data = goods, RecNum = 8, PageIndex = 0 });
                cards.SetView("picture");
                cards.ShowView(null);
                Ui.Pump();

                Assert.Equal(goods, Ui.All<DefaultViewItem>(cards).Where(c => c.Visible).Select(c => c.Data));
            }
        }

        [Fact]
        public void Card_view_does_not_page_past_its_first_or_last_page()
        {
            var cards = NewCards();
            var pages = new List<int>();
            cards.PageChanged = (s, index) => pages.Add(index);
            using (Ui.Show(cards, 820, 540))
            {
                cards.ShowData(new PaginationResult<List<Row>> { Data = Goods(8), RecNum = 60, PageIndex = 0 });
                cards.SkipPage(PageDiction.Up);
                // Jumps straight to the last page by index, then tries to go one page further.
                cards.ShowData(new PaginationResult<List<Row>> { Data = Goods(8), RecNum = 60, PageIndex = cards.PageCount - 1 });
                cards.SkipPage(PageDiction.Down);

                // With a single page, the first-page stop and the last-page stop could not be told
                // apart, hence this check.
                Assert.True(cards.PageCount > 1);
                Assert.Empty(pages);
            }
        }

        [Fact]
        public void Item_list_adds_and_removes_rows_in_its_source_and_follows_the_current_one()
        {
            var set = new CheckedSetEx { Size = new Size(400, 450) };
            var config = set.Views.DefaultView.ItemConfig;
            config.Height = 50;
            config.ContentItems.Add(new ContentItemConfig { DisplayMember = "Name" });
            var goods = Goods(12);
            using (Ui.Show(set, 420, 480))
            {
                // Skip("down") moves the current item from the first row to the second.
                set.ShowData(goods);
                set.Skip("down");
                Assert.Equal(12, set.Count);
                Assert.Same(goods[1], set.CurrentItem.Data);

                var added = new Row { Name = "新" };
                // AddItem appends to the same list object that was shown, and the new row becomes
                // the current item.
                set.AddItem(added);
                Assert.Same(added, goods[12]);
                Assert.Same(added, set.CurrentItem.Data);
                Assert.Equal(13, set.Count);

                // The first RemoveItem takes the current item, which is the added row, and the
                // second takes another row: 13 goes down to 11 in both the source and the control.
                set.RemoveItem();
                set.RemoveItem();
                Assert.Equal(11, goods.Count);
                Assert.Equal(11, set.Count);
                Assert.DoesNotContain(added, goods);

                // Cleared, the list has no page to go down to.
                set.Clear();
                // Paging down on the empty list leaves the count at 0.
                set.SkipPage("pageDown");
                Assert.Equal(0, set.Count);
            }
        }

        [Fact]
        public void Sort_dialog_turns_the_numbered_fields_into_sort_strings()
        {
            // A FieldName may carry a table prefix such as t.; the front sort string drops it and
            // the back one keeps it.
            var dialog = new SortDialog
            {
                ConfigList = new List<SortData>
                {
                    new SortData { FieldName = "t.Name", FieldCaption = "名称" },
                    new SortData { FieldName = "t.Price", FieldCaption = "价格" },
                    new SortData { FieldName = "Code", FieldCaption = "编码" }
                }
            };
            var columns = 0;
            // Registered before ShowDialog, which blocks until the dialog closes; the handler
            // works the dialog's grid and its confirm button.
            X.OnDialog("SortDialog", d =>
            {
                var list = (DataGridView)Ui.Find(d, "dgList");
                columns = list.Columns.Count;
                // Gives the centre of a cell, by row and column, in the grid's own coordinates.
                Func<int, int, Point> middle = (row, column) =>
                {
                    var r = list.GetCellDisplayRectangle(column, row, false);
                    return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
                };
                try
                {
                    // A first click into the dialog just shown, as Mono under Xvfb at times loses
                    // that press; then Price and Name numbered by double clicks, and Price's
                    // descending tick.
                    X.Click(list, middle(1, 1).X - 10, middle(1, 1).Y);
                    foreach (var p in new[] { middle(1, 1), middle(0, 1) })
                    {
                        var at = list.PointToScreen(p);
                        // Sends a double click of button 1, two clicks 80 ms apart, at the cell's
                        // screen point. Price is clicked before Name, so Price becomes sort field
                        // 1.
                        X.X("mousemove " + at.X + " " + at.Y + " click --repeat 2 --delay 80 1");
                    }
                    // Column 2 of Price's row holds its descending tick.
                    X.Click(list, middle(1, 2).X, middle(1, 2).Y);
                    X.Click(Ui.Find(d, "btnConfirm"));
                }
                finally
                {
                    // If a step failed before the confirm click, closing the dialog here stops
                    // ShowDialog from blocking the test.
                    if (d.DialogResult == DialogResult.None) d.Close();
                }
            });

            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            Ui.Pump(0);
            Assert.Equal(5, columns);
            // Code was never numbered, so it appears in neither string.
            Assert.Equal("Price DESC,Name ASC", dialog.FrontSortString);
            Assert.Equal("t.Price DESC,t.Name ASC", dialog.BackSortString);
            dialog.Dispose();
        }
    }
}
