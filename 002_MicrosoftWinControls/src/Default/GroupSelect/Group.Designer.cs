namespace Microsoft.WinControls.Default.GroupSelect
{
    partial class Group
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
            this.header = new System.Windows.Forms.Panel();
            this.lblTail = new System.Windows.Forms.Label();
            this.lblTitle = new Microsoft.WinControls.Base.SysLabel();
            this.body = new System.Windows.Forms.Panel();
            this.ckList = new CheckBoxList.CheckBoxListEx();
            this.header.SuspendLayout();
            this.body.SuspendLayout();
            this.SuspendLayout();
            // 
            // header
            // 
            this.header.Controls.Add(this.lblTail);
            this.header.Controls.Add(this.lblTitle);
            this.header.Dock = System.Windows.Forms.DockStyle.Left;
            this.header.Location = new System.Drawing.Point(0, 0);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(111, 150);
            this.header.TabIndex = 0;
            // 
            // lblTail
            // 
            this.lblTail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTail.Location = new System.Drawing.Point(41, 0);
            this.lblTail.Name = "lblTail";
            this.lblTail.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.lblTail.Size = new System.Drawing.Size(70, 150);
            this.lblTail.TabIndex = 2;
            this.lblTail.Text = " ";
            this.lblTail.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(41, 150);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // body
            // 
            this.body.Controls.Add(this.ckList);
            this.body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.body.Location = new System.Drawing.Point(111, 0);
            this.body.Margin = new System.Windows.Forms.Padding(0);
            this.body.Name = "body";
            this.body.Size = new System.Drawing.Size(598, 150);
            this.body.TabIndex = 1;
            // 
            // ckList
            // 
            this.ckList.Align = System.Windows.Forms.HorizontalAlignment.Left;
            this.ckList.ArrangeMode = CheckBoxList.ArrangeMode.Horizontal;
            this.ckList.BackColor = System.Drawing.SystemColors.Control;
            this.ckList.RichItems = null;
            this.ckList.DataSource = null;
            this.ckList.DisabledMember = null;
            this.ckList.DisabledValue = null;
            this.ckList.DisplayMember = null;
            this.ckList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckList.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.ckList.GridParameter = null;
            this.ckList.IsAllowEmpty = false;
            this.ckList.IsFullBounds = true;
            this.ckList.IsOnlySelectOne = true;
            this.ckList.IsProcessing = false;
            this.ckList.ItemArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ckList.ItemBackColor = System.Drawing.SystemColors.Control;
            this.ckList.ItemBorderColor = System.Drawing.Color.Silver;
            this.ckList.ItemCheckBoxBackColorMember = null;
            this.ckList.ItemForeColor = System.Drawing.Color.Black;
            this.ckList.ItemHeight = 40;
            this.ckList.ItemMargin = new System.Windows.Forms.Padding(0);
            this.ckList.ItemPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.ckList.ItemRadius = 8;
            this.ckList.ItemStyle = CheckBoxList.CheckBoxCustomStyle.Default;
            this.ckList.ItemWidth = 150;
            this.ckList.Location = new System.Drawing.Point(0, 0);
            this.ckList.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.ckList.MouseOverForeColor = System.Drawing.Color.Black;
            this.ckList.Name = "ckList";
            this.ckList.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.ckList.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.ckList.SelectedFont = null;
            this.ckList.SelectedForeColor = System.Drawing.Color.White;
            this.ckList.Size = new System.Drawing.Size(598, 150);
            this.ckList.StatusFalseValue = null;
            this.ckList.StatusMember = null;
            this.ckList.StatusTrueValue = null;
            this.ckList.TabIndex = 21;
            this.ckList.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckList.ValueMember = null;
            // 
            // Group
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.body);
            this.Controls.Add(this.header);
            this.Name = "Group";
            this.Size = new System.Drawing.Size(709, 150);
            this.header.ResumeLayout(false);
            this.body.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel header;
        private System.Windows.Forms.Panel body;
        private Microsoft.WinControls.Base.SysLabel lblTitle;
        private System.Windows.Forms.Label lblTail;
        internal CheckBoxList.CheckBoxListEx ckList;

        #endregion

    }
}
