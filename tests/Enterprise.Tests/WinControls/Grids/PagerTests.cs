/*
 * Tests the two pager bars: PageBar, which is fed a whole page result, and ToolbarPageBar, which
 * puts its items into a ToolStrip. The tests press buttons or type into the page box and check the
 * page numbers each bar reports through PageChanged, its counts, and which buttons are enabled. On
 * these bars PageBar numbers pages from 0, while ToolbarPageBar numbers them from 1 and clamps its
 * page to the page count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls;
using Xunit;
using X = Enterprise.Tests.WinControls.Inputs.Ui;

namespace Enterprise.Tests.WinControls.Grids
{
    // The two pager bars, and the bounds their paging keeps.
    [Collection("WinForms")]
    public class PagerTests
    {
        /// <summary>
        /// PageCount is records divided by size, rounded up: 35 records at 10 per page gives (35 +
        /// 9) / 10 = 4 pages.
        /// </summary>
        static PaginationResult<List<object>> Page(int index, int records, int size)
        {
            return new PaginationResult<List<object>> { PageIndex = index, RecNum = records, PageSize = size, PageCount = (records + size - 1) / size };
        }

        static void Press(PageBar bar, string button)
        {
            // Each press waits 300 ms, then clicks the named button through PerformClick, without
            // the mouse.
            Thread.Sleep(300);
            ((Button)Ui.Find(bar, button)).PerformClick();
        }

        [Fact]
        public void Page_bar_moves_through_the_pages_and_reports_each_move()
        {
            var bar = new PageBar { Width = 480, Height = 30 };
            var pages = new List<int>();
            // Logs the page index after each move the bar reports, so the list shows the moves in
            // order.
            bar.PageChanged = (s, e) => pages.Add(bar.PageIndex);
            using (Ui.Show(bar))
            {
                // Starts on page 0 of 4, so the pages run from 0 to 3.
                bar.ShowData(Page(0, 35, 10));
                Press(bar, "btnNext");
                Press(bar, "btnLast");
                Press(bar, "btnPrevious");
                bar.PageIndex = 1;
                Press(bar, "btnNext");

                // Next goes to 1, Last to 3 and Previous to 2; setting PageIndex to 1 directly
                // logs nothing, and the final Next goes to 2.
                Assert.Equal(new[] { 1, 3, 2, 2 }, pages);
                Assert.Equal(35, bar.RecNum);
                Assert.Equal(4, bar.PageCount);
            }
        }

        [Fact]
        public void Toolbar_page_bar_counts_the_pages_and_reports_each_page_it_moves_to_once()
        {
            var strip = new ToolStrip();
            // The text box is a second target to click, which takes the focus out of the page box.
            var other = new TextBox { Top = 100 };
            var bar = new ToolbarPageBar();
            var pages = new List<int>();
            bar.PageChanged += (s, e) => pages.Add(bar.PageIndex);
            using (var form = X.Host())
            {
                form.Controls.Add(strip);
                form.Controls.Add(other);
                // Init adds the bar's items to the strip, where they are then found by name.
                bar.Init(strip);
                bar.PageSize = 10;
                bar.RecNum = 350;
                Thread.Sleep(600);
                strip.Items["btnNext"].PerformClick();
                // 350 records at 10 per page make 35 pages, and after Next the box shows page "2".
                Assert.Equal(35, bar.PageCount);
                Assert.Equal("2", strip.Items["txtCurrentIndex"].Text);

                // Into the page box and out again leaves the page; a digit typed after its 2 and
                // then leaving goes to page 23.
                var box = strip.Items["txtCurrentIndex"].Bounds;
                X.Click(strip, box.Right - 3, box.Top + box.Height / 2);
                X.Click(other);
                X.Click(strip, box.Right - 3, box.Top + box.Height / 2);
                X.Type("3");
                X.Click(other);
                // Backspace takes the digits back out, so page 7 can be typed in their place.
                X.Click(strip, box.Right - 3, box.Top + box.Height / 2);
                X.Key("BackSpace BackSpace");
                X.Type("7");
                X.Click(other);

                // Leaving the box without a change logs nothing, so only the button's move and the
                // two typed pages appear.
                Assert.Equal(new[] { 2, 23, 7 }, pages);
            }
        }

        [Theory]
        [InlineData(0, 10, 0, 0)]
        [InlineData(100, 50, 2, 2)]
        [InlineData(101, 50, 3, 3)]
        public void Toolbar_page_bar_rounds_pages_up_and_keeps_the_page_within_them(int records, int size, int pages, int lastPage)
        {
            var strip = new ToolStrip();
            var bar = new ToolbarPageBar();
            using (Ui.Show(strip))
            {
                bar.Init(strip);
                // A large record count set first gives the page index room, so 999 can be set
                // before the real count shrinks the pages.
                bar.RecNum = 1000;
                bar.PageSize = size;
                bar.PageIndex = 999;
                bar.RecNum = records;

                // Pages round up: 101 at 50 gives 3. The page is clamped to the last one, and with
                // 0 records both are 0.
                Assert.Equal(pages, bar.PageCount);
                Assert.Equal(lastPage, bar.PageIndex);
                // Sitting on the last page, Next is always disabled, and Pre is enabled only when
                // there is an earlier page to go to.
                Assert.Equal(pages > 1, strip.Items["btnPre"].Enabled);
                Assert.False(strip.Items["btnNext"].Enabled);
            }
        }

        [Theory]
        [InlineData(0, false, true)]
        [InlineData(1, true, true)]
        [InlineData(3, true, false)]
        public void Page_bar_offers_only_the_moves_that_stay_within_the_pages(int page, bool back, bool forward)
        {
            var bar = new PageBar { Width = 480, Height = 30 };
            using (Ui.Show(bar))
            {
                // 35 records at 10 per page allow pages 0 to 3: page 0 cannot go back, page 3
                // cannot go forward, and page 1 can do both.
                bar.ShowData(Page(page, 35, 10));

                Assert.Equal(page, bar.PageIndex);
                Assert.Equal(back, Ui.Find(bar, "btnFirst").Enabled && Ui.Find(bar, "btnPrevious").Enabled);
                Assert.Equal(forward, Ui.Find(bar, "btnNext").Enabled && Ui.Find(bar, "btnLast").Enabled);
            }
        }
    }
}
