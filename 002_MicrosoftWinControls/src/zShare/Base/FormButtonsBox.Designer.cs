namespace Microsoft.WinControls.zShare.Base
{
    partial class FormButtonsBox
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
        private void InitializeComponent() {
            this.icc = new System.Windows.Forms.Panel();
            this.btnMin = new System.Windows.Forms.Label();
            this.btnMax = new System.Windows.Forms.Label();
            this.btnRestore = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Label();
            this.icc.SuspendLayout();
            this.SuspendLayout();
            // 
            // icc
            // 
            this.icc.BackColor = System.Drawing.Color.Transparent;
            this.icc.Controls.Add(this.btnMin);
            this.icc.Controls.Add(this.btnMax);
            this.icc.Controls.Add(this.btnRestore);
            this.icc.Controls.Add(this.btnClose);
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(150, 36);
            this.icc.TabIndex = 1;
            // 
            // btnMin
            // 
            this.btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMin.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMin.Location = new System.Drawing.Point(54, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(24, 36);
            this.btnMin.TabIndex = 0;
            this.btnMin.Text = " ";
            this.btnMin.Click += new System.EventHandler(buttons_click);
            // 
            // btnMax
            // 
            this.btnMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMax.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMax.Location = new System.Drawing.Point(78, 0);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(24, 36);
            this.btnMax.TabIndex = 1;
            this.btnMax.Text = " ";
            this.btnMax.Click += new System.EventHandler(buttons_click);
            // 
            // btnRestore
            // 
            this.btnRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRestore.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRestore.Location = new System.Drawing.Point(102, 0);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(24, 36);
            this.btnRestore.TabIndex = 2;
            this.btnRestore.Text = " ";
            this.btnRestore.Click += new System.EventHandler(buttons_click);
            // 
            // btnClose
            // 
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(126, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(24, 36);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = " ";
            this.btnClose.Click += new System.EventHandler(buttons_click);
            // 
            // FormButtonsBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.icc);
            this.Name = "FormButtonsBox";
            this.Size = new System.Drawing.Size(150, 36);
            this.icc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel icc;
        public System.Windows.Forms.Label btnMin;
        public System.Windows.Forms.Label btnMax;
        public System.Windows.Forms.Label btnRestore;
        public System.Windows.Forms.Label btnClose;
    }
}
