namespace Microsoft.WinControls.Composite.RichSelect
{
    partial class RichSlectNavigator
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

        private void InitializeComponent()
        {
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.Size = new System.Drawing.Size(323, 35);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.lblTitle.OffsetY = 1;
            this.lblTitle.Size = new System.Drawing.Size(323, 35);
            this.lblTitle.Text = "导航条件";
            // 
            // flowPanel
            // 
            this.flowPanel.Size = new System.Drawing.Size(323, 567);
            // 
            // RichSlectNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BlockStyle.Body.BackColor = System.Drawing.SystemColors.Control;
            this.BlockStyle.Body.BorderColor = System.Drawing.Color.Silver;
            this.BlockStyle.Body.Font = new System.Drawing.Font("宋体", 9F);
            this.BlockStyle.Body.ForeColor = System.Drawing.Color.Black;
            this.BlockStyle.Body.Height = 35;
            this.BlockStyle.Header.BackColor = System.Drawing.SystemColors.Control;
            this.BlockStyle.Header.Font = new System.Drawing.Font("宋体", 9F);
            this.BlockStyle.Header.ForeColor = System.Drawing.Color.Black;
            this.BlockStyle.Header.Height = 35;
            this.BlockStyle.Header.Indent = 0;
            this.BlockStyle.Header.OffsetY = 0;
            this.BlockStyle.IsAutoFill = false;
            this.BlockStyle.Title = "";
            this.Name = "RichSlectNavigator";
            this.Size = new System.Drawing.Size(323, 602);
            this.headerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
