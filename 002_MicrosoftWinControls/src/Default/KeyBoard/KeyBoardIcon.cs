/*
 * Shows a small rounded keyboard icon that opens an on-screen keyboard popup for a linked input
 * control when it is left-clicked. On the first click it builds the popup once from the icon's
 * style properties and stores it in m_form. It then hooks the link control's Enter/Leave events
 * and the parent form's move, resize, visibility and closing events. Those handlers, plus a
 * delayed DelayLostFocus call, hide or close the popup when focus or the parent window changes.
 * The link control's select-on-enter setting is saved when the icon is clicked and written back
 * once focus has really left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.Numeric;


namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// A UserControl that acts as the clickable trigger for a KeyBoardForm and holds every style
    /// setting copied into the keyboard it creates.
    /// </summary>
    public class KeyBoardIcon : UserControl
    {
        /// <summary>
        /// Chooses which keyboard class CreateKeyboardForm builds: numeric, money or default.
        /// </summary>
        private KeyBoarType m_keyBoardType;
        /// <summary>
        /// Added to the popup's Left after InitDefaultFace has placed it, together with a fixed
        /// shift of 10 pixels to the left.
        /// </summary>
        private int m_keyboardOffsetX;

        /// <summary>
        /// Added to the popup's Top after placement; with the default of 10 the keyboard sits 10
        /// pixels lower than InitDefaultFace put it.
        /// </summary>
        private int m_keyboardOffsetY = 10;

        /// <summary>
        /// 弹出框
        /// </summary>
        private KeyBoardForm m_form = null;

        /// <summary>
        /// 与键盘关联的控件
        /// </summary>
        private Control m_linkControl = null;

        /// <summary>
        /// Set to true after the first SwitchPopupVisible call. Before that, a popup that is
        /// already visible is hidden instead of shown again.
        /// </summary>
        private bool m_isInit;
        /// <summary>
        /// Holds the link control's own IsSelectTextWhenEnter value, read on each click so
        /// DelayLostFocus can write it back.
        /// </summary>
        private bool m_isSelectTextWhenEnter;
        /// <summary>
        /// Tracks whether the link control currently has focus; DelayLostFocus reads it to decide
        /// whether to hide the keyboard.
        /// </summary>
        private bool m_isFocused = false;
        /// <summary>
        /// Stays false while InitializeComponent runs, so size changes during construction skip
        /// SetRegion.
        /// </summary>
        private bool m_isCreated = false;
        /// <summary>
        /// Guards BindLinkControl so the event handlers are attached only once, not on every popup.
        /// </summary>
        private bool m_isBinded = false;

        /// <summary>
        /// Corner radius used both for the clipping region in SetRegion and for the border drawn in
        /// OnPaintBackground.
        /// </summary>
        private int m_radius = 8;
        private Color m_borderColor = Color.Silver;
        /// <summary>
        /// 键盘背景色
        /// </summary>
        private Color m_keyBoardBackColor = Color.White;
        /// <summary>
        /// 键的文本颜色
        /// </summary>
        private Color m_keyForeColor = Color.Black;
        /// <summary>
        /// 键的样式
        /// </summary>
        private KeyBoardStyle m_keyStyle = KeyBoardStyle.White;
        /// <summary>
        /// 确定键的样式
        /// </summary>
        private KeyBoardStyle m_keyConfirmStyle = KeyBoardStyle.Green;
        /// <summary>
        /// 确定键的文本颜色
        /// </summary>
        private Color m_keyConfirmForeColor = Color.White;
        /// <summary>
        /// 确定键的背景色
        /// </summary>
        private Color m_keyConfirmBackColor = Color.Orange;
        /// <summary>
        /// 删除键样式
        /// </summary>
        private KeyBoardStyle m_keyDeleteStyle = KeyBoardStyle.Silver;
        /// <summary>
        /// 删除键文本颜色
        /// </summary>
        private Color m_keyDeleteForeColor = Color.White;
        /// <summary>
        /// 删除键背景色
        /// </summary>
        private Color m_keyDeleteBackColor = Color.Orange;
        /// <summary>
        /// 金额键样式
        /// </summary>
        private KeyBoardStyle m_keyMoneyStyle = KeyBoardStyle.LightRed;
        /// <summary>
        /// 金额键文本颜色
        /// </summary>
        private Color m_keyMoneyForeColor = Color.White;
        /// <summary>
        /// 金额键背景色
        /// </summary>
        private Color m_keyMoneyBackColor = Color.Empty;

        /// <summary>
        /// 键的间隔
        /// </summary>
        private int m_keySpace = 2;
        /// <summary>
        /// 键框的缩进值
        /// </summary>
        private int m_keyBorderIndent = 3;
        /// <summary>
        /// 键框的圆角半径
        /// </summary>
        private int m_keyBorderRadius = 16;
        /// <summary>
        /// 键框的边框颜色
        /// </summary>
        private Color m_keyBorderColor = Color.FromArgb(210, 210, 210);
        /// <summary>
        /// 键的背景颜色
        /// </summary>
        private Color m_keyBackColor = Color.White;
        /// <summary>
        /// 键的单击背景颜色
        /// </summary>
        private Color m_keyClickBackColor = Color.LimeGreen;
        /// <summary>
        /// 键盘大小
        /// </summary>
        private Size m_keyBoardSize = new Size(415, 220);
        /// <summary>
        /// 键的字体
        /// </summary>
        private Font m_keyFont = new Font("微软雅黑", 20);
        /// <summary>
        /// 键盘内边距
        /// </summary>
        private Padding m_keyboardPadding = new Padding(2);

        /// <summary>
        /// Color.Empty means the icon's original BackColor has not been captured yet; OnMouseEnter
        /// fills it on the first hover.
        /// </summary>
        private Color m_obackColor = Color.Empty;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Sets m_isCreated only after InitializeComponent. The 45x35 size assigned there therefore
        /// does not build the region early; SetRegion runs once here instead.
        /// </summary>
        public KeyBoardIcon()
        {
            InitializeComponent();
            
            m_isCreated = true;
            SetRegion();
            this.BackgroundImage = Properties.Resources.keyBoard;
        }

        /// <summary>
        /// Changing this value does not rebuild the clipping region at once. SetRegion picks it up
        /// on the next size change, while the painted border uses it on the next repaint.
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set
            {
                m_radius = value;
            }
        }
        /// <summary>
        /// 键盘图标的边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set
            {
                m_borderColor = value;
            }
        }

        /// <summary>
        /// 弹出窗体大小
        /// </summary>
        public Size KeyBoardSize
        {
            get { return m_keyBoardSize; }
            set { m_keyBoardSize = value; }
        }
        /// <summary>
        /// 关联的外部控件
        /// </summary>
        public Control LinkControl
        {
            // Returns whatever was last assigned, which may be null. CreateKeyboardForm then
            // anchors the popup to the icon itself.
            get
            {
                return m_linkControl;
            }
            set
            {
                // Assigning a TextBoxUC also sets its KeyBoardIcon back to this icon, so the two
                // refer to each other.
                m_linkControl = value;
                if (m_linkControl is TextBoxUC)
                {
                    (m_linkControl as TextBoxUC).KeyBoardIcon = this;
                }
            }
        }

        #region --钩与键盘相关属性--
        /// <summary>
        /// 小键盘的偏移量X
        /// </summary>
        public int KeyboardOffsetX
        {
            get { return m_keyboardOffsetX; }
            set { m_keyboardOffsetX = value; }
        }
        /// <summary>
        /// 小键盘的偏移量Y
        /// </summary>
        public int KeyboardOffsetY
        {
            get { return m_keyboardOffsetY; }
            set { m_keyboardOffsetY = value; }
        }

        /// <summary>
        /// 小键盘的内间距
        /// </summary>
        public Padding KeyboardPadding
        {
            get { return m_keyboardPadding; }
            set { m_keyboardPadding = value; }
        }

        /// <summary>
        /// 键的间隔
        /// </summary>
        public int KeySpace
        {
            get { return m_keySpace; }
            set { m_keySpace = value; }
        }
        /// <summary>
        /// 键框的缩进值
        /// </summary>
        public int KeyBorderIndent
        {
            get { return m_keyBorderIndent; }
            set { m_keyBorderIndent = value; }
        }
        /// <summary>
        /// 键框的边框颜色
        /// </summary>
        public Color KeyBorderColor
        {
            get { return m_keyBorderColor; }
            set { m_keyBorderColor = value; }
        }
        /// <summary>
        /// 键的背景颜色
        /// </summary>
        public Color KeyBackColor
        {
            get { return m_keyBackColor; }
            set { m_keyBackColor = value; }
        }
        /// <summary>
        /// 键框的圆角半径
        /// </summary>
        public int KeyBorderRadius
        {
            get { return m_keyBorderRadius; }
            set { m_keyBorderRadius = value; }
        }
        /// <summary>
        /// 键的单击背景颜色
        /// </summary>
        public Color KeyClickBackColor
        {
            get { return m_keyClickBackColor; }
            set { m_keyClickBackColor = value; }
        }
        /// <summary>
        /// 键的样式
        /// </summary>
        public KeyBoardStyle KeyStyle
        {
            get { return m_keyStyle; }
            set
            {
                m_keyStyle = value;
                RefreshFace();
            }
        }

        /// <summary>
        /// 确定键的样式
        /// </summary>
        public KeyBoardStyle KeyConfirmStyle
        {
            get { return m_keyConfirmStyle; }
            set { m_keyConfirmStyle = value; }
        }
        /// <summary>
        /// 确定键的文本颜色
        /// </summary>
        public Color KeyConfirmForeColor
        {
            get { return m_keyConfirmForeColor; }
            set { m_keyConfirmForeColor = value; }
        }
        /// <summary>
        /// 确定键的背景色
        /// </summary>
        public Color KeyConfirmBackColor
        {
            get { return m_keyConfirmBackColor; }
            set { m_keyConfirmBackColor = value; }
        }


        /// <summary>
        /// 删除键样式
        /// </summary>
        public KeyBoardStyle KeyDeleteStyle
        {
            get { return m_keyDeleteStyle; }
            set { m_keyDeleteStyle = value; }
        }
        /// <summary>
        /// 删除键文本颜色
        /// </summary>
        public Color KeyDeleteForeColor
        {
            get { return m_keyDeleteForeColor; }
            set { m_keyDeleteForeColor = value; }
        }
        /// <summary>
        /// 删除键背景色
        /// </summary>
        public Color KeyDeleteBackColor
        {
            get { return m_keyDeleteBackColor; }
            set { m_keyDeleteBackColor = value; }
        }
        /// <summary>
        /// 金额键文本颜色
        /// </summary>
        public Color KeyMoneyForeColor
        {
            get { return m_keyMoneyForeColor; }
            set { m_keyMoneyForeColor = value; }
        }
        /// <summary>
        /// 金额键背景色
        /// </summary>
        public Color KeyMoneyBackColor
        {
            get { return m_keyMoneyBackColor; }
            set { m_keyMoneyBackColor = value; }
        }
        /// <summary>
        /// 金额键样式
        /// </summary>
        public KeyBoardStyle KeyMoneyStyle
        {
            get { return m_keyMoneyStyle; }
            set { m_keyMoneyStyle = value; }
        }

        /// <summary>
        /// 回车键代表的是Tab
        /// </summary>
        public bool IsEnterAsTab { get; set; }
        /// <summary>
        /// 是否禁用关闭按钮
        /// </summary>
        public bool IsDisabledHideKey { get; set; }

        /// <summary>
        /// 定位参考的窗体
        /// </summary>
        public Form LocationReferForm { get; set; }

        /// <summary>
        /// 键盘类型
        /// </summary>
        public KeyBoarType KeyBoardType
        {
            // Read only when the popup is first created. Changing it after the first click does
            // not rebuild the cached keyboard.
            get { return m_keyBoardType; }
            set
            {
                m_keyBoardType = value;
            }
        }
        /// <summary>
        /// 键盘背景色
        /// </summary>
        public Color KeyBoardBackColor
        {
            get { return m_keyBoardBackColor; }
            set { m_keyBoardBackColor = value; }
        }
        /// <summary>
        /// 键的文本颜色
        /// </summary>
        public Color KeyForeColor
        {
            get { return m_keyForeColor; }
            set { m_keyForeColor = value; }
        }
        /// <summary>
        /// 键的字体
        /// </summary>
        public Font KeyFont
        {
            get { return m_keyFont; }
            set { m_keyFont = value; }
        }
        #endregion

        /// <summary>
        /// Setting this also copies the value to the parent form's "IsFocused" property by name
        /// through SetProperty, if the icon is on a form.
        /// </summary>
        public bool IsFocused
        {
            get { return m_isFocused; }
            set
            {
                m_isFocused = value;
                if (this.ParentForm != null)
                {
                    this.ParentForm.SetProperty("IsFocused", value);
                }
            }
        }

        /// <summary>
        /// 弹出框
        /// </summary>
        public Form PopupForm
        {
            // Null until the icon has been clicked once, because the form is created lazily in
            // CreateKeyboardForm.
            get { return m_form; }
        }

        /// <summary>
        /// 进入编辑时就选择文字
        /// </summary>
        public bool IsSelectTextWhenEnter { get; set; }

        #region --方法--
        /// <summary>
        /// 加载完成
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // At run time the face is refreshed after load; in the designer this step is skipped.
            base.OnLoad(e);
            if (!this.DesignMode)
            {
                RefreshFace();
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            // Captures the resting color only once, so repeated hovers keep restoring the same
            // original color.
            if (m_obackColor == Color.Empty)
            {
                m_obackColor = this.BackColor;
            }
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // Restores the captured color; before any hover this is Color.Empty.
            this.BackColor = m_obackColor;
            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Returns before base.OnMouseDown, so right and middle clicks neither raise MouseDown
            // nor touch the popup.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            base.OnMouseDown(e);
            // Builds the popup on the first click and returns the cached one after that; every
            // later click only toggles its visibility.
            CreateKeyboardForm();
            if (!m_form.Visible)
            {
                // Marks the form as receiving input by property name before it is shown.
                m_form.SetProperty("IsInputing", true);
                SwitchPopupVisible();
            }
            else
            {
                // A click while the keyboard is open closes it, so the icon works as a toggle.
                m_form.Visible = false;
            }
            // The link control's own select-on-enter setting is saved and then turned off before
            // focusing it, so giving it focus from the icon does not select its text.
            // DelayLostFocus later writes the saved setting back to the control.
            if (m_linkControl != null)
            {
                // Read each time the icon is clicked. A second click therefore overwrites the
                // earlier saved value with the current one, which by then may already be false.
                m_isSelectTextWhenEnter = m_linkControl.GetValue<bool>("IsSelectTextWhenEnter");
                m_linkControl.SetProperty("IsSelectTextWhenEnter", false);
                m_linkControl.Focus();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Skipped during construction; after that, every resize rebuilds the rounded region to
            // the new Width and Height.
            if (m_isCreated)
            {
                SetRegion();
            }
            RefreshFace();
        }

        private void linkControl_enter(object sender, EventArgs e)
        {
            // Marks focus as present, so any DelayLostFocus still pending will find IsFocused true
            // and leave the keyboard open.
            IsFocused = true;
            // Sets the link control's select-on-enter flag to false by name through UIAssistor,
            // with the same 200 argument that linkControl_leave uses for DelayLostFocus.
            UIAssistor.AsyncSetObjectValue(m_linkControl, "IsSelectTextWhenEnter", false, 200);
        }
        private void linkControl_leave(object sender, EventArgs e)
        {
            // Clearing the flag first lets the pending DelayLostFocus act, unless focus comes back
            // before it runs.
            IsFocused = false;
            if (m_form != null)
            {
                // Invokes the private DelayLostFocus by its string name. Renaming that method
                // breaks this call without any compile error.
                UIAssistor.AsyncCall(this, "DelayLostFocus", null, 200);
            }
        }
        /// <summary>
        /// Shared by the parent form's LocationChanged, SizeChanged and VisibleChanged events. The
        /// popup was placed relative to the old layout, so it is hidden rather than left out of
        /// place.
        /// </summary>
        private void parent_changed(object sender, System.EventArgs e)
        {
            if (m_form != null)
            {
                m_form.Visible = false;
            }
        }
        /// <summary>
        /// Closes the popup along with its parent form so the keyboard window does not stay open
        /// alone.
        /// </summary>
        private void parent_closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_form != null)
            {
                m_form.Close();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Uses the greyed image while disabled and the normal image otherwise, the same one
            // set in the constructor.
            this.BackgroundImage = this.Enabled ? Properties.Resources.keyBoard : Properties.Resources.keyBoardDisabled;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Draws the border on the rectangle being repainted, a one-pixel arc border in
            // m_borderColor with radius m_radius.
            Rectangle rect = e.ClipRectangle;
            Graphics g = e.Graphics;
            Color d1 = m_borderColor;
            BorderTool.DrawArcBorder(g, rect, d1, m_radius, 1, false);
        }
        /// <summary>
        /// Does nothing if the keyboard has never been created. Otherwise it only hides the form,
        /// so the next click shows the same instance again.
        /// </summary>
        public void HideKeyBoard()
        {
            if (m_form != null)
            {
                m_form.Visible = false;
            }
        }
        /// <summary>
        /// 设置区域大小
        /// </summary>
        private void SetRegion()
        {
            // Covers the whole control. For the default 45x35 size and radius 8, the four corners
            // outside the 8-pixel arcs are neither drawn nor clickable.
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            this.Region = new Region(BorderTool.GetArcBorderPath(rect, m_radius));
        }
        private void RefreshFace()
        {
        }
        /// <summary>
        /// 绑定与键盘关联的控件
        /// </summary>
        private void BindLinkControl()
        {
            // Subscribes to Enter/Leave so focus changes on the link control can hide the keyboard
            // through DelayLostFocus.
            Control ctrl = LinkControl;
            if (ctrl != null)
            {
                ctrl.Enter += new EventHandler(linkControl_enter);
                ctrl.Leave += new EventHandler(linkControl_leave);
            }
            // Needs the icon to be on a form: ParentForm is used without a null check.
            Form fm = this.ParentForm;
            fm.LocationChanged += new EventHandler(parent_changed);
            fm.SizeChanged += new EventHandler(parent_changed);
            fm.VisibleChanged += new EventHandler(parent_changed);
            fm.FormClosing += new FormClosingEventHandler(parent_closing);
            // Gives the inner numeric box or text box the popup form as its EscControl. This works
            // only because OnMouseDown creates m_form before SwitchPopupVisible calls this method.
            if (m_linkControl is NumericUpDownUC)
            {
                (m_linkControl as NumericUpDownUC).NumericBox.EscControl = m_form;
            }
            else if (m_linkControl is TextBoxUC)
            {
                (m_linkControl as TextBoxUC).TextBox.EscControl = m_form;
            }
        }
        #region --弹出窗体--
        /// <summary>
        /// 创建键盘窗体
        /// </summary>
        private KeyBoardForm CreateKeyboardForm()
        {
            // Returns the cached form on every call after the first. Style properties changed
            // later on the icon do not reach the existing keyboard.
            if (m_form != null)
            {
                return m_form;
            }
            KeyBoardBase kbb = null;
            // Only the money keyboard receives the money-key style and colors; all three types
            // receive KeyStyle.
            switch (KeyBoardType)
            {
                case KeyBoarType.Numeric:
                    kbb = new KeyBoardNumeric()
                    {
                        KeyStyle = this.KeyStyle
                    };
                    break;
                case KeyBoarType.Money:
                    kbb = new KeyBoardMoney()
                    {
                        KeyStyle = this.KeyStyle,
                        KeyMoneyStyle = this.KeyMoneyStyle,
                        KeyMoneyForeColor = KeyMoneyForeColor,
                        KeyMoneyBackColor = KeyMoneyBackColor
                    };
                    break;
                case KeyBoarType.Default:
                    kbb = new KeyBoardDefault() { KeyStyle = this.KeyStyle };
                    break;
            }
            // Copies the shared settings onto whichever keyboard was built. BeforeKeyPress and the
            // link control are passed the same way, so they must be set before the first click.
            kbb.BeforeKeyPress = this.BeforeKeyPress;
            kbb.KeyBoardIcon = this;
            kbb.KeyConfirmStyle = this.KeyConfirmStyle;
            kbb.KeyConfirmForeColor = this.KeyConfirmForeColor;
            kbb.KeyConfirmBackColor = this.KeyConfirmBackColor;
            kbb.IsDisabledHideKey = this.IsDisabledHideKey;
            kbb.BackColor = this.KeyBoardBackColor;
            kbb.ForeColor = this.KeyForeColor;
            kbb.KeyBackColor = this.KeyBackColor;
            kbb.Font = this.KeyFont;
            kbb.Padding = this.KeyboardPadding;
            kbb.KeySpace = this.KeySpace;
            kbb.KeyBorderIndent = this.KeyBorderIndent;
            kbb.LinkControl = this.LinkControl;
            kbb.IsEnterAsTab = true;
            kbb.IsDisabledHideKey = this.IsDisabledHideKey;
            KeyBoardForm form = m_form;
            if (form == null)
            {
                // Wraps the new keyboard in its popup form and caches it in m_form for later
                // clicks and for the event handlers.
                form = m_form = new KeyBoardForm(kbb);
            }
            form.LinkControl = this.LinkControl;
            form.KeyIcon = this;
            form.KeyBoardType = this.KeyBoardType;
            form.KeyBoard = kbb;
            form.KeyBoardBackColor = KeyBoardBackColor;
            form.FaceExtensionData = new FormFaceExtensionData();
            form.FaceExtensionData.BorderColor = Color.Silver;
            form.FaceExtensionData.BackColor = KeyBoardBackColor;
            form.FaceExtensionData.ShadowWidth = 0;
            form.FaceExtensionData.ShadowColor = Color.Gray;
            // Without a link control the keyboard is placed against the icon itself.
            form.FaceExtensionData.LinkControl = LinkControl ?? this;
            // The popup size comes from KeyBoardSize, 415x220 unless changed.
            form.FaceExtensionData.Width = KeyBoardSize.Width;
            form.FaceExtensionData.Height = KeyBoardSize.Height;
            form.FaceExtensionData.Opacity = 1.0;
            form.FaceExtensionData.ArrowDockStyle = ArrowDockStyle.None;
            // Runs after all defaults are copied, so a caller's handler can override any setting
            // on the keyboard before the face is built.
            if (this.SetKeyboardStyleHandler != null)
            {
                SetKeyboardStyleHandler(this, kbb);
            }
            form.IsIgnoreLocationOverflow = true;
            // Offsets are applied only after InitDefaultFace, so they move the popup from wherever
            // that call placed it.
            form.InitDefaultFace();
            // With the default X offset of 0 the popup moves 10 pixels left; with an X offset of
            // 10 it stays where it was placed.
            form.Left = form.Left + this.KeyboardOffsetX - 10;
            form.Top = form.Top + this.KeyboardOffsetY;
            // A reference form overrides the horizontal position and centers the keyboard on it.
            // At Left 100 and Width 800 with a 415-wide keyboard, Left becomes 100 + 385 / 2 = 292
            // under integer division, ignoring KeyboardOffsetX.
            if (LocationReferForm != null)
            {
                form.Left = LocationReferForm.Left + (LocationReferForm.Width - form.Width) / 2;
            }
            return form;
        }
        /// <summary>
        /// Public delegate field, called once with the icon and the new keyboard when the popup is
        /// built.
        /// </summary>
        public SetKeyBoardStyleHandler SetKeyboardStyleHandler;
        /// <summary>
        /// Public delegate field copied into the keyboard at creation, so assigning it after the
        /// first click has no effect on that keyboard.
        /// </summary>
        public BeforeBoardKeyPress BeforeKeyPress;

        /// <summary>
        /// 切换窗体显示状态
        /// </summary>
        private void SwitchPopupVisible()
        {
            // The first call attaches the focus and parent-form handlers; this needs m_form to
            // exist already for the EscControl link.
            if (!m_isBinded)
            {
                BindLinkControl();
                m_isBinded = true;
            }
            KeyBoardForm form = m_form;
            // A popup that is already visible before the first toggle gets hidden. Every other
            // call shows it and brings it to the front.
            if (form != null && !m_isInit && form.Visible)
            {
                form.Visible = false;
            }
            else
            {
                form.Visible = true;
                form.Show();
            }
            form.BringToFront();
            // From here on the hide branch above cannot be taken, so later calls always show the
            // form.
            m_isInit = true;
        }
        /// <summary>
        /// 延时失去焦点后执行的操作
        /// </summary>
        private void DelayLostFocus()
        {
            // Focus returned to the link control before this delayed call ran, so the keyboard
            // stays open and the saved setting is not written back yet.
            if (IsFocused)
            {
                return;
            }
            if (m_linkControl != null)
            {
                // Writes back the select-on-enter value saved in OnMouseDown, restoring the
                // control's own behavior once focus has truly left.
                m_linkControl.SetProperty("IsSelectTextWhenEnter", m_isSelectTextWhenEnter);
            }
            if (m_form != null)
            {
                m_form.Visible = false;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container. The popup form and the key font are not
            // released here.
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
            this.SuspendLayout();
            // 
            // KeyBoardIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Microsoft.WinControls.Properties.Resources.keyBoard;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.DoubleBuffered = true;
            this.Name = "KeyBoardIcon";
            this.Size = new System.Drawing.Size(45, 35);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
