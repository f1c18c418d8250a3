namespace Microsoft.WinControls.Designers
{
    partial class LabelDesigner
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel workcc;

        private System.Windows.Forms.Button assistorButton;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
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
            this.workcc = new System.Windows.Forms.Panel();
            this.assistorButton = new System.Windows.Forms.Button();
            this.workcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // workcc
            // 
            this.workcc.AllowDrop = true;
            this.workcc.AutoScroll = true;
            this.workcc.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.workcc.Controls.Add(this.assistorButton);
            this.workcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workcc.Location = new System.Drawing.Point(0, 0);
            this.workcc.Name = "workcc";
            this.workcc.Padding = new System.Windows.Forms.Padding(20, 10, 20, 50);
            this.workcc.Size = new System.Drawing.Size(942, 690);
            this.workcc.TabIndex = 1;
            this.workcc.DragDrop += new System.Windows.Forms.DragEventHandler(this.workcc_dragDrop);
            this.workcc.DragEnter += new System.Windows.Forms.DragEventHandler(this.workcc_dragEnter);
            this.workcc.DragOver += new System.Windows.Forms.DragEventHandler(this.workcc_dragOver);
            this.workcc.DragLeave += new System.EventHandler(this.workcc_dragLeave);
            this.workcc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.workcc_mouseMove);
            this.workcc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.workcc_mouseUp);
            // 
            // assistorButton
            // 
            this.assistorButton.FlatAppearance.BorderSize = 0;
            this.assistorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.assistorButton.Location = new System.Drawing.Point(0, 0);
            this.assistorButton.Name = "assistorButton";
            this.assistorButton.Size = new System.Drawing.Size(1, 1);
            this.assistorButton.TabIndex = 1;
            this.assistorButton.UseVisualStyleBackColor = true;
            // 
            // LabelDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.workcc);
            this.Name = "LabelDesigner";
            this.Size = new System.Drawing.Size(942, 690);
            this.workcc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
