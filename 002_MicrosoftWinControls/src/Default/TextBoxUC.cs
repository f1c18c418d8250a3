/*
 * Wraps a TextBoxEx docked to fill the control and paints a rounded background, a one-pixel
 * border, an optional clear glyph at the right edge and a grey "tail" label placed just after the
 * typed text. Most properties forward straight to the inner TextBox, while the Text setter first
 * normalizes numeric input. ResetFace turns CustomPadding, multiline mode and the clear button
 * into the control's Padding, and SetTail places the label from the measured text width. OnLoad
 * hands the TextBox its callbacks, so tail, repaint and multiline hooks run only after load.
 * OnPaint records the clear-button hot area that later mouse moves and clicks are tested against.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.KeyBoard;

namespace Microsoft.WinControls.Default
{
    public class TextBoxUC : UserControl
    {
        Color m_borderColor = Color.Silver;

        private bool m_isShowClearButton = false;
        public KeyBoardIcon KeyBoardIcon { get; set; }

        /// <summary>
        /// Set only in OnPaint while IsShowClearButton is true; OnMouseMove and OnMouseClick test
        /// against whatever rectangle was last stored here.
        /// </summary>
        private HotArea m_hotArea;

        public TextBoxUC()
        {
            InitializeComponent();
            // Keeps the borderless inner box the same colour as the rounded background painted in
            // OnPaintBackground.
            TextBox.BackColor = this.BackColor;
            TextBox.PromptOffsetY = -1;
            if (IsShowClearButton)
            {
                ResetFace();
            }
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        public bool IsTrimTailZero { get; set; } //小数位是否取消0,只在IsOnlyInputNumeric=true里有效

        private string m_text = "";
        /// <summary>
        /// The getter reads the inner TextBox every time, so m_text only mirrors the last read or
        /// write. For numeric input the setter substitutes "0" for empty input when
        /// IsAutoModifyEmptyToZero is set. It formats and optionally trims trailing zeros when
        /// DecimalPlaces &gt; 0, then blanks an exact "0" unless IsShowZero. Example with
        /// DecimalPlaces 0, IsAutoModifyEmptyToZero true and IsShowZero false: "" becomes "0", then
        /// "".
        /// </summary>
        public string Text
        {
            get
            {
                m_text = TextBox.Text;
                return m_text;
            }
            set
            {
                string _text = value;
                if (IsOnlyInputNumeric)
                {
                    if (string.IsNullOrEmpty(_text))
                    {
                        if (IsAutoModifyEmptyToZero)
                        {
                            _text = "0";
                        }
                    }

                    if (DecimalPlaces > 0)
                    {
                        _text = Microsoft.Common.NumericTool.Format(_text, DecimalPlaces, false, false);
                        if (IsTrimTailZero)
                        {
                            _text = Microsoft.Common.NumericTool.TrimTailZero(_text);
                        }
                    }

                    if (!IsShowZero && _text == "0")
                    {
                        _text = "";
                    }
                }
                m_text = _text;
                TextBox.Text = _text;
                // The text width changed, so the tail label is moved to sit after the new text.
                SetTail(true);
            }
        }

        /// <summary>
        /// Whitespace-only text reads as 0. Any other non-numeric text makes decimal.Parse throw
        /// FormatException, and parsing follows the current culture.
        /// </summary>
        public decimal Value
        {
            get
            {
                if (string.IsNullOrEmpty(TextBox.Text.Trim()))
                {
                    return 0;
                }
                return decimal.Parse(TextBox.Text.Trim());
            }
        }

        [Browsable(false)]
        public bool IsModify
        {
            get { return TextBox.IsModify; }
        }

        private int m_radius = 16;
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        public bool IsSelectTextWhenEnter
        {
            get { return TextBox.IsSelectTextWhenEnter; }
            set { TextBox.IsSelectTextWhenEnter = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return this.TextBox.TextAlign; }
            set
            {
                this.TextBox.TextAlign = value;
            }
        }

        private Padding m_customPadding = new Padding(2);
        public Padding CustomPadding
        {
            get { return m_customPadding; }
            set
            {
                m_customPadding = value;
                // ResetFace reads m_customPadding and replaces Padding again, so the final padding
                // is always the one it derives.
                base.Padding = m_customPadding;

                this.ResetFace();
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // Sets both so the inner box and the control share the same text colour.
                this.TextBox.ForeColor = base.ForeColor = value;
            }
        }

        public bool IsInputOnlyInputChinese
        {
            get { return TextBox.IsOnlyInputChinese; }
            set { TextBox.IsOnlyInputChinese = value; }
        }

        private string m_tail = "";
        /// <summary>
        /// Once the inner TextBox exists it owns the value. m_tail is returned only while TextBox
        /// is null.
        /// </summary>
        public string Tail
        {
            get
            {
                if (this.TextBox != null)
                {
                    return TextBox.Tail;
                }
                return this.m_tail;
            }
            set
            {
                m_tail = value;
                if (this.TextBox != null)
                {
                    TextBox.Tail = value;
                }
            }
        }

        public int TailOffsetX { get; set; }

        public int TailOffsetY { get; set; }

        #region 删除按钮
        public bool IsShowClearButton
        {
            get { return m_isShowClearButton; }
            set
            {
                m_isShowClearButton = value;
            }
        }

        private int m_clearButtonSize = 12;
        public int ClearButtonSize
        {
            get { return m_clearButtonSize; }
            set { m_clearButtonSize = value; }
        }

        private int m_clearButtonClickWidth = 40;
        /// <summary>
        /// Width in pixels of the clickable strip at the right edge. ResetFace also reserves it,
        /// plus 2, as right padding so text never runs under the glyph.
        /// </summary>
        public int ClearButtonClickWidth
        {
            get { return m_clearButtonClickWidth; }
            set { m_clearButtonClickWidth = value; }
        }

        private int m_clearButtonOffsetX = -12;
        public int ClearButtonOffsetX
        {
            get { return m_clearButtonOffsetX; }
            set { m_clearButtonOffsetX = value; }
        }

        private int m_clearButtonOffsetY = -1;
        public int ClearButtonOffsetY
        {
            get { return m_clearButtonOffsetY; }
            set { m_clearButtonOffsetY = value; }
        }

        private Color m_clearButtonForeColor = Color.FromArgb(70, 70, 70);
        public Color ClearButtonForeColor
        {
            get { return m_clearButtonForeColor; }
            set { m_clearButtonForeColor = value; }
        }
        #endregion



        public bool IsOnlyInputNumeric
        {
            get { return this.TextBox.IsOnlyInputNumeric; }
            set { this.TextBox.IsOnlyInputNumeric = value; }
        }

        public bool IsShowZero
        {
            get { return this.TextBox.IsShowZero; }
            set { this.TextBox.IsShowZero = value; }
        }

        public bool IsAutoModifyEmptyToZero
        {
            get
            {
                return this.TextBox.IsAutoModifyEmptyToZero;
            }
            set
            {
                this.TextBox.IsAutoModifyEmptyToZero = value;
            }
        }

        public int DecimalPlaces
        {
            get
            {
                return this.TextBox.DecimalPlaces;
            }
            set
            {
                this.TextBox.DecimalPlaces = value;
            }
        }

        public decimal Maximum
        {
            get { return TextBox.Maximum; }
            set { TextBox.Maximum = value; }
        }

        public decimal Minimum
        {
            get
            {
                return TextBox.Minimum;
            }
            set { TextBox.Minimum = value; }
        }

        public decimal Increment
        {
            get { return TextBox.Increment; }
            set { TextBox.Increment = value; }
        }

        #region 事件
        private void textBox_click(object sender, System.EventArgs e)
        {
            this.TextBox.Focus();

        }

        /// <summary>
        /// Wired as the TextBox AfterPaint callback in OnLoad. The tail label is only meant to show
        /// while the box is not focused.
        /// </summary>
        private void textBox_afterPaint(object sender, System.EventArgs e)
        {
            if (TextBox.Focused)
            {
                lblTail.Visible = false;
            }
        }

        private void lblTail_Click(object sender, EventArgs e)
        {
            this.TextBox.Focus();
        }

        /// <summary>
        /// Re-hides the label if something made it visible while focused. The nested VisibleChanged
        /// that raises ends here, because the label is already hidden when the handler runs again.
        /// </summary>
        private void lblTail_VisibleChanged(object sender, EventArgs e)
        {
            if (TextBox.Focused)
            {
                lblTail.Visible = false;
            }
            this.Refresh();
        }

        private void textBox_mutilChanged(object sender, System.EventArgs e)
        {
            this.ResetFace();
        }

        /// <summary>
        /// The 100 ms delay lets focus settle. AsyncCloseKeyboard checks focus again, so returning
        /// to the box within that window keeps the keyboard open. The method is named by string, so
        /// renaming AsyncCloseKeyboard breaks this call.
        /// </summary>
        private void textBox_leave(object sender, System.EventArgs e)
        {
            UIAssistor.AsyncCall(this, "AsyncCloseKeyboard", null, 100);
        }

        #endregion

        #region 公共方法
        public void RefreshPreviousText()
        {
            TextBox.RefreshPreviousText();
        }

        /// <summary>
        /// Unlike Value, this parses Text without trimming. GetIntValue below throws on text such
        /// as "1.5".
        /// </summary>
        public decimal GetDecimalValue()
        {
            if (!string.IsNullOrEmpty(Text))
            {
                return decimal.Parse(Text);
            }
            return 0;
        }

        public int GetIntValue()
        {
            if (!string.IsNullOrEmpty(Text))
            {
                return int.Parse(Text);
            }
            return 0;
        }

        public void SetText(string _text)
        {
            TextBox.SetText(_text);
        }

        /// <summary>
        /// Focuses at once and then again after _timeSpan ms through UIAssistor, with _isSelected
        /// passed along.
        /// </summary>
        public void AsyncSetFocus(bool _isSelected = false, int _timeSpan = 100)
        {
            TextBox.Focus();
            UIAssistor.AsyncSetFocus(this, _isSelected, _timeSpan);
        }

        /// <summary>
        /// Packs owner, method name and arguments into one array for the delayed call to
        /// AsyncLeave. That call runs _method on _owner only if focus has not returned to the
        /// TextBox by then.
        /// </summary>
        public void AsyncCallLeave(object _owner, string _method, object[] _parameters, int _timeSpan = 100)
        {
            object[] p = { _owner, _method, _parameters };
            UIAssistor.AsyncCall(this, "AsyncLeave", p, _timeSpan);
        }

        /// <summary>
        /// Example with Height 28, TextBox.Height 14 and CustomPadding 2: top = (28-14)/2 - 1 + 2 =
        /// 8. Left stays 2 because 2 &gt; 1, and right becomes 3 because 2 &lt;= 2. With the clear
        /// button, right grows to 3 + 40 + 2 = 45. Multiline forces top 4, left 2 and right 3. The
        /// bottom always mirrors the top.
        /// </summary>
        public void ResetFace()
        {
            Padding _customPadding = m_customPadding;

            int _top = (this.Bounds.Height - this.TextBox.Height) / 2 - 1 + _customPadding.Top;
            if (_top < 0)
            {
                _top = 0;
            }
            if (this.TextBox.Multiline)
            {
                _top = 4;
            }

            int _left = (this.TextBox.Multiline || _customPadding.Left <= 1) ? 2 : _customPadding.Left;
            int _right = (this.TextBox.Multiline || _customPadding.Right <= 2) ? 3 : _customPadding.Right;
            if (IsShowClearButton)
            {
                _right += ClearButtonClickWidth + 2;
            }

            this.Padding = new Padding(_left, _top, _right, _top);
        }

        public void HideInputCursor()
        {
            // Invokes the TextBox method named "HideInputCursor" by string after 250 ms.
            UIAssistor.AsyncCall(this.TextBox, "HideInputCursor", null, 250);
        }
        #endregion

        #region 重写方法
        /// <summary>
        /// Layout is computed before the TextBox callbacks are assigned. SetTail, AfterPaint and
        /// OnMutilLineChanged are replaced by assignment, while Leave is added with +=.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            this.ResetFace();
            this.TextBox.RefreshNote();
            TextBox.Owner = this;

            this.TextBox.SetTail = new SetVisibleHandler(this.SetTail);
            this.TextBox.AfterPaint = new EventHandler(this.textBox_afterPaint);
            this.TextBox.OnMutilLineChanged = new EventHandler(this.textBox_mutilChanged);
            this.TextBox.Leave += new EventHandler(this.textBox_leave);

            SetTail(true);


            // ImeMode is set only here, so switching IsOnlyInputNumeric after load leaves it
            // unchanged.
            if (this.IsOnlyInputNumeric)
            {
                TextBox.ImeMode = ImeMode.Off;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!this.DesignMode)
            {
                // Shows a hand cursor over the recorded clear-button area. In design mode the
                // cursor is left alone.
                if (RichItemTool.IsHotArea(m_hotArea, e.Location.X, e.Location.Y))
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);

            if (!this.DesignMode)
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // CustomDeleteHandler, if set, replaces the default clearing. The default goes through
            // the Text setter, so in numeric mode the result can be "0" or "" depending on
            // IsAutoModifyEmptyToZero and IsShowZero.
            if (RichItemTool.IsHotArea(m_hotArea, e.X, e.Y))
            {
                if (this.CustomDeleteHandler != null)
                {
                    this.CustomDeleteHandler(this, null);
                }
                else
                {
                    Text = "";
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Uses the same disabled colour that OnPaintBackground fills with, so the inner box
            // blends in.
            TextBox.BackColor = Enabled ? this.BackColor : SystemColors.Control;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (Enabled)
            {
                TextBox.BackColor = BackColor;
            }
            else
            {
                TextBox.BackColor = SystemColors.Control;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Padding depends on height, and the tail position depends on padding, so both are
            // recomputed before repainting.
            ResetFace();
			SetTail(true);
            Refresh();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // Fills the whole clip with the parent's colour first, so the corners outside the
            // rounded path match the parent. This requires a non-null Parent.
            e.Graphics.FillRectangle(new SolidBrush(this.Parent.BackColor), e.ClipRectangle);

            Color _baseColor = this.Enabled ? this.BackColor : SystemColors.Control;

            //背景
            System.Drawing.Drawing2D.GraphicsPath _path1 = BorderTool.GetArcBorderPath(this.ClientRectangle, this.Radius);
            e.Graphics.FillPath(new SolidBrush(_baseColor), _path1);


            //边框
            BorderTool.DrawArcBorder(e.Graphics, this.ClientRectangle, BorderColor, this.Radius, 1, false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = e.ClipRectangle;

            base.OnPaint(e);

            //绘制清除资料按钮
            if (this.IsShowClearButton)
            {
                // The clickable and drawn area is the rightmost ClearButtonClickWidth pixels over
                // the full height. The glyph is shifted inside it by the offset properties.
                Rectangle _rect = new Rectangle( Bounds.Width - this.ClearButtonClickWidth, 0, ClearButtonClickWidth, Bounds.Height);

                int _size = this.m_clearButtonSize;
                Color _color = this.Enabled ? this.m_clearButtonForeColor : Color.Silver;
                IconProvider.DrawDeleteChar(g, _rect, _size, _color, 2, ClearButtonOffsetX, this.ClearButtonOffsetY);

                //记录热区
                m_hotArea = new HotArea() { Bounds = _rect };
            }

            if (TextBox.Focused)
            {
                lblTail.Visible = false;
            }
        }


        #endregion

        #region 私有方法
        /// <summary>
        /// Returns early when Tail is empty, which leaves the label where it was. The left edge is
        /// Padding.Left plus the measured text width minus 6, plus TailOffsetX. For example, with
        /// padding 2 and text 30 px wide the label sits at 26. The label is visible only when
        /// _isVisble is true and Text is not empty.
        /// </summary>
        private void SetTail(bool _isVisble)
        {
            if (string.IsNullOrEmpty(Tail))
            {
                return;
            }
            SizeF sizeF = this.CreateGraphics().MeasureString(this.Text, this.Font);

            float _left = this.Padding.Left + sizeF.Width - 6;
            int _top = this.Padding.Top;

            lblTail.ForeColor = Color.Silver;

            lblTail.Left = (int)_left + TailOffsetX;
            lblTail.Top = _top + TailOffsetY;
            lblTail.Text = Tail;
            lblTail.Visible = _isVisble && !string.IsNullOrEmpty(Text);
        }

        /// <summary>
        /// Called by name from AsyncCallLeave after the delay. It does nothing if focus has come
        /// back to the TextBox.
        /// </summary>
        private void AsyncLeave(object _owner, string _method, object[] _parameters)
        {
            if (TextBox.Focused) return;

            Assemble.Call(_owner, _method, _parameters);
        }

        /// <summary>
        /// Runs after the delay set in textBox_leave. The keyboard is hidden only if focus is still
        /// away from the box.
        /// </summary>
        private void AsyncCloseKeyboard()
        {
            if (this.TextBox.Focused) return;

            if (KeyBoardIcon != null)
            {
                KeyBoardIcon.HideKeyBoard();
            }
        }
        #endregion

        #region 设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public, so callers can reach TextBoxEx members that this control does not forward.
        /// </summary>
        public TextBoxEx TextBox;
        private System.Windows.Forms.Label lblTail;

        /// <summary>
        /// When set, a click on the clear area calls this handler with a null EventArgs instead of
        /// clearing Text.
        /// </summary>
        public System.EventHandler CustomDeleteHandler;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer defaults here make numeric mode, once enabled, turn empty input into "0"
        /// and hide zero. The range runs from 0 to 999999999 with an increment of 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTail = new System.Windows.Forms.Label();
            this.TextBox = new Microsoft.WinControls.Default.TextBoxEx();
            this.SuspendLayout();
            // 
            // lblTail
            // 
            this.lblTail.AutoSize = true;
            this.lblTail.Location = new System.Drawing.Point(68, 6);
            this.lblTail.Name = "lblTail";
            this.lblTail.Size = new System.Drawing.Size(0, 12);
            this.lblTail.TabIndex = 1;
            this.lblTail.Visible = false;
            this.lblTail.VisibleChanged += new System.EventHandler(this.lblTail_VisibleChanged);
            this.lblTail.Click += new System.EventHandler(this.lblTail_Click);
            // 
            // TextBox
            // 
            this.TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox.DecimalPlaces = 0;
            this.TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextBox.EnterText = "";
            this.TextBox.EscControl = null;
            this.TextBox.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TextBox.InputPrompt = null;
            this.TextBox.IsAutoModifyEmptyToZero = true;
            this.TextBox.IsOnlyInputChinese = false;
            this.TextBox.IsOnlyInputNumeric = false;
            this.TextBox.IsSelectTextWhenEnter = true;
            this.TextBox.IsSendTabWhenEnter = true;
            this.TextBox.IsShowInputPrompt = true;
            this.TextBox.IsShowInputPromptWhenFocused = true;
            this.TextBox.IsShowZero = false;
            this.TextBox.IsTrimTailZero = false;
            this.TextBox.Location = new System.Drawing.Point(3, 5);
            this.TextBox.Margin = new System.Windows.Forms.Padding(0);
            this.TextBox.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.TextBox.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TextBox.Name = "TextBox";
            this.TextBox.Owner = null;
            this.TextBox.PreviousText = "";
            this.TextBox.PromptOffsetY = 0;
            this.TextBox.Size = new System.Drawing.Size(258, 14);
            this.TextBox.TabIndex = 0;
            this.TextBox.Tail = null;
            // 
            // TextBoxUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTail);
            this.Controls.Add(this.TextBox);
            this.Name = "TextBoxUC";
            this.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Size = new System.Drawing.Size(264, 28);
            this.Click += new System.EventHandler(this.textBox_click);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
