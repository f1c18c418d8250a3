namespace Microsoft.WinControls.TitleBars
{
    partial class TitleBar
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitleBar));
            this.pnlClose = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.lblText = new System.Windows.Forms.Label();
            this.pnlCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlClose
            // 
            this.pnlClose.AllowDrop = true;
            this.pnlClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlClose.BackgroundImage")));
            this.pnlClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlClose.Location = new System.Drawing.Point(262, 0);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(17, 21);
            this.pnlClose.TabIndex = 3;
            this.pnlClose.Visible = false;
            this.pnlClose.MouseLeave += new System.EventHandler(this.pnlClose_MouseLeave);
            this.pnlClose.Click += new System.EventHandler(this.pnlClose_Click);
            this.pnlClose.DragDrop += new System.Windows.Forms.DragEventHandler(this.titleBar_DragDrop);
            this.pnlClose.DragEnter += new System.Windows.Forms.DragEventHandler(this.titleBar_DragEnter);
            this.pnlClose.MouseEnter += new System.EventHandler(this.pnlClose_MouseEnter);
            // 
            // pnlRight
            // 
            this.pnlRight.BackgroundImage = global::Microsoft.WinControls.Properties.Resources.yellow_right_click;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(279, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(3, 21);
            this.pnlRight.TabIndex = 1;
            // 
            // pnlLeft
            // 
            this.pnlLeft.AllowDrop = true;
            this.pnlLeft.BackgroundImage = global::Microsoft.WinControls.Properties.Resources.blue_left;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(21, 21);
            this.pnlLeft.TabIndex = 0;
            this.pnlLeft.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.pnlLeft.DragDrop += new System.Windows.Forms.DragEventHandler(this.titleBar_DragDrop);
            this.pnlLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLeft_MouseDown);
            this.pnlLeft.DragEnter += new System.Windows.Forms.DragEventHandler(this.titleBar_DragEnter);
            this.pnlLeft.MouseEnter += new System.EventHandler(this.lblText_MouseEnter);
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackgroundImage = global::Microsoft.WinControls.Properties.Resources.blue_middle;
            this.pnlCenter.Controls.Add(this.lblText);
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(21, 0);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(241, 21);
            this.pnlCenter.TabIndex = 2;
            // 
            // lblText
            // 
            this.lblText.AllowDrop = true;
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(0, 0);
            this.lblText.Margin = new System.Windows.Forms.Padding(0);
            this.lblText.Name = "lblText";
            this.lblText.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblText.Size = new System.Drawing.Size(241, 21);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "tab0";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblText.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.lblText.DragDrop += new System.Windows.Forms.DragEventHandler(this.titleBar_DragDrop);
            this.lblText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLeft_MouseDown);
            this.lblText.DragEnter += new System.Windows.Forms.DragEventHandler(this.titleBar_DragEnter);
            this.lblText.MouseEnter += new System.EventHandler(this.lblText_MouseEnter);
            // 
            // TitleBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlClose);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Name = "TitleBar";
            this.Size = new System.Drawing.Size(282, 21);
            this.Load += new System.EventHandler(this.TitleBar_Load);
            this.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.pnlCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlClose;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Label lblText;
    }
}
