/*
 * A Windows Forms user control that hosts a SysNumericUpDown inside a PanelEx and paints its own
 * minus and plus buttons in strips at its left and right edges. A left click on a strip steps the
 * inner box's Value by Increment within Minimum and Maximum, and fires ContentMouseDown,
 * BeforeValueChanged and AfterValueChanged around the change. Hover flags set on mouse enter and
 * leave are compared with the flags from the last paint, so OnPaintBackground repaints button
 * backgrounds and circles only when hover changed or a full redraw is due. Refresh(true) forces
 * the next full redraw, and RefreshFace lays out the panel and box again on resize or font change.
 * Most styling properties only store a value that the next paint reads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Common;
using Microsoft.Common;
using System.Resources;
using System.ComponentModel;
using Microsoft.WinControls.Base;
using System.Drawing.Drawing2D;
namespace Microsoft.WinControls.Default.Numeric
{
    /// <summary>
    /// The left ButtonWidth pixels act as the minus button and the right ButtonWidth pixels as the
    /// plus button. The PanelEx holding the number box sits between them.
    /// </summary>
    public class NumericUpDownUC : UserControl
    {
        #region 成员声明
        //按钮样式
        private NumeriButtonStyle m_buttonStyle = NumeriButtonStyle.Default;
        //按钮的背景颜色
        private Color m_buttonBackColor = Color.Transparent;
        //按钮的鼠标在上方的背景颜色
        private Color m_buttonBackOverColor = Color.Transparent;
        /// <summary>
        /// 加减按钮的宽度
        /// </summary>
        private int m_buttonWidth = 35;
        /// <summary>
        /// 加减按钮的最小宽度
        /// </summary>
        private const int m_buttonMinWidth = 16;
        /// <summary>
        /// 加减按钮忽略掉鼠标经过按钮时的颜色事件
        /// </summary>
        private bool m_isIgnoreButtonOver = true;
        /// <summary>
        /// 当焦点进入时选中其中的文本
        /// </summary>
        private bool m_isSelectTextWhenEnter = true;
        //char+或-的颜色
        private Color m_charButtonBorderColor = Color.SkyBlue;
        //char+或-的鼠标按钮进入的颜色
        private Color m_charButtonBorderOverColor = Color.Orange;
        //char+或-的前景色
        private Color m_charButtonForeColor = Color.FromArgb(120, 120, 120);
        //char+或-的鼠标按钮进入的前景色
        private Color m_charButtonOverForeColor = Color.FromArgb(51, 51, 51);
        //char+或-的背景色
        private Color m_charButtonBackColor = Color.FromArgb(232, 239, 255);
        //char+或-的鼠标按钮进入的背景色
        private Color m_charButtonBackOverColor = Color.FromArgb(212, 219, 235);
        //按钮中字符的大小
        private int m_charButtonTextPixel = 16;
        //按钮的宽度（圆形按钮时）
        private int m_charButtonRadius = 13;
        //“-”移动X
        private int m_charButtonSubOffsetX = 0;
        //“-”移动Y
        private int m_charButtonsSubOffsetY = 0;
        //“+”移动X
        private int m_charButtonAddOffsetX = 0;
        //“+”移动Y
        private int m_charButtonAddOffsetY = 0;
        /// <summary>
        /// NumericBox的文本颜色
        /// </summary>
        private Color m_numericBoxForeColor = Color.FromArgb(108, 139, 211);
        /// <summary>
        /// NumericBox的背景颜色
        /// </summary>
        private Color m_numericBoxBackColor = Color.White;
        /// <summary>
        /// 是否第一次进入
        /// </summary>
        private bool m_isFirst = true;
        /// <summary>
        /// 鼠标是否在“添加”
        /// </summary>
        private bool m_addIsFocused = false;
        /// <summary>
        /// 鼠标是否在“减少”
        /// </summary>
        private bool m_subIsFocused = false;
        /// <summary>
        /// Hover flags as they were at the end of the last OnPaintBackground. Each side's
        /// background and circle are repainted only when its current flag differs from these or a
        /// full redraw is due.
        /// </summary>
        private bool m_lastAddIsFocused = false;
        private bool m_lastSubIsFocused = false;
        /// <summary>
        /// Owner's Checked value read at the last paint. When the current value differs,
        /// OnPaintBackground treats the paint as a full redraw.
        /// </summary>
        private bool m_lastChecked = false;


        //边框颜色
        private Color m_borderColor = Color.FromArgb(204, 204, 204);
        /// <summary>
        /// Used both for the outer arc border and for the rounded left corners of the button
        /// backgrounds.
        /// </summary>
        private int m_borderRadius = 8;
        /// <summary>
        /// 设置或返回当前界面的Control
        /// </summary>
        [Browsable(false)]
        public Control Owner { get; set; }
        // 当用户改变值时是否自动更改值，否则改变值由用户自己修改，默认为重新赋值
        private bool m_isAutoSaveValue = true;
        /// <summary>
        /// 当用户改变值时是否自动更改值，否则改变值由用户自己修改，默认为重新赋值
        /// </summary>
        public bool IsAutoSaveValue
        {
            get { return this.m_isAutoSaveValue; }
            set { this.m_isAutoSaveValue = value; }
        }
        /// <summary>
        /// 控件的边框颜色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                // Setting a colour also switches the inner panel's BorderStyle to None. The colour
                // itself is drawn by BorderTool.DrawArcBorder at the end of OnPaintBackground.
                icc.BorderStyle = BorderStyle.None;
                m_borderColor = value;
            }
        }
        /// <summary>
        /// 边框的弧度半径
        /// </summary>
        public int BorderRadius
        {
            get
            {
                return this.m_borderRadius;
            }
            set
            {
                this.m_borderRadius = value;
            }
        }

        /// <summary>
        /// 为了方便添加各种属性保存以供使用者加载的属性
        /// </summary>
        [Browsable(false)]
        public object Config { get; set; }
        /// <summary>
        /// 当焦点进入时是否选中其中的文本
        /// </summary>
        public bool IsSelectTextWhenEnter
        {
            get
            {
                return this.m_isSelectTextWhenEnter;
            }
            set
            {
                m_isSelectTextWhenEnter = value;
                // Forwarded straight to NumericBox, which exists from the constructor on because
                // InitializeComponent creates it.
                this.NumericBox.IsSelectTextWhenEnter = value;
            }
        }
        /// <summary>
        /// 控件的文本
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
                // Passing true sets m_isFirst, so the next background paint does a full redraw
                // instead of only updating the hover areas.
                this.Refresh(true);
            }
        }
        /// <summary>
        /// 按钮样式
        /// </summary>
        public NumeriButtonStyle ButtonStyle
        {
            get
            {
                return this.m_buttonStyle;
            }
            set
            {
                // Read by RefreshFace for layout and by OnPaintBackground for the glyphs. A change
                // shows after the next resize or font change and the next paint.
                m_buttonStyle = value;
            }
        }
        /// <summary>
        /// 加减按钮的宽度
        /// </summary>
        /// <remarks>
        /// 当当前属性小于最小值时，系统自动获取最小值
        /// </remarks>
        public int ButtonWidth
        {
            get
            {
                // The stored width is kept as given, but readers never see less than
                // m_buttonMinWidth. For example, setting 10 stores 10 and returns 16.
                if (m_buttonWidth < m_buttonMinWidth)
                {
                    return m_buttonMinWidth;
                }
                else
                {
                    return m_buttonWidth;
                }
            }
            set
            {
                m_buttonWidth = value;

            }
        }

        /// <summary>
        /// 设置或返回按钮的背景色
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
                // The inner panel gets the same colour, so the area around the number box matches
                // the control.
                this.icc.BackColor = value;
                base.BackColor = value;
            }
        }
        /// <summary>
        /// 按钮的背景颜色
        /// </summary>
        public Color ButtonBackColor
        {
            get
            {
                return this.m_buttonBackColor;
            }
            set
            {
                // Also assigns the control's BackColor, which through the override above recolours
                // the inner panel too.
                this.BackColor = m_buttonBackColor = value;
            }
        }
        /// <summary>
        /// 按钮的鼠标在上方的背景颜色
        /// </summary>
        public Color ButtonBackOverColor
        {
            get
            {
                return this.m_buttonBackOverColor;
            }
            set
            {
                m_buttonBackOverColor = value;
            }
        }
        /// <summary>
        /// 加减按钮忽略掉鼠标经过按钮时的颜色事件
        /// </summary>
        public bool IsIgnoreButtonOver
        {
            get
            {
                return this.m_isIgnoreButtonOver;
            }
            set
            {
                // While true (the default), OnPaintBackground never fills the rectangular
                // backgrounds behind the two buttons. Glyphs and circles are still drawn.
                m_isIgnoreButtonOver = value;
            }
        }
        /// <summary>
        /// char+或-的颜色
        /// </summary>
        public Color CharButtonBorderColor
        {
            get
            {
                return this.m_charButtonBorderColor;
            }
            set
            {
                m_charButtonBorderColor = value;
            }
        }
        /// <summary>
        /// char+或-的鼠标按钮进入的颜色
        /// </summary>
        public Color CharButtonBorderOverColor
        {
            get
            {
                return this.m_charButtonBorderOverColor;
            }
            set
            {
                m_charButtonBorderOverColor = value;
            }
        }
        /// <summary>
        /// char+或-的前景色
        /// </summary>
        public Color CharButtonForeColor
        {
            get
            {
                return this.m_charButtonForeColor;
            }
            set
            {
                m_charButtonForeColor = value;
            }
        }
        /// <summary>
        /// char+或-的鼠标按钮进入的前景色
        /// </summary>
        public Color CharButtonOverForeColor
        {
            get
            {
                return this.m_charButtonOverForeColor;
            }
            set
            {
                m_charButtonOverForeColor = value;
            }
        }
        /// <summary>
        /// char+或-的背景色
        /// </summary>
        public Color CharButtonBackColor
        {
            get
            {
                return this.m_charButtonBackColor;
            }
            set
            {
                m_charButtonBackColor = value;
            }
        }
        /// <summary>
        /// char+或-的鼠标按钮进入的背景色
        /// </summary>
        public Color CharButtonBackOverColor
        {
            get
            {
                return this.m_charButtonBackOverColor;
            }
            set
            {
                m_charButtonBackOverColor = value;
            }
        }
        /// <summary>
        /// 按钮的宽度（圆形按钮时）
        /// </summary>
        public int CharButtonRadius
        {
            get
            {
                return this.m_charButtonRadius;
            }
            set
            {
                // DrawCircleBorder uses this as the circle's radius, so the bounding square is
                // twice this. For example, 13 gives a 26 by 26 pixel circle.
                m_charButtonRadius = value;
            }
        }
        /// <summary>
        /// 按钮中字符的大小
        /// </summary>
        public int CharButtonTextPixel
        {
            get
            {
                return this.m_charButtonTextPixel;
            }
            set
            {
                m_charButtonTextPixel = value;
            }
        }
        /// <summary>
        /// “-”移动X
        /// </summary>
        public int CharButtonSubOffsetX
        {
            get
            {
                return this.m_charButtonSubOffsetX;
            }
            set
            {
                m_charButtonSubOffsetX = value;
            }
        }
        /// <summary>
        /// “-”移动Y
        /// </summary>
        public int CharButtonSubOffsetY
        {
            get
            {
                return this.m_charButtonsSubOffsetY;
            }
            set
            {
                m_charButtonsSubOffsetY = value;
            }
        }
        /// <summary>
        /// “+”移动X
        /// </summary>
        public int CharButtonAddOffsetX
        {
            get
            {
                return this.m_charButtonAddOffsetX;
            }
            set
            {
                m_charButtonAddOffsetX = value;
            }
        }
        /// <summary>
        /// “+”移动Y
        /// </summary>
        public int CharButtonAddOffsetY
        {
            get
            {
                return this.m_charButtonAddOffsetY;
            }
            set
            {
                m_charButtonAddOffsetY = value;
            }
        }
        /// <summary>
        /// NumericBox的文本颜色
        /// </summary>
        public Color NumericBoxForeColor
        {
            get
            {
                return this.m_numericBoxForeColor;
            }
            set
            {
                m_numericBoxForeColor = value;
            }
        }
        /// <summary>
        /// NumericBox的背景颜色
        /// </summary>
        public Color NumericBoxBackColor
        {
            get
            {
                return this.m_numericBoxBackColor;
            }
            set
            {
                m_numericBoxBackColor = value;
            }
        }
        /// <summary>
        /// 小数点位置
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                //需要控制何时获得是防止在完全加载之前使用控件应用在Frame上的任何属性设置
                if (this.NumericBox != null)
                {
                    return this.NumericBox.DecimalPlaces;
                }
                // Returns 0 while NumericBox is null. The setter below silently drops the value in
                // that case.
                return 0;
            }
            set
            {
                //需要控制何时获得是防止在完全加载之前使用控件应用在Frame上的任何属性设置
                if (this.NumericBox != null)
                {
                    this.NumericBox.DecimalPlaces = value;
                }
            }
        }
        /// <summary>
        /// 最大值
        /// </summary>
        public decimal Maximum
        {
            get
            {
                if (this.NumericBox != null)
                {
                    return this.NumericBox.Maximum;
                }
                // Same null fallback as DecimalPlaces: 0 is reported when there is no inner box.
                return 0;
            }
            set
            {
                //需要控制何时获得是防止在完全加载之前使用控件应用在Frame上的任何属性设置
                if (this.NumericBox != null)
                {
                    this.NumericBox.Maximum = value;
                }
            }
        }
        /// <summary>
        /// 最小值
        /// </summary>
        public decimal Minimum
        {
            get
            {
                //需要控制何时获得是防止在完全加载之前使用控件应用在Frame上的任何属性设置
                if (this.NumericBox != null)
                {
                    return this.NumericBox.Minimum;
                }
                return 0;
            }
            set
            {
                //需要控制何时获得是防止在完全加载之前使用控件应用在Frame上的任何属性设置
                if (this.NumericBox != null)
                {
                    this.NumericBox.Minimum = value;
                }
            }
        }
        /// <summary>
        /// 增减的数值
        /// </summary>
        public decimal Increment
        {
            get
            {
                //需要控制何时获得是防止在完全加载之前使用控件应用在Frame上的任何属性设置
                if (this.NumericBox != null)
                {
                    return this.NumericBox.Increment;
                }
                return 0;
            }
            set
            {
                //需要控制何时获得是防止在完全加载之前使用控件应用在Frame上的任何属性设置
                if (this.NumericBox != null)
                {
                    this.NumericBox.Increment = value;
                }
            }
        }
        /// <summary>
        /// 当前数值
        /// </summary>
        public decimal Value
        {
            get
            {
                return this.NumericBox.Value;
            }
            set
            {
                
                this.NumericBox.Value = value;
                // Forces a full redraw so the painted buttons and border are redrawn along with
                // the new value.
                this.Refresh(true);
            }
        }
        /// <summary>
        /// 上一次值
        /// </summary>
        [Browsable(false)]
        public decimal PreviousValue
        {
            get
            {
                return NumericBox.PreviousValue;
            }
            set
            {
                NumericBox.PreviousValue = value;
            }
        }
        /// <summary>
        /// 数值改变后触发的事件
        /// </summary>
        private EventHandler m_afterValueChanged;
        /// <summary>
        /// 数值改变后触发的事件
        /// </summary>
        public EventHandler AfterValueChanged
        {
            get
            {
                return this.m_afterValueChanged;
            }
            set
            {
                m_afterValueChanged = value;
                // The handler is kept here for OnMouseDown, which invokes it directly after a
                // button step. It is also handed to NumericBox as CustomValueChanged.
                NumericBox.CustomValueChanged = value;
            }
        }
        /// <summary>
        /// 用户自定义KeyUp事件
        /// </summary>
        public KeyEventHandler m_customKeyUp;
        /// <summary>
        /// 用户自定义KeyUp事件
        /// </summary>
        public KeyEventHandler CustomKeyUp
        {
            get
            {
                return this.m_customKeyUp;
            }
            set
            {
                m_customKeyUp = value;
                // Stored locally and forwarded to NumericBox, which receives the key events.
                NumericBox.CustomKeyUp = value;
            }
        }
        /// <summary>
        /// 用户自定义KeyDown事件
        /// </summary>
        public KeyEventHandler m_customKeyDown;
        /// <summary>
        /// 用户自定义KeyDown事件
        /// </summary>
        public KeyEventHandler CustomKeyDown
        {
            get
            {
                return this.m_customKeyDown;
            }
            set
            {
                m_customKeyDown = value;
                // Stored locally and forwarded to NumericBox, like CustomKeyUp.
                NumericBox.CustomKeyDown = value;
            }
        }
        /// <summary>
        /// 用户自定义的鼠标事件
        /// </summary>
        public EventHandler BeforeEnter;
        /// <summary>
        /// 用户自定义的鼠标事件
        /// </summary>
        public MouseEventHandler ContentMouseDown;
        /// <summary>
        /// 用户自定义的鼠标事件
        /// </summary>
        public EventHandler BeforeValueChanged;

        /// <summary>
        /// icc is the panel between the two button strips that hosts NumericBox. NumericBox is the
        /// actual input and holds Value, Minimum, Maximum, Increment and PreviousValue.
        /// </summary>
        private System.ComponentModel.IContainer components;
        PanelEx icc;
        public Microsoft.WinControls.Base.SysNumericUpDown NumericBox;
        #endregion
        /// <summary>
        /// 初始化

        /// </summary>
        public NumericUpDownUC()
        {
            // Must run first, because the lines after it configure icc and NumericBox, which it
            // creates.
            InitializeComponent();
            this.Padding = new Padding(0, 0, 0, 0);
            icc.CustomBoderStyle = CustomBorderStyle.None;
            // A press on the panel area outside the box is routed to numericBoxcc_mouseDown, which
            // moves focus into the box.
            icc.CustomMouseDown = numericBoxcc_mouseDown;
            NumericBox.Owner = this;
            // numericBox_enter is also attached to NumericBox.Enter in InitializeComponent, so it
            // can run both as the custom mouse-enter callback and on focus entry.
            NumericBox.CustomMouseEnter = numericBox_enter;
        }

        //设置nNumericBox背景
        private void numericBoxcc_mouseDown(object _sender, MouseEventArgs _e)
        {
            // Focuses the box, then sets Tag to the control itself before ContentMouseDown,
            // matching how OnMouseDown tags the sender it passes.
            NumericBox.Focus();
            this.Tag = this;
            if (this.ContentMouseDown != null)
            {
                this.ContentMouseDown.Invoke(this, _e);
            }
        }
        /// <summary>
        /// 选择文本
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_e"></param>
        private void numericBox_enter(Object _sender, EventArgs _e)
        {
            //进入时先调用绑定的事件
            if (BeforeEnter != null)
            {
                // The caller's BeforeEnter handler runs before any text selection is scheduled.
                BeforeEnter(_sender, _e);
            }
            //选择文本
            if (this.IsSelectTextWhenEnter)
            {
                // Select(start, length) is queued to run asynchronously on NumericBox after 50 ms
                // and again after 100 ms. It selects from position 0 with length 20.
                Microsoft.WinControls.Common.UIAssistor.AsyncCall(NumericBox, "Select", new object[] { 0, 20 }, 50);
                Microsoft.WinControls.Common.UIAssistor.AsyncCall(NumericBox, "Select", new object[] { 0, 20 }, 100);
                System.GC.Collect();
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="_isReset"></param>
        public void Refresh(bool _isReset)
        {
            // Only true resets m_isFirst. Either way, Control.Refresh then repaints immediately.
            if (_isReset)
            {
                m_isFirst = true;//使下次进入时能正常绘制
            }
            this.Refresh();
        }
        /// <summary>
        /// 加载控件
        /// </summary>
        /// <param name="_e"></param>
        protected override void OnLoad(EventArgs _e)
        {
            base.OnLoad(_e);
            // Reassigns Owner on load, as the constructor and RefreshFace also do.
            NumericBox.Owner = this;
        }

        /// <summary>
        /// 当大小改变时
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Layout runs before the forced full redraw, so the redraw uses the new panel size.
            this.RefreshFace();
            this.Refresh(true);
        }
        /// <summary>
        /// 当字体改变时
        /// </summary>
        /// <param name="_e"></param>
        protected override void OnFontChanged(EventArgs _e)
        {
            base.OnFontChanged(_e);
            // Relays out with the new font (RefreshFace copies it to NumericBox) without forcing a
            // full redraw.
            this.RefreshFace();
        }

        /// <summary>
        /// Focuses the box on any press. A left press in a button strip tags the click with a
        /// throwaway Button named btnSub or btnAdd, records PreviousValue and notifies
        /// ContentMouseDown. When the step stays in range and IsAutoSaveValue is on, it writes the
        /// new value between BeforeValueChanged and AfterValueChanged.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            NumericBox.Focus();
            // Non-left buttons leave after focusing and never touch IsIgnoreValueChanged, which is
            // set only below this return.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            //方防重复提交
            NumericBox.IsIgnoreValueChanged = true;
            // btn stays as this control for clicks between the strips. ContentMouseDown handlers
            // can tell the three cases apart by the sender's type and Name.
            Control btn = this;
            decimal v = this.NumericBox.Value;
            // int.MinValue marks that no step is allowed. For example, with Value 0, Increment 1
            // and Minimum 0, a minus click gives 0 - 1 = -1, which is below 0, so newValue keeps
            // the marker and Value is not written.
            decimal newValue = new decimal(int.MinValue);
            // Hit test on X only. With Width 159 and ButtonWidth 35, X from 0 to 35 is minus, X
            // from 125 to 158 is plus (X > 124), and the rest is the middle.
            if (e.X <= this.ButtonWidth)
            {
                btn = new Button() { Name = "btnSub", Text = "sub" };
                //限制加数的下限

                if ((NumericBox.Value - NumericBox.Increment) >= (NumericBox.Minimum))
                {
                    newValue = NumericBox.Value - NumericBox.Increment;
                }
            }
            else if (e.X > (this.Width - ButtonWidth))
            {
                btn = new Button() { Name = "btnAdd", Text = "add" };
                //限制加数的上限

                if ((NumericBox.Value + NumericBox.Increment) <= (NumericBox.Maximum))
                {
                    newValue = NumericBox.Value + NumericBox.Increment;
                }
            }
            // Set whenever a strip was hit, even if the step is out of range and no value is
            // written below.
            if (btn is Button)
            {
                this.NumericBox.PreviousValue = NumericBox.Value;
            }
            // The Tag lets ContentMouseDown handlers reach this control from the Button sender.
            btn.Tag = this;
            if (this.ContentMouseDown != null)
            {
                this.ContentMouseDown.Invoke(btn, e);
            }
            // The value is written only when a strip was hit, the step is inside the limits and
            // IsAutoSaveValue is true. With IsAutoSaveValue off, the click only reaches
            // ContentMouseDown and Value is left unchanged.
            if ((btn is Button) && (newValue != new decimal(int.MinValue)) && IsAutoSaveValue)
            {
                if (this.BeforeValueChanged != null)
                {
                    this.BeforeValueChanged.Invoke(this, null);
                }
                // Written while IsIgnoreValueChanged is still true. It is reset below only after
                // AfterValueChanged has run.
                this.NumericBox.Value = newValue;

                // PreviousValue is set back to v, the value read before the step, right before the
                // handler runs. The handler can therefore compare PreviousValue with the new
                // Value.
                if (this.AfterValueChanged != null)
                {
                    //计算旧值
                    this.PreviousValue = v;
                    this.AfterValueChanged.Invoke(this, null);
                }

            }
            // Reached for every left click, including clicks in the middle area and out-of-range
            // steps.
            NumericBox.IsIgnoreValueChanged = false;
        }
        /// <summary>
        /// Hover is decided from the pointer position at the moment it enters the control. Only
        /// entering over a strip marks that side hovered, shows the hand cursor and repaints.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Point p = this.PointToClient(MousePosition);
            this.m_addIsFocused = false;
            this.m_subIsFocused = false;
            if (p.X <= this.ButtonWidth)
            {
                this.m_subIsFocused = true;
                this.Cursor = Cursors.Hand;
                // Repaints so OnPaintBackground sees the hover flag differ from m_lastSubIsFocused
                // and redraws that side.
                this.Refresh();
                return;
            }

            else if (p.X > (this.Width - this.ButtonWidth))
            {
                this.m_addIsFocused = true;
                this.Cursor = Cursors.Hand;
                
                this.Refresh();
                return;
            }
            // In the middle area both flags are already false, so the cursor resets and no repaint
            // is needed.
            this.Cursor = Cursors.Default;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.m_addIsFocused = false;
            this.m_subIsFocused = false;
            this.Cursor = Cursors.Default;
            // Clearing both flags and repainting lets OnPaintBackground restore the non-hover
            // colours of whichever side was hovered.
            this.Refresh();
        }

        /// <summary>
        /// Paints in a fixed order: the base background (only on a full redraw), then the minus
        /// side, then the plus side, then the arc border last so nothing covers it. It then stores
        /// the hover and Checked state for the next comparison.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // A full redraw is due on the first paint after Refresh(true), in design mode, or when
            // Owner's Checked value (read through Entity.GetValue) differs from the value seen at
            // the last paint.
            bool isRedraw = m_isFirst || (this.DesignMode) || (Owner != null && (m_lastChecked != Microsoft.Common.Entity.GetValue<bool>(Owner, "Checked")));
            if (isRedraw)
            {
                //上报：调用overbase的方法，的会失知一些部分背景无法绘制
                base.OnPaintBackground(e);
            }


            //绘制加减按钮的背影
            bool islastChange = (m_subIsFocused != m_lastSubIsFocused);

            // Minus background: a rectangle at x=2 and y=1, ButtonWidth wide and two pixels
            // shorter than the control. Its left corners are rounded by BorderRadius, with
            // Parent.BackColor passed as the colour outside the arc, so Parent must be set here.
            if (!IsIgnoreButtonOver && (islastChange || isRedraw))
            {
                Rectangle r = new Rectangle(2, 1, this.ButtonWidth, this.Height - 2);
                Color backColor = m_subIsFocused ? this.ButtonBackOverColor : ButtonBackColor;
                ArcArgsData arcArs = new ArcArgsData() { LeftTop = BorderRadius, LeftBottom = BorderRadius };
                BorderTool.FillArcArea(g, r, backColor, this.Parent.BackColor, arcArs, true);

            }

            //绘制字符按钮
            if (this.ButtonStyle != NumeriButtonStyle.Default)
            {

                // For every non-Default style the glyph is drawn on each paint. Only the Circle
                // style's circle depends on isRedraw or a hover change.
                DrawCharSub(g, isRedraw);
            }

            // Recomputed for the plus side, whose hover flag is tracked separately.
            islastChange = (m_addIsFocused != m_lastAddIsFocused);
            // Plus background starts at Width - ButtonWidth - 1; for example, 159 - 35 - 1 = 123.
            // It uses the same LeftTop/LeftBottom arc settings as the minus side.
            if (!IsIgnoreButtonOver && (islastChange || isRedraw))
            {
                //绘制加减按钮的背影 
                Rectangle r = new Rectangle(this.Width - ButtonWidth - 1, 1, this.ButtonWidth, this.Height - 2);
                Color backColor = m_addIsFocused ? this.ButtonBackOverColor : ButtonBackColor;
                ArcArgsData arcArs = new ArcArgsData() { LeftTop = BorderRadius, LeftBottom = BorderRadius };
                BorderTool.FillArcArea(g, r, backColor, this.Parent.BackColor, arcArs, true);
            }

            //绘制字符按钮
            if (this.ButtonStyle != NumeriButtonStyle.Default)
            {

                // Drawn after the plus background so the glyph lies on top of it.
                DrawCharAdd(g, isRedraw);
            }
            //绘制边框==》最后绘制边框，防止加减按钮的边框被覆盖
            BorderTool.DrawArcBorder(g, e.ClipRectangle, this.BorderColor, this.BorderRadius, 1, false);
            //更新第一次标识
            m_isFirst = false;
            // After this paint, m_isFirst is false and the last-state fields match the current
            // ones. Later paints redraw the button areas only on change.
            m_lastSubIsFocused = m_subIsFocused;
            m_lastAddIsFocused = m_addIsFocused;
            if (Owner != null)
            {
                // Without an Owner, m_lastChecked is not updated and the Checked test above is
                // skipped.
                m_lastChecked = Microsoft.Common.Entity.GetValue<bool>(Owner, "Checked");
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshFace()
        {
            //外观控件
            PanelEx isl = this.icc;
            //输入控件
            SysNumericUpDown ulb = this.NumericBox;


            //——————————————————————————
            if (ulb == null)
            {
                // Returns early while the input box does not exist yet.
                return;
            }
            //外观的大小
            int ncwith = (this.ButtonStyle == NumeriButtonStyle.Default) ? 8 : this.ButtonWidth;
            // The inner panel starts 8 pixels in for Default style, otherwise ButtonWidth pixels
            // in. For example, with Width 159 and Height 36, Default gives Left 8 and Width 159 -
            // 16 + 1 = 144, while Circle with ButtonWidth 35 gives Left 35 and Width 159 - 70 + 1
            // = 90.
            isl.Left = ncwith;
            isl.Top = 1;
            isl.Width = this.Width - ncwith * 2 + 1;
            isl.Height = this.Height - 2;
            ulb.Owner = this;
            ulb.Font = this.Font;
            ulb.Left = 2;
            // Centres the box vertically in the panel and shifts it 2 pixels down. For example,
            // panel height 34 and box height 17 give (34 - 17) / 2 + 2 = 10 with integer division.
            ulb.Top = (isl.Height - ulb.Height) / 2 + 2;
            // The box is 14 pixels wider than its host panel, so its right part extends past the
            // panel's edge and is clipped by it.
            ulb.Width = isl.Width + 14;
        }
        /// <summary>
        /// 绘制圆形界面
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        /// <param name="_borderColor"></param>
        /// <param name="_bgColor"></param>
        private void DrawCircleBorder(Graphics _g, int _x, int _y, Color _borderColor, Color _bgColor)
        {
            //背景
            SolidBrush ct = new SolidBrush(_bgColor);
            int r = this.CharButtonRadius;
            // (_x, _y) is the circle's centre. The ellipse's bounding square starts r pixels up
            // and left of it and is 2r on each side, and the outline is drawn over the fill.
            _g.FillEllipse(ct, _x - r, _y - r, 2 * r, 2 * r);
            //边框
            Pen bp = new Pen(_borderColor, 1);
            _g.DrawEllipse(bp, _x - r, _y - r, 2 * r, 2 * r);

        }
        /// <summary>
        /// 绘制"-"号
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_isRedraw"></param>
        private void DrawCharSub(Graphics _g, bool _isRedraw)
        {
            // The circle is redrawn only for the Circle style, and only on a full redraw or when
            // minus hover changed since the last paint.
            bool isLastChange = !(m_subIsFocused == m_lastSubIsFocused);
            if (this.ButtonStyle == NumeriButtonStyle.Circle && (_isRedraw || isLastChange))
            {
                Color borderColor = m_subIsFocused ? CharButtonBorderOverColor : CharButtonBorderColor;
                Color bgColor = m_subIsFocused ? CharButtonBackOverColor : CharButtonBackColor;
                // Centred in the left strip. For example, ButtonWidth 35 and Height 36 give a
                // centre of (17, 18).
                DrawCircleBorder(_g, this.ButtonWidth / 2, this.Height / 2, borderColor, bgColor);
            }
            // The glyph font size is CharButtonTextPixel in pixels, in bold, from the control's
            // font family.
            Font f = new Font(this.Font.FontFamily, this.CharButtonTextPixel, FontStyle.Bold, GraphicsUnit.Pixel, 134);
            SizeF sf = _g.MeasureString("–", f);
            // Centres the measured glyph in the strip. For example, a glyph 10 pixels wide in a 35
            // pixel strip gives ox = 12.5, before CharButtonSubOffsetX is added.
            float ox = (this.ButtonWidth - sf.Width) / 2f;
            float oy = (this.Height - sf.Height) / 2f;
            SolidBrush fb = new SolidBrush(m_subIsFocused ? CharButtonOverForeColor : CharButtonForeColor);
            _g.DrawString("–", f, fb, ox + this.CharButtonSubOffsetX, oy + this.CharButtonSubOffsetY);
        }
        /// <summary>
        /// 绘制"+"号
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_isRedraw"></param>
        private void DrawCharAdd(Graphics _g, bool _isRedraw)
        {
            // Same rule as the minus side, using the plus hover flags.
            bool isLastChange = !(this.m_addIsFocused == m_lastAddIsFocused);
            if (this.ButtonStyle == NumeriButtonStyle.Circle && (_isRedraw || isLastChange))
            {
                Color borderColor = m_addIsFocused ? CharButtonBorderOverColor : CharButtonBorderColor;
                Color bgColor = m_addIsFocused ? CharButtonBackOverColor : CharButtonBackColor;
                // Centred in the right strip. For example, Width 159 and ButtonWidth 35 give x =
                // 159 - 17 = 142.
                this.DrawCircleBorder(_g, this.Width - this.ButtonWidth / 2, this.Height / 2, borderColor, bgColor);
            }

            //绘制+符号
            #region "+"符号

            Font f = new Font(this.Font.FontFamily, this.CharButtonTextPixel, FontStyle.Bold, GraphicsUnit.Pixel, 134);
            SizeF sf = _g.MeasureString("+", f);
            // Offset by the strip's left edge and then centred within it. For example, 124 + (35 -
            // 10) / 2 = 136.5 for a 10 pixel glyph, before CharButtonAddOffsetX is added.
            float ox = (this.Width - this.ButtonWidth) + (this.ButtonWidth - sf.Width) / 2f;
            float oy = (this.Height - sf.Height) / 2f;
            SolidBrush fb = new SolidBrush(m_addIsFocused ? CharButtonOverForeColor : CharButtonForeColor);
            _g.DrawString("+", f, fb, ox + this.CharButtonAddOffsetX, oy + this.CharButtonAddOffsetY);
            #endregion

        }


        #region Component Designer generated code

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container when disposing managed resources, then lets the base
            // class dispose the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.icc = new Microsoft.WinControls.Default.PanelEx();
            this.NumericBox = new Microsoft.WinControls.Base.SysNumericUpDown();
            this.icc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericBox)).BeginInit();
            this.SuspendLayout();
            // 
            // icc
            // 
            this.icc.ArcAnchor = AnchorStyles.None;
            this.icc.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.icc.ArrowHeight = 0;
            this.icc.ArrowOffset = 50;
            this.icc.ArrowWidth = 0;
            this.icc.BackColor = System.Drawing.Color.White;
            this.icc.BorderColor = System.Drawing.Color.White;
            this.icc.BottomBorderIndent = 0;
            this.icc.Controls.Add(this.NumericBox);
            this.icc.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.None;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Margin = new System.Windows.Forms.Padding(0);
            this.icc.Name = "icc";
            this.icc.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.icc.Radius = 0;
            this.icc.RightBorderIndent = 0;
            this.icc.ShadowColor = System.Drawing.Color.Empty;
            this.icc.ShadowWidth = 0;
            this.icc.Size = new System.Drawing.Size(153, 32);
            this.icc.TabIndex = 2;
            // 
            // NumericBox
            // 
            this.NumericBox.BackColor = System.Drawing.Color.White;
            this.NumericBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NumericBox.Font = new System.Drawing.Font("宋体", 9F);
            this.NumericBox.IsIgnoreValueChanged = false;
            this.NumericBox.Location = new System.Drawing.Point(3, 3);
            this.NumericBox.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.NumericBox.Name = "NumericBox";
            this.NumericBox.Owner = null;
            this.NumericBox.PreviousValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.NumericBox.Size = new System.Drawing.Size(64, 17);
            this.NumericBox.TabIndex = 4;
            this.NumericBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericBox.Enter += new System.EventHandler(this.numericBox_enter);
            // 
            // NumericUpDownUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.icc);
            this.Name = "NumericUpDownUC";
            this.Size = new System.Drawing.Size(159, 36);
            this.icc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
