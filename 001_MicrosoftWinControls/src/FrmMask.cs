/*
 * A borderless, maximized gray form meant to cover the screen while another form is shown modally.
 * On its first activation it shows Dialog with ShowDialog and copies that result into its own
 * DialogResult; when the mask was itself opened with ShowDialog, this closes it. IsProcessed keeps
 * the dialog from being opened again on later Activated events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Microsoft.WinControls
{
	/// <summary>
	/// Summary description for frmMask.
	/// </summary>
	public class FrmMask : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set before ShowDialog runs. When the dialog closes, the mask is activated again and must
		/// not reopen it.
		/// </summary>
		bool IsProcessed = false;

		public FrmMask()
		{
			InitializeComponent();
		}

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(989, 624);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmMask";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmMask";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.frmMask_activated);
            this.Load += new System.EventHandler(this.frmMask_load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Keeps the result returned by the dialog's ShowDialog. The same value is also assigned to
        /// the mask's DialogResult.
        /// </summary>
        System.Windows.Forms.DialogResult rs;

        private System.Windows.Forms.Form parentWindow;

        public System.Windows.Forms.Form ParentWindow
        {
            get { return parentWindow; }
            set { parentWindow = value; }
        }

        private System.Windows.Forms.Form dialog;

        public System.Windows.Forms.Form Dialog
        {
            get { return dialog; }
            set { dialog = value; }
        }

        private void frmMask_load(object sender, EventArgs e)
        {
            // Processes pending messages, such as painting the mask, during load.
            Application.DoEvents();
        }

        private void frmMask_activated(object sender, System.EventArgs e)
        {
            if (this.Dialog != null && !this.IsProcessed)
            {
                this.IsProcessed = true;
                // Lets the mask finish painting before ShowDialog blocks this thread until the
                // dialog closes.
                Application.DoEvents();
                this.rs = this.DialogResult = this.Dialog.ShowDialog();
            }
            else if (this.Dialog != null)
            {
                // Activated again after the dialog has run, the mask takes the dialog's result; a
                // mask without a dialog is left as it is.
                this.DialogResult = Dialog.DialogResult;
            }
        }
    }
}
