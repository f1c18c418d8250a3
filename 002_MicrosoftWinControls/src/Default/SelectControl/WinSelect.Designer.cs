using Microsoft.WinControls.Default.DropDownIcon;

namespace Microsoft.WinControls.Default.SelectControl
{
    partial class WinSelect
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupFormColse_timer = new System.Windows.Forms.Timer(this.components);
            this.tip = new System.Windows.Forms.ToolTip(this.components);
            this.button = new Microsoft.WinControls.Default.DropDownIcon.DropDownIconEx();
            this.TextBox = new TextBoxEx();
            this.SuspendLayout();
            // 
            // popupFormColse_timer
            // 
            this.popupFormColse_timer.Interval = 10;
            this.popupFormColse_timer.Tick += new System.EventHandler(this.frmPopupCloseTimer_Tick);
            // 
            // button
            // 
            this.button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button.BackColor = System.Drawing.SystemColors.Control;
            this.button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button.Location = new System.Drawing.Point(177, 2);
            this.button.Margin = new System.Windows.Forms.Padding(0);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(13, 14);
            this.button.TabIndex = 1;
            this.button.TabStop = false;
            // 
            // TextBox
            // 
            this.TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox.InputPrompt = null;
            this.TextBox.IsShowInputPrompt = true;
            this.TextBox.IsShowInputPromptWhenFocused = true;
            this.TextBox.Location = new System.Drawing.Point(2, 2);
            this.TextBox.Margin = new System.Windows.Forms.Padding(0);
            this.TextBox.Name = "TextBox";
            this.TextBox.PromptOffsetY = 0;
            this.TextBox.ReadOnly = true;
            this.TextBox.Size = new System.Drawing.Size(170, 14);
            this.TextBox.TabIndex = 3;
            // 
            // WinSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.button);
            this.Controls.Add(this.TextBox);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "WinSelect";
            this.Size = new System.Drawing.Size(196, 20);
            this.Load += new System.EventHandler(this.winSelect_load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public TextBoxEx TextBox;
        private System.Windows.Forms.Timer popupFormColse_timer;
        private System.Windows.Forms.ToolTip tip;
        public DropDownIconEx button;

    }
}
