using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.KeyBoard;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // W20: a text box with a keyboard icon; the user opens the on-screen keyboard and taps keys.
    [Collection("WinForms")]
    public class KeyBoardTests
    {
        static KeyBoardIcon Icon(Form form, KeyBoarType type, TextBoxUC box, BeforeBoardKeyPress before = null)
        {
            box.Location = new Point(300, 20);
            box.Width = 200;
            var icon = new KeyBoardIcon { Location = new Point(510, 20), KeyBoardType = type, TabStop = false };
            icon.LinkControl = box;
            icon.BeforeKeyPress = before;
            form.Controls.Add(box);
            form.Controls.Add(icon);
            Ui.Pump(200);
            Ui.Click(icon);
            return icon;
        }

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

                Tap(icon, "1 2 3 delete");
                Assert.Equal("12", box.Text);
                Tap(icon, "enter");
                Assert.False(icon.PopupForm.Visible);
                Assert.True(next.Focused);
            }
        }

        [Theory]
        [InlineData(KeyBoarType.Money, "2 0 50", "70")]
        [InlineData(KeyBoarType.Default, "a CAPSLOCK A", "aA")]
        [InlineData(KeyBoarType.Numeric, "7 clear", "")]
        public void EachKeyboardsOwnKeysWork(KeyBoarType type, string codes, string text)
        {
            using (var form = Ui.Host())
            {
                var box = new TextBoxUC();
                var icon = Icon(form, type, box);
                Tap(icon, codes);
                Assert.Equal(text, box.Text);
            }
        }

        [Fact]
        public void ClickingIntoAnotherFieldHidesTheKeyboard()
        {
            using (var form = Ui.Host())
            {
                var other = new TextBox { Location = new Point(20, 320) };
                form.Controls.Add(other);
                var icon = Icon(form, KeyBoarType.Numeric, new TextBoxUC());
                Tap(icon, "8");
                Ui.Click(other);
                Assert.True(Ui.Until(() => !icon.PopupForm.Visible, 1000));
            }
        }

        [Fact]
        public void AKeyRefusedBeforeItIsPressedTypesNothing()
        {
            using (var form = Ui.Host())
            {
                var box = new TextBoxUC();
                var icon = Icon(form, KeyBoarType.Numeric, box, (keyboard, key, code) => code == "5");
                Tap(icon, "4 5 6");
                Assert.Equal("46", box.Text);
            }
        }
    }
}
