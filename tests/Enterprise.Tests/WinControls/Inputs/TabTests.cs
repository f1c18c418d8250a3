/*
 * Drives two tab strips through real input. TitleControl keeps opened tabs as TitleData in Items,
 * and the tests read Items back in order after clicking, closing, dragging and refused closes.
 * TabHeaderControl shows one TabHeaderBar per item. Its tests check that a bar added after showing
 * gets its share of the width, and that clicking a bar makes it current and shows its linked
 * control. Tabs adds the items before placing the strip on the form, then pumps so their bars
 * exist.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Default.TabHeader;
using Microsoft.WinControls.Default.TitleBars;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // Page tabs a user opens, clicks, drags and closes, and the header strip of a tab page.
    [Collection("WinForms")]
    public class TabTests
    {
        static TitleControl Tabs(Form form, List<string> clicked, params string[] texts)
        {
            var tabs = new TitleControl { Dock = DockStyle.Top };
            foreach (var text in texts) tabs.Items.Add(new TitleData { Text = text });
            // The sender may be the data item or the bar showing it, so both are read; either way
            // the recorded text is the tab's.
            tabs.ItemClick += (s, e) => clicked.Add(s is TitleData ? ((TitleData)s).Text : ((TitleBar)s).Text);
            form.Controls.Add(tabs);
            Ui.Pump(200);
            return tabs;
        }

        static string[] Texts(TitleControl tabs)
        {
            return tabs.Items.Cast<TitleData>().Select(d => d.Text).ToArray();
        }

        static Control Tab(TitleControl tabs, string text)
        {
            return Ui.Find<Label>(tabs, l => l.Text == text);
        }

        [Fact]
        public void OpenedTabsAreClickedAndClosed()
        {
            using (var form = Ui.Host())
            {
                var clicked = new List<string>();
                var tabs = new TitleControl { Dock = DockStyle.Top };
                // This handler casts straight to TitleData, so here the sender is expected to be
                // the data item.
                tabs.ItemClick += (s, e) => clicked.Add(((TitleData)s).Text);
                // Tabs opened before the strip is placed on the form show once each too.
                tabs.Add(new TitleData { Text = "首页" }, true);
                // Each Add with true raises ItemClick once for the new tab, so clicked holds all
                // three names before any click.
                tabs.Add(new TitleData { Text = "订单" }, true);
                form.Controls.Add(tabs);
                int closed = 0;
                // The close counter is attached only after the first two tabs are added, and it
                // counts each close.
                tabs.ItemClosed += (s, e) => closed++;
                tabs.Add(new TitleData { Text = "客户资料" }, true);
                Ui.Pump(100);
                Assert.Equal(new[] { "首页", "订单", "客户资料" }, Texts(tabs));

                // Clicking the first tab's label adds a fourth entry, "首页".
                Ui.Click(Tab(tabs, "首页"), 12, 8);
                Assert.Equal(new[] { "首页", "订单", "客户资料", "首页" }, clicked);

                // The close button removed "首页", the tab just clicked, and not "客户资料", the last
                // one added; ItemClosed fired once.
                Ui.Click(tabs.Controls["pnlButtonsContainer"].Controls["btnClose"]);
                Assert.Equal(new[] { "订单", "客户资料" }, Texts(tabs));
                Assert.Equal(1, closed);
            }
        }

        [Fact]
        public void DraggingATabOntoAnotherMovesIt()
        {
            using (var form = Ui.Host())
            {
                var tabs = Tabs(form, new List<string>(), "首页", "订单", "客户资料");
                Ui.Click(Tab(tabs, "首页"), 12, 8);
                // The label's grandparent is the tab's box in the strip's coordinates, and the
                // offsets put each point inside a tab. Dropping "首页" on "客户资料" turns 首页, 订单, 客户资料
                // into 订单, 客户资料, 首页.
                Ui.Drag(tabs, Tab(tabs, "首页").Parent.Parent.Location + new System.Drawing.Size(30, 8),
                    Tab(tabs, "客户资料").Parent.Parent.Location + new System.Drawing.Size(50, 8));
                Assert.Equal(new[] { "订单", "客户资料", "首页" }, Texts(tabs));
            }
        }

        [Theory]
        [InlineData("cancel")]
        [InlineData("locked")]
        public void ATabStaysOpenWhenClosingIsRefused(string how)
        {
            using (var form = Ui.Host())
            {
                var tabs = Tabs(form, new List<string>());
                // The close is refused in two ways: by cancelling in ItemClosing, or by a tab that
                // cannot close (IsCanClose false) while ItemClosing lets it through.
                tabs.ItemClosing += (s, e) => e.Cancel = how == "cancel";
                tabs.Add(new TitleData { Text = "首页", IsCanClose = how != "locked" }, true);
                // With a single tab open, the close button targets it, and Items still holds it
                // afterwards in both cases.
                Ui.Click(tabs.Controls["pnlButtonsContainer"].Controls["btnClose"]);
                Assert.Equal(new[] { "首页" }, Texts(tabs));
            }
        }

        // A tab added to a shown header takes its share of the strip beside the others.
        [Fact]
        public void AHeaderTabAddedOnceShownTakesItsShare()
        {
            using (var form = Ui.Host())
            {
                var header = new TabHeaderControl { Dock = DockStyle.Top, Height = 30 };
                header.Items.Add(new TabHeaderData { Text = "今天" });
                header.Items.Add(new TabHeaderData { Text = "本周" });
                form.Controls.Add(header);
                Ui.Pump(200);
                // Add with false on a header that is already shown is the case being checked.
                header.Add(new TabHeaderData { Text = "本月" }, false);
                Ui.Pump(200);

                var bars = header.Bars.OrderBy(b => b.Left).ToList();
                Assert.Equal(3, bars.Count);
                // Each bar gets at least a third of the header's width less 5 pixels of slack; a
                // header 600 wide needs 195 or more.
                Assert.All(bars, b => Assert.True(b.Width >= header.Width / 3 - 5));
                // Bars sorted by Left must not overlap, so they stand side by side in order.
                Assert.True(bars[0].Right <= bars[1].Left && bars[1].Right <= bars[2].Left);
            }
        }

        [Fact]
        public void ClickingAHeaderSelectsItAndShowsItsPage()
        {
            using (var form = Ui.Host())
            {
                // The page starts hidden, so the visibility check shows that the click revealed
                // it.
                var page = new UserControl { Dock = DockStyle.Fill, Visible = false };
                form.Controls.Add(page);
                var header = new TabHeaderControl { Dock = DockStyle.Top, Height = 30 };
                header.Items.Add(new TabHeaderData { Text = "今天" });
                header.Items.Add(new TabHeaderData { Text = "本周", LinkCtrl = page });
                var clicked = new List<string>();
                header.ItemClick += (s, e) => clicked.Add(((TabHeaderBar)s).Text);
                form.Controls.Add(header);
                Ui.Pump(200);

                Ui.Click(Ui.Find<Label>(header, l => l.Text == "本周"));
                Assert.Equal(new[] { "本周" }, clicked);
                Assert.Equal("本周", header.CurBar.Text);
                // Status marks the current bar: true on the clicked one, false on the first.
                Assert.True(header.CurBar.Status);
                Assert.False(header.Bars[0].Status);
                Assert.True(page.Visible);
            }
        }
    }
}
