using System.Windows.Forms;
using Microsoft.WinControls.Default.Ime;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // Switching the input method. Mono lists one input language (no IME), so the switch is
    // followed through to the language it applies and to the message when no Chinese one exists.
    [Collection("WinForms")]
    public class ImeTests
    {
        [Fact]
        public void SwitchingAppliesTheNextInstalledLanguageAfterTheDelay()
        {
            using (Ui.Host())
            {
                var ime = new ImeManager { DelayTime = 200 };
                ime.SwitchToNext(false);
                Assert.True(Ui.Until(() => ReferenceEquals(InputLanguage.CurrentInputLanguage, InputLanguage.InstalledInputLanguages[0])));
            }
        }

        [Fact]
        public void WithNoChineseInputMethodTheUserIsTold()
        {
            using (Ui.Host())
            {
                var told = false;
                Ui.OnDialog("MessageBoxForm", box => { told = true; Ui.Press(box, "OK"); });
                new ImeManager().SwitchToNext(true);
                Assert.True(told);
            }
        }
    }
}
