/*
 * A date and time input with a rounded border, a picture icon on the right and a pop-up
 * CalendarEx. InitFace builds the inner controls. When ReadOnly is false, a DateTimePicker inside
 * a clipping panel edits the value; when ReadOnly is true, a read-only TextBox shows the value
 * formatted by Format and opens the calendar on a click. Value is the shared state: setting it
 * updates the picker and raises ValueChanged only when the value differs, and a change made in the
 * picker flows back into Value. The constructor only sizes the container, and CreateDateTimePicker
 * reads ReadOnly and Format when InitFace runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using System.Drawing;
using System.ComponentModel;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 实现自定义风格的日期时间控件
    /// </summary>
    public class DateTimePickerEx : UserControl
    {
        private bool m_isDrawBorder = true;
        private Color m_customBorderColor = Color.Silver;    //自定义边线颜色
        private bool m_readOnly = false;                     //只读状态

        private String m_format = "yyyy-MM-dd HH:mm:ss";    //时间分割式
        /// <summary>
        /// Starts at the time the control is created. The constructor measures this value's
        /// formatted text to size the container.
        /// </summary>
        private DateTime m_value = DateTime.Now;            //设置日期数值
        private int m_radius = 8;

        private List<Label> m_lblList = new List<Label>();
        private List<NumericUpDown> m_txtList = new List<NumericUpDown>();

        private Panel dtpcc;  //存放Ctl的容器
        /// <summary>
        /// Whichever editor is currently shown, the picker or the read-only TextBox. It receives
        /// the mouse, key and focus handlers.
        /// </summary>
        private Control dtpCtl;
        private DateTimePicker dtp;
        private Panel icon;

        /// <summary>
        /// Created on the first click that opens it and reused afterwards; later clicks only toggle
        /// its visibility.
        /// </summary>
        private CalendarEx calendar;
        private Boolean m_isCanSelect = true;

        private DateIconStyle m_iconStyle = DateIconStyle.red_small;    //日期提示图片类型

        /// <summary>
        /// A public delegate field, raised by the Value setter only when the new value differs from
        /// the old one.
        /// </summary>
        public EventHandler ValueChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DateTimePickerEx()
        {
            InitializeComponent();
            this.ResetContainerSize();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// 日期图片的展示位置
        /// </summary>
        public ControlIconPosition IconPosition { get; set; }

        /// <summary>
        /// 是否绘制边框
        /// </summary>
        public bool IsDrawBorder
        {
            get { return m_isDrawBorder; }
            set { m_isDrawBorder = value; }
        }

        /// <summary>
        /// 自定义边治颜色
        /// </summary>
        [Description("Custom")]
        public Color CustomBorderColor
        {
            get { return m_customBorderColor; }
            set { m_customBorderColor = value; }
        }

        /// <summary>
        /// 是否只读状态
        /// </summary>
        [Description("Custom")]
        public bool ReadOnly
        {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }

        /// <summary>
        /// 圆角大小
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        /// <summary>
        /// 日期的显示格式
        /// </summary>
        [Description("Custom")]
        public string Format
        {
            get { return m_format; }
            set { m_format = value; }
        }

        /// <summary>
        /// 控件的值
        /// </summary>
        public DateTime Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // isChanged is computed before the assignment. When the picker echoes a value set
                // here back through dtpCtl_valueChanged, the new value equals m_value, so no
                // second event is raised.
                bool isChanged = m_value != value;
                m_value = value;
                if (this.dtp != null)
                {
                    this.dtp.Value = value;
                }
                if (isChanged && this.ValueChanged != null) this.ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 是否可以选择日期时间
        /// </summary>
        public Boolean IsCanSelect
        {
            get
            {
                return m_isCanSelect;
            }
            set
            {
                m_isCanSelect = value;
            }
        }

        /// <summary>
        /// 日期提示框风格
        /// </summary>
        public DateIconStyle IconStyle
        {
            get { return m_iconStyle; }
            set { m_iconStyle = value; }
        }

        #region 基本事件响应
        private static string[] m_splitChars = new String[] { "/", "-", " ", ":", "", "年", "月", "日" };
        private static string[] m_formatChars = new String[] { "yyyy", "MM", "dd", "HH", "hh", "mm", "ss" };

        /// <summary>
        /// A click on the text or the container opens the calendar only when IsCanSelect and
        /// ReadOnly are both true; an editable picker has its own drop-down. The first click
        /// creates and shows the calendar. Later clicks toggle its visibility and reposition it.
        /// </summary>
        private void dtpCtl_mouseDown(Object sender, MouseEventArgs e)
        {
            if (!this.IsCanSelect)
            {
                return;
            }
            if (!ReadOnly) return;  //只读才给予响应

            if (calendar == null)
            {
                CreateCalendar();
            }
            else
            {
                calendar.Visible = !calendar.Visible;
                this.ShowCalendar();
            }

        }

        /// <summary>
        /// Any key press in the editor hides an open calendar.
        /// </summary>
        private void dtpCtrl_keyDown(Object sender, KeyEventArgs e)
        {
            if (calendar != null)
            {
                calendar.Visible = false;
            }
        }

        /// <summary>
        /// 获取焦点后，不选择
        /// </summary>
        private void dtpCtl_focus(object sender, EventArgs e)
        {
            // In read-only mode dtpCtl is the TextBox made by CreateDateTimePicker, which is what
            // makes this cast hold. The zero-length selection at the start leaves no text
            // highlighted.
            if (this.ReadOnly)
            {
                ((dtpCtl as TextBox)).Select(0, 0);
            }
        }

        private void dtpCtl_valueChanged(object sender, EventArgs e)
        {
            // Copies the picker's value back through the Value setter, which raises ValueChanged
            // only if the value differs.
            this.Value = this.dtp.Value;
        }

        /// <summary>
        /// Unlike a click on the text, the icon works whether or not the control is ReadOnly. After
        /// the calendar has been created, each click toggles it and repositions it only when it
        /// becomes visible.
        /// </summary>
        private void icon_click(object sender, MouseEventArgs e)
        {
            if (!this.IsCanSelect)
            {
                return;
            }
            if (calendar == null)
            {
                this.CreateCalendar();
            }
            else
            {
                calendar.Visible = !calendar.Visible;
                if (calendar.Visible)
                {
                    this.ShowCalendar();
                }
            }
        }

        private void calendar_visibleChanged(object sender, EventArgs e)
        {
            // Each time the calendar appears it is redrawn from the current Value, so it shows
            // changes made since it was last open.
            if (calendar.Visible)
            {
                calendar.RefreshFace(this.Value);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is drawn only when IsDrawBorder is set and a border colour is chosen.
            // When the icon is inside, the rectangle stops before the icon: for example, a
            // 266-pixel control with a 22-pixel icon gets a 244-pixel rectangle. FillArcArea reads
            // the parent's back colour, so the control must have a parent when it is painted.
            if (this.IsDrawBorder && this.m_customBorderColor != Color.Empty)
            {
                Graphics g = e.Graphics;
                int iconWidth = this.icon != null && this.IconPosition == ControlIconPosition.inner ?
                    this.icon.Width : 0;
                Rectangle rect = new Rectangle(0, 0, this.Width - iconWidth, this.Height);
                BorderTool.FillArcArea(g, rect, this.BackColor, this.Parent.BackColor, this.Radius);
                BorderTool.DrawArcBorder(g, rect, this.CustomBorderColor, this.Radius, 1, false);
            }
        }

        /// <summary>
        /// 初始化界面元素
        /// </summary>
        public void InitFace()
        {
            this.CreateFace();
        }

        /// <summary>
        /// Stores the chosen date in Value, then shows it in whichever editor exists: as text in
        /// the Format pattern for the TextBox, or on the picker otherwise. Finally it hides the
        /// calendar, which therefore must already exist.
        /// </summary>
        protected void SetReturnValue(DateTime _value)
        {
            this.Value = _value;
            if (this.dtpCtl is TextBox)
            {
                dtpCtl.Text = _value.ToString(this.m_format);
            }
            else
            {
                this.dtp.Value = _value;
            }
            calendar.Visible = false;
        }


        #endregion

        #region 界面元素
        /// <summary>
        /// Can run more than once, because existing inner controls are reused and adjusted. With
        /// the icon inside and no padding set, padding 3, 1, 3, 1 is applied before
        /// ResetContainerSize runs, since that method reads the padding. The icon is as wide as the
        /// measured text height plus 10, and the same measurement sizes the editor.
        /// </summary>
        private void CreateFace()
        {
            if (this.IconPosition == ControlIconPosition.inner)
            {
                if (this.Padding.Left == 0 && this.Padding.Top == 0 && this.Padding.Right == 0 &&
                    this.Padding.Bottom == 0)
                {
                    this.Padding = new Padding(3, 1, 3, 1);
                }
            }
            Graphics g = this.CreateGraphics();
            String s = this.Value.ToString(this.Format);
            SizeF size = g.MeasureString(s, this.Font);
            int iconWidth = (int)size.Height + 10;
            Panel container = this.container;
            ResetContainerSize();
            // Any earlier handler is removed first, so calling InitFace more than once still fires
            // the handler once per click.
            container.MouseDown -= new MouseEventHandler(dtpCtl_mouseDown);
            container.MouseDown += new MouseEventHandler(dtpCtl_mouseDown);
            CreateDateTimePicker(size);
            CreateDropIcon(size, iconWidth);

            if (this.dtp != null) this.dtp.Value = this.Value;
        }

        /// <summary>
        /// Sizes the container from the current value formatted with Format. The control grows to
        /// at least the text height. The container starts 2 pixels inside the left padding and is
        /// centred vertically, one pixel higher. Its width leaves room for both paddings and for an
        /// icon as wide as the text height plus 10. Example: a 266×33 control with text height 12
        /// and padding 3, 1, 3, 1 gives an icon width of 22, a top of 9 and a width of 266 − 22 − 3
        /// − 3 − 4 = 234.
        /// </summary>
        private void ResetContainerSize()
        {
            Graphics g = this.CreateGraphics();
            String s = this.Value.ToString(this.Format);
            SizeF size = g.MeasureString(s, this.Font);
            int width = (int)size.Width;
            int height = (int)size.Height;
            int iconWidth = height + 10;
            if (this.Height < height)
            {
                this.Height = height;
            }
            Panel container = this.container;
            container.Left = this.Padding.Left + 2;
            container.Top = (int)(this.Height - height) / 2 - 1; ;
            container.Width = this.Width - iconWidth - this.Padding.Left - this.Padding.Right - 4;
            container.Height = height;
        }

        /// <summary>
        /// 创建时间日期控件
        /// </summary>
        /// <param name="_size"></param>
        private void CreateDateTimePicker(SizeF _size)
        {
            // Builds or updates the editor for the current ReadOnly state. The panel is as wide as
            // the text plus 6 pixels and as high as the text.
            int width = (int)_size.Width + 6;
            int height = (int)_size.Height;
            // isCreated is set only when a new panel or text box is added, so the handlers at the
            // end are attached only then.
            bool isCreated = false;
            if (!ReadOnly)
            {
                Panel pnl = dtpcc == null ? new Panel() : dtpcc;
                pnl.AutoScroll = false;
                pnl.BorderStyle = BorderStyle.None;
                pnl.Width = width;
                pnl.Height = height;
                if (dtpcc == null)
                {
                    this.dtpcc = pnl;
                    container.Controls.Add(pnl);
                    isCreated = true;
                }

                DateTimePicker dtp = this.dtp == null ? new DateTimePicker() : this.dtp;
                // The picker sits at −1, −2 inside its panel and is 36 pixels wider and 4 taller
                // than the panel. The panel therefore shows the text area and hides the picker's
                // edges and its right end, where the drop-down button is.
                dtp.Top = -2;
                dtp.Left = -1;
                dtp.Width = width + 36;
                dtp.Height = height + 4;
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = this.Format;
                dtp.Value = this.Value;
                dtp.ValueChanged += new EventHandler(dtpCtl_valueChanged);
                if (this.dtp == null)
                {
                    this.dtp = dtp;
                    pnl.Controls.Add(dtp);
                }
                this.dtpCtl = dtp;
            }
            else
            {
                TextBox txt = this.dtpCtl == null ? new TextBox() : this.dtpCtl as TextBox;
                txt.ReadOnly = true;
                txt.AutoSize = false;
                txt.BackColor = this.BackColor;
                txt.ForeColor = this.ForeColor;
                txt.BorderStyle = BorderStyle.None;
                txt.HideSelection = true;
                txt.Width = width;
                txt.Height = height;

                txt.Text = this.Value.ToString(this.Format);
                txt.HideSelection = true;

                if (this.dtpCtl == null)
                {
                    isCreated = true;
                    container.Controls.Add(txt);
                    this.dtpCtl = txt;
                }
            }

            if (isCreated)
            {
                Control ctl = this.dtpCtl;
                ctl.MouseDown += new MouseEventHandler(dtpCtl_mouseDown);
                ctl.KeyDown += new KeyEventHandler(dtpCtrl_keyDown);
                ctl.Enter += new EventHandler(dtpCtl_focus);
            }

        }

        /// <summary>
        /// Does nothing when IsCanSelect is false, so no icon panel exists then. Otherwise it
        /// reuses or creates a panel docked to the right, with the picture chosen by IconStyle. The
        /// picture is greyed by GraphicsTool.GetDisableImage when the control is disabled. The
        /// mouse handler is attached only when the panel is first made.
        /// </summary>
        private void CreateDropIcon(SizeF _size, int _iconWidth)
        {
            if (!this.IsCanSelect)
            {
                return;
            }
            Panel pnl = this.icon;
            if (pnl == null)
            {
                pnl = new Panel();
                pnl.MouseDown += new MouseEventHandler(icon_click);
            }
            pnl.AutoScroll = false;
            pnl.BorderStyle = BorderStyle.None;
            pnl.BackgroundImageLayout = ImageLayout.Center;
            if (this.IsCanSelect)  //可选择
            {
                Bitmap image = null;
                switch (this.IconStyle)
                {
                    case DateIconStyle.blue:
                        image = Microsoft.WinControls.Properties.Resources.dateTimePicker;
                        break;
                    case DateIconStyle.red_small:
                        image = Microsoft.WinControls.Properties.Resources.datePicker_read_samll;
                        break;
                }

                if (!this.Enabled && image != null)
                {
                    image = GraphicsTool.GetDisableImage(image);
                }
                if (image != null)
                {
                    pnl.BackgroundImage = image;
                }
            }

            pnl.Cursor = Cursors.Hand;
            pnl.Top = 0;
            pnl.Width = _iconWidth;
            pnl.Dock = DockStyle.Right;

            if (this.icon == null)
            {
                this.icon = pnl;
                this.Controls.Add(pnl);
            }

            pnl.BringToFront();
        }

        /// <summary>
        /// Makes the calendar a top-level window linked back to this control, redraws it from Value
        /// and shows it. Its location is set both before and after Show, each time followed by
        /// Application.DoEvents. Refreshing the parent form at the end requires this control to be
        /// on a form.
        /// </summary>
        private void CreateCalendar()
        {
            calendar = new CalendarEx();   //日期选择控件
            calendar.Visible = false;
            calendar.TopLevel = true;
            calendar.DateTimePickerEx = this;
            calendar.VisibleChanged += new EventHandler(calendar_visibleChanged);
            calendar.RefreshFace(this.Value);     //刷新界面显示

            CalendarEx cal = this.calendar;
            this.SetCalendarLocation();
            Application.DoEvents();
            cal.Show();
            this.SetCalendarLocation();
            Application.DoEvents();
            this.ParentForm.Refresh();
        }

        private void ShowCalendar()
        {
            if (!this.IsCanSelect)
            {
                return;
            }
            this.SetCalendarLocation();
            this.calendar.BringToFront();
            this.ParentForm.Refresh();
        }

        /// <summary>
        /// Moves the calendar to the point UIAssistor.GetPopupFormPosition computes from this
        /// control and the calendar.
        /// </summary>
        private void SetCalendarLocation()
        {
            //坐标设置
            Point upPoint = UIAssistor.GetPopupFormPosition(this, calendar);
            this.calendar.Top = upPoint.Y;
            this.calendar.Left = upPoint.X;
        }

        #endregion

        #region Internal

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private IContainer components;
        /// <summary>
        /// Holds the editor. It is anchored left and right, so it stretches with the control
        /// between calls to ResetContainerSize.
        /// </summary>
        private Panel container;
        private void InitializeComponent()
        {
            this.container = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // container
            // 
            this.container.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.container.BackColor = System.Drawing.Color.White;
            this.container.Location = new System.Drawing.Point(14, 2);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(229, 29);
            this.container.TabIndex = 0;
            // 
            // DateTimePickerEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.container);
            this.Name = "DateTimePickerEx";
            this.Size = new System.Drawing.Size(266, 33);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
