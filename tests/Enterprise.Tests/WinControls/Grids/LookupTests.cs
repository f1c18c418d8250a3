/*
 * Tests the drop-down lookup, the two styled combo boxes and the date picker by hosting each on a
 * form and driving it as a user would. NewLookup builds a lookup whose search handler logs each
 * text it is asked for and fills the dialog with the matching rows of Goods. Its select handler
 * then writes the chosen row's name and id back into the lookup. Type focuses the lookup's text
 * box, sets its text, and waits until a search has been logged. The tests then read the popup
 * form, its grid and its prompt panel to see what the search produced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.SelectControl;
using Xunit;

namespace Enterprise.Tests.WinControls.Grids
{
    // The drop-down lookup with its search, the styled combo boxes and the date picker.
    [Collection("WinForms")]
    public class LookupTests
    {
        /// <summary>
        /// Search is by substring on Id or Name: "A" matches the first two rows through their ids,
        /// and "Z" matches none.
        /// </summary>
        static readonly List<Row> Goods = new List<Row>
        {
            new Row { Id = "A1", Name = "苹果" }, new Row { Id = "A2", Name = "香蕉" }, new Row { Id = "B1", Name = "菠萝" }
        };

        /// <summary>
        /// The searches list is shared with the caller, and each search appends its text to it, so
        /// a test can check how many searches ran and with what text.
        /// </summary>
        static WinSelect NewLookup(List<string> searches)
        {
            var lookup = new WinSelect { Location = new Point(20, 20), Size = new Size(200, 30), ReadOnly = false, NoFoundPrompt = "没有找到" };
            // The dialog is cast to FrmDropDownListOne and handed the filtered list, kept in Goods
            // order; an empty match still reaches ShowData as an empty list.
            lookup.SearchHandler = (control, dialog, text) =>
            {
                searches.Add(text);
                ((FrmDropDownListOne)dialog).ShowData(Goods.Where(g => g.Id.Contains(text) || g.Name.Contains(text)).ToList());
            };
            // Anything that is not a Row leaves the lookup unchanged; for a Row, the tests expect
            // Name to become the lookup's Text and Id its Value.
            lookup.AfterSelect = (sender, data) =>
            {
                var good = data as Row;
                if (good != null) sender.SetData("dialog", good.Name, good.Id, null, true);
            };
            return lookup;
        }

        static void Type(WinSelect lookup, string text, List<string> searches)
        {
            lookup.TextBox.Focus();
            Ui.Pump(100);
            lookup.TextBox.Text = text;
            // Waits at most five seconds for the first logged search, then runs the messages once
            // more so the popup has time to show.
            Ui.Pump(5000, () => searches.Count > 0);
            Ui.Pump();
        }

        [Fact]
        public void Lookup_search_fills_the_drop_down_and_the_chosen_row_becomes_text_and_value()
        {
            var searches = new List<string>();
            var lookup = NewLookup(searches);
            using (Ui.Show(lookup))
            {
                Type(lookup, "A", searches);
                var list = (FrmDropDownListOne)lookup.PopupForm;
                Assert.Equal(new[] { "A" }, searches);
                Assert.True(list.Visible);
                var grid = Ui.All<DataGridView>(list).First();
                // Each grid row is bound to a Row, so its names show the search result in Goods
                // order.
                Assert.Equal(new[] { "苹果", "香蕉" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Row)r.DataBoundItem).Name));

                // Down moves from the first row to the second, so Return picks the A2 row, and its
                // name and id are checked below.
                list.ProcessKey(Keys.Down);
                list.ProcessKey(Keys.Return);
                Ui.Pump(300);

                Assert.False(list.Visible);
                Assert.Equal("香蕉", lookup.Text);
                Assert.Equal("A2", lookup.Value);
                // Still one entry, so the text written back on selection does not start a second
                // search.
                Assert.Equal(new[] { "A" }, searches);
            }
        }

        [Fact]
        public void Lookup_search_that_finds_nothing_shows_the_not_found_prompt()
        {
            var searches = new List<string>();
            var lookup = NewLookup(searches);
            using (Ui.Show(lookup))
            {
                Type(lookup, "Z", searches);
                var list = (FrmDropDownListOne)lookup.PopupForm;
                var grid = Ui.All<DataGridView>(list).First();

                // No row matched, so the grid is empty, and the prompt panel shows the lookup's
                // NoFoundPrompt text.
                Assert.Equal(0, grid.Rows.Count);
                Assert.True(Ui.Find(list, "pnlNoFoundPrompt").Visible);
                Assert.Equal("没有找到", Ui.Find(list, "lblNoFoundPrompt").Text);

                // Return with nothing listed keeps the typed text and leaves Value null.
                list.ProcessKey(Keys.Return);
                Assert.Equal("Z", lookup.Text);
                Assert.Null(lookup.Value);
            }
        }

        /// <summary>
        /// A Form subclass of its own, so the dialog hook below can pick out this form by the name
        /// Chooser.
        /// </summary>
        class Chooser : Form { }

        [Fact]
        public void Lookup_selection_form_shown_by_hand_opens_again_from_its_button()
        {
            // Static search mode with no search handler; the selection form is assigned by hand
            // instead.
            var lookup = new WinSelect { Location = new Point(20, 20), Size = new Size(200, 30), SearchMode = SearchDialogPresentMode.Static };
            using (var chooser = new Chooser { Size = new Size(200, 100) })
            using (Ui.Show(lookup))
            {
                lookup.SelectForm = chooser;
                // Closes the chooser as soon as it appears, so the form opened by ShowPopupForm is
                // expected to be gone right after the call.
                Inputs.Ui.OnDialog("Chooser", f => f.Close());
                lookup.ShowPopupForm();
                Assert.False(chooser.Visible);

                // The lookup's button is expected to show the same form again, and this time it
                // stays open.
                Inputs.Ui.Click(lookup.button);
                Ui.Pump();
                Assert.True(chooser.Visible);
            }
        }

        [Fact]
        public void Combo_boxes_show_their_options_and_the_chosen_one()
        {
            // Named numbers the ids from 1, so the options get ids "1", "2" and "3" before the
            // third is replaced by "-999999".
            var options = Row.Named("现金", "微信", "其他");
            options[2].Id = "-999999";
            var combo = new ComboBoxEx { Location = new Point(10, 10), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Id", DataSource = options };
            var styled = new ComboBoxUC { Location = new Point(10, 60), Width = 220, Height = 33 };
            styled.comboBox.Items.Clear();
            styled.comboBox.DisplayMember = "Name";
            styled.comboBox.ValueMember = "Id";
            styled.comboBox.DataSource = options.ToList();
            var panel = new Panel { Dock = DockStyle.Fill };
            panel.Controls.Add(combo);
            panel.Controls.Add(styled);
            using (Ui.Show(panel))
            {
                // Value "2" selects the second option, while index 2 selects the third option of
                // the styled box.
                combo.SelectedValue = "2";
                styled.comboBox.SelectedIndex = 2;
                // Opens and closes the list once so the chosen item has been drawn before it is
                // read.
                combo.DroppedDown = true;
                Ui.Pump();
                combo.DroppedDown = false;

                Assert.Equal("微信", combo.Text);
                Assert.Equal("2", combo.GetOptionSummary(combo.SelectedItem).Value);
                Assert.Equal("其他", styled.comboBox.Text);
                // The styled box's inner combo sits in a parent 8 pixels narrower than the
                // control: 220 wide gives 212.
                Assert.Equal(styled.Width - 8, styled.comboBox.Parent.Width);
            }
        }

        [Fact]
        public void Date_picker_shows_an_afternoon_time_on_a_24_hour_clock()
        {
            // 14:05 is expected as "14:05:00", so the default format uses a 24-hour clock with
            // seconds.
            var picker = new DateTimePickerEx { Location = new Point(10, 10), Size = new Size(220, 33), ReadOnly = true, Value = new DateTime(2024, 3, 15, 14, 5, 0) };
            using (Ui.Show(picker, 600, 500))
            {
                // InitFace runs before the inner text box is read; Single also checks that the
                // picker holds exactly one text box.
                picker.InitFace();
                Assert.Equal("2024-03-15 14:05:00", Ui.All<TextBox>(picker).Single().Text);
            }
        }

        [Fact]
        public void Date_picker_takes_the_day_clicked_in_its_calendar()
        {
            var picker = new DateTimePickerEx { Location = new Point(10, 10), Size = new Size(220, 33), ReadOnly = true, Format = "yyyy-MM-dd", Value = new DateTime(2024, 3, 15) };
            var changes = new List<DateTime>();
            picker.ValueChanged = (s, e) => changes.Add(picker.Value);
            using (Ui.Show(picker, 600, 500))
            {
                picker.InitFace();
                // The calendar icon is found as the picker's only child docked right; Single
                // throws if there is not exactly one.
                var icon = picker.Controls.Cast<Control>().Single(c => c.Dock == DockStyle.Right);
                Ui.MouseDown(icon);
                Ui.Pump(300);
                // The calendar opens as a separate form, found among the open forms by the picker
                // it belongs to.
                var calendar = Application.OpenForms.OfType<CalendarEx>().Single(c => c.DateTimePickerEx == picker);
                Assert.True(calendar.Visible);
                // Exactly one day label whose name starts with "c" carries the Tag "1", and it
                // shows 15, the picker's current day.
                Assert.Equal("15", Ui.All<Label>(calendar).Single(l => "1".Equals(l.Tag) && l.Name.StartsWith("c")).Text);

                // Clicking cell c35 is expected to choose the 14th: the value, the one change
                // event and the text all follow, and the calendar closes.
                Ui.Click(Ui.Find(calendar, "c35"));
                Ui.Pump();

                Assert.Equal(new DateTime(2024, 3, 14), picker.Value);
                Assert.Equal(new[] { new DateTime(2024, 3, 14) }, changes);
                Assert.Equal("2024-03-14", Ui.All<TextBox>(picker).Single().Text);
                Assert.False(calendar.Visible);
                // The calendar is a form of its own, outside the host form that the using block
                // disposes, so it is disposed here.
                calendar.Dispose();
            }
        }
    }
}
