/*
 * Builds a MenuContainer with two MenuBars of icons, listens to its IconClick event and switches
 * the shown bar with Refresh. Items are added before the container joins the form, and InitFace is
 * called after the form has pumped. The clicked icons are recorded by their text, so the final
 * list shows both the order of clicks and that each click was reported once.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Default.MenuBars;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // Icon bars in one container; the program switches bars by name and hears icon clicks.
    [Collection("WinForms")]
    public class MenuTests
    {
        [Fact]
        public void IconsOfEachBarReportOneClickAndBarsSwitchByName()
        {
            using (var form = Ui.Host())
            {
                var menu = new MenuContainer { Dock = DockStyle.Top, Height = 60 };
                var goods = new MenuBar { Name = "goods" };
                goods.Items.Add(new MenuIcon { Text = "新增", Width = 80 });
                goods.Items.Add(new MenuIcon { Text = "删除", Width = 80 });
                // The bar is named "Orders" with a capital, while Refresh below asks for "orders".
                // The switch is therefore expected to ignore case.
                var orders = new MenuBar { Name = "Orders" };
                orders.Items.Add(new MenuIcon { Text = "下单", Width = 80 });
                menu.Items.Add(goods);
                menu.Items.Add(orders);
                var clicked = new List<string>();
                // The sender of IconClick is the icon control itself, so its Text identifies which
                // icon was clicked.
                menu.IconClick += (s, e) => clicked.Add(((Control)s).Text);
                form.Controls.Add(menu);
                Ui.Pump(200);
                menu.InitFace();

                Ui.Click(Ui.Find<MenuIcon>(menu, i => i.Text == "删除"));
                menu.Refresh("orders");
                Ui.Pump(100);
                // Only the hiding of the first bar is checked here. The later click on an orders
                // icon shows that the second bar is the one in use.
                Assert.False(goods.Visible);
                Ui.Click(Ui.Find<MenuIcon>(menu, i => i.Text == "下单"));
                // Exactly one entry per click, in order: a duplicate or missed event would change
                // the list.
                Assert.Equal(new[] { "删除", "下单" }, clicked);
            }
        }
    }
}
