namespace Microsoft.WinControls.Default.CheckedSet
{
    partial class CheckedSetEx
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckedSetEx));
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lblRecNum = new System.Windows.Forms.Label();
            this.icc = new System.Windows.Forms.FlowLayoutPanel();
            this.occ = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlFooter.SuspendLayout();
            this.occ.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFooter.Controls.Add(this.btnNext);
            this.pnlFooter.Controls.Add(this.btnPrevious);
            this.pnlFooter.Controls.Add(this.lblRecNum);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlFooter.Location = new System.Drawing.Point(1, 430);
            this.pnlFooter.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlFooter.Size = new System.Drawing.Size(314, 46);
            this.pnlFooter.TabIndex = 3;
            this.pnlFooter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFooter_paint);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.BackColor = System.Drawing.SystemColors.Control;
            this.btnNext.BorderColor = System.Drawing.Color.Silver;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.Enabled = false;
            this.btnNext.FocusBackColor = System.Drawing.SystemColors.Control;
            this.btnNext.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnNext.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnNext.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.Image = global::Microsoft.WinControls.Properties.Resources.arrow_s2_down;
            this.btnNext.ImageGrayLevelWhenDisable = 60;
            this.btnNext.ImageOffsetX = 0;
            this.btnNext.ImageOffsetY = 2;
            this.btnNext.IsProcessImageWhenDisable = true;
            this.btnNext.IsProcessTransparentBackground = true;
            this.btnNext.Location = new System.Drawing.Point(225, 8);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(80, 30);
            this.btnNext.TabIndex = 6;
            this.btnNext.TextOffsetX = 0;
            this.btnNext.TextOffsetY = 0;
            this.btnNext.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNext_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrevious.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrevious.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.Enabled = false;
            this.btnPrevious.FocusBackColor = System.Drawing.SystemColors.Control;
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPrevious.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnPrevious.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageGrayLevelWhenDisable = 60;
            this.btnPrevious.ImageOffsetX = 0;
            this.btnPrevious.ImageOffsetY = 2;
            this.btnPrevious.IsProcessImageWhenDisable = true;
            this.btnPrevious.IsProcessTransparentBackground = true;
            this.btnPrevious.Location = new System.Drawing.Point(140, 8);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(80, 30);
            this.btnPrevious.TabIndex = 5;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 0;
            this.btnPrevious.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPrevious_click);
            // 
            // lblRecNum
            // 
            this.lblRecNum.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRecNum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRecNum.Location = new System.Drawing.Point(0, 3);
            this.lblRecNum.Name = "lblRecNum";
            this.lblRecNum.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblRecNum.Size = new System.Drawing.Size(124, 43);
            this.lblRecNum.TabIndex = 2;
            this.lblRecNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // icc
            // 
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.icc.Location = new System.Drawing.Point(0, 40);
            this.icc.Margin = new System.Windows.Forms.Padding(0);
            this.icc.Name = "icc";
            this.icc.Padding = new System.Windows.Forms.Padding(1);
            this.icc.Size = new System.Drawing.Size(314, 389);
            this.icc.TabIndex = 5;
            this.icc.Paint += new System.Windows.Forms.PaintEventHandler(this.icc_paint);
            // 
            // occ
            // 
            this.occ.Controls.Add(this.icc);
            this.occ.Controls.Add(this.pnlHeader);
            this.occ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occ.Location = new System.Drawing.Point(1, 1);
            this.occ.Margin = new System.Windows.Forms.Padding(0);
            this.occ.Name = "occ";
            this.occ.Size = new System.Drawing.Size(314, 429);
            this.occ.TabIndex = 6;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(314, 40);
            this.pnlHeader.TabIndex = 6;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_paint);
            // 
            // CheckedSetEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.occ);
            this.Controls.Add(this.pnlFooter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CheckedSet";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(316, 477);
            this.pnlFooter.ResumeLayout(false);
            this.occ.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label lblRecNum;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        private System.Windows.Forms.FlowLayoutPanel icc;
        private System.Windows.Forms.Panel occ;
        private System.Windows.Forms.Panel pnlHeader;
    }
}
