/*
 * Combines a borderless text box and a drop-down icon button into one control, paints its own
 * rounded border, and opens either a lazily built filter list (Dynamic search mode) or a
 * caller-supplied selection form (Static mode). Text and Value are read from and written to Data
 * through the paths in Binder, with TextBox.Text and TextBox.Tag holding the current display text
 * and value. Focus, saving and typing state live in shared flags (m_isFocused, m_isSaving,
 * m_isInputing), and several steps run later through UIAssistor calls that name a method or member
 * as a string. Results reach callers through public delegate fields such as ValueChanged and
 * AfterSelect, each called only after a null check.
 */
using System;


using System.ComponentModel;


using System.Drawing;


using System.Windows.Forms;

using System.Reflection;


using Microsoft.Common;

using Microsoft.WinControls.Default.SelectControl;

using Microsoft.WinControls.Default.DropDownIcon;

using Microsoft.WinControls.ComModel;

using Microsoft.WinControls.Default.DataGrid;

using Microsoft.WinControls.Common;


using System.ComponentModel.Design;


namespace Microsoft.WinControls.Default.SelectControl
{
    public partial class WinSelect : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first because it creates TextBox and button. The callbacks
        /// below are assigned to properties rather than subscribed, so assigning them again
        /// replaces these handlers.
        /// </summary>
        public WinSelect()
        {
            InitializeComponent();
            // Double buffering pairs with OnPaint, which draws the whole face on an off-screen
            // bitmap. ResizeRedraw repaints the rounded border after every size change.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            TextBox.IsShowInputPrompt = true;

            TextBox.IsShowInputPromptWhenFocused = true;

            //绑定回调函数
            TextBox.CustomMouseDown = textBox_mouseDown;
            TextBox.CustomEnter = textBox_enter;
            TextBox.CustomLeave = textBox_leave;
            TextBox.CustomKeyDown = textBox_keyDown;
            TextBox.CustomKeyUp = textBox_keyUp;
            TextBox.CustomTextChanged = textBox_textChanged;
            button.ButtonStyle = SelectButtonStyle.None;

            button.CustomMouseEnter = button_mouseEnter;
            button.CustomMouseLeave = button_mouseLeave;
            button.CustomEnter = button_enter;
            button.CustomLeave = button_leave;
            button.CustomClick = button_click;
            // The button's key-up is routed to the text box handler, so Enter and Escape act the
            // same whichever child has focus.
            button.CustomKeyUp = textBox_keyUp;
        }

        /// <summary>
        /// Reading FilterForm creates the list form when none exists, so the null test always
        /// passes and Close runs on that form. Any exception from closing or disposing is swallowed
        /// by the empty catch.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try {
                if (FilterForm != null) {
                    FilterForm.Close();
                }

                if (disposing && (components != null)) {
                    components.Dispose();
                }

                base.Dispose(disposing);
            }
            catch { }
        }


        #region 用户接口

        /// <summary>
        /// Called by CallSearchHandler with this control, the current popup form and the typed
        /// text, once typing in Dynamic mode has left the filter list visible.
        /// </summary>
        public SearchHandler SearchHandler { get; set; }
        /// <summary>
        /// 圆角半径
        /// </summary>
        public int Radius { get { return m_radius; } set { m_radius = value; } }

        /// <summary>
        /// 焦点边框色
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }
        /// <summary>
        /// 焦点前景色
        /// </summary>
        [Description("Custom")]
        public Color FocusForeColor
        {
            get { return m_focusForeColor; }
            set { m_focusForeColor = value; }
        }
        /// <summary>
        /// 获得焦点时的背景色
        /// </summary>
        [Description("Custom")]
        public Color FocusBackColor
        {
            get { return m_focusBackColor; }
            set { m_focusBackColor = value; }
        }
        /// <summary>
        /// 获得焦点时的边框色
        /// </summary>
        [Description("Custom")]
        public Color FocusBorderColor
        {
            get { return m_focusBorderColor; }
            set { m_focusBorderColor = value; }
        }
        /// <summary>
        /// 不可使用字体颜色
        /// </summary>
        public Color DisableForeColor
        {
            get { return m_disableForeColor; }
            set { m_disableForeColor = value; }
        }
        /// <summary>
        /// 不可使用背景色
        /// </summary>
        public Color DisabledBackColor
        {
            get { return m_disabledBackColor; }
            set { m_disabledBackColor = value; }
        }
        /// <summary>
        /// 不可获得焦点时的边框色
        /// </summary>
        public Color DisabledBorderColor
        {
            get { return m_disabledBorderColor; }
            set { m_disabledBorderColor = value; }
        }

        /// <summary>
        /// 控件类型
        /// </summary>
        [Description("set control falt style")]
        public SelectButtonStyle SelectButtonStyle
        {
            // The style is kept on the button itself. OnSizeChanged reads the style's name to
            // decide whether to cap the height.
            get { return button.ButtonStyle; }
            set
            {
                button.ButtonStyle = value;
                RefreshFace();
            }
        }

        /// <summary>
        /// 搜索窗口显示方式
        /// </summary>
        public SearchDialogPresentMode SearchMode
        {
            get{ return m_searchMode; }
            set{ m_searchMode = value; }
        }
        /// <summary>
        /// 窗口弹出位置
        /// </summary>
        public DialogPresentPosition DialogPresentPosition
        {
            get { return m_dialogPresentPosition; }
            set { m_dialogPresentPosition = value; }
        }

        /// <summary>
        /// 选择模式
        /// </summary>
        [DefaultValue(SelectMode.One)]
        public SelectMode SelectMode { get; set; }
        /// <summary>
        ///  只读，则只能通过选择窗口选择，并且不弹出窗体
        /// </summary>
        public bool ReadOnly
        {
            // The default is true (see m_readonly). RefreshFace copies the flag onto
            // TextBox.ReadOnly and switches to the disabled foreground colour.
            get { return m_readonly; }
            set 
            {
                m_readonly = value;
                RefreshFace();
            }
        }

        /// <summary>
        /// 是否手动弹出窗口
        /// </summary>
        public bool IsManualPopupFrom { get; set; }
        /// <summary>
        /// 控件与数据绑定字段信息
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindConfig Binder
        {
            get { return m_binder; }
            set { m_binder = value; }
        }

        public SaveReturnConfig ReturnConfig { get { return m_returnConfig; } set { m_returnConfig = value; } }

        /// <summary>
        /// 进入控件时文本
        /// </summary>
        public string EnterText
        {
            get { return m_enterText; }
            set { m_enterText = value; }
        }
        /// <summary>
        /// 进入控件时值
        /// </summary>
        public object EnterValue
        {
            get { return m_enterValue; }
            set { m_enterValue = value; }
        }
        /// <summary>
        /// 当前文本信息
        /// </summary>
        [Browsable(false)]
        public string PreviousText
        {
            get { return m_previousText; }
            set { m_previousText = value; }
        }
        /// <summary>
        /// 当前值
        /// </summary>
        [Browsable(false)]
        public object PreviousValue
        {
            get { return m_previousValue; }
            set { m_previousValue = value; }
        }
        /// <summary>
        /// 控件文本
        /// </summary>
        [Description("set control text"), Browsable(false)]
        public string Text
        {
            // When Binder.DisplayMember is set, each read recomputes the text from Data and writes
            // it into the text box, which raises the text box's change callback. Example with no
            // ListName: DisplayMember "Name" holds "Pen" and TailMemeber "Code" holds "P1", so the
            // text becomes "Pen(P1)". With ListName set, the text comes from the nested object
            // that ListName points to.
            get {
                if (Data != null && Binder != null && !string.IsNullOrEmpty(Binder.DisplayMember)) {
                    string strText = "";
                    if (Data != null && !string.IsNullOrEmpty(Binder.ListName)) {
                        object o = Entity.GetComplexProperty(Data, Binder.ListName);
                        if (o != null) {
                            strText = Entity.GetValueString(o, Binder.DisplayMember, Binder.TailMemeber);
                        }
                    }
                    else {
                        strText = Entity.GetProperty<string>(Data, Binder.DisplayMember, null);

                        if (Binder != null && !string.IsNullOrEmpty(Binder.TailMemeber)) {
                            string strTailValue = Entity.GetProperty<string>(Data, Binder.TailMemeber, null);
                            strText = strText + "(" + strTailValue + ")";
                        }
                    }

                    TextBox.Text = strText;
                }

                return TextBox.Text;
            }
            set {
                // The old box text is kept before the write, so Escape in textBox_keyUp can
                // restore it. The write-back to Data only happens for a flat binding (no
                // ListName); list-bound text is only ever read from Data.
                PreviousText = TextBox.Text;
                if (Data != null && Binder != null && string.IsNullOrEmpty(Binder.ListName) && !string.IsNullOrEmpty(Binder.DisplayMember)) {
                    Entity.SetProperty(Data, Binder.DisplayMember, value);
                }

                TextBox.Text = value;
            }
        }
        /// <summary>
        /// 实际值
        /// </summary>
        [Description("set control value"), Browsable(false)]
        public object Value
        {
            // The same pattern as Text, with TextBox.Tag holding the value. When ListName is set,
            // the value comes from GetValueString, so it is the string form rather than the raw
            // property.
            get {
                object oValue = null;
                if (Data != null && Binder != null && !string.IsNullOrEmpty(Binder.ValueMemeber)) {
                    if (!string.IsNullOrEmpty(Binder.ListName)) {
                        object o = Entity.GetComplexProperty(Data, Binder.ListName);
                        if (o != null) {
                            oValue = Entity.GetValueString(o, Binder.ValueMemeber, null);
                        }
                    }
                    else {
                        oValue = Entity.GetProperty(Data, Binder.ValueMemeber);
                    }

                    TextBox.Tag = oValue;
                }

                return TextBox.Tag;
            }
            set {
                // PreviousValue is taken before the write, like PreviousText in the Text setter.
                PreviousValue = TextBox.Tag;
                // As with Text, only a flat binding with a ValueMemeber writes the value back to
                // Data.
                if (Data != null && Binder != null && string.IsNullOrEmpty(Binder.ListName) && !string.IsNullOrEmpty(Binder.ValueMemeber)) {
                    Entity.SetProperty(Data, Binder.ValueMemeber, value);
                }

                TextBox.Tag = value;
            }
        }
        /// <summary>
        /// 行数据
        /// </summary>
        [Description("data"), Browsable(false)]
        public object Data { get; set; }

        public object tag { get; set; }
        /// <summary>
        /// 当没有输入时显示的提示信息
        /// </summary>
        public string Prompt
        {
            get { return TextBox.InputPrompt; }
            set { TextBox.InputPrompt = value; }
        }
        /// <summary>
        /// 未搜索到结果时的提示
        /// </summary>
        public string NoFoundPrompt { get; set; }
        /// <summary>
        /// 参数
        /// </summary>
        [Browsable(false)]
        public object Config { get; set; }

        /// <summary>
        /// 选择模式下显示的窗口
        /// </summary>
        [Description("select form"), Browsable(false)]
        public Form SelectForm
        {
            get{ return m_selectForm; }
            set{ m_selectForm = value; }
        }
        /// <summary>
        /// 当前的弹出窗口（ 非选择模式下使用）
        /// </summary>
        [Description("the search result form"), Browsable(false)]
        private Form FilterForm
        {
            // The form type is chosen when it is first created: FrmDropDownListOne for
            // SelectMode.One, FrmDropDownListMutil otherwise. A later SelectMode change has no
            // effect until ClearForms drops the cached form.
            get
            {
                if (m_filterFrom == null) {
                    if (SelectMode == SelectMode.One) {
                        m_filterFrom = new FrmDropDownListOne();
                    }
                    else {
                        m_filterFrom = new FrmDropDownListMutil();
                    }

                    m_filterFrom.TopMost = true;
                }

                // In Dynamic mode the list must not hide itself when it loses activation, because
                // TextChangedCallback keeps moving focus back to the text box while the user
                // types.
                if (SearchMode == SearchDialogPresentMode.Dynamic && m_filterFrom is SelectDialogBase) {
                    (m_filterFrom as SelectDialogBase).IsHideWhenDeactivate = false;
                }

                return m_filterFrom;
            }
        }

        /// <summary>
        /// 当前的弹出窗口
        /// </summary>
        [Browsable(false)]
        public Form PopupForm { get { return m_popupForm; } }

        /// <summary>
        /// 得到焦点时是否全选文本
        /// </summary>
        public bool IsSelectTextWhenEnter
        {
            get { return m_isSelectTextWhenEnter; }
            // The setter also pushes the flag to the text box, so both keep the same setting.
            set { TextBox.IsSelectTextWhenEnter = value; m_isSelectTextWhenEnter = value; }

        }
        /// <summary>
        /// 得到焦点时是否清空文本
        /// </summary>
        public bool IsClearTextWhenEnter
        {
            get { return m_isClearTextWhenEnter; }
            set { m_isClearTextWhenEnter = value; }

        }
        /// <summary>
        /// 按回车后是否发送tab键
        /// </summary>
        public bool IsSendTabWhenEnter
        {
            get { return m_isSendTabWhenEnter; }
            set { m_isSendTabWhenEnter = value; }
        }
        /// <summary>
        /// 按esc键后是否清除当前文本
        /// </summary>
        public bool IsClearTextWhenEsc
        {
            get { return m_isClearTextWhenEsc; }
            set { m_isClearTextWhenEsc = value; }
        }
        /// <summary>
        /// 过滤查询等待时间(单位： 秒)
        /// </summary>
        public int DelaySearchSpan
        {
            // The value is passed unchanged as the delay argument of the async search call in
            // TextChangedCallback. The default is 250.
            get { return m_delaySearchSpan; }
            set { m_delaySearchSpan = value; }
        }

        internal bool IsInited { get { return m_isInited; } set { m_isInited = value; } }
        [Browsable(false)]
        internal bool IsFocused { get { return m_isFocused; } set { m_isFocused = value; } }
        [Browsable(false)]
        internal bool IsSaving { get { return m_isSaving; } set { m_isSaving = value; } }
        [Browsable(false)]
        internal bool IsSaved { get { return m_isSaved; } set { m_isSaved = value; } }

        #endregion


        #region 内部事件


        /// <summary>
        /// BindFromEvent subscribes this handler on every ancestor form. A resize marks the face as
        /// not initialised and hides the popup, whose anchored position no longer matches the
        /// control.
        /// </summary>
        private void win_sizeChanged(object sender, EventArgs e)
        {
            m_isInited = false;
            HidePopupForm();
        }

        /// <summary>
        /// BindFromEvent subscribes this handler to MouseDown on every ancestor control, so
        /// clicking anywhere in the surrounding containers closes the popup.
        /// </summary>
        private void win_click(object sender, EventArgs e)
        {
            HidePopupForm();
        }

        /// <summary>
        /// 加载时设置可弹出窗口的初始位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void winSelect_load(object sender, EventArgs e)
        {
            // Reading FilterForm creates the list form here, so it exists with an anchored
            // position before the first search.
            if (FilterForm != null) {
                FilterForm.Location = UIAssistor.GetPopupFormPosition(this, FilterForm);
            }

            RefreshFace();
            // BindFromEvent runs after a delay of 500 instead of now, so it walks the parent and
            // form chain as it stands at that later time.
            UIAssistor.AsyncCall(this, "BindFromEvent", null, 500);
        }

        /// <summary>
        /// Reached only through the delayed call in SetLostStatus. If SetFocus has set IsFocused
        /// again in the meantime, focus stayed inside the control, so neither the popup nor
        /// LostFocused is touched.
        /// </summary>
        private void winSelect_leave(object sender, EventArgs e)
        {
            if (IsFocused) {
                return;
            }

            if (PopupForm != null) {
                PopupForm.Visible = false;
            }

            if (LostFocused != null) {
                LostFocused(this, e);
            }
        }

        private void textBox_mouseDown(object sender, MouseEventArgs e)
        {
            HidePopupForm();
        }

        private void textBox_enter(object sender, EventArgs e)
        {
            // Enter values are captured only when IsFocused is false. SetFocus below sets it, so a
            // later enter with no leave in between keeps the first snapshot.
            if (!IsFocused) {
                EnterText = Text;
                EnterValue = Value;
            }

            // PreviousText and PreviousValue are reset on every enter, and Escape in textBox_keyUp
            // restores them.
            IsSaved = false;
            PreviousText = Text;
            PreviousValue = Value;

            // The Dynamic filter list is left as it is, since typing decides whether it is shown.
            if (PopupForm != null && SearchMode != SearchDialogPresentMode.Dynamic) {
                PopupForm.Visible = false;
            }
            SetFocus();

            if (IsSelectTextWhenEnter) {
                // Select-all is deferred by 100 so that it runs after the focus change that raised
                // this event has finished.
                UIAssistor.AsyncCall(TextBox, "SelectAll", null, 100);
            }
        }

        private void textBox_leave(object sender, EventArgs e)
        {
            SetLostStatus(e);
        }

        /// <summary>
        /// 在弹出窗口得到焦点时，当按上下键时得到弹出窗口的控制权
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_keyDown(object sender, KeyEventArgs e)
        {
            // Enter, Up and Down are sent to a visible filter list through ProcessKey so the user
            // can move through results without leaving the text box. They are marked handled
            // whether or not a list is shown, and AfterKeyDown can read that flag afterwards.
            switch (e.KeyCode) {
                case Keys.Enter:
                case Keys.Up:
                case Keys.Down:
                    if (FilterForm != null && FilterForm.Visible && FilterForm is SelectDialogInterface) {
                        (FilterForm as SelectDialogInterface).ProcessKey(e.KeyCode);
                    }

                    e.Handled = true;

                    break;
            }

            if (AfterKeyDown != null) {
                AfterKeyDown(this, e);
            }
        }


        private void textBox_keyUp(object sender, KeyEventArgs e)
        {
            // While IsSaving is set (from a "dialog" SetData until the delayed reset), key
            // releases are ignored. This way the key that confirmed a selection neither reopens
            // the form nor restores the old text.
            if (IsSaving) {
                return;
            }

            if (AfterKeyUp != null) {
                AfterKeyUp(sender, e);
            }

            switch (e.KeyCode) {
                case Keys.Enter:
                    // In Static mode, Enter on non-empty text opens SelectForm anchored under the
                    // control unless popups are manual. Otherwise Enter goes to ButtonClick, and
                    // the return skips the rest of the handler.
                    if (SearchMode == SearchDialogPresentMode.Static && TextBox.Text.Trim() != "" && IsManualPopupFrom == false) {
                        ShowPopupForm("textChanged");
                    }
                    else if (ButtonClick != null) {
                        ButtonClick(this, e);
                        return;
                    }
                    break;
                case Keys.Escape:
                    // The first Escape only hides an open popup. The next one restores the text
                    // and value from entry, or clears both to an empty string when
                    // IsClearTextWhenEsc is set, so Value becomes "" and not null.
                    if (PopupForm != null && PopupForm.Visible) {
                        PopupForm.Visible = false;
                    }
                    else {
                        Text = IsClearTextWhenEsc ? "" : PreviousText;
                        Value = IsClearTextWhenEsc ? "" : PreviousValue;
                    }
                    break;
            }
        }

        private void textBox_textChanged(object sender, EventArgs e)
        {
            // Each change only schedules TextChangedCallback after 100 through the not-repeat
            // helper, so the filtering logic runs outside the change event.
            UIAssistor.AsyncNotRepeatCall(this, this, "TextChangedCallback", new object[] { sender, e }, 100);
        }


        private void button_mouseEnter(object sender, EventArgs e)
        {
            button.BackColor = SystemColors.ButtonFace;
        }

        private void button_mouseLeave(object sender, EventArgs e)
        {
            // The button goes back to the text box background, which RefreshFace_Status sets from
            // the focus, read-only and enabled state.
            button.BackColor = TextBox.BackColor;
        }

        private void button_enter(object sender, EventArgs e)
        {
            SetFocus();
        }

        private void button_leave(object sender, EventArgs e)
        {
            SetLostStatus(e);
        }

        private void button_click(object sender, EventArgs e)
        {
            // SetFocus runs first so that the button's own leave does not count as focus leaving
            // the control. In Static mode the click opens SelectForm, which GetPopupForm centres
            // on screen unless the position mode is DropdownList. Any other mode hands the click
            // to ButtonClick.
            SetFocus();

            if (SearchMode == SearchDialogPresentMode.Static) {
                ShowPopupForm("click");
            }
            else if (SearchMode == SearchDialogPresentMode.Static && TextBox.Text.Trim() != "" && IsManualPopupFrom == false) {
                ShowPopupForm("textChanged");
            }
            else if (ButtonClick != null) {
                ButtonClick(this, e);
            }
        }


        private void frmPopup_visibleChanged(object sender, EventArgs e)
        {
            // Once the popup is hidden, PopupForm reads as null, so the other handlers stop
            // treating it as open.
            if (!m_popupForm.Visible) {
                m_popupForm = null;
            }
        }

        private void frmPopup_closed(object sender, EventArgs e)
        {
            // IsFocused is cleared at once, and the timer (interval 10, set in the designer) moves
            // focus on a tick later.
            IsFocused = false;
            popupFormColse_timer.Start();
        }

        private void frmPopupCloseTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped so that it fires once per close. Focus goes to the parent only
            // if the filter list is not showing; reading FilterForm can create the list here.
            popupFormColse_timer.Stop();

            if (Parent != null && !FilterForm.Visible) {
                Parent.Focus();
            }
        }

        #endregion


        #region 供用户方法

        //刷新图象
        public void RefreshFace()
        {
            // The size pass runs before the status pass, and the init flag is reset so that
            // OnPaint can set it again after it draws.
            m_isInited = false;
            button.Refresh();

            RefreshFace_Size();
            RefreshFace_Status();
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefreshData()
        {
            // Binder must not be null here. This reads DisplayMember straight from Data, without
            // ListName or the tail member, and then moves focus into the text box.
            if (Data == null || string.IsNullOrEmpty(Binder.DisplayMember)) {
                return;
            }

            object o = Entity.GetProperty(Data, Binder.DisplayMember);
            if (o != null) {
                TextBox.Text = o.ToString();
            }

            TextBox.Focus();
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="_text"></param>
        /// <param name="_value"></param>
        public void SetData(string _text, object _value, bool _isTriggerValueChanged = false)
        {
            SetData(null, _text, _value, null, _isTriggerValueChanged);
        }
        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="_text"></param>
        /// <param name="_value"></param>
        /// <param name="_tag"></param>
        public void SetData(string _text, object _value, object _tag, bool _isTriggerValueChanged = false)
        {
            SetData(null, _text, _value, _tag, _isTriggerValueChanged);
        }

        public void SetData(string _action, string _ntext, object _nvalue, object _tag, bool _isTriggerValueChanged = false, bool _isFinishedSync = false)
        {
            // A "dialog" action sets IsSaving, which makes textBox_keyUp and TextChangedCallback
            // ignore events until the delayed reset below.
            if (_action == "dialog") {
                m_isSaving = true;
            }

            string strText = (PreviousText == null) ? "" : PreviousText;
            if (_ntext == null) {
                _ntext = "";
            }

            // A change is assumed whenever _isFinishedSync is true. Otherwise it is a text
            // comparison with PreviousText, where null counts as "". Example: PreviousText "A",
            // new text "A", not synced gives no change. New text "B" gives a change.
            bool isChange = !(_ntext.Equals(strText) && !_isFinishedSync);

            // A finished "dialog" sync leaves Text and Value alone and only runs the notification
            // and bookkeeping steps.
            if (!(_action == "dialog" && _isFinishedSync)) {
                Text = _ntext;
                Value = _nvalue;
            }

            // This writes the inherited Control.Tag, not the lowercase tag property.
            Tag = _tag;

            // A popup centred on its parent stays open. Any other popup is hidden once a value is
            // set.
            if (PopupForm != null && PopupForm.StartPosition != FormStartPosition.CenterParent) {
                PopupForm.Visible = false;
            }

            // ValueChanged fires only when the caller asks for it and the text differs.
            // PreviousText is then moved forward so the next comparison uses the new text.
            if (_isTriggerValueChanged && isChange && ValueChanged != null) {
                ValueChanged(this, Data, Text, Value, _tag);

                if (!_isFinishedSync) {
                    PreviousText = Text;
                }
                else {
                    PreviousText = TextBox.Text;
                }
            }

            // After a dialog selection the new pair becomes the Escape fallback, whether or not
            // anything changed.
            if (_action == "dialog") {
                PreviousText = _ntext;
                PreviousValue = _nvalue;
            }

            // The delay of 200 outlasts the 100 used for the text-change callback. The Text write
            // above therefore reaches TextChangedCallback while IsSaving is still true, so it
            // starts no search.
            UIAssistor.AsyncSetObjectValue(this, "IsSaving", false, 200);

            // AfterSelect fires on every call, even when nothing changed.
            if (AfterSelect != null) {
                AfterSelect(this, _tag);
            }
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        public void SetData(object _data)
        {
            Data = _data;

            // For a flat binding, "Text = Text" reads the value from the new Data into the text
            // box and writes the same value back to Data. It also leaves the pre-refresh box text
            // in PreviousText. Value is handled the same way.
            if (string.IsNullOrEmpty(Binder.ListName)) {
                if (!string.IsNullOrEmpty(Binder.DisplayMember)) {
                    Text = Text;
                }

                if (!string.IsNullOrEmpty(Binder.ValueMemeber)) {
                    Value = Value;
                }
            }
        }



        /// <summary>
        /// 刷新绑定的数据
        /// </summary>
        public void RefreshContent()
        {
            // Only list-bound controls refresh here. The self-assignments reload the box from
            // Data, and the setters skip the write-back because ListName is set.
            if (Data == null || string.IsNullOrEmpty(Binder.ListName)) {
                return;
            }

            if (!string.IsNullOrEmpty(Binder.DisplayMember)) {
                Text = Text;
            }

            if (!string.IsNullOrEmpty(Binder.ValueMemeber)) {
                Value = Value;
            }
        }

        /// <summary>
        /// 设置焦点
        /// </summary>
        /// <param name="_isOnlyTag"></param>
        public void SetFocus(bool _isOnlyTag = false)
        {
            // The flag is set before moving focus, so a pending winSelect_leave from SetLostStatus
            // sees it and returns early. With _isOnlyTag true, only the flag is set.
            IsFocused = true;

            if (!_isOnlyTag) {
                TextBox.Focus();
            }
        }

        /// <summary>
        /// 异步设置焦点
        /// </summary>
        /// <param name="_isOnlyTag"></param>
        public void AsyncSetFocus(bool _isOnlyTag = false)
        {
            // Delayed by 250 and reached by name through UIAssistor, so it runs after the current
            // focus changes have settled.
            UIAssistor.AsyncCall(this, "SetFocus", new object[] { _isOnlyTag }, 250);
        }

        public void SetTip(string _tip)
        {
            // The same tip goes on the control and both children, because the children cover most
            // of its surface.
            tip.SetToolTip(this, _tip);
            tip.SetToolTip(TextBox, _tip);
            tip.SetToolTip(button, _tip);
        }
        /// <summary>
        /// 手动弹出搜索窗口
        /// </summary>
        public void ShowPopupForm(bool _isDialog = true) 
        {
            // The "manual-call" action anchors the form under the control without a border. Unlike
            // the internal overload, this one shows the form modally by default.
            ShowPopupForm("manual-call", _isDialog);
        }

        /// <summary>
        /// 手动清除窗口
        /// </summary>
        public void ClearForms()
        {
            // Both forms are closed and forgotten. The next read of FilterForm builds a new list
            // using the current SelectMode.
            if (m_filterFrom != null) {
                m_filterFrom.Close();
                m_filterFrom = null;
            }

            if (m_selectForm != null) {
                SelectForm.Close();
                m_selectForm = null;
            }

            m_popupForm = null;
        }

      

      

        #endregion


        #region 可重要的基础事件

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            RefreshFace();
            // IsSendTabWhenEnter is copied to the text box only at load, so later changes to the
            // property are not forwarded.
            TextBox.IsSendTabWhenEnter = IsSendTabWhenEnter;
        }

        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            RefreshFace();
        }

        protected override void InitLayout()
        {
            // Layout happens when the control joins a parent, so the face is recalculated before
            // the base layout runs and then repainted.
            m_isInited = false;

            RefreshFace();

            base.InitLayout();

            Refresh();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);

            // The text box background follows the same choice OnPaint makes: focus colour when
            // focused, disabled colour when disabled.
            Color c = Focused ? FocusBackColor : BackColor;
            if (!Enabled) {
                c = DisabledBackColor;
            }

            TextBox.BackColor = c;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            RefreshFace();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            RefreshFace(); 
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Button styles whose name starts with "sys" (any letter case) cap the height at 22
            // and force a 9-point font. In that branch base.OnSizeChanged is skipped, so the
            // SizeChanged event is not raised. Setting Height here re-enters this method, and
            // setting Font triggers OnFontChanged.
            if (this.SelectButtonStyle.ToString().Substring(0, 3).ToLower() == "sys") {
                if (this.Height > 22) {
                    this.Height = 22;
                }

                this.Font = new Font(this.Font.FontFamily, 9f);
            }
            else {
                base.OnSizeChanged(e);
            }
            
            RefreshFace();
            // The face is refreshed now and once more after a delay of 100.
            UIAssistor.AsyncCall(this, "RefreshFace", null, 100);

            Refresh();
        }

        #endregion


        #region 控件事件
        private void filter_afterConfirm(object _sender, object _data)
        {
            // Forwards a confirmation from the modeless filter list to AfterSelect, with the
            // list's data as the tag.
            try {
                if (AfterSelect != null) {
                    AfterSelect(this, _data);
                }
            }
            catch (Exception e) {
                throw e;
            }
        }

        protected override void OnPaint(PaintEventArgs _esrc)
        {
            //1、创建绘图对象
            Bitmap map = new Bitmap(Width, Height);
            // The face is composed on an off-screen bitmap and copied to the screen in one step at
            // the end.
            Graphics graph = Graphics.FromImage(map);

            //2、设置
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            PaintEventArgs _e = new PaintEventArgs(graph, new Rectangle(0, 0, Width, Height));

            //3、绘制父控件背景色
            SolidBrush brush = new SolidBrush(Parent.BackColor);
            // The parent's background fills the whole area first, so it shows through outside the
            // rounded corners.
            graph.FillRectangle(brush, _e.ClipRectangle);

            //4、绘制控件背景色 Draw Background// Draw Background
            Color back_color = Focused ? FocusBackColor : BackColor;
            if (!Enabled) {
                back_color = DisabledBackColor;
            }

            // All four corners are rounded with Radius. A Radius of 0 (the default) asks for
            // square corners.
            ArcArgsData _arcData = GraphicsTool.ConvertToArcArguments(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Radius);

            // Width and height are reduced by 1 so that the right and bottom edges of the fill
            // stay inside the bitmap.
            Rectangle _rect = new Rectangle(_e.ClipRectangle.Left, _e.ClipRectangle.Top, _e.ClipRectangle.Width - 1, _e.ClipRectangle.Height - 1);
            BorderTool.FillArcArea(graph, _rect, back_color, Parent.BackColor, _arcData, true);

            //5、截取边框区域
            BorderTool.ClipBorder(graph, _e.ClipRectangle, back_color, Radius);

            //6、绘制边框
            Color border_color = Focused ? FocusBorderColor : BorderColor;
            if (!Enabled) {
                border_color = DisabledBorderColor;
            }

            // The border colour follows the same rule as the background: focus colour when
            // focused, otherwise BorderColor, and the disabled colour over both.
            BorderTool.DrawArcBorder(graph, _e.ClipRectangle, border_color, Radius, 1, false);

            //7、输出到控件上
            _esrc.Graphics.DrawImage(map, 0, 0);

            // m_isInited is set by field name through UIAssistor after a delay of 200, and
            // RefreshFace clears it again.
            UIAssistor.AsyncSetObjectValue(this, "m_isInited", true, 200);
        }
        #endregion


        #region 内部方法


        /// <summary>
        /// 执行异步调用方法并绑定相关事件
        /// </summary>
        private void BindFromEvent()
        {
            //窗口大小改变事件
            Form f = ParentForm;
            // The handlers are added each time this runs, and nothing shown removes them.
            while (f != null) {
                f.SizeChanged += win_sizeChanged;
                f = f.ParentForm;
            }

            //若有其他容器，则父级容器被单击时隐藏弹出窗口
            Control c = Parent;
            while (c != null) {
                c.MouseDown += win_click;
                c = c.Parent;
            }
        }

        /// <summary>
        ///  根据自动缩放设置自动调整大小
        /// </summary>
        private void RefreshFace_Size()
        {
            // Padding values that are too small are raised to minimum insets of 2 on the left and
            // 3 on the right. Example at the designer size of 196×20 with a 14-high text box: y =
            // (20 − 14) / 2 = 3.
            int left = Padding.Left <= 1 ? 2 : Padding.Left;
            int right = Padding.Right <= 2 ? 3 : Padding.Right;

            //重新设置文本框的大小
            int x = left;
            int y = (Bounds.Height - TextBox.Height) / 2;
            if (y < 0) {
                y = 0;
            }

            TextBox.Location = new Point(x, y);

            // The width uses the button width from before this call. With the designer width of 13
            // this gives 196 − 2 − 3 − 13 − 3 = 175; after the button becomes 16 wide, the next
            // call gives 172.
            TextBox.Width = Bounds.Width - left - right - button.Width - 3;

            //重新设置按钮大小          
            button.Width = (Height <= 22) ? 16 : 22;
            button.Height = Height - 6;

            x = Bounds.Width - right - button.Width;
            y = (Bounds.Height - button.Height) / 2;

            if (y < 0) {
                y = 0;
            }

            button.Location = new Point(x, y);
        }
        protected void RefreshFace_Status()
        {
            // Later assignments win: the focus colours come first, read-only overrides them, and
            // disabled overrides both.
            TextBox.ForeColor = Focused ? FocusForeColor : ForeColor;
            TextBox.BackColor = Focused ? FocusBackColor : BackColor;
            button.BackColor = TextBox.BackColor;

            TextBox.ReadOnly = ReadOnly;
            if (ReadOnly) {
                TextBox.ForeColor = DisableForeColor;
                TextBox.BackColor = BackColor;
            }

            if (!Enabled) {
                TextBox.ForeColor = DisableForeColor;
                TextBox.BackColor = DisabledBackColor;
            }  
        }

        /// <summary>
        /// 设置弹出窗口的显示位置
        /// </summary>
        private void SetPopupFormLocation()
        {
            // DropdownList places the filter list under the control without a border; other
            // modes give it a sizable window with minimize and maximize boxes.
            if (FilterForm == null) {
                return;
            }

            if (DialogPresentPosition == DialogPresentPosition.DropdownList) {
                FilterForm.StartPosition = FormStartPosition.Manual;
                FilterForm.FormBorderStyle = FormBorderStyle.None;
                FilterForm.Location = UIAssistor.GetPopupFormPosition(this, PopupForm);
            }
            else {
                FilterForm.FormBorderStyle = FormBorderStyle.Sizable;
                FilterForm.MinimizeBox = true;
                FilterForm.MaximizeBox = true;
            }
        }

        private void TextChangedCallback(object _sender, EventArgs _e)
        {
            // Only typing counts. Programmatic writes happen while the text box lacks focus or
            // while IsSaving is set, so they are ignored.
            if (!TextBox.Focused || IsSaving) {
                return;
            }

            // While this flag is set, HidePopupForm does nothing, so showing the list and
            // refocusing the text box cannot close the popup mid-update.
            m_isInputing = true;

            //自动判断文本内容的改变状态
            if (FilterForm != null) {
                switch (SearchMode) {
                    case SearchDialogPresentMode.Dynamic:
                        // In Dynamic mode an empty box hides the list and any text opens it. While
                        // the list is visible, the search is scheduled with DelaySearchSpan as its
                        // delay.
                        if (string.IsNullOrEmpty(TextBox.Text)) {
                            FilterForm.Visible = false;
                        }
                        else if (!FilterForm.Visible) {
                            ShowPopupForm("textChanged");
                        }

                        if (FilterForm.Visible && SearchHandler != null) {
                            UIAssistor.AsyncNotRepeatCall(this, this, "CallSearchHandler", null, m_delaySearchSpan);
                        }

                        break;

                    case SearchDialogPresentMode.Static:
                        // In Static mode typing hides the selection form; Enter or the button
                        // opens it again.
                        FilterForm.Visible = false;
                        break;
                }
            }

            // Focus is put back in the text box before and after TextChanged, since showing the
            // list or the handler itself can move focus.
            TextBox.Focus();
            if (TextChanged != null) {
                TextChanged(TextBox, _e);
            }
            TextBox.Focus();

            m_isInputing = false;
        }

        private void CallSearchHandler()
        {
            // Reached only by name from the delayed call in TextChangedCallback, and it passes the
            // text as it is when the call runs.
            SearchHandler.Invoke(this, PopupForm, TextBox.Text);
        }

        /// <summary>
        /// Shows the dynamic filter list or the static selection form. Modal display blocks until
        /// the form closes, and then the filter forms are cleared so the next open creates new
        /// ones; the caller's selection form is kept for the next open.
        /// </summary>
        private void ShowPopupForm(string _action, bool _isDialog = false)
        {
            // m_popupForm is updated even when no form is returned, which makes PopupForm null.
            Form f = m_popupForm = GetPopupForm(_action);

            if (f == null) {
                return;
            }

            if (f is FrmDropDownListOne) {
                (f as FrmDropDownListOne).NoFoundPrompt = NoFoundPrompt;
            }

            if (InitPopupFormHandler != null && f is SelectDialogInterface) {
                (f as SelectDialogInterface).InitFaceHandler = InitPopupFormHandler;
            }

            // A BeforeShowDialog handler that returns true cancels the display, but the form stays
            // recorded as PopupForm.
            if (BeforeShowDialog != null && BeforeShowDialog(ParentForm, this, f)) {
                return;
            }

            if (_isDialog) {
                f.ShowDialog();
            }
            else
            {
                f.Visible = true;
                f.BringToFront();


                if (f is SelectDialogInterface) {
                    SelectDialogInterface _sf = f as SelectDialogInterface;
                    // AfterConfirm is only hooked when no handler is set yet, so showing the same
                    // form again does not add a second subscription.
                    if (_sf.AfterConfirm == null) {
                        _sf.AfterConfirm += new AfterConfirmHandler(filter_afterConfirm);
                    }
                }

                
            }

            // After a modal ShowDialog these lines run only once the form has closed. Non-Dynamic
            // forms hide when they lose activation.
            if (f is SelectDialogInterface) {
                SelectDialogInterface _sf = f as SelectDialogInterface;
                _sf.IsDialog = _isDialog;
                if (SearchMode != SearchDialogPresentMode.Dynamic) {
                    _sf.IsHideWhenDeactivate = true;
                }
            }

            if (AfterShowDialog != null) {
                AfterShowDialog(ParentForm, this, f);
            }

            if (_isDialog && f != SelectForm) {
                ClearForms();
            }
        }

        private Form GetPopupForm(string _action)
        {
            Form f = null;

            // Dynamic mode uses the lazily created filter list, and Static mode uses SelectForm,
            // which can be null. Any other mode also returns null, so ShowPopupForm does nothing.
            switch (SearchMode) {
                case SearchDialogPresentMode.Dynamic:
                    if (FilterForm != null) {
                        f = FilterForm;
                    }
                    break;
                case SearchDialogPresentMode.Static:
                    f = SelectForm;
                    break;
            }

            if (f == null) {
                return null;
            }

            f.MaximizeBox = false;
            f.MinimizeBox = false;

            // Typing and manual calls always anchor the form under the control, borderless. A
            // button click centres it on screen unless the position mode is DropdownList.
            if (_action == "textChanged" || _action == "manual-call" || DialogPresentPosition == DialogPresentPosition.DropdownList) {
                f.StartPosition = FormStartPosition.Manual;
                f.Location = UIAssistor.GetPopupFormPosition(this, f);
                f.FormBorderStyle = FormBorderStyle.None;
            }
            else {
                f.StartPosition = FormStartPosition.CenterScreen;
                f.FormBorderStyle = FormBorderStyle.Sizable;
            }

            // The form gets this control and the current SelectMode on each show, so a shared
            // SelectForm always works with the control that opened it.
            if (f is SelectDialogInterface) {
                (f as SelectDialogInterface).EditControl = this;
                (f as SelectDialogInterface).SelectMode = SelectMode;
            }

            return f;
        }

        public void HidePopupForm()
        {
            // This is ignored while TextChangedCallback is running, so clicks and resizes during
            // an input update do not close the list.
            if (PopupForm != null && !m_isInputing) {
                PopupForm.Visible = false;
            }
        }

        /// <summary>
        /// Returns false if this control or any ancestor is disabled, true only when the whole
        /// chain is enabled.
        /// </summary>
        protected bool GetEnabled()
        {
            Control c = this;
            while (c != null) {
                if (!c.Enabled) {
                    return false;
                }
                c = c.Parent;
            }

            return true;
        }

        private void SetLostStatus(EventArgs e)
        {
            // The leave check is deferred by 100. If focus moves from the text box to the button,
            // button_enter calls SetFocus in that window, and winSelect_leave then returns without
            // hiding anything.
            IsFocused = false;

            //若需要等待焦点设置完才draw时，使用timer
            UIAssistor.AsyncCall(this, "winSelect_leave", new object[] { this, e }, 100);
        }
        #endregion


        #region attribute
        private int m_radius = 0;
       
        private object m_previousValue;

        /// <summary>
        /// Read-only by default, matching the designer setting on the text box, so the value
        /// normally comes from a form rather than typing.
        /// </summary>
        private bool m_readonly = true;

        //当前的设置
        private BindConfig m_binder = new BindConfig();

        //进入焦点时存储的数据信息
        private string m_enterText = "";
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private object m_enterValue = "";

        private string m_previousText = "";
        
        //选择窗口
        private Form m_filterFrom;

        //选择窗口
        private Form m_selectForm;

        //弹出窗口
        private Form m_popupForm;

        //获取焦点时是否全选文本
        private bool m_isSelectTextWhenEnter = true;

        //按回车后是否发送tab键
        private bool m_isSendTabWhenEnter = true;

        private bool m_isInited = false;
        private bool m_isFocused = false;
        private bool m_isInputing = false;

        /// <summary>
        /// The default delay before a Dynamic search runs after typing.
        /// </summary>
        private int m_delaySearchSpan = 250;
        private bool m_isSaving = false;
        private bool m_isSaved = false;
        private bool m_isClearTextWhenEnter = false;
        private bool m_isClearTextWhenEsc = false;

        private SaveReturnConfig m_returnConfig = new SaveReturnConfig();

        #endregion

        #region variables used for beautify.

        //打开搜索窗口的方式
        private SearchDialogPresentMode m_searchMode = SearchDialogPresentMode.Dynamic;

        /// <summary>
        /// With this default, a button click in Static mode centres the selection form on screen.
        /// </summary>
        private DialogPresentPosition m_dialogPresentPosition = DialogPresentPosition.ScreenCetner;


        private Color m_borderColor = Color.Silver;

        private Color m_focusForeColor = Color.White;

        private Color m_focusBackColor = Color.FromArgb(108, 139, 211);

        private Color m_focusBorderColor = Color.Empty;

        private Color m_disableForeColor = SystemColors.GrayText;
       
        private Color m_disabledBackColor = Color.FromArgb(210, 210, 210);

        private Color m_disabledBorderColor = Color.Silver;

        #endregion

        /// <summary>
        /// These are public delegate fields, not events. Assigning with = replaces earlier
        /// handlers, and each is invoked directly after a null check.
        /// </summary>
        public SelectControlDataChangedHandler ValueChanged;
        public EventHandler TextChanged;
        public EventHandler LostFocused;
        public WinSelectAfterSelected AfterSelect;
        public KeyEventHandler AfterKeyDown;    //需先调用默认回车等事件实现，并判断事件是否进行了处理
        public KeyEventHandler AfterKeyUp;      //需先调用默认回车等事件实现
        public SelectControlShowDialogHandler BeforeShowDialog;
        public SelectControlShowDialogHandler AfterShowDialog;
        public EventHandler ButtonClick;

        /// <summary>
        /// Copied onto each popup that implements SelectDialogInterface every time ShowPopupForm
        /// runs.
        /// </summary>
        public InitFaceHandler InitPopupFormHandler;
    }
}
