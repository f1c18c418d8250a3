/*
 * Checks that WebFormContainer places itself from the work area in its config. Page builds a 400
 * by 300 work area at the given left and top, sets the dialog's url, action and data, and applies
 * the config through InitFace before any test shows the form. One test expects the exact bounds
 * and the other expects negative coordinates to centre the form.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.WebBrowserEx;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // The page dialog. Mono's WebBrowser has no engine behind it, so the page never loads
    // here; the form's own part, placing itself and polling for "dialog-close", is followed.
    [Collection("WinForms")]
    public class WebFormTests
    {
        static WebFormContainer Page(int left, int top)
        {
            var config = new WebFormConfig();
            config.WorkArea.Url = "file:///tmp/dialog.html";
            config.WorkArea.Width = 400;
            config.WorkArea.Height = 300;
            config.WorkArea.Left = left;
            config.WorkArea.Top = top;
            config.Dialog.Url = "goods/edit.html?id=7";
            config.Dialog.Action = "Edit";
            config.Dialog.Data["name"] = "苹果";
            var page = new WebFormContainer { Config = config };
            // InitFace applies the config; both tests call it before Show.
            page.InitFace();
            return page;
        }

        [Fact]
        public void ThePageWindowTakesItsPlaceAndWaitsForThePageToClose()
        {
            using (var page = Page(20, 30))
            {
                page.Show();
                // The form is still shown after 800 ms, because the page that could ask it to
                // close never loads.
                Ui.Pump(800);
                Assert.True(page.Visible);
                Assert.Equal(new Rectangle(20, 30, 400, 300), page.Bounds);
            }
        }

        [Fact]
        public void WithNoPlaceGivenItIsCentred()
        {
            // Left and top of -100 count as no place given.
            using (var page = Page(-100, -100))
            {
                page.Show();
                Ui.Pump(200);
                var screen = Screen.PrimaryScreen.WorkingArea;
                // The form is centred in the primary working area with integer halves: a 1024 by
                // 768 area would put it at (312, 234).
                Assert.Equal(new Point((screen.Width - 400) / 2, (screen.Height - 300) / 2), page.Location);
            }
        }
    }
}
