/*
 * Tests buttons and labels by hosting each on a form from the input helpers and clicking, pressing
 * keys on, or dragging it. The button test checks the count tip placed next to the button and the
 * order of its mouse-down and click events. The label theory builds one of four controls and
 * checks that a click reaches that control's own handler. The drop-down icon tests check its
 * events, where its popup opens, and its system combo style. The title label test drags a form and
 * closes it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DropDownIcon;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // Buttons and labels a user clicks, presses Enter on, or drags.
    [Collection("WinForms")]
    public class ButtonLabelTests
    {
        [Fact]
        public void AButtonShowsItsCountAndAnswersClicksAndEnter()
        {
            using (var form = Ui.Host())
            {
                // With IsShowTip and a count of 3, a LabelCircle showing "3" is added to the form
                // beside the button, not inside it.
                var button = new ButtonEx { Location = new Point(40, 40), Size = new Size(100, 36), Text = "结账", IsShowTip = true };
                button.Tip.Count = 3;
                var heard = new List<string>();
                button.Click += (s, e) => heard.Add("click");
                button.MouseDown += (s, e) => heard.Add("down");
                form.Controls.Add(button);
                button.InitFace();
                Ui.Pump(200);
                var tip = form.Controls.OfType<LabelCircle>().Single();
                Assert.Equal("3", tip.Text);
                Assert.True(tip.Visible);

                Ui.Click(button);
                // One click raises MouseDown before Click.
                Assert.Equal(new[] { "down", "click" }, heard);
                heard.Clear();
                // Pressing Enter is expected to raise at least the button's MouseDown.
                Ui.Key("Return");
                Assert.Contains("down", heard);
            }
        }

        [Theory]
        [InlineData("LabelUC")]
        [InlineData("LabelCircle")]
        [InlineData("CollapseLabel")]
        [InlineData("DropDownIconEx")]
        public void ClickingALabelRaisesItsOwnEvent(string kind)
        {
            using (var form = Ui.Host())
            {
                object heard = null;
                Control label = null;
                // Each case wires its control's own event to record the sender, so the assertion
                // shows which object the event was raised with.
                switch (kind)
                {
                    case "LabelUC":
                        var uc = new LabelUC { Text = "会员" };
                        uc.CustomClick = (s, e) => heard = s;
                        label = uc;
                        break;
                    case "LabelCircle":
                        var circle = new LabelCircle { Text = "9" };
                        circle.CustomMouseDown = (s, e) => heard = s;
                        label = circle;
                        break;
                    case "CollapseLabel":
                        var collapse = new CollapseLabel { Text = "更多", CollapseIcon = CollapseIconType.CharArrow, ParentObject = "block" };
                        // Records the sender only when the click left the label collapsed; the
                        // sender is expected to be the ParentObject string, not the label.
                        collapse.AfterStatusChanged = (s, e) => heard = collapse.IsCollapsed ? s : null;
                        label = collapse;
                        break;
                    case "DropDownIconEx":
                        var icon = new DropDownIconEx();
                        icon.CustomClick = (s, e) => heard = s;
                        label = icon;
                        break;
                }
                label.Location = new Point(40, 40);
                label.Size = new Size(80, 26);
                form.Controls.Add(label);
                Ui.Pump(100);
                Ui.Click(label);
                Assert.Equal(kind == "CollapseLabel" ? (object)"block" : label, heard);
            }
        }

        [Fact]
        public void ADropDownIconRaisesItsMouseDownAndOneClick()
        {
            using (var form = Ui.Host())
            {
                var icon = new DropDownIconEx { Location = new Point(200, 40), Size = new Size(30, 30) };
                int downs = 0, clicks = 0;
                icon.MouseDown += (s, e) => downs++;
                icon.Click += (s, e) => clicks++;
                form.Controls.Add(icon);
                Ui.Pump(100);
                Ui.Click(icon);
                // A single click raises exactly one MouseDown and one Click.
                Assert.Equal(1, downs);
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void TheDropDownIconOpensItsPopupUnderItself()
        {
            using (var form = Ui.Host())
            {
                var icon = new DropDownIconEx { Location = new Point(200, 40), Size = new Size(30, 30) };
                using (var popup = new FlatPopupBase { Size = new Size(200, 100) })
                {
                    icon.PopupForm = popup;
                    form.Controls.Add(icon);
                    Ui.Pump(100);
                    Ui.Click(icon);
                    Assert.True(popup.Visible);
                    // The point under the icon's bottom-left corner, in screen coordinates; the
                    // popup's top must be at or below it, and its right edge must line up with the
                    // icon's right edge.
                    var under = icon.PointToScreen(new Point(0, icon.Height));
                    Assert.True(popup.Top >= under.Y && popup.Right == under.X + icon.Width);
                }
            }
        }

        [Fact]
        public void ASystemStyleIconIsAComboThatTakesTheFocus()
        {
            using (var form = Ui.Host())
            {
                // The system style puts a ComboBox inside the icon, and SetFocus is expected to
                // move the focus to it within a second.
                var icon = new DropDownIconEx { Location = new Point(200, 40), ButtonStyle = SelectButtonStyle.System };
                form.Controls.Add(icon);
                Ui.Pump(100);
                var combo = icon.Controls.OfType<ComboBox>().Single();
                Assert.True(combo.Visible);
                icon.SetFocus();
                Assert.True(Ui.Until(() => combo.Focused, 1000));
            }
        }

        [Fact]
        public void DraggingATitleLabelMovesItsFormAndItsCloseImageClosesIt()
        {
            using (var form = Ui.Host())
            {
                var title = new TitleLabel { Location = new Point(0, 150), Size = new Size(300, 30), Text = "标题" };
                form.Controls.Add(title);
                Ui.Pump(100);
                // A drag of 40 pixels right and 20 down is expected to leave the form at (40, 20).
                Ui.Drag(title, new Point(50, 10), new Point(90, 30));
                Assert.Equal(new Point(40, 20), form.Location);

                // A click 6 pixels in from the top-right corner, on the close image, is expected
                // to dispose the form within a second.
                Ui.Click(title, title.Width - 6, 6);
                Assert.True(Ui.Until(() => form.IsDisposed, 1000));
            }
        }
    }
}
