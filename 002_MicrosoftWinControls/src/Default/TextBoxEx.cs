/*
 * A TextBox subclass that can show a grey prompt label while empty, limit typing to numbers inside
 * [Minimum, Maximum] with a set number of decimal places, and pass its input events on to public
 * delegate fields, mostly with Owner as sender. The prompt is a separate Label placed on the
 * parent, and RefreshNote re-places and re-shows it after resize, move, focus, key and text
 * changes. Numeric input is filtered twice: OnKeyDown suppresses keys that ValidateNumericChar
 * rejects, and OnTextChanged rewrites, clamps or clears text that still got in. On leave,
 * CustomLostFocus runs later to format the number and raise CustomLeave and SetTail(true).
 * OnTextChanged also counts changes that come within 30 ms of each other, so ReadScanTag can tell
 * a burst of input from normal typing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default
{
    public class TextBoxEx : TextBox
    {
        #region [DllImport]
        
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [System.Runtime.InteropServices.DllImport("user32")]
        private static extern bool HideCaret(IntPtr hWnd);

        #endregion 

        #region [Private Members]

        private string m_inputPrompt = null;
        private bool m_isShowInputPrompt = true;
        private bool m_isShowInputPromptWhenFocused = true;
        /// <summary>
        /// Created only by the InputPrompt setter, at the first non-empty prompt. RefreshNote adds
        /// it to the parent's Controls, not to this box, so its Location is in parent coordinates.
        /// </summary>
        private Label lblNote = null;
        /// <summary>
        /// Text captured in OnEnter, so handlers can compare the value on entry with the value on
        /// leave.
        /// </summary>
        private string m_enterText = "";
        /// <summary>
        /// Baseline for IsModify. It starts empty and changes only through RefreshPreviousText or
        /// the PreviousText setter.
        /// </summary>
        private string m_previousText = "";
        private bool m_isSelectTextWhenEnter = true;
        private bool m_isOnlyInputNumeric = false;
        private bool m_isAutoModifyEmptyToZero = true;
        private int m_decimalPlaces = 0;
        private decimal m_maximum = 999999999;
        private decimal m_minimum = 0;
        private decimal m_increment = 1;
        /// <summary>
        /// While true, OnTextChanged only updates the scan counter and returns. TextChanged is not
        /// raised and no numeric rules run. DelaySetText sets it back to false.
        /// </summary>
        private bool m_isProcessing = false;
        private bool m_isSendTabWhenEnter = true;
        /// <summary>
        /// Used only when IsOnlyInputChinese is set, to switch the IME as the box is entered.
        /// </summary>
        private Microsoft.WinControls.Default.Ime.ImeManager ime = new Microsoft.WinControls.Default.Ime.ImeManager();
        /// <summary>
        /// Colour from before ReadOnly first changed. It stays Color.Empty until then and is
        /// restored when ReadOnly turns off.
        /// </summary>
        private Color m_foreColor = Color.Empty;
        /// <summary>
        /// Time of the last text change. OnTextChanged compares against it to spot changes less
        /// than 30 ms apart.
        /// </summary>
        private DateTime m_lastTextChangedTime = DateTime.Now;
        /// <summary>
        /// Number of consecutive text changes each less than 30 ms after the one before. A slower
        /// change resets it to 0, and so does ReadScanTag.
        /// </summary>
        private int m_speedPressKeyCount = 0;

        #endregion

        #region [构造函数 TextBoxEx]

        public TextBoxEx()
            : base()
        {

            // 重绘时先清空再画，防止闪烁
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        #endregion [构造函数 TextBoxEx]

        #region [自定义事件]

        /// <summary>
        /// These are public delegate fields, not events. Most are invoked with Owner as sender,
        /// which is null until Owner is set. OnMutilLineChanged and AfterPaint pass this box
        /// instead.
        /// </summary>
        public EventHandler CustomMouseEnter;
        public EventHandler CustomMouseLeave;
        public MouseEventHandler CustomMouseDown;
        public EventHandler CustomClick;
        public EventHandler CustomEnter;
        public EventHandler CustomLeave;
        public KeyEventHandler CustomKeyUp;
        public KeyEventHandler CustomKeyDown;
        public EventHandler CustomTextChanged;
        public EventHandler OnMutilLineChanged;
        public EventHandler MsgChanged;
        /// <summary>
        /// Called with false in OnEnter and with true at the end of CustomLostFocus.
        /// </summary>
        internal SetVisibleHandler SetTail;
        internal EventHandler AfterPaint;

        #endregion [自定义事件]

        #region [Initialize]

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }

        #endregion [Initialize]

        #region [公开属性]
        [Browsable(false)]
        public Control Owner { get; set; }

        /// <summary>
        /// 指示是否显示输入提示文本(默认显示:true)
        /// </summary>
        public bool IsShowInputPrompt
        {
            get { return m_isShowInputPrompt; }
            set { m_isShowInputPrompt = value; }
        }

        /// <summary>
        /// 指示当为空时,是否显示0
        /// </summary>
        public bool IsShowZero { get; set; }

        /// <summary>
        /// 指示是否当获取焦点时不显示输入提示文本(默认true)
        /// </summary>
        public bool IsShowInputPromptWhenFocused
        {
            get { return m_isShowInputPromptWhenFocused; }
            set { m_isShowInputPromptWhenFocused = value; }
        }

        /// <summary>
        /// 输入提示文本
        /// </summary>
        public string InputPrompt
        {
            get { return m_inputPrompt; }
            set
            {
                // The label is created once, at the first non-empty prompt, and is then kept.
                // Later values only change m_inputPrompt, which RefreshNote copies into the label.
                if (lblNote == null)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        lblNote = new Label();
                        lblNote.AutoSize = true;
                    }
                }
                m_inputPrompt = value;
            }
        }

        /// <summary>
        /// 输入提示文本的Y轴偏移量
        /// </summary>
        public int PromptOffsetY { get; set; }

        /// <summary>
        /// 当Enter输入框时是否选择输入框中的文本
        /// </summary>
        public bool IsSelectTextWhenEnter
        {
            get { return m_isSelectTextWhenEnter; }
            set { m_isSelectTextWhenEnter = value; }
        }

        /// <summary>
        /// 指示当按下回车键，是否模拟按下Tab键（默认：true）
        /// </summary>
        public bool IsSendTabWhenEnter
        {
            get { return m_isSendTabWhenEnter; }
            set { m_isSendTabWhenEnter = value; }
        }

        /// <summary>
        /// 设置当仅输入数字时是否删除小数结尾处的0
        /// </summary>
        public bool IsTrimTailZero { get; set; }

        /// <summary>
        /// 是否只输入汉字（IsOnlyInputNumeric=false时生效）
        /// </summary>
        public bool IsOnlyInputChinese { get; set; }


        /// <summary>
        /// 文本
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        /// <summary>
        /// Enter时的Text值
        /// </summary>
        public string EnterText
        {
            get { return m_enterText; }
            set { m_enterText = value; }
        }
        /// <summary>
        /// 上次的Text值
        /// </summary>
        [Browsable(false)]
        public string PreviousText
        {
            get { return m_previousText; }
            set { m_previousText = value; }
        }

        /// <summary>
        /// 当前值是否发生变化
        /// </summary>
        public bool IsModify
        {
            // Because m_previousText starts as "", any non-empty text counts as modified until
            // RefreshPreviousText is called.
            get { return m_previousText != Text; }
        }

        internal bool IsFocused { get; set; }
      
        /// <summary>
        /// 指示是否只接受数字输入（默认false）
        /// 0.此属性为true时，[Minimum,Maximum]对此属性有效
        /// </summary>
        public bool IsOnlyInputNumeric
        {
            get { return m_isOnlyInputNumeric; }
            set { m_isOnlyInputNumeric = value; }
        }

        /// <summary>
        /// 指示当框内为空是否自动变为0(默认:true)
        /// </summary>
        public bool IsAutoModifyEmptyToZero
        {
            get { return m_isAutoModifyEmptyToZero; }
            set { m_isAutoModifyEmptyToZero = value; }
        }

        /// <summary>
        /// 小数位数（IsOnlyInputNumeric=true时有效）
        /// </summary>
        public int DecimalPlaces
        {
            get { return m_decimalPlaces; }
            set { m_decimalPlaces = value; }
        }
        /// <summary>
        /// 最大值（IsOnlyInputNumeric=true时有效）
        /// </summary>
        public decimal Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; }
        }
        /// <summary>
        /// 最小值（IsOnlyInputNumeric=true时有效）
        /// </summary>
        public decimal Minimum
        {
            get { return m_minimum; }
            set { m_minimum = value; }
        }
        /// <summary>
        /// 每次增大或减小的幅度值,默认为1（IsOnlyInputNumeric=true时有效）
        /// </summary>
        public decimal Increment
        {
            get { return m_increment; }
            set { m_increment = value; }
        }

        /// <summary>
        /// 设置Esc控件
        /// </summary>
        public Control EscControl { get; set; }

        public string Tail { get; set; }
        #endregion [公开属性]

        #region [事件处理]

        /// <summary>
        /// The prompt label covers the box, so a click on it would otherwise not reach the box.
        /// This handler moves focus here.
        /// </summary>
        void lblNote_click(object sender, EventArgs e)
        {
            this.Focus();
        }

        void textBox_enter(object sender, EventArgs e)
        {
            // SelectAll is requested through UIAssistor.AsyncCall instead of running here, and is
            // skipped for read-only boxes.
            if (IsSelectTextWhenEnter && !this.ReadOnly)
            {
                UIAssistor.AsyncCall(this, "SelectAll", null, 100);
            }

            //输入法切换到中文模式
            if (IsOnlyInputChinese && ime != null)
            {
                ime.SwitchToEnd(true);
            }
        }

        #endregion [事件处理]

        #region [公开方法]

        /// <summary>
        /// Makes the current Text the new baseline, so IsModify reads false until the text changes
        /// again.
        /// </summary>
        public void RefreshPreviousText()
        {
            m_previousText = this.Text;
        }

        public void RefreshNote()
        {
            // With no prompt there is nothing to show. This return also keeps lblNote from being
            // used while it is still null.
            if (string.IsNullOrEmpty(m_inputPrompt))
            {
                return;
            }

            bool isAdd = false;
            // The label is added once the box has a parent. The Click handler is attached in the
            // same step, so it is attached once per add.
            if (this.Parent != null && lblNote.Parent == null)
            {
                lblNote.AutoSize = true;
                lblNote.Padding = new Padding(0);
                this.Parent.Controls.Add(lblNote);
                lblNote.Click += new EventHandler(lblNote_click);
                isAdd = true;
            }
            this.lblNote.TextAlign = ContentAlignment.MiddleCenter;
            // The prompt is Gray when the box is read-only or disabled, and Silver otherwise.
            this.lblNote.ForeColor = this.ReadOnly || !this.Enabled ? Color.Gray : Color.Silver;
            this.lblNote.Text = this.InputPrompt;
            this.lblNote.Location = GetNoteLocation();
            this.lblNote.Visible = GetNoteVisible();
            // Brings the label above this box, which is its sibling in the parent's Controls.
            this.lblNote.BringToFront();
            if (isAdd)
            {
                // After the first add, the parent is repainted so the new label shows at once.
                this.Parent.Refresh();
            }
        }

        /// <summary>
        /// 隐藏光标
        /// </summary>
        public void HideInputCursor()
        {
            // user32 is there only on Windows; Mono offers no call to hide the caret.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                HideCaret(this.Handle);
            }
        }
        /// <summary>
        /// 设置Text
        /// </summary>
        public void SetText(string _text)
        {
            // The real assignment happens later in DelaySetText, which also sets m_isProcessing
            // back to false.
            m_isProcessing = true;
            //由于OnTextChanged事件后，Text绑定的字段还是原值，
            //我们通过异步调用方式设置Text值，保证用户最后捕获的都是修改后的Text值
            UIAssistor.AsyncCall(this, "DelaySetText", new object[] { _text }, 100);
            m_isProcessing = false;
        }

        /// <summary>
        /// 可以读取扫描枪的标识
        /// </summary>
        /// <param name="_compareCount"></param>
        /// <returns></returns>
        public bool ReadScanTag(int _compareCount = 3)
        {
            // Example: with the default of 3, three text changes each under 30 ms after the one
            // before return true. A pause of 30 ms or more resets the count. Each call also resets
            // the count, so a burst is reported once.
            bool isScaned = m_speedPressKeyCount >= _compareCount;
            m_speedPressKeyCount = 0;
            return isScaned;
        }
        #endregion [公开方法]

        #region [重写父类方法]

        //---------------------------生命周期方法

        protected override void OnCreateControl()
        {
            // The prompt is placed at once and, outside design mode, again through a later call.
            base.OnCreateControl();
            RefreshNote();

            if (!this.DesignMode)
            {
                UIAssistor.AsyncCall(this, "RefreshNote", null, 100);
            }
            // Subscribes to this box's own Enter event, which runs textBox_enter (select all, IME
            // switch).
            this.Enter += new EventHandler(textBox_enter);//2013-4-2对可以选中所有的问题处理（同类型有2处）
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RefreshNote();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            RefreshNote();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            RefreshNote();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            RefreshNote();
        }

        protected override void OnTextAlignChanged(EventArgs e)
        {
            base.OnTextAlignChanged(e);
            RefreshNote();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (null != CustomMouseEnter)
            {
                CustomMouseEnter(this.Owner, e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Puts the input language back to the first installed one before the base handler and
            // CustomMouseLeave run.
            if (IsOnlyInputChinese)
            {
                InputLanguage.CurrentInputLanguage = InputLanguage.InstalledInputLanguages[0];
            }
            base.OnMouseLeave(e);

            if (null != CustomMouseLeave)
            {
                CustomMouseLeave(this.Owner, e);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            // IsFocused is set first, so a CustomLostFocus still pending from an earlier leave
            // sees it and returns.
            this.IsFocused = true;
            if (SetTail != null)
            {
                SetTail(false);
            }
            base.OnEnter(e);
            // Records the text on entry into EnterText.
            this.EnterText = this.Text;
            if (CustomEnter != null)
            {
                CustomEnter(this.Owner, e);
            }
            RefreshNote();
        }

        protected override void OnLeave(EventArgs e)
        {
            this.IsFocused = false;
            base.OnLeave(e);

            // Lost-focus work runs later. If focus comes back before it runs, CustomLostFocus sees
            // IsFocused and does nothing.
            UIAssistor.AsyncCall(this, "CustomLostFocus", null, 100);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (CustomClick != null)
            {
                CustomClick(this.Owner, e);
            }

            //当鼠标点击时刷新控件，从而解决了当隐藏后不显示的问题
            if (string.IsNullOrEmpty(this.Text))
            {
                this.Refresh();
            }
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);

            // Repaints after every mouse release.
            this.Refresh();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // With an EscControl set, Escape is handled here. CustomKeyDown is raised only when
            // EscControl is already hidden, so the first Escape just closes it. The key still
            // reaches the base handler.
            if (e.KeyCode == Keys.Escape && this.EscControl != null)
            {
                if (!EscControl.Visible && null != CustomKeyDown)
                {
                    CustomKeyDown(this.Owner, e);
                }

                EscControl.Visible = false;
                base.OnKeyDown(e);
                return;
            }

            // A rejected key is suppressed so no character is typed. Here base runs before
            // CustomKeyDown. In the normal path at the end, CustomKeyDown runs first.
            if (IsOnlyInputNumeric && !this.ValidateNumericChar(e))
            {
                e.SuppressKeyPress = true;//当设为False或者不设置时，并非阻止keyUp事件中输入此字符//By 2012-12-15
                base.OnKeyDown(e);
                //自定义事件在OnKeyDown的最后，确保通知后才做的事情
                if (CustomKeyDown != null)
                {
                    CustomKeyDown(this.Owner, e);
                }
                return;
            }

            if (IsOnlyInputNumeric && ValidateNumericChar(e))
            {
                // When the text is "0" or "-0", another D0 is suppressed, so leading zeros such as
                // "00" cannot be typed from the main digit row.
                if (Text.Trim() == "0" || Text.Trim() == "-0")
                {
                    if (e.KeyCode == Keys.D0)
                    {
                        e.SuppressKeyPress = true;//当设为False或者不设置时，并非阻止keyUp事件中输入此字符//By 2012-12-15
                        base.OnKeyDown(e);
                        //自定义事件在OnKeyDown的最后，确保通知后才做的事情
                        if (CustomKeyDown != null)
                        {
                            CustomKeyDown(this.Owner, e);
                        }
                        return;
                    }
                }
            }

            //自定义事件在OnKeyDown的最后，确保通知后才做的事情
            if (CustomKeyDown != null)
            {
                CustomKeyDown(this.Owner, e);
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            //按一键后修改值一致，导致刷新问题
            if (string.IsNullOrEmpty(this.Text))
            {
                // An empty box is repainted after each key release.
                this.Refresh();
            }

            if (CustomKeyUp != null)
            {
                CustomKeyUp(this.Owner, e);
            }

            RefreshNote();
            Keys key = e.KeyCode;
            // Enter is turned into a Tab keystroke through SendKeys, which moves focus to the next
            // control in tab order.
            if (key == Keys.Enter && IsSendTabWhenEnter)
            {
                SendKeys.Send("{tab}");
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The scan counter is updated before the m_isProcessing check, so deferred text sets
            // are counted too.
            if ((DateTime.Now - m_lastTextChangedTime).TotalMilliseconds < 30)
            {
                m_speedPressKeyCount++;
            }
            else
            {
                m_speedPressKeyCount = 0;
            }
            m_lastTextChangedTime = DateTime.Now;

            // Each Text assignment below raises TextChanged again and re-enters this method. The
            // nested run applies every rule to the new text before the outer run goes on.
            if (m_isProcessing) return;
            base.OnTextChanged(e);

            if (this.IsOnlyInputNumeric)
            {
                // A lone ASCII or full-width minus is cleared when no negative values are allowed.
                if (Text == "-" || Text == "－")
                {
                    if (Minimum >= 0)
                    {
                        Text = "";
                        return;
                    }
                }
            }

            bool isNumeric = Microsoft.Common.NumericTool.IsNumeric(this.Text, true);

            // The caret position is saved so it can be put back after the text is rewritten.
            int selectionStart = this.SelectionStart;

            if (this.IsOnlyInputNumeric)
            {
                // An exact zero is cleared while typing only when DecimalPlaces is 0. This lets
                // "0" stay as the start of "0.5" when decimals are allowed. The later check at the
                // end of this method follows the same rule while the box has the focus; a zero set
                // from code is still cleared.
                if (!(Minimum < 0 && Text == "-")
                    && !IsShowZero
                    && !string.IsNullOrEmpty(Text)
                    && isNumeric
                    && decimal.Parse(Text) == 0
                    && DecimalPlaces == 0
                    )
                {
                    Text = "";
                }

                if (!isNumeric)
                {
                    Text = Microsoft.Common.NumericTool.GetNumber(Text, true);
                    this.SelectionStart = selectionStart;
                }
            }

            if (this.IsOnlyInputNumeric && !isNumeric)
            {
                // Full-width digits, plus and minus, and the ideographic full stop are turned into
                // ASCII. If that changed anything, the result is clamped. For example, with
                // Maximum 10 a converted 12 becomes 10.
                string temp = Text.Replace("０", "0")
                .Replace("１", "1")
                .Replace("２", "2")
                .Replace("３", "3")
                .Replace("４", "4")
                .Replace("５", "5")
                .Replace("６", "6")
                .Replace("７", "7")
                .Replace("８", "8")
                .Replace("９", "9")
                .Replace("＋", "+")
                .Replace("－", "-")
                .Replace("。", ".");

                if (!temp.Equals(this.Text))
                {
                    if (decimal.Parse(temp) > Maximum)
                    {
                        temp = Maximum.ToString();
                    }

                    if (decimal.Parse(temp) < Minimum)
                    {
                        temp = Minimum.ToString();
                    }

                    Text = temp;
                    this.SelectionStart = selectionStart;
                }
            }

            // With Minimum >= 0 a leading minus is dropped, so "-5" becomes "5".
            if (IsOnlyInputNumeric && Minimum >= 0 && Text.Length > 0 && Text.Substring(0, 1) == "-")
            {
                Text = Text.Substring(1);
            }

            // The text may have changed above, so the numeric test is run again before the final
            // zero check.
            isNumeric = Microsoft.Common.NumericTool.IsNumeric(this.Text, true);

            // The Text != "-" test keeps a lone minus, which starts a negative value when Minimum
            // < 0.
            if (this.IsOnlyInputNumeric
                && !IsShowZero
                && !string.IsNullOrEmpty(Text)
                && Text != "-"
                && isNumeric
                && decimal.Parse(Text) == 0
                && (DecimalPlaces == 0 || !this.Focused))
            {
                Text = "";
            }

            RefreshNote();

            // CustomTextChanged runs only after all rewrites. Each nested run from a Text
            // assignment also raises it.
            if (CustomTextChanged != null)
            {
                CustomTextChanged(this.Owner, e);
            }

            this.Refresh();
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);

            // The colour is saved only once, on the first ReadOnly change. Example: a Black box
            // made read-only turns Silver and returns to Black when made editable.
            if (m_foreColor == Color.Empty)
            {
                m_foreColor = this.ForeColor;
            }

            if (this.ReadOnly)
            {
                this.ForeColor = Color.Silver;
            }
            else
            {
                this.ForeColor = m_foreColor;
            }

        }

        protected override void OnMultilineChanged(EventArgs e)
        {
            base.OnMultilineChanged(e);

            if (OnMutilLineChanged != null)
            {
                // Raised with this box as sender, unlike most custom handlers.
                OnMutilLineChanged(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (AfterPaint != null)
            {
                // Raised after the base paint, with this box as sender.
                AfterPaint(this, e);
            }
        }

        #endregion [重写父类方法]

        #region [Private Methods]

        private Point GetNoteLocation()
        {
            // The returned point is in parent coordinates, as the label is a sibling of this box.
            Size noteSize = this.lblNote.Size;
            int x = 0;
            switch (this.TextAlign)
            {
                case HorizontalAlignment.Left:
                    x = this.DefaultPadding.Left + 2;
                    break;
                case HorizontalAlignment.Center:
                    // Example: Width 100 and a label width of 40 give x = (100 - 40) / 2 - 1 = 29.
                    x = (this.Width - noteSize.Width) / 2 - 1;
                    break;
                case HorizontalAlignment.Right:
                    x = this.Width - noteSize.Width - this.DefaultPadding.Right - 4;
                    break;
                default:
                    break;
            }
            // Only a multiline box has the label centred vertically. A single-line box uses 0.
            // PromptOffsetY is then added.
            int y = (this.Multiline ? (this.Height - noteSize.Height) / 2 : 0) + this.PromptOffsetY;
            return new Point(this.Left + x, this.Top + y);
        }

        private bool GetNoteVisible()
        {
            // Shown only if a prompt is set, the text is empty and the box is enabled. When
            // focused, it also needs IsShowInputPromptWhenFocused.
            bool isVisible = this.IsShowInputPrompt && !string.IsNullOrEmpty(this.m_inputPrompt);
            bool isEmpty = string.IsNullOrEmpty(this.Text) && this.Enabled;
            bool isFocused = (this.Focused && this.IsShowInputPromptWhenFocused) || !this.Focused;
            return isVisible && isEmpty && isFocused && string.IsNullOrEmpty(this.Text);
        }

        /// <summary>
        /// Returns true if the key may reach the text box. Editing and navigation keys always pass.
        /// Shift blocks every other key. Ctrl+A, Ctrl+C and Ctrl+V pass. Digits, point and signs
        /// are checked against the text as it would be after the key.
        /// </summary>
        private bool ValidateNumericChar(KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            int keyCode = e.KeyValue;

            if (e.KeyCode == Keys.Escape
                || key == Keys.NumLock || key == Keys.Tab
                || key == Keys.Back || e.KeyCode == Keys.Delete || key == Keys.Enter
                || key == Keys.Cancel || key == Keys.Capital || key == Keys.Clear
                || key == Keys.Left || key == Keys.Right || key == Keys.Home || key == Keys.End
                )
            {
                return true;
            }

            if (e.Shift)
            {
                return false;
            }

            if (e.Control)
            {
                if (key == Keys.A || key == Keys.C || key == Keys.V)
                {
                    return true;
                }
            }

            //================================   以下是小数点和数字   ========================================

            //根据当前键的状态,重新来产生框内数据,来决定当满足条件时,是否添加当前键后的数字内容
            string text = this.Text;
            //光标所在位置
            int selectionStart = this.SelectionStart;
            //如果选择的文本长度大于0,则去除选择的文本块(后面根据当前按键与选择的文本块重新创建新的文本块;以前是根据text重新创建新的文本块)
            if (this.SelectionLength > 0)
            {
                text = text.Substring(0, selectionStart)
                     + text.Substring(selectionStart + this.SelectionLength);
            }

            //要追加的字符
            char inputChar = ' ';
            // A point is allowed only if decimals are enabled, no point exists yet, the caret is
            // not at the start, and at most DecimalPlaces characters follow the caret. Example:
            // DecimalPlaces 2 and text "1234" with the caret at 2 is allowed and gives "12.34".
            // With the caret at 1 it is rejected.
            if (keyCode == 190 || keyCode == 110)//小数点
            {
                inputChar = '.';
                //当小数.不存在,且小数点前面有字符,且小数点结尾的数量小于等于小数位数
                if (this.DecimalPlaces > 0
                    && text.IndexOf(".") < 0 && this.SelectionStart != 0
                    && (text.Length - this.SelectionStart <= this.DecimalPlaces))
                {
                    return true;
                }
                return false;
            }
            else if (key == Keys.Subtract || keyCode == 109 || keyCode == 189 || keyCode == 229)//减号
            {
                // A minus is allowed only at the start and only when Minimum is negative.
                if (this.SelectionStart <= 0 && this.Minimum < 0)
                {
                    return true;
                }
                return false;
            }
            else if (key == Keys.Add || keyCode == 107 || (e.Shift == true && e.KeyValue == 187))//加号
            {
                // A plus is allowed only at the start and only when Maximum is positive.
                if (this.SelectionStart <= 0 && this.Maximum > 0)
                {
                    return true;
                }
                return false;
            }

            //检查对应的键是不是0～9(为了支持小键盘）
            bool isNumber = true;
            if ((key >= Keys.D0 && key <= Keys.D9)
                || (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                )
            {
                // The digit is the last character of the key name, so D7 and NumPad7 both give
                // '7'.
                inputChar = e.KeyCode.ToString().Substring(e.KeyCode.ToString().Length -1)[0];

                //如果当前小数点之后的长度>=小数位数,则不能添加
                if (text.IndexOf(".") >= 0)
                {
                    // Example: DecimalPlaces 2, text "1.25" and the caret after the point means a
                    // third fractional digit is rejected. Digits typed before the point are still
                    // allowed.
                    if (this.SelectionStart > text.IndexOf(".")//如果光标在小数点后面
                       && text.Length > text.IndexOf(".") + 1  //且光标所在小数点之前lenth-(indexOf+1) > 0
                       && text.Substring(text.IndexOf(".") + 1).Length >= this.DecimalPlaces) //且已有小数位数的数量> 小数设置
                    {
                        isNumber = false;
                    }
                }
            }
            else
            {
                isNumber = false;
            }

            //字符不为空格;
            if (isNumber && inputChar != ' ')
            {
                string temp = text;
                //如果文本长度大于0,则插入要追加的字符
                if (temp.Length > 0)
                {
                    // The candidate value is the text with the key inserted at the caret and the
                    // current selection replaced. It is rejected above Maximum, or below a negative
                    // Minimum, as a positive partial value can still grow to reach Minimum. For
                    // example, with Maximum 100 and text "10", typing 0 at the end gives 100 and is
                    // accepted, but typing 1 gives 101 and is rejected.
                    temp = this.Text.Substring(0, selectionStart) + inputChar.ToString()
                        + this.Text.Substring(selectionStart + this.SelectionLength);
                }
                //如果全被选择了,则直接放置要追加的字符
                else
                {
                    temp = inputChar.ToString();
                }

                // A candidate that does not parse as a number skips the range check and is
                // accepted.
                if (Microsoft.Common.NumericTool.IsNumeric(temp, true))
                {
                    decimal v = decimal.Parse(temp);
                    if ((v < this.Minimum && v < 0) || v > this.Maximum)
                    {
                        isNumber = false;
                    }
                }
            }

            return isNumber;
        }

        private void CustomLostFocus()
        {
            // Focus came back before this deferred call ran, so formatting and the leave
            // notification are skipped.
            if (this.IsFocused) { return; }

            Format();
            if (string.IsNullOrEmpty(this.Text))
            {
                this.Refresh();
            }
            if (CustomLeave != null)
            {
                // CustomLeave gets null as its EventArgs.
                CustomLeave(this.Owner, null);
            }


            if(SetTail!= null)
            {
                SetTail(true);
            }
        }

        /// <summary>
        /// Only numeric boxes are formatted. Empty text becomes "0" when IsAutoModifyEmptyToZero is
        /// set. A zero is cleared unless IsShowZero is set. Otherwise the value is formatted to
        /// DecimalPlaces digits and may lose trailing zeros.
        /// </summary>
        private void Format()
        {
            if (!this.IsOnlyInputNumeric)
            {
                return;
            }

            string temp = this.Text;
            if (string.IsNullOrEmpty(temp) && IsAutoModifyEmptyToZero)
            {
                temp = "0";
            }

            // Empty text without auto-zero, or a lone minus, is left as it is.
            if (string.IsNullOrEmpty(temp) || temp == "-")
            {
                return;
            }

            if (!IsShowZero && decimal.Parse(temp) == 0)
            {
                Text = "";
                return;
            }

            if (DecimalPlaces > 0)
            {
                temp = Microsoft.Common.NumericTool.Format(temp, this.m_decimalPlaces,false,false);
                temp = TrimTailZero(temp);
            }
            this.Text = temp;
        }

        /// <summary>
        /// Runs through the deferred call from SetText. The assignment raises OnTextChanged, and
        /// m_isProcessing is cleared only afterwards.
        /// </summary>
        private void DelaySetText(string _text)
        {
            this.Text = _text;
            m_isProcessing = false;
        }

        private string TrimTailZero(string _str)
        {
            // Trailing zeros are removed only when IsTrimTailZero is set. Otherwise the formatted
            // string is returned unchanged.
            if (!this.IsTrimTailZero)
            {
                return _str;
            }

            return Microsoft.Common.NumericTool.TrimTailZero(_str);
        }
        #endregion



    }
}
