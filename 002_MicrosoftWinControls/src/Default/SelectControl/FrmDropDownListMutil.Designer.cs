namespace Microsoft.WinControls.Default.SelectControl
{
    public partial class FrmDropDownListMutil
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.pnlToolbar = new System.Windows.Forms.Panel();
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.loadTimer = new System.Windows.Forms.Timer(this.components);
            this.lblPrompt = new System.Windows.Forms.Label();
            this.tipIcon = new System.Windows.Forms.PictureBox();
            this.pnlPrompt = new System.Windows.Forms.Panel();
            this.pnlToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipIcon)).BeginInit();
            this.pnlPrompt.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWork
            // 
            this.pnlWork.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(12, 56);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(580, 337);
            this.pnlWork.TabIndex = 1;
            // 
            // pnlToolbar
            // 
            this.pnlToolbar.Controls.Add(this.toolbar);
            this.pnlToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolbar.Location = new System.Drawing.Point(12, 3);
            this.pnlToolbar.Name = "pnlToolbar";
            this.pnlToolbar.Size = new System.Drawing.Size(580, 26);
            this.pnlToolbar.TabIndex = 0;
            // 
            // toolbar
            // 
            this.toolbar.Font = new System.Drawing.Font("宋体", 9F);
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(580, 25);
            this.toolbar.TabIndex = 0;
            this.toolbar.Text = "toolStrip1";
            this.toolbar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolbar_itemClicked);
            // 
            // loadTimer
            // 
            this.loadTimer.Tick += new System.EventHandler(this.timerLoader_tick);
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.ForeColor = System.Drawing.Color.Red;
            this.lblPrompt.Location = new System.Drawing.Point(19, 7);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(125, 12);
            this.lblPrompt.TabIndex = 0;
            this.lblPrompt.Text = "注意：这里仅显示【】";
            // 
            // tipIcon
            // 
            this.tipIcon.Location = new System.Drawing.Point(3, 5);
            this.tipIcon.Name = "tipIcon";
            this.tipIcon.Size = new System.Drawing.Size(14, 17);
            this.tipIcon.TabIndex = 1;
            this.tipIcon.TabStop = false;
            // 
            // pnlPrompt
            // 
            this.pnlPrompt.Controls.Add(this.tipIcon);
            this.pnlPrompt.Controls.Add(this.lblPrompt);
            this.pnlPrompt.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrompt.Location = new System.Drawing.Point(12, 29);
            this.pnlPrompt.Name = "pnlPrompt";
            this.pnlPrompt.Size = new System.Drawing.Size(580, 27);
            this.pnlPrompt.TabIndex = 2;
            this.pnlPrompt.Visible = false;
            // 
            // FrmDropDownList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 405);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.pnlPrompt);
            this.Controls.Add(this.pnlToolbar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDropDownList";
            this.Padding = new System.Windows.Forms.Padding(12, 3, 12, 12);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "请选择数据";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmList_load);
            this.VisibleChanged += new System.EventHandler(this.frmList_visibleChanged);
            this.pnlToolbar.ResumeLayout(false);
            this.pnlToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipIcon)).EndInit();
            this.pnlPrompt.ResumeLayout(false);
            this.pnlPrompt.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 
        /// </summary>
        private System.Windows.Forms.Panel pnlWork;
        /// <summary>
        /// 
        /// </summary>
        private System.Windows.Forms.Panel pnlToolbar;
        /// <summary>
        /// 
        /// </summary>
        public System.Windows.Forms.ToolStrip toolbar;
        /// <summary>
        /// 
        /// </summary>
        private System.Windows.Forms.Timer loadTimer;
        /// <summary>
        /// 
        /// </summary>
        private System.Windows.Forms.Label lblPrompt;
        /// <summary>
        /// 
        /// </summary>
        private System.Windows.Forms.PictureBox tipIcon;
        /// <summary>
        /// 
        /// </summary>
        private System.Windows.Forms.Panel pnlPrompt;
        

        #endregion
    }
}
