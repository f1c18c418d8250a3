/*
 * A UserControl base that delays changes to its Enabled state: ResetEnabled stores the wanted
 * value and starts a 200 ms timer, and the tick stops the timer and applies the stored value. Only
 * the stored value is read at the tick, so several calls within one interval collapse into the
 * last one, e.g. ResetEnabled(false) then ResetEnabled(true) ends with Enabled true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Base
{
    public class CtlBase : UserControl
    {
        private bool m_isProcessing;

        private bool m_setValue;

        public CtlBase()
        {
            this.InitializeComponent();
        }

        public bool IsProcessing
        {
            set { this.m_isProcessing = value; }
            get { return this.m_isProcessing; }
        }

        private void timerEnabled_tick(object sender, EventArgs e)
        {
            // Stopping first makes each ResetEnabled apply once; the timer runs again only on the
            // next call.
            this.timerEnabled.Stop();

            if (this.Enabled != this.m_setValue)
            {
                this.Enabled = this.m_setValue;
            }
        }

        public void ResetEnabled(bool _value)
        {
            this.m_setValue = _value;

            this.timerEnabled.Start();
        }

        #region Designer

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerEnabled;

		protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			this.timerEnabled = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timerEnabled
			// 
			this.timerEnabled.Interval = 200;
			this.timerEnabled.Tick += new System.EventHandler(this.timerEnabled_tick);
			// 
			// CtlBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CtlBase";
			this.Size = new System.Drawing.Size(323, 71);
			this.ResumeLayout(false);

        }

        #endregion
    }
}
