/*
 * Draws a small drop-down button in one of two ways: as a background image, or as a hosted
 * ComboBox for styles whose names start with "sys", trimmed so only its arrow shows. Setting
 * ButtonStyle or changing Enabled runs ResetFace. ResetFace either picks an image or calls
 * ResetComboBoxFace, which creates, re-adds and configures the combo, and OnResize then crops and
 * positions it. The combo is created once and kept, so switching to an image style only detaches
 * it from Controls. Each mouse, focus and key override calls the base handler first and then the
 * matching public Custom delegate.
 */
#region using
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;
#endregion
namespace Microsoft.WinControls
{
    /// <summary>
    /// 下拉弹出按钮控件
    /// </summary>
    public partial class DropDownArrow : UserControl
    {
        #region fileds
        /// <summary>
        /// 单击事件
        /// </summary>
        public EventHandler CustomClick;

        /// <summary>
        /// 进入事件
        /// </summary>
        public EventHandler CustomEnter;

        /// <summary>
        /// 离开事件
        /// </summary>
        public EventHandler CustomLeave;

        /// <summary>
        /// 鼠标进入事件
        /// </summary>
        public EventHandler CustomMouseEnter;

        /// <summary>
        /// 鼠标离开事件
        /// </summary>
        public EventHandler CustomMouseLeave;

        /// <summary>
        /// 键盘抬起事件
        /// </summary>
        public KeyEventHandler CustomKeyUp;

        /// <summary>
        /// 按钮样式
        /// </summary>
        private SelectButtonStyle m_buttonStyle = SelectButtonStyle.None;

        /// <summary>
        /// Hosted combo for system styles. ResetComboBoxFace creates it on first use, and it is
        /// kept afterwards, even while detached from Controls for image styles.
        /// </summary>
        private ComboBox cmb = null;

        /// <summary>
        /// Target for focus and Enabled. It is set to the same object as cmb when the combo is
        /// created and is never cleared.
        /// </summary>
        private Control btn = null;

        /// <summary>
        /// 旧的按钮样式
        /// </summary>
        private SelectButtonStyle m_lastStyle = SelectButtonStyle.None;
        #endregion
        /// <summary>
        /// 实例化button_combox控件
        /// </summary>
        public DropDownArrow()
        {
            InitializeComponent();
        }

        #region properties
        /// <summary>
        /// 获取/设置按钮式样
        /// </summary>
        public SelectButtonStyle ButtonStyle
        {
            get { return this.m_buttonStyle; }
            set 
            { 
                // The value is stored before the comparison because ResetFace reads ButtonStyle.
                // Comparing with m_lastStyle means a style ResetFace has already applied does not
                // rebuild the face again.
                this.m_buttonStyle = value;
                if (this.m_lastStyle != value)
                {
                    this.ResetFace(false);
                }
            }
        }
        #endregion

        #region Over
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }


        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Re-running the resize logic pushes the new font to the combo and recomputes this
            // control's size from the combo's height, which follows its font.
            this.OnResize(e);
        }


        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.cmb != null)
            {
                this.cmb.Font = this.Font;
            }
            // Only styles whose enum name begins with "sys" (any case) host the combo, and the
            // crop below leaves only its arrow button visible.
            if (this.ButtonStyle.ToString().Substring(0, 3).ToLower() == "sys"
                && this.cmb != null)
            {
                this.cmb.DropDownStyle = ComboBoxStyle.DropDown;
                this.cmb.Width = 16;
                this.BorderStyle = BorderStyle.None;
                // Example: cmb.Width is 16, so this control is 14 wide. With cmb.Left at -1 the
                // combo spans -1..14, so one column on each side is clipped. Top -2 and Height
                // cmb.Height - 3 hide two rows at the top and one at the bottom.
                this.Width = this.cmb.Width - 2;
                this.Height = this.cmb.Height - 3;
                this.cmb.Top = -2;
                this.cmb.Left = -1;
                this.cmb.Refresh();
            }
        }


        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (this.btn != null)
            {
                this.btn.Enabled = this.Enabled;
            }
            // Passing true makes ResetFace reapply the face even though the style is unchanged, so
            // the combo copies the new Enabled value and the image is set again.
            this.ResetFace(true);
        }


        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Base runs first, so the standard MouseEnter event fires before the custom delegate.
            // The same order holds in the other overrides here.
            if (this.CustomMouseEnter != null)
            {
                this.CustomMouseEnter(this, e);
            }
        }


        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.CustomMouseLeave != null)
            {
                this.CustomMouseLeave(this, e);
            }
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button is handled. base.OnMouseDown is never called, so this control's
            // MouseDown event is not raised, and a left press raises Click at once instead of on
            // release.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            base.OnClick(e);
            if (this.CustomClick != null)
            {
                this.CustomClick(this, e);
            }
        }


        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (this.CustomEnter != null)
            {
                this.CustomEnter(this, e);
            }
        }


        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (this.CustomLeave != null)
            {
                this.CustomLeave(this, e);
            }
        }


        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (this.CustomKeyUp != null)
            {
                this.CustomKeyUp(this, e);
            }
        }
        #endregion

        #region event
        /// <summary>
        /// comboBox的 鼠标单击事件
        /// </summary>
        private void btnCmb_mouseDown(object sender, MouseEventArgs e)
        {
            // Unlike OnMouseDown, this does not filter by button, and it passes the combo rather
            // than this control as sender.
            if (this.CustomClick != null)
            {
                this.CustomClick(sender, e);
            }
        }
        /// <summary>
        /// comboBox 进入事件
        /// </summary>
        private void btnCmb_enter(object sender, EventArgs e)
        {
            // Forwards with the combo as sender, as the mouse-down handler does.
            if (this.CustomEnter != null)
            {
                this.CustomEnter(sender, e);
            }
        }
        /// <summary>
        /// comboBox 离开事件
        /// </summary>
        private void btnCmb_leave(object sender, EventArgs e)
        {
            if (this.CustomLeave != null)
            {
                this.CustomLeave(sender, e);
            }
        }

        #endregion
        #region 方法
        public override void Refresh()
        {
            // Does not call the base Refresh; it only reruns OnResize, which ends in cmb.Refresh
            // for system styles.
            this.OnResize(null);
        }

        /// <summary>
        /// 设置button控件焦点
        /// </summary>
        public void SetFocus()
        {
            // btn is set only when a system style creates the combo box; with an image style it is
            // still null here and this control takes the focus itself.
            if (this.btn != null)
            {
                this.btn.Focus();
            }
            else
            {
                this.Focus();
            }
        }

        /// <summary>
        /// 根据按钮类型生成前景下拉控件
        /// </summary>
        /// <param name="_isEnableChanged">是否由可用状态改变触发</param>
        private void ResetFace(bool _isEnableChanged = false)
        {
            // The work is skipped when the style already matches the last applied one, unless the
            // call comes from an Enabled change.
            if (this.ButtonStyle != this.m_lastStyle || _isEnableChanged)
            {
                // Recorded before the switch so the ButtonStyle setter treats this style as
                // already applied.
                this.m_lastStyle = this.ButtonStyle;
                switch (this.ButtonStyle)
                {
                    case SelectButtonStyle.Search:
                        UIAssistor.SetControlBackgrounImage(this, Resources.search, DesignMode);
                        break;
                    case SelectButtonStyle.DotButton:
                        UIAssistor.SetControlBackgrounImage(this,Resources.select3, DesignMode);
                        break;
                    case SelectButtonStyle.Arrow:
                        UIAssistor.SetControlBackgrounImage(this,Resources.arrow_s3_down, DesignMode);
                        break;
                    case SelectButtonStyle.ArrowSmall:
                        UIAssistor.SetControlBackgrounImage(this, Resources.arrow_s3_down_small, DesignMode);
                        break;
                    case SelectButtonStyle.ArrowSmaller:
                        UIAssistor.SetControlBackgrounImage(this, Resources.arrow_s3_down_smaller, DesignMode);
                        break;
                    case SelectButtonStyle.CharArrowDown:
                        UIAssistor.SetControlBackgrounImage(this, Resources.arrow_s1_down, DesignMode);
                        break;
                    default://系统样式初始化
                        // Styles without an image case, such as None, fall here. Only names
                        // starting with "sys" build the combo, so None leaves any earlier
                        // background image in place.
                        if (this.ButtonStyle.ToString().Substring(0, 3).ToLower() == "sys")
                        {
                            this.ResetComboBoxFace();
                        }
                        break;
                }
                // The combo is only detached, not disposed, so cmb and btn stay set and
                // ResetComboBoxFace later re-adds the same instance.
                if (this.ButtonStyle.ToString().Substring(0, 3).ToLower() != "sys"
                    && this.cmb != null)
                {
                    //如果使用背景图片的时候 把按钮隐藏
                    this.Controls.Remove(this.cmb);
                }
            }
        }

        /// <summary>
        /// 重置combobox的样式
        /// </summary>
        public void ResetComboBoxFace()
        {
            // Clears any image left by an earlier image style so it does not show behind the
            // combo.
            this.BackgroundImage = null;
            if (this.cmb == null)
            {
                // 清除以前的控件
                this.Controls.Clear();
                // Only the combo's MouseDown is wired here. btn points to the same instance, so
                // SetFocus and OnEnabledChanged reach the combo.
                this.cmb = new ComboBox();
                this.cmb.MouseDown += this.btnCmb_mouseDown;
                this.Controls.Add(this.cmb);
                this.btn = this.cmb;
            }
            else if (!this.Controls.Contains(this.cmb))
            {
                this.Controls.Add(this.cmb);
            }
            // Font, cursor and Enabled are copied on every call, so a rebuild triggered by
            // OnEnabledChanged keeps the combo in step with this control.
            this.cmb.Font = this.Font;
            this.cmb.Cursor = this.Cursor;
            this.cmb.Enabled = this.Enabled;
            // Each system style maps to one FlatStyle. A style not listed keeps the combo's
            // previous FlatStyle.
            switch (this.ButtonStyle)
            {
                case SelectButtonStyle.System: //windows系统的简洁按钮样式
                    this.cmb.FlatStyle = FlatStyle.System;
                    break;
                case SelectButtonStyle.SysFlat: //windows系统的平面按钮样式
                    this.cmb.FlatStyle = FlatStyle.Standard;
                    break;
                case SelectButtonStyle.SysPopup://windows系统的Popup按钮样式
                    this.cmb.FlatStyle = FlatStyle.Popup;
                    break;
                case SelectButtonStyle.SysStandard://windows系统的标准按钮样式
                    this.cmb.FlatStyle = FlatStyle.Flat;
                    break;
            }
        }
        #endregion
    }
}
