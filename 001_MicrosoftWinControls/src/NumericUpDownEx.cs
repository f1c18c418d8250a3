/*
 * SelectText selects the control's text after a delay: it starts a 100 ms timer, and the tick
 * stops the timer and selects from position 0 for 200 characters, so repeated calls before the
 * tick still select only once.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    public class NumericUpDownEx : NumericUpDown
    {
        public NumericUpDownEx()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerSelectText = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // timerSelectText
            // 
            this.timerSelectText.Interval = 100;
            this.timerSelectText.Tick += new System.EventHandler(this.timerSelectText_Tick);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #region components
        System.Windows.Forms.Timer timerSelectText;
        private System.ComponentModel.IContainer components;
        private void timerSelectText_Tick(object sender, EventArgs e)
        {
            timerSelectText.Stop();
            Select(0, 200);
        }
        public void SelectText()
        {
            timerSelectText.Start();
        }
        #endregion
    }
}
