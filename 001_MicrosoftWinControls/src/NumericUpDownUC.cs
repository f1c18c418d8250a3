/*
 * Builds a numeric input control with a minus zone at the left edge and a plus zone at the right
 * edge, each ButtonWidth pixels wide, around a bordered panel that holds a SysNumericUpDown. A
 * click in a zone steps the value by the box's Increment within Minimum and Maximum and calls the
 * caller-assigned delegates in a fixed order. A mouse down on the panel only focuses the box and
 * reports the click. Mouse enter and leave set hover flags, and painting compares them with the
 * states last painted, so only changed zones are redrawn unless a full redraw is due. Resizing
 * places the panel between the zones and forces a full redraw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Base;
using Microsoft.Common;
namespace Microsoft.WinControls
{
    /// <summary>
    /// 自定义数值输入
    /// </summary>
    public partial class NumericUpDownUC : UserControl
    {
        /// <summary>
        /// These are public delegate fields, not events: callers assign them directly, and each one
        /// is checked for null before it is invoked.
        /// </summary>
        public EventHandler BeforeEnter;
        public MouseEventHandler ContentMouseDown;
        public EventHandler BeforeValueChanged;
        public EventHandler AfterValueChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        public NumericUpDownUC()
        {
            // The designer layout must exist before the hooks below, because they reach into icc
            // and NumericBox. Panel mouse downs and box mouse enters are routed to the private
            // handlers further down.
            InitializeComponent();
            Padding = new Padding(0);
            icc.CustomMouseDown = numericBoxcc_mouseDown;
            NumericBox.Owner = this; 
            NumericBox.CustomMouseEnter = numericBox_enter;
        }

        /// <summary>
        /// Read during background painting: when set, its "Checked" value is fetched through
        /// Entity.GetValue, and a change since the last paint forces a full redraw.
        /// </summary>
        [Browsable(false)]
        public Control Owner { get; set; }

        /// <summary>
        /// When false, a click in the minus or plus zone is still reported through ContentMouseDown
        /// but leaves Value unchanged and calls neither value-changed delegate.
        /// </summary>
        private bool m_isAutoSaveValue = true;
        /// <summary>
        /// 开启自动保存设置值
        /// </summary>
        public bool IsAutoSaveValue { get { return m_isAutoSaveValue; } set { m_isAutoSaveValue = value; } }

        /// <summary>
        /// 圆角边框属性
        /// </summary>
        private Color m_borderColor = Color.FromArgb(204, 204, 204);
        /// <summary>
        /// The getter returns the field, which starts light gray, while the panel keeps the white
        /// border from InitializeComponent until this setter runs. OnPaintBackground draws the
        /// outer arc border in this color.
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { icc.BorderColor = value; m_borderColor = value; }
        }
        /// <summary>
        /// 配置文件
        /// </summary>
        [Browsable(false)]
        public object Config { get; set; } 
        /// <summary>
        /// 按钮类型
        /// </summary>
        private NumeriButtonStyle m_buttonStyle = NumeriButtonStyle.Default;
        /// <summary>
        /// Only NumeriButtonStyle.Circle changes painting: it adds a filled, outlined circle behind
        /// each glyph.
        /// </summary>
        public NumeriButtonStyle ButtonStyle { get { return m_buttonStyle; } set { m_buttonStyle = value; } }
        /// <summary>
        /// 按钮宽度
        /// </summary>
        private int m_buttonWidth = 35;
        /// <summary>
        /// Widths below 16 read back as 16, so setting 10 yields 16, while the field keeps the raw
        /// value. This one width sets the click and hover zones, the panel layout and the glyph
        /// centering.
        /// </summary>
        public int ButtonWidth { get { return m_buttonWidth < 16 ? 16 : m_buttonWidth; } set { m_buttonWidth = value; } }

        /// <summary>
        /// 按钮背景颜色
        /// </summary>
        private Color m_buttonBackColor = Color.Transparent;
        /// <summary>
        /// 重写
        /// </summary>
        [Browsable(false)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Copies the color onto the inner panel, so the control and the panel share one
                // background.
                icc.BackColor = value;
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Assigning this also sets BackColor, which passes the color on to the inner panel, so all
        /// three change together.
        /// </summary>
        public Color ButtonBackColor { get { return m_buttonBackColor; } set { this.BackColor = m_buttonBackColor = value; } }
        /// <summary>
        /// 悬浮按钮背景色
        /// </summary>
        private Color m_buttonBackOverColor = Color.Transparent;
        /// <summary>
        /// Used only when IsIgnoreButtonOver is false, as the fill color of a hovered zone.
        /// </summary>
        public Color ButtonBackOverColor { get { return m_buttonBackOverColor; } set { m_buttonBackOverColor = value; } }
        /// <summary>
        /// 是否开启忽略加减按钮的悬浮样式
        /// </summary>
        private bool m_isIgnoreButtonOver = true;
        /// <summary>
        /// Defaults to true. While true, OnPaintBackground skips the zone fills and paints only
        /// glyphs, circles and the border.
        /// </summary>
        public bool IsIgnoreButtonOver { get { return m_isIgnoreButtonOver; } set { m_isIgnoreButtonOver = value; } }

        /// <summary>
        /// 加减字符样式
        /// </summary>
        private Color m_charButtonBorderColor = Color.SkyBlue;
        /// <summary>
        /// Outline color of the circle for a zone that is not hovered; used only in Circle style.
        /// </summary>
        public Color CharButtonBorderColor { get { return m_charButtonBorderColor; } set { m_charButtonBorderColor = value; } }

        private Color m_charButtonBorderOverColor = Color.Orange;
        /// <summary>
        /// 样式1下悬浮边框颜色
        /// </summary>
        public Color CharButtonBorderOverColor { get { return m_charButtonBorderOverColor; } set { m_charButtonBorderOverColor = value; } }
        /// <summary>
        /// 按钮前景色
        /// </summary>
        private Color m_charButtonForeColor = Color.FromArgb(120, 120, 120);
        public Color CharButtonForeColor { get { return m_charButtonForeColor; } set { m_charButtonForeColor = value; } }
        /// <summary>
        /// 悬浮按钮前景色
        /// </summary>
        private Color m_charButtonOverForeColor = Color.FromArgb(51, 51, 51);
        public Color CharButtonOverForeColor { get { return m_charButtonOverForeColor; } set { m_charButtonOverForeColor = value; } }

        /// <summary>
        /// 按钮背景色
        /// </summary>
        private Color m_charButtonBackColor = Color.FromArgb(232, 239, 255);
        public Color CharButtonBackColor { get { return m_charButtonBackColor; } set { m_charButtonBackColor = value; } }

        /// <summary>
        /// 悬浮按钮背景色
        /// </summary>
        private Color m_charButtonBackOverColor = Color.FromArgb(212, 219, 235);
        public Color CharButtonBackOverColor { get { return m_charButtonBackOverColor; } set { m_charButtonBackOverColor = value; } }

        /// <summary>
        /// Pixel size of the bold font that is built on each paint for the minus and plus glyphs.
        /// </summary>
        private int m_charButtonTextPixel = 16;

        /// <summary>
        /// Radius of the circle drawn around each glyph in Circle style; 13 gives a circle 26
        /// pixels wide.
        /// </summary>
        public int CharButtonRadius { get { return m_charButtonRadius; } set { m_charButtonRadius = value; } }
        public int CharButtonTextPixel { get { return m_charButtonTextPixel; } set { m_charButtonTextPixel = value; } }

        /// <summary>
        /// 按钮半径（样式1）
        /// </summary>
        private int m_charButtonRadius = 13;

        /// <summary>
        /// 减号x轴偏移量
        /// </summary>
        private int m_charButtonSubOffsetX = 0;
        /// <summary>
        /// Added to the centered position of the minus glyph; the circle behind it does not move.
        /// </summary>
        public int CharButtonSubOffsetX { get { return m_charButtonSubOffsetX; } set { m_charButtonSubOffsetX = value; } }
        /// <summary>
        /// 减号y轴偏移量
        /// </summary>
        private int m_charButtonsSubOffsetY = 0;
        public int CharButtonSubOffsetY { get { return m_charButtonsSubOffsetY; } set { m_charButtonsSubOffsetY = value; } }

        /// <summary>
        /// 加号x轴偏移量
        /// </summary>
        private int m_charButtonAddOffsetX = 0;
        /// <summary>
        /// Added to the centered position of the plus glyph; the circle behind it does not move.
        /// </summary>
        public int CharButtonAddOffsetX { get { return m_charButtonAddOffsetX; } set { m_charButtonAddOffsetX = value; } }

        /// <summary>
        /// 加号y轴偏移量
        /// </summary>
        private int m_charButtonAddOffsetY = 0;
        public int CharButtonAddOffsetY { get { return m_charButtonAddOffsetY; } set { m_charButtonAddOffsetY = value; } }

        /// <summary>
        /// 输入框前景颜色
        /// </summary>
        private Color m_numericBoxForeColor = Color.FromArgb(108, 139, 211);
        public Color NumericBoxForeColor { get { return m_numericBoxForeColor; } set { m_numericBoxForeColor = value; } }
        /// <summary>
        /// 输入框背景色色
        /// </summary>
        private Color m_numericBoxBackColor = Color.White;
        public Color NumericBoxBackColor { get { return m_numericBoxBackColor; } set { m_numericBoxBackColor = value; } }
        /// <summary>
        /// 按钮值属性
        /// </summary>
        public decimal Value { get { return NumericBox.Value; } set { NumericBox.Value = value; } }

        /// <summary>
        /// 历史值
        /// </summary>
        [Browsable(false)]
        public decimal PreviousValue { get { return NumericBox.PreviousValue; } set { NumericBox.PreviousValue = value; } }

        /// <summary>
        /// Attached to the panel's CustomMouseDown. It focuses the box and reports the click with
        /// the control itself as sender, never a Button, so ContentMouseDown handlers can tell a
        /// panel click from a zone click by the sender's type. Tag is set to this for them.
        /// </summary>
        private void numericBoxcc_mouseDown(object sender, MouseEventArgs e)
        {
            NumericBox.Focus();
            var target = this as Control;
            target.Tag = this;
            if (ContentMouseDown != null)
            {
                ContentMouseDown(target, e);
            }
        }

        /// <summary>
        /// Runs on the box's custom mouse enter. After calling BeforeEnter, it asks
        /// UIAssistor.AsyncCall twice to call the box's Select with start 0 and length 20, once
        /// with 50 and once with 100 as the last argument.
        /// </summary>
        private void numericBox_enter(object sender, EventArgs e)
        {
            if (BeforeEnter != null) BeforeEnter(sender, e);
            UIAssistor.AsyncCall(NumericBox, "Select", new object[] { 0, 20 }, 50);
            UIAssistor.AsyncCall(NumericBox, "Select", new object[] { 0, 20 }, 100);
        }


        /// <summary>
        /// Hover flags for the add and sub zones, set on mouse enter and leave. The m_last pair
        /// holds the states as of the last background paint, and a difference between the two is
        /// what makes a zone repaint.
        /// </summary>
        private bool m_addIsFocused = false;
        private bool m_subIsFocused = false;
        private bool m_lastAddIsFocused = false;
        private bool m_lastSubIsFocused = false;
        /// <summary>
        /// True until the first background paint and again after Refresh(true); while it is true,
        /// painting does a full redraw.
        /// </summary>
        private bool m_isFirst = true;
        /// <summary>
        /// The Owner's "Checked" value as of the last paint, compared against on the next paint.
        /// </summary>
        private bool m_lastChecked = false;

        /// <summary>
        /// Refresh(true) makes the next background paint redraw everything, not only the changed
        /// zones; Refresh(false) acts like the base Refresh.
        /// </summary>
        public void Refresh(bool _isReset)
        {
            if (_isReset)
            {
                m_isFirst = true;
            }
            base.Refresh();
        }

        /// <summary>
        /// 重用Resize事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Layout comes first, so the full redraw requested next uses the new panel bounds.
            this.RefreshFace();
            this.Refresh(true);
        }

        /// <summary>
        /// 重用字体改变事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Re-runs the layout, which copies the new font to the box and re-centers the box
            // vertically.
            this.RefreshFace();
        }

        /// <summary>
        /// 重用鼠标按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Focus moves to the box for any mouse button, but only the left button goes on to
            // step the value.
            NumericBox.Focus();
            if (e.Button != MouseButtons.Left) return;
            // The box's IsIgnoreValueChanged flag stays raised until the end of this handler, the
            // span in which the value may be set below.
            NumericBox.IsIgnoreValueChanged = true;
            Control target = this as Control;
            decimal oldVal = NumericBox.Value;
            // int.MinValue marks "no step". It stays in place when the click falls between the
            // zones or the step would pass a limit. Example: Value 5, Increment 1 and Minimum 5
            // give 4 < 5, so a minus click leaves the marker and nothing changes.
            decimal newVal = new decimal(int.MinValue);
            // The zone test uses the clamped ButtonWidth. With width 159 and ButtonWidth 35, X up
            // to 35 is minus and X above 124 is plus.
            if (e.X <= ButtonWidth)
            {
                // A throwaway Button named btnSub or btnAdd is created only to act as the sender,
                // so handlers can tell which zone was hit from its Name or Text.
                target = new Button() { Name = "btnSub", Text = "sub" };
                if (NumericBox.Value - NumericBox.Increment >= NumericBox.Minimum) newVal = NumericBox.Value - NumericBox.Increment;
            }
            else if (e.X > (this.Width - ButtonWidth))
            {
                target = new Button() { Name = "btnAdd", Text = "add" };
                if (NumericBox.Value + NumericBox.Increment <= NumericBox.Maximum) newVal = NumericBox.Value + NumericBox.Increment;
            }
            // PreviousValue is recorded for any zone click, even when the value sits at a limit
            // and will not change.
            if (target is Button) NumericBox.PreviousValue = NumericBox.Value;
            target.Tag = this;
            // ContentMouseDown runs before any step, so its handlers still see the old Value.
            if (ContentMouseDown != null)
            {
                ContentMouseDown(target, e);
            }
            //操作值为按钮，并且自动保存值时
            if (target is Button && newVal != new decimal(int.MinValue) && IsAutoSaveValue)
            {
                if (BeforeValueChanged != null)
                {
                    BeforeValueChanged(this, null);
                }
                NumericBox.Value = newVal;
                if (AfterValueChanged != null)
                {
                    // The pre-click value is written back to PreviousValue just before
                    // AfterValueChanged, so handlers read it there.
                    PreviousValue = oldVal;
                    AfterValueChanged(NumericBox, null);
                }
            }
            NumericBox.IsIgnoreValueChanged = false;
        }

        /// <summary>
        /// 重用鼠标进入事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The zone is taken once, from the pointer position at entry converted to client
            // coordinates, using the same edge rules as mouse down.
            System.Drawing.Point p = this.PointToClient(MousePosition);
            m_addIsFocused = false;
            m_subIsFocused = false;
            if (p.X <= ButtonWidth)
            {
                m_subIsFocused = true;
                this.Cursor = Cursors.Hand;
                // This is Control.Refresh, not Refresh(bool), so m_isFirst is untouched and the
                // next paint redraws only zones whose hover state changed.
                this.Refresh();
            }
            else if (p.X > (this.Width - ButtonWidth))
            {
                m_addIsFocused = true;
                this.Cursor = Cursors.Hand;
                this.Refresh();
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 重用鼠标离开事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_addIsFocused = false;
            m_subIsFocused = false;
            this.Cursor = Cursors.Default;
            // With both flags cleared, this repaint returns a highlighted zone to its normal
            // colors.
            this.Refresh();
        }

        /// <summary>
        /// 重绘背景
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // A full redraw happens on the first paint or after Refresh(true), in design mode, or
            // when the Owner's "Checked" value differs from the one saved at the last paint. Only
            // a full redraw paints the base background.
            bool isRdraw = m_isFirst || this.DesignMode || (Owner != null && m_lastChecked != Entity.GetValue<bool>(Owner, "Checked"));
            if (isRdraw)
                base.OnPaintBackground(e);
            // Each zone fill is repainted when its hover flag differs from the last paint or on a
            // full redraw, and only while IsIgnoreButtonOver is false. The fill reads
            // Parent.BackColor, so a parent must be present.
            bool isClear = (m_subIsFocused != m_lastSubIsFocused);
            if (!IsIgnoreButtonOver && (isClear || isRdraw))
            {
                // The sub zone starts 2 pixels in and skips one pixel at top and bottom: height 36
                // and ButtonWidth 35 give a 35 by 34 area at (2, 1).
                Rectangle clearRec = new Rectangle(2, 1, ButtonWidth, this.Height - 2);
                Color buttonBackColor = m_subIsFocused ? ButtonBackOverColor : ButtonBackColor;
                BorderTool.FillArcArea(g, clearRec, buttonBackColor, this.Parent.BackColor, new ArcArgsData() { LeftTop = 8, LeftBottom = 8 });
            }
            DrawCharSub(g, isRdraw);

            isClear = (m_addIsFocused != m_lastAddIsFocused);
            if (!IsIgnoreButtonOver && (isClear || isRdraw))
            {
                // The add zone ends one pixel before the right edge: width 159 and ButtonWidth 35
                // place it at X 123.
                Rectangle clearRec = new Rectangle(this.Width - ButtonWidth - 1, 1, ButtonWidth, this.Height - 2);
                Color buttonBackColor = m_addIsFocused ? ButtonBackOverColor : ButtonBackColor;
                BorderTool.FillArcArea(g, clearRec, buttonBackColor, this.Parent.BackColor, new ArcArgsData() { LeftTop = 8, LeftBottom = 8 });
            }
            DrawCharAdd(g, isRdraw);
            // The arc border follows e.ClipRectangle, the area being repainted, with radius 8.
            BorderTool.DrawArcBorder(g, e.ClipRectangle, BorderColor, 8);
            // Saving the painted states last makes the next paint compare against what is now on
            // screen.
            m_isFirst = false;
            m_lastSubIsFocused = m_subIsFocused;
            m_lastAddIsFocused = m_addIsFocused;
            if (Owner != null) m_lastChecked = Entity.GetValue<bool>(Owner, "Checked");
        }
        #region 加减自定义绘图

        /// <summary>
        /// 重设位置与大小
        /// </summary>
        private void RefreshFace()
        {
            PanelEx iccEx = icc; Base.SysNumericUpDown nudEx = NumericBox;
            // Layout is skipped while the box is null.
            if (nudEx == null) return;
            // The panel fills the gap between the zones: width 159, height 36 and ButtonWidth 35
            // give Left 35, Width 90 and Height 34.
            iccEx.Left = ButtonWidth;
            iccEx.Top = 1;
            iccEx.Width = this.Width - 2 * ButtonWidth + 1;
            iccEx.Height = this.Height - 2;
            nudEx.Font = this.Font;
            // Inside the panel, the box sits 2 pixels from the left and is centered vertically
            // plus 2. It is 14 pixels wider than the panel, so a panel width of 90 makes it 104.
            nudEx.Left = 2;
            nudEx.Top = ((iccEx.Height - nudEx.Height) / 2) + 2;
            nudEx.Width = iccEx.Width + 14;
        }

        /// <summary>
        /// 绘制圆形边框
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        /// <param name="_borderColor"></param>
        /// <param name="_bgColor"></param>
        private void DrawCircleBorder(Graphics _g, int _x, int _y, Color _borderColor, Color _bgColor)
        {
            // Circle centered at (_x, _y): radius 13 gives a 26 by 26 bounding box at (_x - 13, _y
            // - 13), filled first and then outlined with a 1-pixel pen.
            SolidBrush brusher = new SolidBrush(_bgColor);
            int radius = CharButtonRadius;
            _g.FillEllipse(brusher, _x - radius, _y - radius, 2 * radius, 2 * radius);
            Pen p = new Pen(_borderColor, 1);
            _g.DrawEllipse(p, _x - radius, _y - radius, 2 * radius, 2 * radius);
        }

        /// <summary>
        /// 绘制-
        /// </summary>
        /// <param name="_g"></param>
        private void DrawCharSub(Graphics _g, bool _isRedraw)
        {
            // The circle is redrawn only in Circle style, and then only on a full redraw or when
            // the minus zone's hover state changed. The glyph is drawn on every paint.
            bool isClear = (m_subIsFocused != m_lastSubIsFocused);
            if (ButtonStyle == NumeriButtonStyle.Circle && (_isRedraw || isClear))
            {
                Color borderColor = m_subIsFocused ? CharButtonBorderOverColor : CharButtonBorderColor;
                Color bgColor = m_subIsFocused ? CharButtonBackOverColor : CharButtonBackColor;
                // The center X is ButtonWidth / 2 in integer division, so 35 gives 17.
                DrawCircleBorder(_g, ButtonWidth / 2, this.Height / 2, borderColor, bgColor);
            }
            // A new bold font is built on each call, at CharButtonTextPixel pixels in the
            // control's font family.
            Font myfont = new Font(this.Font.FontFamily, CharButtonTextPixel, FontStyle.Bold, GraphicsUnit.Pixel, 134);
            SizeF n = _g.MeasureString("-", myfont);
            // Centers the measured glyph in the zone before the sub offsets are added: ButtonWidth
            // 35 and a glyph 11 wide give X 12.
            float x = (float)(ButtonWidth - n.Width) / 2;
            float y = (this.Height - n.Height) / 2;
            Color fontColor = m_subIsFocused ? CharButtonOverForeColor : CharButtonForeColor;
            SolidBrush brushFore = new SolidBrush(fontColor);
            _g.DrawString("-", myfont, brushFore, x + CharButtonSubOffsetX, y + CharButtonSubOffsetY);
        }

        /// <summary>
        /// 绘制+
        /// </summary>
        /// <param name="_g"></param>
        private void DrawCharAdd(Graphics _g, bool _isRedraw)
        {
            // Mirrors DrawCharSub for the right zone, using the add hover flags and the add
            // offsets.
            bool isClear = (m_addIsFocused != m_lastAddIsFocused);
            if (ButtonStyle == NumeriButtonStyle.Circle && (_isRedraw || isClear))
            {
                Color borderColor = m_addIsFocused ? CharButtonBorderOverColor : CharButtonBorderColor;
                Color bgColor = m_addIsFocused ? CharButtonBackOverColor : CharButtonBackColor;
                // The circle's center X is Width - ButtonWidth / 2: 159 - 17 = 142.
                DrawCircleBorder(_g, this.Width - (ButtonWidth / 2), this.Height / 2, borderColor, bgColor);
            }
            Font myfont = new Font(this.Font.FontFamily, CharButtonTextPixel, FontStyle.Bold, GraphicsUnit.Pixel, 134);
            SizeF n = _g.MeasureString("+", myfont);
            // The zone's left edge plus the centering gap: width 159, ButtonWidth 35 and a glyph
            // 11 wide give 124 + 12 = 136.
            float x = this.Width - ButtonWidth + (float)((ButtonWidth - n.Width) / 2);
            float y = (this.Height - n.Height) / 2;
            Color fontColor = m_addIsFocused ? CharButtonOverForeColor : CharButtonForeColor;
            SolidBrush brushFore = new SolidBrush(fontColor);
            _g.DrawString("+", myfont, brushFore, x + CharButtonAddOffsetX, y + CharButtonAddOffsetY);
        }
        #endregion
    }
}
