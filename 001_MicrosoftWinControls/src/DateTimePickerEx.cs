/*
 * Provides a date/time input that shows either an editable DateTimePicker clipped inside a panel
 * or, when ReadOnly, a borderless TextBox, plus a drop icon that opens a pop-up CalendarEx form.
 * InitFace creates or reuses the inner controls based on ReadOnly, Format and IsCanSelect, so
 * those should be set before it is called. The calendar is created on first click and toggled
 * after that, and it writes dates back through SetReturnValue. Every path into the Value setter
 * raises ValueChanged only when the date differs. OnPaint draws the custom border around the text
 * area, leaving out the icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ListViewExample = System.Windows.Forms; //防止同名空间冲突


using Microsoft.WinControls.Common;
using Microsoft.WinControls.Common.Localization;
using Microsoft.WinControls.Paging;
using Microsoft.WinControls.SelectPanel;
using Microsoft.WinControls.ListView;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls
{
    /// <summary>
    /// 描述：增加自定义，以及可Focus，方便在Validate状态
    /// 增加属性 IsDrawBorder/CustomBorderColor,以实现自定义的边框样式
    /// </summary>
    public partial class DateTimePickerEx : UserControl
    {
        /// <summary>
        /// dtpcc is the clipping panel that hosts the editable picker, and dtpCtl points to
        /// whichever control shows the value (dtp or a TextBox). icon and calendar are created on
        /// first use and then reused.
        /// </summary>
        private Panel dtpcc;
        private Control dtpCtl;
        private DateTimePicker dtp;
        private Panel icon;
        private CalendarEx calendar;

        static string[] m_splitChars = { "/", "-", " ", ":", "", "年", "月", "日" };
        static string[] m_formatChars = { "yyyy", "MM", "dd", "HH", "hh", "mm", "ss" };
        //事件定义
        public EventHandler ValueChanged;
        //属性
        private bool m_isDrawBorder = true;
        /// <summary>
        /// 指定是否要绘制边线
        /// </summary>
        public bool IsDrawBorder
        {
            get { return m_isDrawBorder; }
            set { m_isDrawBorder = value; }
        }

        private Color m_customBorderColor = Color.Silver;
        /// <summary>
        /// 自定义边框颜色,空的话，将不绘制
        /// </summary>
        [Description("Custom")]
        public Color CustomBorderColor
        {
            get { return m_customBorderColor; }
            set { m_customBorderColor = value; }
        }

        private bool m_readOnly = false;
        /// <summary>
        /// 是否只读
        /// </summary>
        [Description("Custom")]
        public bool ReadOnly
        {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }

        private string m_format = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// 日历格式
        /// </summary>
        [Description("Custom")]
        public string Format
        {
            get { return m_format; }
            set { m_format = value; }
        }

        private DateTime m_value = DateTime.Now;
        /// <summary>
        /// 日期值
        /// </summary>
        public DateTime Value
        {
            get { return m_value; }
            set
            {
                // changed is taken before the assignment. Pushing the value into dtp fires its
                // ValueChanged, which calls back into this setter with an equal value, so the
                // check keeps that round trip from raising the event twice.
                bool changed = m_value != value;
                m_value = value;
                if (dtp != null)
                {
                    dtp.Value = value;
                }
                if (changed && ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        private Panel container;

        private List<Label> m_lblList = new List<Label>();
        private List<NumericUpDown> m_txtList = new List<NumericUpDown>();

        private bool m_isCanSelect = true;

        /// <summary>
        /// 是否可以选择
        /// </summary>
        public bool IsCanSelect
        {
            get { return m_isCanSelect; }
            set { m_isCanSelect = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DateTimePickerEx()
        {
            // ResetContainerSize measures the formatted Value with this.Font, so the container is
            // sized right away, before InitFace runs.
            InitializeComponent();
            ResetContainerSize();
            //绘制部分
            this.SetStyle(ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// 本控件点击事件
        /// </summary>
        private void dtpCtl_mouseDown(object sender, MouseEventArgs e)
        {
            if (!IsCanSelect) return;
            // Clicking the text opens the calendar only in read-only mode. The first click creates
            // and shows the calendar; later clicks toggle it and reposition it whether it is being
            // shown or hidden.
            if (ReadOnly)
            {
                if (calendar == null)
                {
                    CreateCalendar();
                }
                else
                {
                    calendar.Visible = !calendar.Visible;
                    ShowCalendar();
                }
            }
        }



        private void dtpCtrl_keyDown(object sender, KeyEventArgs e)
        {
            // Any key press in the value control hides an open calendar.
            if (calendar != null)
            {
                calendar.Visible = false;
            }
        }

        private void dtpCtl_focus(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                // Clearing the selection on entry keeps the read-only text from showing
                // highlighted; the cast relies on read-only mode having built a TextBox.
                TextBox txt = dtpCtl as TextBox;
                //防止表格中的默认选中情况
                txt.Select(0, 0);
            }
        }

        /// <summary>
        /// 选择日期、时间时的回写事件
        /// </summary>
        private void dtpCtl_valueChanged(object sender, EventArgs e)
        {
            Value = dtp.Value;
        }
        /// <summary>
        /// 下拉按钮，点击事件
        /// </summary>
        private void icon_click(object sender, MouseEventArgs e)
        {
            if (!IsCanSelect) return;
            if (calendar == null)
            {
                CreateCalendar();
            }
            else
            {
                calendar.Visible = !calendar.Visible;
                // Unlike the text click handler, this repositions the calendar only when it
                // becomes visible.
                if (calendar.Visible) ShowCalendar();
            }
        }

         /// <summary>
        /// 日历显示时，按当前值刷新
        /// </summary>
         void calendar_visibleChanged(object sender, EventArgs e)
         {
             if (calendar.Visible)
             {
                 // Each time the calendar becomes visible it is redrawn for the current Value, so
                 // changes made in the picker meanwhile appear.
                 calendar.RefreshFace(Value);
             }
         }

        /// <summary>
        /// 重绘自定义的样式
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (IsDrawBorder && m_customBorderColor != Color.Empty)
            {
                Graphics g = e.Graphics;
                // The rectangle excludes the icon panel's width, so the border encloses only the
                // text area. The area is first filled with this control's BackColor against the
                // parent's BackColor, then outlined in CustomBorderColor; setting Color.Empty
                // turns the border off.
                int ccp = icon != null ? icon.Width : 0;
                Rectangle rec = new Rectangle(0, 0, this.Width - ccp, this.Height);
                BorderTool.FillArcArea(g, rec, this.BackColor, this.Parent.BackColor, 8);
                BorderTool.DrawArcBorder(g, rec, CustomBorderColor, 8);
            }
        }

        public void InitFace()
        {
            CreateFace();
        }

        protected void SetReturnValue(DateTime _value)
        {
            // Value is set first so ValueChanged fires, then the visible control is updated to
            // match and the calendar is hidden; the calendar must already exist when this runs.
            Value = _value;
            if (dtpCtl is TextBox)
            {
                dtpCtl.Text = _value.ToString(m_format);
            }
            else
            {
                dtp.Value = _value;
            }
            calendar.Visible = false;
        }

        private void CreateFace()
        {
            Graphics g = this.CreateGraphics();
            string sz = Value.ToString(Format);
            SizeF sizef = g.MeasureString(sz, this.Font);
            // The icon width is the text height plus 10, so 17-pixel text gives a 27-pixel icon.
            int iconWidth = (int)sizef.Height + 10;

            Panel pnl = container;
            ResetContainerSize();
            // Removes any earlier handler first, so calling InitFace twice fires dtpCtl_mouseDown
            // once per click.
            pnl.MouseDown -= new MouseEventHandler(dtpCtl_mouseDown);
            pnl.MouseDown += new MouseEventHandler(dtpCtl_mouseDown);
            // The value control is built first, then the icon, which is brought to the front last.
            CreateDateTimePicker(sizef);
            CreateDropIcon(sizef, iconWidth);
            if (dtp != null) dtp.Value = Value;

        }

        /// <summary>
        /// 重设容器尺寸
        /// </summary>
        private void ResetContainerSize()
        {
            Graphics g = this.CreateGraphics();
            string sz = Value.ToString(Format);
            SizeF sizef = g.MeasureString(sz, this.Font);

            // For a 266x33 control with 17-pixel text: icw = 27, container Top = (33 - 17) / 2 - 1
            // = 7, Width = 266 - 27 - 4 = 235, Height = 17. A control shorter than the text grows
            // to the text height.
            int h = (int)sizef.Height;
            int x = (int)sizef.Width;
            int icw = h + 10;

            //高度赋值
            if (this.Height < h) this.Height = h;

            Panel pnl = container;
            pnl.Left = 2;
            pnl.Top = (this.Height - h) / 2 - 1;
            pnl.Width = this.Width - icw - 4;
            pnl.Height = h;
        }
        private void CreateDateTimePicker(SizeF _size)
        {

            // The wrapper panel is 6 pixels wider than the text. The picker inside is offset by
            // (-1,-2) and made 36 wider and 4 taller, so its frame and right side fall outside the
            // panel and are clipped.
            int intWidth = (int)_size.Width + 6;
            int intHeight = (int)_size.Height;

            bool bo = false;
            if (!ReadOnly)
            {
                //DateTimePicker容器
                Panel panel = dtpcc == null ? new Panel() : dtpcc;
                panel.AutoScroll = false;
                panel.BorderStyle = BorderStyle.None;
                panel.Width = intWidth;
                panel.Height = intHeight;

                // On later InitFace calls the existing panel and picker are resized and
                // reformatted but not added to the container again.
                if (dtpcc == null)
                {
                    dtpcc = panel;
                    container.Controls.Add(panel);
                    bo = true;
                }

                //DateTimePicker
                DateTimePicker dtpEx = dtp == null ? new DateTimePicker() : dtp;
                dtpEx.Top = -2;
                dtpEx.Left = -1;
                dtpEx.Width = intWidth + 36;
                dtpEx.Height = intHeight + 4;
                dtpEx.Format = DateTimePickerFormat.Custom;
                dtpEx.CustomFormat = Format;
                dtpEx.Value = Value;
                dtpEx.ValueChanged += new EventHandler(dtpCtl_valueChanged);

                if (dtp == null)
                {
                    dtp = dtpEx;
                    panel.Controls.Add(dtpEx);
                }

                dtpCtl = dtpEx;
            }
            else
            {
                //文本控件，只读
                TextBox tbx = dtpCtl == null ? new TextBox() : dtpCtl as TextBox;
                tbx.ReadOnly = true;
                tbx.AutoSize = false;
                tbx.BackColor = this.BackColor;
                tbx.ForeColor = this.ForeColor;
                tbx.BorderStyle = BorderStyle.None;
                tbx.HideSelection = true;
                tbx.Width = intWidth;
                tbx.Height = intHeight;
                tbx.Text = Value.ToString(Format);
                tbx.HideSelection = true;
                

                if (dtpCtl == null)
                {
                    bo = true;
                    container.Controls.Add(tbx);
                    dtpCtl = tbx;
                }
            }
            // bo is true only when the value control is newly created, so the mouse, key and focus
            // handlers are attached once per control.
            if (bo)
            {
                Control ctl = dtpCtl;
                ctl.MouseDown += new MouseEventHandler(dtpCtl_mouseDown);
                ctl.KeyDown += new KeyEventHandler(dtpCtrl_keyDown);
                ctl.Enter += new EventHandler(dtpCtl_focus);
            }
        }

        private void CreateDropIcon(SizeF _size, int _iconWidth)
        {
            // Without IsCanSelect no icon is built at all. The icon's MouseDown handler is
            // attached only when the panel is first created.
            if (!IsCanSelect) return;
            Panel icnPanel = icon;
            if (icnPanel == null)
            {
                icnPanel = new Panel();
                icnPanel.MouseDown += new MouseEventHandler(icon_click);
            }

            icnPanel.AutoScroll = false;
            icnPanel.BorderStyle = BorderStyle.None;

            if (IsCanSelect)
            {
                // The image follows Enabled at the time of the call, so changing Enabled later
                // needs another InitFace to update it.
                icnPanel.BackgroundImage = this.Enabled ? Resources.dateTimePicker : Resources.dateTimePicker_disabled;
                icnPanel.BackgroundImageLayout = ImageLayout.Center;
            }

            icnPanel.Cursor = Cursors.Hand;
            icnPanel.Top = 0;
            icnPanel.Width = _iconWidth;
            icnPanel.Dock = DockStyle.Right;
            if (icon == null)
            {
                icon = icnPanel;
                this.Controls.Add(icnPanel);
            }
            icnPanel.BringToFront();
        }

        private void CreateCalendar()
        {
            // The calendar is a top-level form linked back to this control so it can return a
            // date. Its location is set before Show and again after it, with Application.DoEvents
            // running pending messages in between, and the parent form is refreshed last;
            // ParentForm must be non-null here.
            CalendarEx calendar = this.calendar = new CalendarEx();
            calendar.Visible = false;
            calendar.TopLevel = true;
            calendar.DateTimePickerEx = this;
            calendar.VisibleChanged += new EventHandler(calendar_visibleChanged);
            calendar.RefreshFace(Value);

            SetCalendarLocation();

            Application.DoEvents();

            calendar.Show();
            SetCalendarLocation();

            Application.DoEvents();
            ParentForm.Refresh();
        }

        /// <summary>
        /// 展现Calendar,并能确保其能完全显示
        /// </summary>
        private void ShowCalendar()
        {
            if (!IsCanSelect) return;
            SetCalendarLocation();
            calendar.BringToFront();

            this.ParentForm.Refresh();
        }

        private void SetCalendarLocation()
        {
            // UIAssistor.GetPopupFormLoction computes the pop-up position from this control and
            // the calendar form, and the result is applied to the calendar's Top and Left.
            Point p = UIAssistor.GetPopupFormLoction(this, calendar);
            calendar.Top = p.Y;
            calendar.Left = p.X;
        }


    }
}
