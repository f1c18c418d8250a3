/*
 * Tests layout controls by placing each on a host form, pumping the message loop, and then either
 * driving the mouse through Ui or checking pixels. Ui.Draw (DrawToBitmap) reads a control's own
 * painting. CopyFromScreen reads what is on screen after a property change has been painted. All
 * points are client coordinates of the control under test.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.SplitArrow;
using Microsoft.WinControls.Default.Toolbar;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // Panels, separators and toolbars a form is laid out with.
    [Collection("WinForms")]
    public class PanelTests
    {
        [Fact]
        public void TheSplitterArrowFoldsAndUnfoldsTheSidePanel()
        {
            using (var form = Ui.Host())
            {
                var side = new Panel { Dock = DockStyle.Left, Width = 120 };
                var split = new SplitEx { Dock = DockStyle.Left, Width = 6, LinkControl = side };
                // Both are docked left. WinForms docks the later-added control first, so the side
                // panel takes the form's left edge and the splitter sits to its right.
                form.Controls.Add(split);
                form.Controls.Add(side);
                Ui.Pump(100);
                // The arrow's band is derived from the splitter height. For a height of 400, this
                // gives (400 - 35) / 2 - 35 + 17 = 182 - 35 + 17 = 164.
                int band = (split.Height - 35) / 2 - 35 + 17;
                // x = 3 is the middle of the 6 wide splitter. The repeated click below is shifted
                // one pixel by Ui.Click, so Mono does not take it for a double click.
                Ui.Click(split, 3, band);
                Assert.True(Ui.Until(() => !side.Visible, 1000));
                Ui.Click(split, 3, band);
                Assert.True(Ui.Until(() => side.Visible, 1000));
            }
        }

        [Fact]
        public void ATitlePanelDragsItsFormAndItsCornerClosesIt()
        {
            using (var form = Ui.Host())
            {
                var title = new TitlePanel { Dock = DockStyle.Bottom, Height = 40 };
                form.Controls.Add(title);
                Ui.Pump(100);
                // The drag moves the mouse by (30, 10), and the form started at the origin, so it
                // must end at (30, 10).
                Ui.Drag(title, new Point(50, 20), new Point(80, 30));
                Assert.Equal(new Point(30, 10), form.Location);
                // A click 5 pixels in from the top-right corner closes the form; being disposed or
                // hidden both count.
                Ui.Click(title, title.Width - 5, 5);
                Assert.True(form.IsDisposed || !form.Visible);
            }
        }

        [Theory]
        [InlineData("PanelEx")]
        [InlineData("SplitArrow")]
        [InlineData("ToolbarEx")]
        public void EachDrawsItsEdgeInItsColour(string kind)
        {
            using (var form = Ui.Host())
            {
                Control control;
                // Each case gives its edge a red colour on a non-red background, and edge names a
                // client point expected to be painted red.
                Point edge;
                if (kind == "PanelEx")
                {
                    control = new PanelEx { Location = new Point(200, 20), Size = new Size(150, 80), CustomBoderStyle = CustomBorderStyle.Radius, BorderColor = Color.Red, BackColor = Color.White, LeftBorderIndent = 10, RightBorderIndent = 10 };
                    // x = 139 is one pixel left of 150 - 10 = 140, where the 10 pixel right indent
                    // begins.
                    edge = new Point(139, 40);
                }
                else if (kind == "SplitArrow")
                {
                    control = new SplitArrow { Size = new Size(40, 150), ArrowColor = Color.Red, BackColor = Color.White };
                    edge = new Point(37, 64);
                }
                else
                {
                    var toolbar = new ToolbarEx { IsDrawBottomLine = true, BottomBorderColor = Color.Red };
                    toolbar.Items.Add("新增");
                    control = toolbar;
                    edge = new Point(20, 23);
                }
                form.Controls.Add(control);
                Ui.Pump(100);
                var image = Ui.Draw(control);
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(edge.X, edge.Y).ToArgb());
                // A point 15 pixels further left, on row 10, must not be red, so a control filled
                // red throughout fails.
                Assert.NotEqual(Color.Red.ToArgb(), image.GetPixel(edge.X - 15, 10).ToArgb());
                var arrow = control as SplitArrow;
                // Only SplitArrow goes on to check hiding its arrow.
                if (arrow == null) return;
                arrow.ArrowVisible = false;
                Ui.Pump(100);
                using (var screen = new Bitmap(1, 1))
                using (var g = Graphics.FromImage(screen))
                {
                    // The on-screen pixel is read after the repaint and must show the white
                    // background where the arrow was.
                    g.CopyFromScreen(control.PointToScreen(edge), Point.Empty, screen.Size);
                    Assert.Equal(Color.White.ToArgb(), screen.GetPixel(0, 0).ToArgb());
                }
            }
        }

        [Theory]
        [InlineData(SplitLineDirection.Horizontal)]
        [InlineData(SplitLineDirection.Vertical)]
        public void ASeparatorKeepsToAThinLine(SplitLineDirection direction)
        {
            using (var form = Ui.Host())
            {
                var line = new LineSpeator { Direction = direction, Size = new Size(300, 300) };
                form.Controls.Add(line);
                Ui.Pump(100);
                // Whatever size is set, the thin side is kept at 2 and the long side keeps its
                // 300.
                Assert.Equal(2, direction == SplitLineDirection.Horizontal ? line.Height : line.Width);
                Assert.Equal(300, direction == SplitLineDirection.Horizontal ? line.Width : line.Height);
            }
        }

        [Fact]
        public void ASeparatorWithItsShadowAboveShowsBothItsLines()
        {
            using (var form = Ui.Host())
            {
                var line = new LineSpeator { Width = 300, ShadowType = SplitShadowType.Shadow_Line, ShadowWidth = 3, ShadowColor = Color.Black, LineColorB = Color.Red };
                form.Controls.Add(line);
                Ui.Pump(100);
                // Refresh paints at once, so the screen copy below sees the current drawing.
                line.Refresh();
                using (var screen = new Bitmap(1, 1))
                using (var g = Graphics.FromImage(screen))
                {
                    // Below the 3 pixel black shadow, row 4 at x = 100 is expected to show
                    // LineColorB in red.
                    g.CopyFromScreen(line.PointToScreen(new Point(100, 4)), Point.Empty, screen.Size);
                    Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(0, 0).ToArgb());
                }
            }
        }
    }
}
