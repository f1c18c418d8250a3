/*
 * Tests KeyBoardIcon and its on-screen keyboard from the user's side. Icon places a TextBoxUC,
 * links the icon to it and clicks the icon to open the keyboard. Tap clicks the keyboard's keys by
 * the codes stored in their labels' Tag. The tests then check the box's text, the keyboard's
 * visibility and where focus went. Icon must be called after any other controls are added, because
 * it pumps messages and opens the keyboard.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.KeyBoard;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // A text box with a keyboard icon; the user opens the on-screen keyboard and taps keys.
    [Collection("WinForms")]
    public class KeyBoardTests
    {
        static KeyBoardIcon Icon(Form form, KeyBoarType type, TextBoxUC box, BeforeBoardKeyPress before = null)
        {
            // The box sits at x 300 to 500, and the icon goes just to its right at 510.
            box.Location = new Point(300, 20);
            box.Width = 200;
            // TabStop is false, so the icon itself is not a stop when tabbing between fields.
            var icon = new KeyBoardIcon { Location = new Point(510, 20), KeyBoardType = type, TabStop = false };
            icon.LinkControl = box;
            icon.BeforeKeyPress = before;
            form.Controls.Add(box);
            form.Controls.Add(icon);
            Ui.Pump(200);
            Ui.Click(icon);
            return icon;
        }

        /// <summary>
        /// Codes are separated by single spaces. Each names a key label by its Tag, and
        /// code.Equals(l.Tag) tolerates labels whose Tag is null.
        /// </summary>
        static void Tap(KeyBoardIcon icon, string codes)
        {
            foreach (var code in codes.Split(' '))
            {
                Ui.Click(Ui.Find<Label>(icon.PopupForm, l => code.Equals(l.Tag)));
            }
        }

        [Fact]
        public void TappedKeysTypeIntoTheBoxAndEnterClosesTheKeyboardAndMovesOn()
        {
            using (var form = Ui.Host())
            {
                var box = new TextBoxUC();
                var next = new TextBox { Location = new Point(20, 320) };
                form.Controls.Add(next);
                var icon = Icon(form, KeyBoarType.Numeric, box);
                Assert.True(icon.PopupForm.Visible);

                // The first delete on an empty box does nothing. "123" is then typed and the last
                // delete removes "3", leaving "12".
                Tap(icon, "delete 1 2 3 delete");
                Assert.Equal("12", box.Text);
                // Enter hides the keyboard and moves focus to the next field.
                Tap(icon, "enter");
                Assert.False(icon.PopupForm.Visible);
                Assert.True(next.Focused);

                // Back in the box, its text is selected again, so typing replaces it.
                Ui.Click(box);
                // Refocusing the box selects all of its text, so the typed "5" below replaces "12"
                // instead of appending to it.
                Assert.True(Ui.Until(() => box.TextBox.SelectedText == "12"));
                Ui.Type("5");
                Assert.Equal("5", box.Text);
            }
        }

        [Theory]
        [InlineData(KeyBoarType.Money, "1 5 100 10", "125")]
        [InlineData(KeyBoarType.Default, "a CAPSLOCK A", "aA")]
        [InlineData(KeyBoarType.Numeric, "7 clear", "")]
        public void EachKeyboardsOwnKeysWork(KeyBoarType type, string codes, string text)
        {
            using (var form = Ui.Host())
            {
                var box = new TextBoxUC();
                var icon = Icon(form, type, box);
                // The expected texts: the Money keys "1 5 100 10" give "125", after CAPSLOCK the
                // "A" key types a capital ("aA"), and clear empties the numeric box.
                Tap(icon, codes);
                Assert.Equal(text, box.Text);
            }
        }

        [Fact]
        public void LeavingTheBoxHidesTheKeyboard()
        {
            using (var form = Ui.Host())
            {
                var other = new TextBox { Location = new Point(20, 320) };
                form.Controls.Add(other);
                var box = new TextBoxUC();
                // The form moves on by itself once an amount of more than one figure is picked.
                box.TextBox.TextChanged += (s, e) => { if (box.Text.Length > 1) other.Focus(); };
                var icon = Icon(form, KeyBoarType.Money, box);
                // One figure does not trip the focus handler, so the box keeps focus and the
                // keyboard stays open.
                Tap(icon, "8");
                Ui.Click(other);
                Assert.True(Ui.Until(() => !icon.PopupForm.Visible, 1000));

                Ui.Click(icon);
                // This tap makes the text longer than one character, so the handler moves focus to
                // the other box, and the keyboard must hide as it would on a click.
                Tap(icon, "100");
                Assert.True(other.Focused);
                Assert.True(Ui.Until(() => !icon.PopupForm.Visible, 1000));
            }
        }

        // An icon linked to no box still opens its keyboard beside itself.
        [Fact]
        public void AnIconWithoutABoxOpensItsKeyboard()
        {
            using (var form = Ui.Host())
            {
                // No LinkControl is set, so only the icon itself positions the keyboard.
                var icon = new KeyBoardIcon { Location = new Point(510, 20), KeyBoardType = KeyBoarType.Numeric, TabStop = false };
                form.Controls.Add(icon);
                Ui.Pump(200);
                Ui.Click(icon);
                Assert.True(icon.PopupForm.Visible);
            }
        }

        [Fact]
        public void AKeyRefusedBeforeItIsPressedTypesNothing()
        {
            using (var form = Ui.Host())
            {
                var box = new TextBoxUC();
                // BeforeKeyPress returns true for code "5". The expected text shows that returning
                // true refuses the key, so "4 5 6" types "46".
                var icon = Icon(form, KeyBoarType.Numeric, box, (keyboard, key, code) => code == "5");
                Tap(icon, "4 5 6");
                Assert.Equal("46", box.Text);
            }
        }
    }
}
