#region using

using System;
using System.Drawing;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;
using System.Windows.Forms;
#endregion

namespace Microsoft.WinControls.MenuBars
{
    /// <summary>
    /// 菜单工具栏
    /// </summary>
    public partial class MenuContainer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MenuContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MenuContainer";
            this.Size = new System.Drawing.Size(559, 73);
            this.Load += new System.EventHandler(this.menuBars_load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
