namespace Microsoft.WinControls
{
    partial class PageBar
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageBar));
            this.pnlcc = new System.Windows.Forms.Panel();
            this.lblPrompt4 = new System.Windows.Forms.Label();
            this.lblRecNum = new System.Windows.Forms.Label();
            this.lblPrompt2 = new System.Windows.Forms.Label();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.lblPrompt1 = new System.Windows.Forms.Label();
            this.btnBottom = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.txtCurrentIndex = new System.Windows.Forms.TextBox();
            this.btnPre = new System.Windows.Forms.Button();
            this.btnTop = new System.Windows.Forms.Button();
            this.pnlcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlcc
            // 
            this.pnlcc.Controls.Add(this.lblPrompt4);
            this.pnlcc.Controls.Add(this.lblRecNum);
            this.pnlcc.Controls.Add(this.lblPrompt2);
            this.pnlcc.Controls.Add(this.lblPageCount);
            this.pnlcc.Controls.Add(this.lblPrompt1);
            this.pnlcc.Controls.Add(this.btnBottom);
            this.pnlcc.Controls.Add(this.btnNext);
            this.pnlcc.Controls.Add(this.txtCurrentIndex);
            this.pnlcc.Controls.Add(this.btnPre);
            this.pnlcc.Controls.Add(this.btnTop);
            this.pnlcc.Location = new System.Drawing.Point(3, 3);
            this.pnlcc.Name = "pnlcc";
            this.pnlcc.Padding = new System.Windows.Forms.Padding(2);
            this.pnlcc.Size = new System.Drawing.Size(452, 19);
            this.pnlcc.TabIndex = 28;
            // 
            // lblPrompt4
            // 
            this.lblPrompt4.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPrompt4.Location = new System.Drawing.Point(352, 2);
            this.lblPrompt4.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblPrompt4.Name = "lblPrompt4";
            this.lblPrompt4.Size = new System.Drawing.Size(42, 15);
            this.lblPrompt4.TabIndex = 34;
            this.lblPrompt4.Text = "条记录";
            this.lblPrompt4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRecNum
            // 
            this.lblRecNum.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRecNum.Location = new System.Drawing.Point(283, 2);
            this.lblRecNum.Name = "lblRecNum";
            this.lblRecNum.Size = new System.Drawing.Size(69, 15);
            this.lblRecNum.TabIndex = 33;
            this.lblRecNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPrompt2
            // 
            this.lblPrompt2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPrompt2.Location = new System.Drawing.Point(270, 2);
            this.lblPrompt2.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblPrompt2.Name = "lblPrompt2";
            this.lblPrompt2.Size = new System.Drawing.Size(13, 15);
            this.lblPrompt2.TabIndex = 32;
            this.lblPrompt2.Text = "页";
            this.lblPrompt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPageCount
            // 
            this.lblPageCount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPageCount.Location = new System.Drawing.Point(204, 2);
            this.lblPageCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(66, 15);
            this.lblPageCount.TabIndex = 31;
            this.lblPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrompt1
            // 
            this.lblPrompt1.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPrompt1.Location = new System.Drawing.Point(191, 2);
            this.lblPrompt1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblPrompt1.Name = "lblPrompt1";
            this.lblPrompt1.Size = new System.Drawing.Size(13, 15);
            this.lblPrompt1.TabIndex = 30;
            this.lblPrompt1.Text = "共";
            this.lblPrompt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnBottom
            // 
            this.btnBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBottom.BackgroundImage")));
            this.btnBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBottom.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBottom.FlatAppearance.BorderSize = 0;
            this.btnBottom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBottom.Location = new System.Drawing.Point(165, 2);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(26, 15);
            this.btnBottom.TabIndex = 29;
            this.btnBottom.UseVisualStyleBackColor = true;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNext.BackgroundImage")));
            this.btnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Location = new System.Drawing.Point(143, 2);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(22, 15);
            this.btnNext.TabIndex = 28;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // txtCurrentIndex
            // 
            this.txtCurrentIndex.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCurrentIndex.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtCurrentIndex.Location = new System.Drawing.Point(43, 2);
            this.txtCurrentIndex.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.txtCurrentIndex.Name = "txtCurrentIndex";
            this.txtCurrentIndex.Size = new System.Drawing.Size(100, 14);
            this.txtCurrentIndex.TabIndex = 35;
            this.txtCurrentIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCurrentIndex.TextChanged += new System.EventHandler(this.txtCurrentIndex_ValueChanged);
            this.txtCurrentIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCurrentIndex_KeyDown);
            this.txtCurrentIndex.Leave += new System.EventHandler(this.txtCurrentIndex_Leave);
            // 
            // btnPre
            // 
            this.btnPre.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPre.BackgroundImage")));
            this.btnPre.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPre.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPre.FlatAppearance.BorderSize = 0;
            this.btnPre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPre.Location = new System.Drawing.Point(24, 2);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(19, 15);
            this.btnPre.TabIndex = 26;
            this.btnPre.UseVisualStyleBackColor = true;
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // btnTop
            // 
            this.btnTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTop.BackgroundImage")));
            this.btnTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTop.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTop.FlatAppearance.BorderSize = 0;
            this.btnTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTop.Location = new System.Drawing.Point(2, 2);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(22, 15);
            this.btnTop.TabIndex = 25;
            this.btnTop.UseVisualStyleBackColor = true;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // PageBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlcc);
            this.Name = "PageBar";
            this.Size = new System.Drawing.Size(460, 23);
            this.pnlcc.ResumeLayout(false);
            this.pnlcc.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlcc;
        private System.Windows.Forms.Button btnPre;
        private System.Windows.Forms.Button btnTop;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label lblPrompt4;
        private System.Windows.Forms.Label lblRecNum;
        private System.Windows.Forms.Label lblPrompt2;
        private System.Windows.Forms.Label lblPageCount;
        private System.Windows.Forms.Label lblPrompt1;
        private System.Windows.Forms.Button btnBottom;
        private System.Windows.Forms.TextBox txtCurrentIndex;
    }
}
