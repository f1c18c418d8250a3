/*
 * Designer half of a picture tile. It creates the close label anchored to the top right and a
 * tooltip owned by the components container, which Dispose then frees. Click and DoubleClick are
 * wired to the handlers that can open the full-size image.
 */
using System;

namespace Microsoft.WinControls.Default.PictureBrowser
{
    public partial class PictureItem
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
            this.components = new System.ComponentModel.Container();
            this.btnClose = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Image = global::Microsoft.WinControls.Properties.Resources.btnClose1;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.btnClose.Location = new System.Drawing.Point(120, -2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(28, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_click);
            // 
            // PictureItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.btnClose);
            this.Name = "pictureItem";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.toolTip1.SetToolTip(this, "点击可显示\"原图\"");
            this.Click += new System.EventHandler(this.pictureItem_click);
            this.DoubleClick += new System.EventHandler(this.pictureItem_doubleClick);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Close label, which InitFace moves to the top-right corner and shows or hides.
        /// </summary>
        private System.Windows.Forms.Label btnClose;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
