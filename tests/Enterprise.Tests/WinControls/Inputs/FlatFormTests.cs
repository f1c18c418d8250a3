/*
 * Drives the borderless form bases through real dialogs: a mask dialog over a panel, a
 * content-dragged dialog, a title-bar window and a popup tied to a text box. Each modal test
 * registers a Ui.OnDialog handler before ShowDialog, because ShowDialog blocks until that handler
 * closes the form. Values are captured inside the handler, while the form is open, and asserted
 * after it returns.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // Borderless dialogs over a dimmed area, and popups that follow their field.
    [Collection("WinForms")]
    public class FlatFormTests
    {
        [Fact]
        public void AMaskDialogDimsTheAreaSitsInItsMiddleAndEscapeCancelsIt()
        {
            using (var form = Ui.Host())
            {
                // The 400×300 area at (50,50) is what the mask must cover exactly and what the
                // dialog centers in.
                var area = new Panel { Location = new Point(50, 50), Size = new Size(400, 300) };
                form.Controls.Add(area);
                Ui.Pump(100);
                Rectangle mask = Rectangle.Empty, dialog = Rectangle.Empty;
                Ui.OnDialog("FlatMaskBase", d =>
                {
                    // The mask's bounds are read while the dialog is open, because the mask form
                    // is gone once the dialog closes.
                    mask = Application.OpenForms.OfType<MaskForm>().Single().Bounds;
                    dialog = d.Bounds;
                    Ui.Key("Escape");
                });
                using (var box = new FlatMaskBase { Size = new Size(300, 200), IsShowCloseButton = true })
                {
                    Assert.Equal(DialogResult.Cancel, UIAssistor.ShowMaskDialog(area, box));
                }
                Assert.Equal(area.RectangleToScreen(area.ClientRectangle), mask);
                // Centered in the area, the 300×200 box sits (400-300)/2=50 and (300-200)/2=50 in
                // from the area's corner.
                Assert.Equal(new Point(100, 100), dialog.Location);
                // No MaskForm may outlive the dialog.
                Assert.Empty(Application.OpenForms.OfType<MaskForm>());
            }
        }

        [Fact]
        public void ADialogShowsItsContentDragsByItAndItsCloseLabelCancels()
        {
            using (Ui.Host())
            using (var box = new FlatDialogBase { Size = new Size(300, 200), StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) })
            {
                Point moved = Point.Empty;
                Ui.OnDialog("FlatDialogBase", d =>
                {
                    var content = d.Controls["contentPanel"];
                    Assert.True(content.Visible);
                    // Mono under Xvfb at times loses the first press in a dialog just shown; a
                    // user's first click into it goes first.
                    Ui.Click(content, 60, 60);
                    // Dragging the content by (30,20) moves the form from (100,100) to (130,120).
                    // The assertion after ShowDialog checks this.
                    Ui.Drag(content, new Point(100, 100), new Point(130, 120));
                    moved = d.Location;
                    Ui.Click(content.Controls["btnClose"]);
                });
                Assert.Equal(DialogResult.Cancel, box.ShowDialog());
                Assert.Equal(new Point(130, 120), moved);
            }
        }

        [Fact]
        public void AWindowWithATitleBarDragsByItAndItsOnlyButtonCloses()
        {
            using (Ui.Host())
            using (var window = new FlatDefaultBase { Size = new Size(400, 300), StartPosition = FormStartPosition.Manual, Location = new Point(50, 50), Text = "会员资料" })
            {
                // Set after construction, this leaves only the close button among the head panel's
                // buttons.
                window.IsOnlyShowCloseButton = true;
                string shown = null;
                Point moved = Point.Empty;
                Ui.OnDialog("FlatDefaultBase", d =>
                {
                    var buttons = d.Controls["baseHeadPanel"].Controls["buttonsPanel"].Controls["icc"];
                    // The names of the visible buttons are joined with commas, so any extra
                    // visible button would make the string differ from "btnClose".
                    shown = string.Join(",", buttons.Controls.Cast<Control>().Where(b => b.Visible).Select(b => b.Name));
                    // As in the dialog test, a first click lands before the drag, so a lost first
                    // press cannot swallow it.
                    Ui.Click(d.Controls["baseHeadPanel"], 60, 20);
                    // A (20,20) drag on the head panel moves the window from (50,50) to (70,70).
                    Ui.Drag(d.Controls["baseHeadPanel"], new Point(100, 20), new Point(120, 40));
                    moved = d.Location;
                    Ui.Click(buttons.Controls["btnClose"]);
                });
                Assert.Equal(DialogResult.Cancel, window.ShowDialog());
                Assert.Equal("btnClose", shown);
                Assert.Equal(new Point(70, 70), moved);
            }
        }

        [Fact]
        public void APopupSitsUnderItsFieldAndHidesWhenTheWindowIsActiveAgain()
        {
            using (var form = Ui.Host())
            using (var popup = new FlatPopupBase { IsHideWhenDeactivate = true, StartPosition = FormStartPosition.Manual })
            {
                var field = new TextBox { Location = new Point(100, 60), Width = 150 };
                form.Controls.Add(field);
                // The linked field decides where the popup goes. Width and height become its size
                // once InitDefaultFace applies this data.
                popup.FaceExtensionData = new FormFaceExtensionData { LinkControl = field, Width = 220, Height = 120 };
                popup.InitDefaultFace();
                int hidden = 0;
                popup.AfterHide = (s, e) => hidden++;
                Ui.Show(popup);
                Assert.Equal(new Size(220, 120), popup.Size);
                // The field's bottom-right corner on screen is the anchor. The popup's top and
                // right edges must each lie within 2 pixels of it.
                var corner = field.PointToScreen(new Point(field.Width, field.Height));
                Assert.InRange(popup.Top - corner.Y, -2, 2);
                Assert.InRange(popup.Right - corner.X, -2, 2);

                // Activating the host deactivates the popup. With IsHideWhenDeactivate it hides,
                // and AfterHide runs exactly once.
                Ui.Activate(form);
                Assert.False(popup.Visible);
                Assert.Equal(1, hidden);
            }
        }
    }
}
