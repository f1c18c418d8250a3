/*
 * Checks that keys sent to a hosted form are reported as one code only when they arrive fast and
 * end with Enter. Scan builds a fresh form holding a text box and attaches a monitor that collects
 * every reported code. It then replays the keys through xdotool with the given gap between them
 * and runs the message loop before returning what was collected.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Default.Device;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // A scanner types fast and ends with Enter; a person types slowly.
    [Collection("WinForms")]
    public class ScanMonitorTests
    {
        static List<string> Scan(string keys, int delay)
        {
            using (var form = Ui.Host())
            {
                form.Controls.Add(new TextBox());
                var codes = new List<string>();
                var monitor = new ScanMonitor(form);
                monitor.AfterScan = (s, code) => codes.Add(code);
                // Joining the characters with spaces gives xdotool one key name per character, so
                // "ab12" at 5 ms becomes "key --delay 5 a b 1 2 Return".
                Ui.X("key --delay " + delay + " " + string.Join(" ", keys.ToCharArray()) + " Return");
                // The loop must run on after the keys so the monitor handles the last ones and
                // Return before codes is read.
                Ui.Pump(400);
                return codes;
            }
        }

        [Fact]
        public void AFastBurstEndingInEnterGivesOneScan()
        {
            Assert.Equal(new[] { "6901234567892" }, Scan("6901234567892", 5));
            Assert.Equal(new[] { "ab12" }, Scan("ab12", 5));
        }

        [Theory]
        [InlineData("12345", 250)]
        [InlineData("7", 5)]
        public void TypingOrACodeBelowTheMinimumLengthGivesNone(string keys, int delay)
        {
            Assert.Empty(Scan(keys, delay));
        }
    }
}
