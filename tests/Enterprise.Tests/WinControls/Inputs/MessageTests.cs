/*
 * Tests the flash message panel and the wait bar on a host form from Ui. A real message loop runs
 * between the steps, so the controls' own timers fire during a test. Each test builds its own
 * form. Flash adds a closable flash panel at (20, 20) and pumps once before handing it back.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Default.FlashPanel;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // A flash message after saving, and the busy bar over a panel while work runs.
    [Collection("WinForms")]
    public class MessageTests
    {
        static FlashMessagePanel Flash(Form form)
        {
            var flash = new FlashMessagePanel { Location = new Point(20, 20), IsShowClose = true };
            form.Controls.Add(flash);
            // Pumps so the new panel is laid out on the shown form before any check reads it.
            Ui.Pump(100);
            return flash;
        }

        [Fact]
        public void AMessageShowsThenHidesAfterItsTime()
        {
            using (var form = Ui.Host())
            {
                var flash = Flash(form);
                Assert.False(flash.Visible);
                flash.ShowMessage("保存成功", 600);
                // Visible is read only after the loop has run a moment.
                Ui.Pump(100);
                Assert.True(flash.Visible);
                // The message text sits on a label named lblMessage inside the panel's first child
                // control.
                Assert.Equal("保存成功", flash.Controls[0].Controls["lblMessage"].Text);
                // Shown for 600 ms, the panel must be hidden within the 2000 ms that Until allows.
                Assert.True(Ui.Until(() => !flash.Visible, 2000));
            }
        }

        [Theory]
        [InlineData("static")]
        [InlineData("click")]
        public void AStaticMessageStaysUntilClicked(string step)
        {
            using (var form = Ui.Host())
            {
                var flash = Flash(form);
                flash.IsDynamicShow = false;
                flash.ShowMessage("库存不足", 200);
                // With IsDynamicShow off, the 200 ms time has passed after 400 ms of pumping. The
                // static case still expects the panel visible, while the click case expects the
                // click to hide it.
                Ui.Pump(400);
                if (step == "click") Ui.Click(flash);
                Assert.Equal(step == "static", flash.Visible);
            }
        }

        [Fact]
        public void TheBusyBarShowsCentredOnceOverThePanelGoesAfterHideAndComesBack()
        {
            using (var form = Ui.Host())
            {
                var panel = new Panel { Location = new Point(20, 100), Size = new Size(500, 250) };
                form.Controls.Add(panel);
                WaitBar.Show("正在保存", 300, 20, panel, Color.LightYellow);
                // Single also fails if Show added more than one bar to the panel.
                var bar = panel.Controls.OfType<WaitBar>().Single();
                // The bar is centred horizontally. For example, a 300 wide bar on this 500 wide
                // panel gives Left = (500 - 300) / 2 = 100.
                Assert.Equal((panel.Width - bar.Width) / 2, bar.Left);
                // A second Show on the same panel keeps the existing bar, and a null message falls
                // back to the fixed default text.
                WaitBar.Show(null, 300, 20, panel, Color.LightYellow);
                Assert.Same(bar, panel.Controls.OfType<WaitBar>().Single());
                Assert.Equal("请稍侯, 系统正在处理..........", bar.Text);

                WaitBar.Hide(panel);
                // Hide does not clear the panel at once, so the test waits up to 2000 ms for it to
                // empty and then expects the bar disposed.
                Assert.True(Ui.Until(() => panel.Controls.Count == 0, 2000));
                Assert.True(bar.IsDisposed);
                WaitBar.Show("正在保存", 300, 20, panel, Color.LightYellow);
                // After a fresh Show, the panel must stay non-empty for the whole 1000 ms, and the
                // panel carries the wait cursor.
                Assert.False(Ui.Until(() => panel.Controls.Count == 0, 1000));
                Assert.Equal(Cursors.WaitCursor, panel.Cursor);
            }
        }
    }
}
