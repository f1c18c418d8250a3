/*
 * Shows a small clickable drop-down glyph. For most ButtonStyle values it paints a resource image
 * as the control background; for names whose first three letters are "sys" in any case, it hosts a
 * real ComboBox, positioned so that only its arrow part sits inside this control. Setting
 * ButtonStyle or changing Enabled runs ResetFace, which either sets the image or builds the combo
 * through ResetComboBoxFace, and OnResize then lays the combo out. A left mouse down raises
 * CustomClick, gives BeforeShowDialog a chance to cancel, then configures PopupForm through
 * SetPopupForm and shows it. Hovering swaps BackColor to MouseOverBackColor and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WinControls.Properties;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.DropDownIcon
{
    /// <summary>
    /// 生成向下箭头、搜索按钮和点击选项。
    /// </summary>
    public partial class DropDownIconEx : UserControl
    {
        #region 定义属性
        /// <summary>
        /// 箭头属性
        /// </summary>
        private SelectButtonStyle m_buttonStyle = SelectButtonStyle.CharArrowDown;
        /// <summary>
        /// 提示框的指向绘制的样式
        /// </summary>
        public SelectButtonStyle ButtonStyle
        {
            get { return m_buttonStyle; }
            // The field is stored first because ResetFace reads ButtonStyle. The face is rebuilt
            // only when the new value differs from the last style applied, so assigning the same
            // style again does nothing.
            set
            {
                m_buttonStyle = value;
                if (m_lastStyle != value)
                {
                    ResetFace(); //重置样式
                }
            }
        }

        #endregion

      
        /// <summary>
        /// 弹出窗口，可以弹出指定的任意窗体
        /// </summary>
        [Browsable(false)]
        public FlatPopupBase PopupForm { get; set; }

        /// <summary>
        /// When true, SetPopupForm copies the popup form's current Width and Height into the face
        /// data every time the popup is shown.
        /// </summary>
        private bool m_popupSizeOnForm = true;
        public bool PopupSizeOnForm
        {
            get { return m_popupSizeOnForm; }
            set { m_popupSizeOnForm = value; }
        }
        private Color m_mouseOverBackColor = Color.FromArgb(178, 224, 249);
        /// <summary>
        /// 鼠标经过控件时悬浮的颜色
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        private FormFaceExtensionData m_popupExtensionData = new FormFaceExtensionData();
        /// <summary>
        /// 弹出窗体的样式
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FormFaceExtensionData PopupExtensionData
        {
            get { return m_popupExtensionData; }
            set { m_popupExtensionData = value; }
        }
        #region 定义构造函数

        /// <summary>
        /// 重载构造方法,生成按钮
        /// </summary>        
        public DropDownIconEx()
        {
            InitializeComponent();
        }
        #endregion

        #region 定义事件

        /// <summary>
        /// 装载事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        /// <summary>
        /// 字体发生变化触发该事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Re-running the resize logic passes the new font on to the hosted combo. The combo's
            // height follows its font, and this control's height follows the combo.
            OnResize(e);
        }

        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (cmb != null) cmb.Font = this.Font;
            // The prefix test is true for System, SysFlat, SysPopup and SysStandard. The combo
            // must also exist, which happens only after ResetComboBoxFace has run.
            if (ButtonStyle.ToString().Substring(0, 3).ToLower() == "sys" && cmb != null)
            {
                cmb.DropDownStyle = ComboBoxStyle.DropDown;
                // Worked example: the combo is narrowed to 16, so this control becomes 14 wide. A
                // combo 21 tall makes this control 18 tall. Moving the combo to (-1, -2) pushes
                // its edges outside this control's area, leaving mainly the drop-down button
                // visible.
                cmb.Width = 16;
                this.BorderStyle = BorderStyle.None;
                this.Width = cmb.Width - 2;
                this.Height = cmb.Height- 3;
                cmb.Top = -2;
                cmb.Left = -1;
                cmb.Refresh();
            }
        }
        /// <summary>
        /// 使能改变
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // btn is the hosted combo once it has been built. ResetFace(true) skips its
            // unchanged-style early return, so the image or the combo's Enabled state is applied
            // again.
            if (btn != null) btn.Enabled = this.Enabled;
            ResetFace(true);
        }
        /// <summary>
        /// 鼠标进入时的事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {

            // Empty means no color has been saved yet. The color saved on the first hover is the
            // one every later mouse leave restores, even if BackColor was set to something else
            // between hovers.
            if (m_obackColor == Color.Empty)
            {
                m_obackColor = this.BackColor;
            }
            this.BackColor = m_mouseOverBackColor;
            base.OnMouseEnter(e);
            if (CustomMouseEnter != null) CustomMouseEnter.Invoke(this, e);

        }
        /// <summary>
        /// 鼠标离开地点
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.BackColor = m_obackColor;
            base.OnMouseLeave(e);
            if (CustomMouseLeave != null) CustomMouseLeave.Invoke(this, e);
        }
        /// <summary>
        /// 鼠标控制处理方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button counts. CustomClick is raised on mouse down, and Click on
            // release as usual.
            if (e.Button != MouseButtons.Left) return;
            // Only left presses reach the base handler and CustomClick. Order matters: CustomClick
            // runs first, then BeforeShowDialog, and a true result from BeforeShowDialog stops the
            // popup from showing.
            base.OnMouseDown(e);
            if (CustomClick != null) CustomClick.Invoke(this, e);
            // The delegate receives PopupForm and null. CustomClick has already run, whatever it
            // returns.
            if (BeforeShowDialog != null && BeforeShowDialog.Invoke(PopupForm, null)) return;
            if (PopupForm != null) ShowPopupForm();
        }
        /// <summary>
        /// 进入的方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (CustomEnter != null) CustomEnter.Invoke(this, e);
        }
        /// <summary>
        /// 退出时的方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (CustomLeave != null) CustomLeave.Invoke(this, e);
        }

        /// <summary>
        /// KeyUp事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (CustomKeyUp != null)
            {
                CustomKeyUp.Invoke(this, e);
            }
        }
        #endregion

        #region 事件重绘

        /// <summary>
        /// These are plain public delegate fields, not events, so assigning one with = replaces any
        /// handler set earlier. Each one is checked for null before it is invoked.
        /// </summary>
        public System.EventHandler CustomClick;
        public System.EventHandler CustomEnter;
        public System.EventHandler CustomLeave;
        public System.EventHandler CustomMouseEnter;
        public System.EventHandler CustomMouseLeave;
        public KeyEventHandler CustomKeyUp;

        /// <summary>
        /// 弹出窗口前的操作
        /// </summary>
        public Microsoft.WinControls.Base.BeforeShowDialog BeforeShowDialog;
        #endregion
        #region 点击下拉箭头
        /// <summary>
        /// Hooked to the hosted combo's MouseDown, so a click on the combo raises CustomClick with
        /// the combo as sender. That path does not run the popup logic in OnMouseDown.
        /// </summary>
        private void btnCmb_mouseDown(object sender, MouseEventArgs e)
        {
            if (CustomClick != null) CustomClick.Invoke(sender, e);
        }
        private void btnCmb_enter(object sender, EventArgs e)
        {
            if (CustomEnter != null) CustomEnter.Invoke(sender, e);
        }
        private void btnCmb_leave(object sender, EventArgs e)
        {
            if (CustomLeave != null) CustomLeave.Invoke(sender, e);
        }
        #region 点击下拉箭头
        /// <summary>
        /// Refresh re-applies the combo layout through OnResize instead of calling the base
        /// refresh.
        /// </summary>
        public override void Refresh()
        {
            OnResize(null);
        }

        public void SetFocus()
        {
            // btn is set only once a system-style combo has been built; before that this control
            // takes the focus itself.
            if (btn != null)
            {
                btn.Focus();
            }
            else
            {
                this.Focus();
            }
        }
        #endregion


        #endregion
        #region 重置样式
        /// <summary>
        /// 用于记录最后设置的显示类型
        /// </summary>
        private SelectButtonStyle m_lastStyle;
        /// <summary>
        /// _isEnableChanged forces a rebuild even when the style is unchanged. m_lastStyle is
        /// updated before the switch, so a repeated call with the same style returns at once.
        /// </summary>
        private void ResetFace(bool _isEnableChanged = false)
        {
            if (this.ButtonStyle == m_lastStyle && !_isEnableChanged) return;
            m_lastStyle = ButtonStyle;

            DropDownIconEx self = this;
            bool designMode = DesignMode;
            switch (ButtonStyle)
            {
                case SelectButtonStyle.Search:
                    UIAssistor.SetControlBackgrounImage(self, Resources.search,
                        designMode);
                    break;
                case SelectButtonStyle.SearchLarge:
                    UIAssistor.SetControlBackgrounImage(self, Resources.searchLarge,
                        designMode);
                    break;
                case SelectButtonStyle.DotButton:
                    UIAssistor.SetControlBackgrounImage(self, Resources.select3,
                        designMode);
                    break;
                case SelectButtonStyle.Arrow:
                    UIAssistor.SetControlBackgrounImage(self, Resources.arrow_s3_down,
                        designMode);
                    break;
                case SelectButtonStyle.ArrowSmall:
                    UIAssistor.SetControlBackgrounImage(self, Resources.arrow_s3_down_small,
                        designMode);
                    break;
                case SelectButtonStyle.ArrowSmaller:
                    UIAssistor.SetControlBackgrounImage(self, Resources.arrow_s3_down_smaller,
                        designMode);
                    break;
                case SelectButtonStyle.CharArrowDown:
                    UIAssistor.SetControlBackgrounImage(self, Resources.arrow_s1_down,
                        designMode);
                    break;
                case SelectButtonStyle.CharArrowDownLarge:
                    // Only this style runs its image through
                    // GraphicsTool.GetTransparentBackgroundImage before setting it as the
                    // background.
                    UIAssistor.SetControlBackgrounImage(self, GraphicsTool.GetTransparentBackgroundImage(
                        Resources.arrow_s0_down), designMode);
                    break;
                default:
                    // Styles not listed above and not named with "sys" leave the current face as
                    // it is.
                    if (ButtonStyle.ToString().Substring(0, 3).ToLower() == "sys")
                    {
                        ResetComboBoxFace();
                    }
                    break;
            }

            // Leaving a combo style takes the combo out of Controls so the background image shows.
            // The cmb and btn fields keep their reference to it.
            if (ButtonStyle.ToString().Substring(0, 3).ToLower() != "sys" && cmb != null)
            {
                this.Controls.Remove(cmb);
            }

        }

        /// <summary>
        /// 重置系统下拉框的样式
        /// </summary>
        public void ResetComboBoxFace()
        {
            // The background image is cleared so the combo is the only visual.
            this.BackgroundImage = null;
            if (btn == null)
            {
                // This runs only the first time, while btn is still null. It removes every
                // existing child before the single combo is added; later calls reuse the same
                // combo.
                this.Controls.Clear();
                cmb = new ComboBox();
                cmb.MouseDown += btnCmb_mouseDown;
                this.Controls.Add(cmb);
                // Storing the combo in btn is what SetFocus and OnEnabledChanged use to reach it.
                btn = cmb;
            }
            // Font, cursor and enabled state are copied on every call, so changes made after the
            // combo was built still reach it.
            cmb.Font = this.Font;
            cmb.Cursor = this.Cursor;
            cmb.Enabled = this.Enabled;

            ComboBox combo = cmb;
            switch (ButtonStyle)
            {
                case SelectButtonStyle.System:
                    combo.FlatStyle = FlatStyle.System;
                    break;
                case SelectButtonStyle.SysFlat:
                    combo.FlatStyle = FlatStyle.Standard;
                    break;
                case SelectButtonStyle.SysPopup:
                    combo.FlatStyle = FlatStyle.Popup;
                    break;
                case SelectButtonStyle.SysStandard:
                    combo.FlatStyle = FlatStyle.Flat;
                    break;
            }
        }
        #endregion

        #region 弹出窗口
        /// <summary>
        /// 是否已经弹出过窗口
        /// </summary>
        private bool m_isInit;

        /// <summary>
        /// 显示或隐藏弹出窗口
        /// </summary>
        private void ShowPopupForm()
        {
            // SetPopupForm dereferences PopupForm without a null check. OnMouseDown calls this
            // method only when PopupForm is not null.
            SetPopupForm();
            // The hide branch can be taken only on the first call, and only if the form is already
            // visible. After m_isInit is set, every later call shows the form and brings it to the
            // front.
            if (PopupForm != null && !m_isInit && PopupForm.Visible)
            {
                PopupForm.Visible = false;
            }
            else
            {
                PopupForm.Visible = true;
                PopupForm.Show();
                PopupForm.BringToFront();
            }
            m_isInit = true;
        }

        /// <summary>
        /// 设置弹出窗口的样式
        /// </summary>
        private void SetPopupForm()
        {
            // Every show reapplies these settings: borderless, no shadow, no padding, not in the
            // taskbar, manual position, and IsHideWhenDeactivate set to true.
            FlatPopupBase popup = PopupForm;
            popup.ShowInTaskbar = false;
            popup.FormBorderStyle = FormBorderStyle.None;
            popup.StartPosition = FormStartPosition.Manual;
            popup.IsShowShadow = false;
            popup.Padding = new Padding(0);
            popup.IsHideWhenDeactivate = true;
            popup.ShowInTaskbar = false;
            // The face data gets this control as its LinkControl, full opacity and a top arrow
            // dock. InitDefaultFace runs last so it sees all of these values.
            popup.FaceExtensionData = PopupExtensionData;
            popup.FaceExtensionData.LinkControl = this;
            if (PopupSizeOnForm)
            {
                popup.FaceExtensionData.Width = PopupForm.Width;
                popup.FaceExtensionData.Height = PopupForm.Height;
            }
            popup.FaceExtensionData.Opacity = 1d;
            popup.FaceExtensionData.ArrowDockStyle = ArrowDockStyle.Top;
            popup.InitDefaultFace();
        }
        #endregion

        #region 定义属性
        /// <summary>
        /// 系统样式时使用的下拉框
        /// </summary>
        private System.Windows.Forms.ComboBox cmb;
        /// <summary>
        /// 获取焦点的按钮控件
        /// </summary>
        private System.Windows.Forms.Control btn;
        /// <summary>
        /// 鼠标进入前的背景色
        /// </summary>
        private Color m_obackColor = Color.Empty;
        #endregion
    }
}
