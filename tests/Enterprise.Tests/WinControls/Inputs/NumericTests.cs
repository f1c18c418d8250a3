/*
 * Checks NumericUpDownUC's click ends, its typed entry and its 0 to 5 bounds. Spinner builds the
 * control and records every AfterValueChanged as "previous>new". Clicks near the right edge (x =
 * Width-5 = 155) step up, and clicks at x = 5 step down. The theory checks that a step past either
 * bound changes neither the value nor the record.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.Numeric;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // A quantity spinner; the user clicks its minus and plus ends or types a number.
    [Collection("WinForms")]
    public class NumericTests
    {
        static NumericUpDownUC Spinner(Form form, decimal value, List<string> changes)
        {
            var spinner = new NumericUpDownUC { Location = new Point(20, 20), Width = 160, Minimum = 0, Maximum = 5 };
            // The value is set before the handler is attached, so the starting value never appears
            // in the change list.
            spinner.Value = value;
            spinner.AfterValueChanged = (s, e) => changes.Add(spinner.PreviousValue + ">" + spinner.Value);
            form.Controls.Add(spinner);
            Ui.Pump(200);
            return spinner;
        }

        [Fact]
        public void PlusAndMinusStepTheValueAndATypedNumberMovesOnWithEnter()
        {
            using (var form = Ui.Host())
            {
                var changes = new List<string>();
                var spinner = Spinner(form, 0, changes);
                var next = new TextBox { Location = new Point(20, 80) };
                form.Controls.Add(next);

                Ui.Click(spinner, spinner.Width - 5, 20);
                Ui.Click(spinner, spinner.Width - 5, 20);
                Ui.Click(spinner, 5, 20);
                // Plus twice from 0 gives 0>1 and 1>2, then minus gives 2>1.
                Assert.Equal(new[] { "0>1", "1>2", "2>1" }, changes);

                Ui.Click(spinner.NumericBox);
                // Ctrl+A selects the current 1 so that typing 4 replaces it. Return then commits
                // the value and moves focus on.
                Ui.X("key --delay 30 ctrl+a 4 Return");
                Assert.Equal(4, spinner.Value);
                Assert.True(next.Focused);
            }
        }

        [Theory]
        [InlineData(0, 5)]
        [InlineData(5, 155)]
        public void StepsPastTheLimitsChangeNothing(int value, int x)
        {
            using (var form = Ui.Host())
            {
                var changes = new List<string>();
                var spinner = Spinner(form, value, changes);
                // At 0 the click hits the minus end (x 5), and at 5 it hits the plus end (x 155 =
                // Width-5). Both are out of range, so nothing changes.
                Ui.Click(spinner, x, 20);
                Assert.Equal(value, spinner.Value);
                Assert.Empty(changes);
            }
        }
    }
}
