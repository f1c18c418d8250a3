/*
 * A clickable image toggle. A click flips the Boolean Value, and every assignment to Value reloads
 * the background picture. The true picture shows only while Value is true and the control is
 * enabled; in every other case the false picture is used.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default
{
    public class CheckIconEx : UserControl
    {
        public CheckIconEx()
        {
            InitializeComponent();
            // The picture is centred so it stays in the middle when the control is resized. The
            // first refresh shows the true picture, because the value starts as true.
            this.BackgroundImageLayout = ImageLayout.Center;
            this.RefreshFace();
        }
        /// <summary>
        /// 单选框的值
        /// </summary>
        public Boolean Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
                this.RefreshFace();
            }
        }

        private void radioIcon_click(object sender, EventArgs e)
        {
            this.Value = !this.Value;
            this.RefreshFace();
        }

        private void RefreshFace()
        {
            if (Value && this.Enabled)
            {
                this.BackgroundImage = GraphicsTool.GetTransparentBackgroundImage(Resources.radio1_true);
            }
            else
            {
                this.BackgroundImage = GraphicsTool.GetTransparentBackgroundImage(Resources.radio1_false);
            }
        }

        private Boolean m_value = true;   //单选框的值 表示 true

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RadioIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RadioIcon";
            this.Size = new System.Drawing.Size(105, 36);
            this.Click += new System.EventHandler(this.radioIcon_click);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
