namespace Microsoft.WinControls.TitleBars
{
    partial class TitleControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitleControl));
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlButtonsContainer = new System.Windows.Forms.Panel();
            this.btnDownDrop = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.contextMenuBars = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pnlButtonsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownDrop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(490, 24);
            this.pnlContainer.TabIndex = 0;
            this.pnlContainer.SizeChanged += new System.EventHandler(this.pnlContainer_SizeChanged);
            this.pnlContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlContainer_Paint);
            // 
            // pnlButtonsContainer
            // 
            this.pnlButtonsContainer.Controls.Add(this.btnDownDrop);
            this.pnlButtonsContainer.Controls.Add(this.btnClose);
            this.pnlButtonsContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtonsContainer.Location = new System.Drawing.Point(490, 0);
            this.pnlButtonsContainer.Name = "pnlButtonsContainer";
            this.pnlButtonsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.pnlButtonsContainer.Size = new System.Drawing.Size(32, 24);
            this.pnlButtonsContainer.TabIndex = 1;
            this.pnlButtonsContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlButtonsContainer_Paint);
            // 
            // btnDownDrop
            // 
            this.btnDownDrop.BackgroundImage = Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage(Microsoft.WinControls.Properties.Resources.arrow_s3_down_small);
            this.btnDownDrop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDownDrop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownDrop.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDownDrop.Location = new System.Drawing.Point(0, 0);
            this.btnDownDrop.Name = "btnDownDrop";
            this.btnDownDrop.Size = new System.Drawing.Size(16, 23);
            this.btnDownDrop.TabIndex = 2;
            this.btnDownDrop.TabStop = false;
            this.btnDownDrop.Click += new System.EventHandler(this.btnDownDrop_Click);
            this.btnDownDrop.MouseEnter += new System.EventHandler(this.btnDownDrop_MouseEnter);
            this.btnDownDrop.MouseLeave += new System.EventHandler(this.btnDownDrop_MouseLeave);
            this.btnDownDrop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnDownDrop_MouseMove);
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage(Microsoft.WinControls.Properties.Resources.close2);
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.ImageLocation = "";
            this.btnClose.Location = new System.Drawing.Point(16, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(16, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseMove);
            // 
            // contextMenuBars
            // 
            this.contextMenuBars.Name = "contextMenuBars";
            this.contextMenuBars.Size = new System.Drawing.Size(61, 4);
            // 
            // TitleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pnlButtonsContainer);
            this.Name = "TitleControl";
            this.Size = new System.Drawing.Size(522, 24);
            this.Load += new System.EventHandler(this.TitleControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TitleControl_Paint);
            this.pnlButtonsContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDownDrop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.Panel pnlButtonsContainer;
        private System.Windows.Forms.PictureBox btnDownDrop;
        private System.Windows.Forms.ContextMenuStrip contextMenuBars;
        private System.Windows.Forms.PictureBox btnClose;
    }
}
