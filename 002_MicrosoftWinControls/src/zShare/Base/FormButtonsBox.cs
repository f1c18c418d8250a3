/*
 * Custom minimise, maximise, restore and close buttons for a borderless form, built from labels
 * docked to the right. The constructor loads the four pictures with their top-left colour made
 * transparent. One click handler dispatches on the clicked label's Name and then changes or closes
 * the parent form. After a state change it calls ResetFace, which shows Restore or Max to match
 * and applies the form's MinimizeBox, MaximizeBox and IsOnlyShowCloseButton settings. The click
 * handler needs the control to sit on a form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.zShare.Base
{
    /// <summary>
    /// 自定义的窗体上右边的按钮（不使用ControlBox、及FormBorderStyle.None 时使用自定义的按钮）
    /// </summary>
    public partial class FormButtonsBox:UserControl
    {
        public FormButtonsBox()
        {
            InitializeComponent();
            // Each label gets the result of GetTransparentBackgroundImage, which makes pixels
            // matching the picture's top-left colour transparent.
            this.btnMax.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.maxbox1);
            this.btnRestore.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.returnbox1);
            this.btnClose.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.closeBox1);
            this.btnMin.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.minbox1);
           
        }

        /// <summary>
        /// 是否只显示关闭按钮
        /// </summary>
        public Boolean IsOnlyShowCloseButton { get; set; }
        /// <summary>
        /// 按钮事件
        /// </summary>

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(Object sender, EventArgs e)
        {
            // sender must be a Control. The case labels must match the Name values set in the
            // designer; any other name reaches default and does nothing.
            String name = (sender as Control).Name;
            switch (name)
            {
                // 最小化
                case "btnMin":
                    // ResetFace has no branch for Minimized, so here it leaves the Max and Restore
                    // visibility as it was.
                    base.ParentForm.WindowState = FormWindowState.Minimized;
                     
                    this.ResetFace();
                    break;
                    // 最大化
                case "btnMax":
                    base.ParentForm.WindowState = FormWindowState.Maximized;
                     
                    this.ResetFace();
                    break;
                   
                    // 还原
                case "btnRestore":
                    base.ParentForm.WindowState = FormWindowState.Normal;                
                    this.ResetFace();
                    break;
                    // 关闭
                case "btnClose":
                    // Setting DialogResult closes a form shown with ShowDialog; a non-modal
                    // form is closed directly.
                    base.ParentForm.DialogResult = DialogResult.Cancel;
                    if (!base.ParentForm.Modal)
                        base.ParentForm.Close();
                    break;
                default:
                    break;

            }
        }
        /// <summary>
        /// 根据窗体属性重设图标的显示
        /// </summary>
        public void ResetFace()
        {
            // Does nothing when there is no parent form or the box is hidden, so it has to be
            // called again once the control is visible.
            if(this.ParentForm == null || !this.Visible)
                return;

            switch (this.ParentForm.WindowState)
            {
                case System.Windows.Forms.FormWindowState.Maximized:
                    btnRestore.Visible = true;
                    btnMax.Visible = false;
                    break;
                case System.Windows.Forms.FormWindowState.Normal:
                    btnRestore.Visible = false;
                    btnMax.Visible = true;
                    break;
               
            }

            // Runs after the state switch, so it overrides that switch. The form's own MinimizeBox
            // and MaximizeBox flags come last and can only hide buttons.
            if(this.IsOnlyShowCloseButton) {
                btnMax.Visible = false;
                btnMin.Visible = false;
                btnRestore.Visible = false;
            }
           
            if (!this.ParentForm.MinimizeBox)
                btnMin.Visible = false;
            if (!this.ParentForm.MaximizeBox)
                btnMax.Visible = false;

            // Z-order sets the order in which the right-docked labels are laid out. After these
            // calls, Close is at the back and docks first at the far right, then Max, Restore and
            // Min in turn to its left.
            this.btnClose.BringToFront();
            this.btnMax.BringToFront();
            this.btnRestore.BringToFront();
            this.btnMin.BringToFront();
        }



    }
}
