namespace Microsoft.WinControls.Composite.Navigate
{
    partial class TreeBlock
    {
        #region Field
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Property
        #endregion
        #region Constructor and Destructor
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
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerHead.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerHead
            // 
            this.bannerHead.Location = new System.Drawing.Point(1, 1);
            this.bannerHead.Size = new System.Drawing.Size(391, 25);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(391, 25);
            // 
            // bannerBody
            // 
            this.bannerBody.Location = new System.Drawing.Point(1, 51);
            this.bannerBody.Size = new System.Drawing.Size(391, 332);
            // 
            // TreeBlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Config.Body.BackColor = System.Drawing.SystemColors.Control;
            this.Config.Body.BorderColor = System.Drawing.Color.Silver;
            this.Config.Body.Font = new System.Drawing.Font("宋体", 9F);
            this.Config.Body.ForeColor = System.Drawing.Color.Black;
            this.Config.Body.Height = 35;
            this.Config.Header.BackColor = System.Drawing.SystemColors.Control;
            this.Config.Header.Font = new System.Drawing.Font("宋体", 9F);
            this.Config.Header.ForeColor = System.Drawing.Color.Black;
            this.Config.Header.Height = 34;
            this.Config.Header.Indent = 0;
            this.Config.Header.OffsetY = 0;
            this.Config.IsAutoFill = false;
            this.Config.IsInitExpanded = false;
            this.Config.Title = "";
            this.Name = "TreeBlock";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.bannerHead.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
