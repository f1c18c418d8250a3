/*
 * Checks TextBoxUC through real typing, focus moves and clicks, and the formatting applied when
 * Text is set in code. In numeric mode it rejects letters and values out of range, keeps partial
 * values while they are typed, and formats on Enter and on assignment. A plain box with a clear
 * button empties on a click near its right edge.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // Rounded text boxes a user types into, as a form lays them out.
    [Collection("WinForms")]
    public class TextBoxTests
    {
        [Fact]
        public void ANumericBoxTakesDigitsInRangeAndEnterMovesOnFormatted()
        {
            using (var form = Ui.Host())
            {
                // With Maximum 100, typing "1a23" leaves "12": the letter is refused, and 3 is
                // refused because 123 would exceed 100.
                var price = new TextBoxUC { Location = new Point(20, 20), Width = 200, IsOnlyInputNumeric = true, DecimalPlaces = 2, Maximum = 100, Tail = "元" };
                price.TextBox.InputPrompt = "单价";
                var name = new TextBoxUC { Location = new Point(20, 70), Width = 200, IsShowClearButton = true };
                form.Controls.Add(price);
                form.Controls.Add(name);
                Ui.Pump(200);
                var prompt = Ui.Find<Label>(price, l => l.Text == "单价");
                Assert.True(prompt.Visible);

                Ui.Click(price.TextBox);
                price.TextBox.HideInputCursor();
                Ui.X("type --delay 40 1a23");
                Assert.Equal("12", price.Text);
                // Enter moves focus to the next box and formats 12 with two decimals as "12.00";
                // the prompt hides and the tail label shows.
                Ui.Key("Return");
                Ui.Pump(200);
                Assert.True(name.TextBox.Focused);
                Assert.Equal("12.00", price.Text);
                Assert.False(prompt.Visible);
                Assert.True(price.Controls["lblTail"].Visible);

                Ui.Type("apple");
                Assert.Equal("apple", name.Text);
                // A click 10 pixels from the right edge hits the clear button, which empties the
                // text.
                Ui.Click(name, name.Width - 10, name.Height / 2);
                Assert.Equal("", name.Text);
            }
        }

        // A value is typed a digit at a time: a zero before the point, or a first digit below the
        // minimum, stays.
        [Theory]
        [InlineData(2, 0, "0.5")]
        [InlineData(0, 10, "15")]
        public void ANumericBoxTakesAValueTypedADigitAtATime(int decimals, int minimum, string typed)
        {
            using (var form = Ui.Host())
            {
                var box = new TextBoxUC { Location = new Point(20, 20), Width = 200, IsOnlyInputNumeric = true, DecimalPlaces = decimals, Minimum = minimum, Maximum = 100 };
                form.Controls.Add(box);
                Ui.Pump(200);
                Ui.Click(box.TextBox);
                Ui.X("type --delay 40 " + typed);
                // Partial values such as "0", "0." or "1" below a minimum of 10 must be kept while
                // typing, or the full value could never be entered.
                Assert.Equal(typed, box.TextBox.Text);
            }
        }

        [Theory]
        [InlineData("3.5", 2, false, false, "3.50")]
        [InlineData("3.5", 2, true, false, "3.5")]
        [InlineData("", 0, false, false, "")]
        [InlineData("", 0, false, true, "0")]
        public void NumericTextIsFormattedWhenSet(string text, int decimals, bool trimZeros, bool showZero, string shown)
        {
            using (var form = Ui.Host())
            {
                var box = new TextBoxUC { IsOnlyInputNumeric = true, DecimalPlaces = decimals, IsTrimTailZero = trimZeros, IsShowZero = showZero };
                form.Controls.Add(box);
                box.Text = text;
                Assert.Equal(shown, box.TextBox.Text);
            }
        }
    }
}
