/*
 * Exercises the category strip through real clicks and code calls. Strip binds a twelve-row table,
 * lets the strip build and lay out one item per row, and records the text of every AfterSelect
 * sender, so selected counts how often the event fired. Tests then check which items are visible
 * after clicking, paging, picking in the popup and selecting in code.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Default.ScrollNavigate;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // A strip of categories bound to rows; the user clicks, pages and picks from the popup.
    [Collection("WinForms")]
    public class ScrollNavigatorTests
    {
        static DataTable Categories()
        {
            var table = new DataTable();
            table.Columns.Add("id");
            table.Columns.Add("name");
            // The rows get ids "0" to "11" as strings and names "分类0" to "分类11", so value "3" and
            // index 3 both name "分类3".
            for (int i = 0; i < 12; i++) table.Rows.Add(i.ToString(), "分类" + i);
            return table;
        }

        static ScrollNavigatorEx Strip(Form form, DisplayStyle style, List<string> selected)
        {
            var strip = new ScrollNavigatorEx { Dock = DockStyle.Top, DisplayStyle = style };
            strip.DataSource = Categories();
            strip.DisplayMember = "name";
            strip.ValueMember = "id";
            strip.AfterSelect = (s, e) => selected.Add(((Control)s).Text);
            form.Controls.Add(strip);
            // Pumping after Create lets the items exist and be placed before tests look them up by
            // text.
            strip.Create(true);
            Ui.Pump(200);
            return strip;
        }

        static Control Item(Control parent, string text)
        {
            // The search is depth-first and returns the first match, so in the popup it finds the
            // popup's own copy of an item.
            return Ui.Find<ScrollItemBase>(parent, i => i.Text == text);
        }

        [Fact]
        public void ClickingACategorySelectsItAndTheArrowPagesOn()
        {
            using (var form = Ui.Host())
            {
                var selected = new List<string>();
                var strip = Strip(form, DisplayStyle.Arrow, selected);
                // In a 600-pixel host the last category starts out of view in Arrow style.
                Assert.False(Item(strip, "分类11").Visible);

                Ui.Click(Item(strip, "分类2"));
                Assert.Equal(new[] { "分类2" }, selected);
                Assert.Equal("分类2", strip.GetCurrentItem().Text);

                // One press of the next arrow brings the last category into view and pushes the
                // first one out.
                Ui.Click(strip.Controls["btnNext"]);
                Assert.True(Item(strip, "分类11").Visible);
                Assert.False(Item(strip, "分类0").Visible);
            }
        }

        [Fact]
        public void PickingAHiddenCategoryInThePopupScrollsTheStripToIt()
        {
            using (var form = Ui.Host())
            {
                var selected = new List<string>();
                var strip = Strip(form, DisplayStyle.More, selected);
                strip.ChildProperties.Width = 500;
                // The button press only raises this event, and the handler opens the popup over
                // the same table, so the popup lists the same twelve categories.
                strip.AfterDropDownButtonClick = (s, e) => strip.ShowDoropDownForm(strip.DataSource);
                Ui.Click(strip.Controls["btnDropDown"]);
                // Single fails the test unless exactly one popup is open.
                var popup = Application.OpenForms.OfType<ScrollNavigatorChildForm>().Single();
                // The popup pages too, which brings "分类11" into view before it is clicked.
                Ui.Click(Ui.Find<Label>(popup, l => l.Name == "btnNext"));

                Ui.Click(Item(popup, "分类11"));
                Assert.False(popup.Visible);
                Assert.Equal(new[] { "分类11" }, selected);
                Assert.True(Item(strip, "分类11").Visible);
                // Picking only hides the popup, as the assertion above shows, so it is disposed
                // here.
                popup.Dispose();
            }
        }

        [Theory]
        [InlineData("index")]
        [InlineData("value")]
        public void SelectingInCodeRaisesAfterSelectOnlyWhenAsked(string by)
        {
            using (var form = Ui.Host())
            {
                var selected = new List<string>();
                var strip = Strip(form, DisplayStyle.Arrow, selected);
                if (by == "index")
                {
                    strip.SetCurrentItem(3);
                    // The call without true changes the current item without raising AfterSelect;
                    // only this call raises it, so selected ends as just "分类5" while the current
                    // item is "分类5".
                    strip.SetCurrentItem(5, true);
                }
                else
                {
                    strip.SetCurrentItem("3");
                    strip.SetCurrentItem("5", true);
                }
                Assert.Equal(new[] { "分类5" }, selected);
                Assert.Equal("分类5", strip.GetCurrentItem().Text);
            }
        }
    }
}
