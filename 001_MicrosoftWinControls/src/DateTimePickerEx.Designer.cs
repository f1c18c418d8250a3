namespace Microsoft.WinControls
{
    partial class DateTimePickerEx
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
            this.container = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // container
            // 
            this.container.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.container.BackColor = System.Drawing.Color.White;
            this.container.Location = new System.Drawing.Point(14, 2);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(229, 29);
            this.container.TabIndex = 0;
            // 
            // DateTimePickerEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.container);
            this.Name = "DateTimePickerEx";
            this.Size = new System.Drawing.Size(266, 33);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
