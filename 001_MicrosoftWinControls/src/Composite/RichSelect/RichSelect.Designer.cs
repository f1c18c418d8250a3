namespace Microsoft.WinControls.Composite.RichSelect
{
    partial class RichSelect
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
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.split = new System.Windows.Forms.Splitter();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlRight_bottom = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlRight_top = new System.Windows.Forms.Panel();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(266, 582);
            this.pnlLeft.TabIndex = 0;
            // 
            // split
            // 
            this.split.Location = new System.Drawing.Point(266, 0);
            this.split.Name = "split";
            this.split.Size = new System.Drawing.Size(8, 582);
            this.split.TabIndex = 1;
            this.split.TabStop = false;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.pnlRight_bottom);
            this.pnlRight.Controls.Add(this.splitter1);
            this.pnlRight.Controls.Add(this.pnlRight_top);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(274, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(569, 582);
            this.pnlRight.TabIndex = 2;
            // 
            // pnlRight_bottom
            // 
            this.pnlRight_bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight_bottom.Location = new System.Drawing.Point(0, 273);
            this.pnlRight_bottom.Name = "pnlRight_bottom";
            this.pnlRight_bottom.Size = new System.Drawing.Size(569, 309);
            this.pnlRight_bottom.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 258);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(569, 15);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // pnlRight_top
            // 
            this.pnlRight_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRight_top.Location = new System.Drawing.Point(0, 0);
            this.pnlRight_top.Name = "pnlRight_top";
            this.pnlRight_top.Size = new System.Drawing.Size(569, 258);
            this.pnlRight_top.TabIndex = 0;
            // 
            // RichSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.split);
            this.Controls.Add(this.pnlLeft);
            this.Name = "RichSelect";
            this.Size = new System.Drawing.Size(843, 582);
            this.pnlRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Splitter split;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlRight_bottom;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlRight_top;
    }
}
