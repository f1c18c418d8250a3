namespace Microsoft.WinControls.TabHeader
{
    partial class TabHeaderControl
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.barcc = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // barcc
            // 
            this.barcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barcc.Location = new System.Drawing.Point(1, 1);
            this.barcc.Name = "barcc";
            this.barcc.Size = new System.Drawing.Size(520, 104);
            this.barcc.TabIndex = 0;
            // 
            // TabHeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barcc);
            this.Name = "TabHeaderControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(522, 106);
            this.Load += new System.EventHandler(this.tabHeaderControl_load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel barcc;
    }
}
