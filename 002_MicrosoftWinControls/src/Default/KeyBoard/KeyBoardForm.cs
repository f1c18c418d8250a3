/*
 * Hosts a keyboard control in a borderless, topmost popup with a shadow that stays out of the
 * taskbar. The keyboard is docked into the inherited content panel once, either by the constructor
 * that receives it or at load. The form also marks its linked control whenever it is shown.
 * Deactivation does not hide it at once: DelayHide runs 200 ms later and hides the form only if
 * the icon's IsFocused flag is false, a flag that key presses in KeyBoardBase set back to true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// 软键盘窗体
    /// </summary>
    public class KeyBoardForm : FlatPopupBase
    {
        private KeyBoarType m_keyBoardType;
        /// <summary>
        /// Guards InitFace so that the constructor and OnLoad do not add the keyboard to the
        /// content panel twice.
        /// </summary>
        private bool m_isInitedKeyboard = false;
        private IContainer components;
        /// <summary>
        /// 初始化软键盘窗体
        /// </summary>
        public KeyBoardForm()
        {
            // This constructor leaves KeyBoard null, so it must be assigned before the form loads,
            // when InitFace docks it.
            InitializeComponent();
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.IsShowShadow = true;
            this.IsHideWhenDeactivate = false;
            this.Padding = new Padding(0);
            this.BackColor = Color.White;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 初始化软键盘窗体
        /// </summary>
        /// <param name="_keyboard">软键盘对象</param>
        public KeyBoardForm(KeyBoardBase _keyboard)
        {
            InitializeComponent();
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.IsShowShadow = true;
            this.IsHideWhenDeactivate = false;
            this.Padding = new Padding(0);
            this.BackColor = Color.White;
            this.KeyBoard = _keyboard;
            this.ResumeLayout(false);
            // Docks the keyboard right away; the later OnLoad call then returns early.
            InitFace();
        }
        /// <summary>
        /// 软键盘打开的样式
        /// </summary>
        public KeyBoarType KeyBoardType
        {
            get { return m_keyBoardType; }
            set { m_keyBoardType = value; }
        }
        /// <summary>
        /// 软键盘容器
        /// </summary>
        public Control KeyBoard { get; set; }
        /// <summary>
        /// 获取或设置键盘背景色
        /// </summary>
        public Color KeyBoardBackColor { get; set; }
        /// <summary>
        /// 获取或设置当前软键盘的图标
        /// </summary>
        public KeyBoardIcon KeyIcon { get; set; }
        /// <summary>
        /// 获取或设置该键盘关联的文本框
        /// </summary>
        public Control LinkControl { get; set; }
        /// <summary>
        /// 当窗体加载时重新加载UI界面
        /// </summary>
        /// <param name="e">要传递的事件参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
        }
        /// <summary>
        /// 当显示值发生改变时调用
        /// </summary>
        /// <param name="e">要传递的事件参数</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible == true)
            {
                if (LinkControl != null)
                {
                    // Each time the form becomes visible, the linked control's IsIn property is
                    // set to true by name.
                    Microsoft.Common.Entity.SetProperty(LinkControl, "IsIn", true);
                }
            }
        }
        /// <summary>
        /// 窗体激活时调用
        /// </summary>
        /// <param name="e">要传递的事件参数</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // KeyIcon must be set before the form is activated; marking it focused stops a pending
            // DelayHide from hiding the form.
            this.KeyIcon.IsFocused = true;
        }
        /// <summary>
        /// 窗体失去焦点时处理
        /// </summary>
        /// <param name="e">要传递的事件参数</param>
        protected override void OnDeactivate(EventArgs e)
        {
            // The base handler is not called. Instead DelayHide is invoked by name after 200 ms,
            // so renaming that method breaks this call, and a key press in the meantime can set
            // IsFocused first.
            Microsoft.WinControls.Common.UIAssistor.AsyncCall(this, "DelayHide", null, 200);
        }

        /// <summary>
        /// 初始化软键盘界面
        /// </summary>
        private void InitFace()
        {
            if (m_isInitedKeyboard)
            {
                return;
            }
            this.KeyBoard.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.KeyBoard);
            // KeyBoardBackColor is read only here, so changing it after initialisation does not
            // recolour the keyboard.
            this.KeyBoard.BackColor = KeyBoardBackColor;
            m_isInitedKeyboard = true;
        }
        /// <summary>
        /// 延时隐藏键盘
        /// </summary>
        private void DelayHide()
        {
            if (!this.KeyIcon.IsFocused)
            {
                this.Visible = false;
            }
            // AfterDeactivate is raised whether or not the form was hidden.
            if (this.AfterDeactivate != null)
            {
                this.AfterDeactivate(this, null);
            }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.contentPanel.Padding = new Padding(4);
            this.contentPanel.Radius = 8;
            this.contentPanel.ShadowColor = Color.White;
            this.contentPanel.Size = new Size(891, 249);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(891, 250);
            this.IsShowShadow = true;
            this.Name = "KeyBoardForm";
            this.Padding = new Padding(0, 0, 0, 1);
            this.Text = "KeyBoardForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
