namespace Microsoft.WinControls.Base
{
    partial class FlatDefaultBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.baseHeadPanel = new System.Windows.Forms.Panel();
            this.buttonsPanel = new Microsoft.WinControls.zShare.Base.FormButtonsBox();
            this.baseBodyPanel = new System.Windows.Forms.Panel();
            this.baseHeadPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // baseHeadPanel
            // 
            this.baseHeadPanel.Controls.Add(this.buttonsPanel);
            this.baseHeadPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseHeadPanel.Location = new System.Drawing.Point(0, 0);
            this.baseHeadPanel.Name = "baseHeadPanel";
            this.baseHeadPanel.Size = new System.Drawing.Size(684, 35);
            this.baseHeadPanel.TabIndex = 0;
            this.baseHeadPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.headPanel_paint);
            this.baseHeadPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.headPanel_onMouseDown);
            this.baseHeadPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.headPanel_onMouseMove);
            this.baseHeadPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.headPanel_onMouseUp);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BackColor = System.Drawing.Color.Transparent;
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonsPanel.Location = new System.Drawing.Point(584, 0);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.buttonsPanel.Size = new System.Drawing.Size(100, 35);
            this.buttonsPanel.TabIndex = 0;
            // 
            // baseBodyPanel
            // 
            this.baseBodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseBodyPanel.Location = new System.Drawing.Point(0, 35);
            this.baseBodyPanel.Name = "baseBodyPanel";
            this.baseBodyPanel.Size = new System.Drawing.Size(684, 435);
            this.baseBodyPanel.TabIndex = 1;
            // 
            // FlatDefaultBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(684, 470);
            this.Controls.Add(this.baseBodyPanel);
            this.Controls.Add(this.baseHeadPanel);
            this.Name = "FlatDefaultBase";
            this.Text = "FlatDialogDefault";
            this.baseHeadPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel baseHeadPanel;
        public System.Windows.Forms.Panel baseBodyPanel;
        public Microsoft.WinControls.zShare.Base.FormButtonsBox buttonsPanel;
    }
}
