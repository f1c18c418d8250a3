/*
 * Turns clicks on the keypad's panels into keystrokes that SendKeys delivers to the focused
 * control.
 */
using System;
using System.Windows.Forms;

namespace DorteLor
{
    public partial class NumKeyBoard : UserControl
    {
        public NumKeyBoard()
        {
            InitializeComponent();
        }

        protected void NumKeyBoard_Click(object sender, EventArgs e)
        {
            // Focus moves to ControlFocus first, when it is set, so the keystrokes reach that
            // control rather than the keypad.
            if (ControlFocus != null)
            {
                ControlFocus.Focus();
            }
            Panel panel = sender as Panel;
            if (panel != null && panel.Tag.ToString() != "")
            {
                SendKeys.Send(panel.Tag.ToString());
            }
        }
    }
}
