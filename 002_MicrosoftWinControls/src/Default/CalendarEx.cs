/*
 * Implements a borderless pop-up calendar form with a year row, a six-month strip and a
 * six-by-seven grid of day labels, and hands a picked date to its DateTimePickerEx. The
 * constructor builds the controls, then InitCells collects the named labels into m_monthCells and
 * m_dayCells and wires their click and paint handlers. RefreshFace loads a date into m_value and
 * the m_cur fields and redraws everything. Every click goes through lbl_click, which either
 * recomputes a date and calls RefreshFace again or sends the picked day to the picker. The strip
 * shows months 1 to 6 or 7 to 12, the month arrows only swap between those halves, and losing
 * activation hides the form.
 */
namespace Microsoft.WinControls.Default
{
    using Microsoft.Common;
    using Microsoft.WinControls.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public class CalendarEx : Form
    {
        private Label c11;
        private Label c12;
        private Label c13;
        private Label c14;
        private Label c15;
        private Label c16;
        private Label c17;
        private Label c21;
        private Label c22;
        private Label c23;
        private Label c24;
        private Label c25;
        private Label c26;
        private Label c27;
        private Label c31;
        private Label c32;
        private Label c33;
        private Label c34;
        private Label c35;
        private Label c36;
        private Label c37;
        private Label c41;
        private Label c42;
        private Label c43;
        private Label c44;
        private Label c45;
        private Label c46;
        private IContainer components;
        /// <summary>
        /// Working year, month and day that drive the grid; they start from the current date and
        /// are replaced by RefreshCurrentValue whenever RefreshFace runs.
        /// </summary>
        private int m_curDay = DateTime.Now.Day;
        private int m_curMonth = DateTime.Now.Month;
        private int m_curYear = DateTime.Now.Year;
        private Color m_dayForeColor = Color.FromArgb(75, 75, 75);
        /// <summary>
        /// Day cells indexed [row, column], filled by InitCells; column 0 receives DayOfWeek value
        /// 0 in RefreshDays.
        /// </summary>
        private Label[,] m_dayCells = new Label[6, 7];
        private Color m_daySelectBackColor = Color.FromArgb(255, 245, 244);
        private Color m_daySelectForeColor = Color.FromArgb(255, 100, 89);
        private Color m_headerBackColor = Color.FromArgb(255, 100, 89);
        private Color m_headerForeColor = Color.White;
        /// <summary>
        /// Month strip cells in left-to-right order, collected from lblMonth1 to lblMonth6 by
        /// InitCells.
        /// </summary>
        private Label[] m_monthCells = new Label[6];
        private Color m_monthForeColor = Color.White;
        private Color m_monthSelectBackColor = Color.White;
        private Color m_monthSelectForeColor = Color.FromArgb(255, 100, 89);
        /// <summary>
        /// The selected date; rebuilt by ResetMonth, ResetYear and day clicks, and passed to the
        /// picker only when a day cell is clicked.
        /// </summary>
        private DateTime m_value;
        /// <summary>
        /// Weekday header colours are applied only in InitCells during construction, so later
        /// changes through WeekForeColor or WeekBackColor do not restyle the header row.
        /// </summary>
        private Color m_weekBackColor = Color.FromArgb(255, 245, 244);
        private Color m_weekForeColor = Color.FromArgb(255, 100, 89);
        private Label c47;
        private Label c51;
        private Label c52;
        private Label c53;
        private Label c54;
        private Label c55;
        private Label c56;
        private Label c57;
        private Label c61;
        private Label c62;
        private Label c63;
        private Label c64;
        private Label c65;
        private Label c66;
        private Label c67;
        private Label lblMonth1;
        private Label lblMonth2;
        private Label lblMonth3;
        private Label lblMonth4;
        private Label lblMonth5;
        private Label lblMonth6;
        private Label lblMonthNext;
        private Label lblMonthPre;
        private Label lblYear;
        private Label lblYearNext;
        private Label lblYearPre;
        private Label lblYearTail;
        [Browsable(false)]
        public DateTimePickerEx DateTimePickerEx;
        private Panel pnlMonths;
        private Panel pnlYear;
        private PanelEx icc;
        private TableLayoutPanel tblDays;
        private TableLayoutPanel tblMonths;
        private TableLayoutPanel tblTop;
        private Label w1;
        private Label w2;
        private Label w3;
        private Label w4;
        private Label w5;
        private Label w6;
        private Label w7;

        public CalendarEx()
        {
            // InitializeComponent must run first, since InitCells finds the designer-created
            // labels by Name and reads tblTop.Bottom for the header height.
            this.InitializeComponent();
            this.InitCells();
        }

        private void calendarEx_activated(object sender, EventArgs e)
        {
            // Relabels the month strip for the half containing m_curMonth before repainting.
            this.ResetMonthHeader();
            this.Refresh();
        }

        private void calendarEx_deactivate(object sender, EventArgs e)
        {
            // HideWindow is passed by its name string, so renaming that method also requires
            // changing this string.
            UIAssistor.AsyncCall(this, "HideWindow", new object[0], 250);
        }

        /// <summary>
        /// Writes consecutive month numbers with the month suffix into the six strip cells,
        /// starting at _six: 1 gives months 1 to 6 and 7 gives 7 to 12. Only the text changes;
        /// colours and tags are left alone.
        /// </summary>
        private void FillMonthCells(int _six)
        {
            Label[] monthCells = this.m_monthCells;
            for (int i = 0; i < monthCells.Length; i++)
            {
                Label label = monthCells[i];
                label.Text = _six + "月";
                _six++;
            }
        }

        /// <summary>
        /// Returns the number of days in month _mm. For February, each divisibility test checks
        /// whether the year divided by 4, 100 or 400 leaves a zero fractional part. A year of 8
        /// gives 29, 300 gives 28 (it divides by 100 but not by 400), and 400 gives 29. A month
        /// outside 1 to 12 falls through to 30.
        /// </summary>
        private int GetMonthDays(int _yy, int _mm)
        {
            int num = 30;
            switch (_mm)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    return 0x1f;

                case 2:
                    if (((double)_yy) / 4.0 - ((double)Convert.ToInt32((double) (((double)_yy) / 4.0))) == 0.0)
                    {
                        if ((((double)_yy) / 100.0 - ((double)Convert.ToInt32((double) (((double)_yy) / 100.0)))) != 0.0)
                        {
                            return 0x1d;
                        }
                        if ((((double)_yy) / 400.0 - ((double)Convert.ToInt32((double) (((double)_yy) / 400.0)))) == 0.0)
                        {
                            return 0x1d;
                        }
                    }
                    return 0x1c;

                case 4:
                case 6:
                case 9:
                case 11:
                    return 30;
            }
            return num;
        }

        /// <summary>
        /// Hides the form and repaints the picker's parent form, so DateTimePickerEx and its
        /// ParentForm must both be set.
        /// </summary>
        private void HideWindow()
        {
            this.Visible = false;
            this.DateTimePickerEx.ParentForm.Refresh();
        }

        private void InitCells()
        {
            this.icc.BackColor = Color.White;
            this.icc.HeaderBackColor = this.tblTop.BackColor = this.HeaderBackColor;
            // The header band height is taken from the bottom edge of tblTop, minus the form's top
            // padding and the shadow width.
            this.icc.HeaderHeight = this.tblTop.Bottom - this.Padding.Top - this.icc.ShadowWidth;
            this.icc.ArrowOffset = 30;
            for (int i = 0; i < 6; i++)
            {
                // The lookup is by control Name, so a renamed designer label leaves a null entry
                // that RefreshMonths then dereferences.
                this.m_monthCells[i] = this.tblMonths.Controls["lblMonth" + (i + 1)] as Label;
            }
            for (int cow = 0; cow < 7; cow++)
            {
                Control control = this.tblDays.Controls["w" + (cow + 1)];
                control.ForeColor = this.m_weekForeColor;
                control.BackColor = this.m_weekBackColor;
            }
            for (int row = 0; row < 6; row++)
            {
                for (int j = 0; j < 7; j++)
                {
                    // Names are "c" followed by the row and the column, each counted from 1; row
                    // index 1, column index 2 resolves to c23 and is stored in m_dayCells[1, 2].
                    Control control = this.tblDays.Controls["c" + (row + 1) + (j + 1)];
                    control.ForeColor = this.m_dayForeColor;
                    // Replaces the designer's 12-point size with 14 points while keeping the same
                    // font family.
                    control.Font = new Font(control.Font.Name, 14f);
                    control.Cursor = Cursors.Hand;
                    control.Click += new EventHandler(this.lbl_click);
                    control.Paint += new PaintEventHandler(this.lblDay_paint);
                    this.m_dayCells[row, j] = control as Label;
                }
            }
        }

        /// <summary>
        /// Designer layout. Row 0 of tblDays holds the weekday headers and rows 1 to 6 hold the day
        /// cells, and tblDays stays hidden until RefreshFace shows it. The year arrows, month
        /// arrows and month cells are wired to their handlers here, while the day cells are wired
        /// in InitCells.
        /// </summary>
        private void InitializeComponent()
        {
            this.icc = new PanelEx();
            this.tblDays = new TableLayoutPanel();
            this.c67 = new Label();
            this.c66 = new Label();
            this.c65 = new Label();
            this.c64 = new Label();
            this.c63 = new Label();
            this.c62 = new Label();
            this.c61 = new Label();
            this.c57 = new Label();
            this.c56 = new Label();
            this.c55 = new Label();
            this.c54 = new Label();
            this.c53 = new Label();
            this.c52 = new Label();
            this.c51 = new Label();
            this.c47 = new Label();
            this.c46 = new Label();
            this.c45 = new Label();
            this.c44 = new Label();
            this.c43 = new Label();
            this.c42 = new Label();
            this.c41 = new Label();
            this.c37 = new Label();
            this.c36 = new Label();
            this.c35 = new Label();
            this.c34 = new Label();
            this.c33 = new Label();
            this.c32 = new Label();
            this.c31 = new Label();
            this.c27 = new Label();
            this.c26 = new Label();
            this.c25 = new Label();
            this.c24 = new Label();
            this.c23 = new Label();
            this.c22 = new Label();
            this.c21 = new Label();
            this.c17 = new Label();
            this.c16 = new Label();
            this.c15 = new Label();
            this.c14 = new Label();
            this.c13 = new Label();
            this.c12 = new Label();
            this.c11 = new Label();
            this.w7 = new Label();
            this.w1 = new Label();
            this.w2 = new Label();
            this.w3 = new Label();
            this.w4 = new Label();
            this.w5 = new Label();
            this.w6 = new Label();
            this.tblTop = new TableLayoutPanel();
            this.pnlYear = new Panel();
            this.lblYearNext = new Label();
            this.lblYearTail = new Label();
            this.lblYear = new Label();
            this.lblYearPre = new Label();
            this.pnlMonths = new Panel();
            this.tblMonths = new TableLayoutPanel();
            this.lblMonth6 = new Label();
            this.lblMonth5 = new Label();
            this.lblMonth4 = new Label();
            this.lblMonth3 = new Label();
            this.lblMonth2 = new Label();
            this.lblMonth1 = new Label();
            this.lblMonthNext = new Label();
            this.lblMonthPre = new Label();
            this.icc.SuspendLayout();
            this.tblDays.SuspendLayout();
            this.tblTop.SuspendLayout();
            this.pnlYear.SuspendLayout();
            this.pnlMonths.SuspendLayout();
            this.tblMonths.SuspendLayout();
            base.SuspendLayout();
            this.icc.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.icc.ArrowDockStyle = ArrowDockStyle.Top;
            this.icc.ArrowHeight = 12;
            this.icc.ArrowOffset = 50;
            this.icc.ArrowWidth = 13;
            this.icc.BackColor = Color.White;
            this.icc.BackgroundImageLayout = ImageLayout.Center;
            this.icc.BorderColor = Color.Silver;
            this.icc.BottomBorderIndent = 0;
            this.icc.Controls.Add(this.tblDays);
            this.icc.Controls.Add(this.tblTop);
            this.icc.CustomBoderStyle = CustomBorderStyle.Radius;
            this.icc.Dock = DockStyle.Fill;
            this.icc.HeaderBackColor = Color.White;
            this.icc.HeaderBottomLineColor = Color.Red;
            this.icc.HeaderBottomLineOffsetY = 0;
            this.icc.HeaderHeight = 40;
            this.icc.HeaderWidth = 0;
            this.icc.IsHideBottomBorder = false;
            this.icc.IsHideLeftBorder = false;
            this.icc.IsHideRightBorder = false;
            this.icc.IsHideTopBorder = false;
            this.icc.IsIgnoreBorder = false;
            this.icc.LeftBorderIndent = 0;
            this.icc.Location = new Point(0, 0);
            this.icc.Margin = new Padding(4, 3, 5, 3);
            this.icc.Name = "icc";
            this.icc.Padding = new Padding(5, 0x12, 6, 6);
            this.icc.Radius = 0x10;
            this.icc.RightBorderIndent = 0;
            this.icc.ShadowColor = Color.Silver;
            this.icc.ShadowWidth = 3;
            this.icc.Size = new Size(0x1a1, 0x1aa);
            this.icc.TabIndex = 3;
            this.tblDays.BackColor = Color.Transparent;
            this.tblDays.ColumnCount = 7;
            this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428f));
            this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428f));
            this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428f));
            this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428f));
            this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428f));
            this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428f));
            this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.29429f));
            this.tblDays.Controls.Add(this.c67, 6, 6);
            this.tblDays.Controls.Add(this.c66, 5, 6);
            this.tblDays.Controls.Add(this.c65, 4, 6);
            this.tblDays.Controls.Add(this.c64, 3, 6);
            this.tblDays.Controls.Add(this.c63, 2, 6);
            this.tblDays.Controls.Add(this.c62, 1, 6);
            this.tblDays.Controls.Add(this.c61, 0, 6);
            this.tblDays.Controls.Add(this.c57, 6, 5);
            this.tblDays.Controls.Add(this.c56, 5, 5);
            this.tblDays.Controls.Add(this.c55, 4, 5);
            this.tblDays.Controls.Add(this.c54, 3, 5);
            this.tblDays.Controls.Add(this.c53, 2, 5);
            this.tblDays.Controls.Add(this.c52, 1, 5);
            this.tblDays.Controls.Add(this.c51, 0, 5);
            this.tblDays.Controls.Add(this.c47, 6, 4);
            this.tblDays.Controls.Add(this.c46, 5, 4);
            this.tblDays.Controls.Add(this.c45, 4, 4);
            this.tblDays.Controls.Add(this.c44, 3, 4);
            this.tblDays.Controls.Add(this.c43, 2, 4);
            this.tblDays.Controls.Add(this.c42, 1, 4);
            this.tblDays.Controls.Add(this.c41, 0, 4);
            this.tblDays.Controls.Add(this.c37, 6, 3);
            this.tblDays.Controls.Add(this.c36, 5, 3);
            this.tblDays.Controls.Add(this.c35, 4, 3);
            this.tblDays.Controls.Add(this.c34, 3, 3);
            this.tblDays.Controls.Add(this.c33, 2, 3);
            this.tblDays.Controls.Add(this.c32, 1, 3);
            this.tblDays.Controls.Add(this.c31, 0, 3);
            this.tblDays.Controls.Add(this.c27, 6, 2);
            this.tblDays.Controls.Add(this.c26, 5, 2);
            this.tblDays.Controls.Add(this.c25, 4, 2);
            this.tblDays.Controls.Add(this.c24, 3, 2);
            this.tblDays.Controls.Add(this.c23, 2, 2);
            this.tblDays.Controls.Add(this.c22, 1, 2);
            this.tblDays.Controls.Add(this.c21, 0, 2);
            this.tblDays.Controls.Add(this.c17, 6, 1);
            this.tblDays.Controls.Add(this.c16, 5, 1);
            this.tblDays.Controls.Add(this.c15, 4, 1);
            this.tblDays.Controls.Add(this.c14, 3, 1);
            this.tblDays.Controls.Add(this.c13, 2, 1);
            this.tblDays.Controls.Add(this.c12, 1, 1);
            this.tblDays.Controls.Add(this.c11, 0, 1);
            this.tblDays.Controls.Add(this.w7, 0, 0);
            this.tblDays.Controls.Add(this.w1, 1, 0);
            this.tblDays.Controls.Add(this.w2, 2, 0);
            this.tblDays.Controls.Add(this.w3, 3, 0);
            this.tblDays.Controls.Add(this.w4, 4, 0);
            this.tblDays.Controls.Add(this.w5, 5, 0);
            this.tblDays.Controls.Add(this.w6, 6, 0);
            this.tblDays.Location = new Point(6, 0x77);
            this.tblDays.Margin = new Padding(1, 0, 1, 2);
            this.tblDays.Name = "tblDays";
            this.tblDays.RowCount = 7;
            this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 12.04f));
            this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66f));
            this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66f));
            this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66f));
            this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66f));
            this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66f));
            this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66f));
            this.tblDays.Size = new Size(0x193, 290);
            this.tblDays.TabIndex = 1;
            this.tblDays.Visible = false;
            this.c67.Dock = DockStyle.Fill;
            this.c67.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c67.Location = new Point(0x156, 0xf4);
            this.c67.Margin = new Padding(0);
            this.c67.Name = "c67";
            this.c67.Size = new Size(0x3d, 0x2e);
            this.c67.TabIndex = 0x29;
            this.c67.TextAlign = ContentAlignment.MiddleCenter;
            this.c66.Dock = DockStyle.Fill;
            this.c66.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c66.Location = new Point(0x11d, 0xf4);
            this.c66.Margin = new Padding(0);
            this.c66.Name = "c66";
            this.c66.Size = new Size(0x39, 0x2e);
            this.c66.TabIndex = 0x28;
            this.c66.TextAlign = ContentAlignment.MiddleCenter;
            this.c65.Dock = DockStyle.Fill;
            this.c65.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c65.Location = new Point(0xe4, 0xf4);
            this.c65.Margin = new Padding(0);
            this.c65.Name = "c65";
            this.c65.Size = new Size(0x39, 0x2e);
            this.c65.TabIndex = 0x27;
            this.c65.TextAlign = ContentAlignment.MiddleCenter;
            this.c64.Dock = DockStyle.Fill;
            this.c64.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c64.Location = new Point(0xab, 0xf4);
            this.c64.Margin = new Padding(0);
            this.c64.Name = "c64";
            this.c64.Size = new Size(0x39, 0x2e);
            this.c64.TabIndex = 0x26;
            this.c64.TextAlign = ContentAlignment.MiddleCenter;
            this.c63.Dock = DockStyle.Fill;
            this.c63.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c63.Location = new Point(0x72, 0xf4);
            this.c63.Margin = new Padding(0);
            this.c63.Name = "c63";
            this.c63.Size = new Size(0x39, 0x2e);
            this.c63.TabIndex = 0x25;
            this.c63.TextAlign = ContentAlignment.MiddleCenter;
            this.c62.Dock = DockStyle.Fill;
            this.c62.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c62.Location = new Point(0x39, 0xf4);
            this.c62.Margin = new Padding(0);
            this.c62.Name = "c62";
            this.c62.Size = new Size(0x39, 0x2e);
            this.c62.TabIndex = 0x24;
            this.c62.TextAlign = ContentAlignment.MiddleCenter;
            this.c61.Dock = DockStyle.Fill;
            this.c61.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c61.Location = new Point(0x0, 0xf4);
            this.c61.Margin = new Padding(0);
            this.c61.Name = "c61";
            this.c61.Size = new Size(0x39, 0x2e);
            this.c61.TabIndex = 0x23;
            this.c61.TextAlign = ContentAlignment.MiddleCenter;
            this.c57.Dock = DockStyle.Fill;
            this.c57.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c57.Location = new Point(0x156, 0xca);
            this.c57.Margin = new Padding(0);
            this.c57.Name = "c57";
            this.c57.Size = new Size(0x3d, 0x2a);
            this.c57.TabIndex = 0x22;
            this.c57.TextAlign = ContentAlignment.MiddleCenter;
            this.c56.Dock = DockStyle.Fill;
            this.c56.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c56.Location = new Point(0x11d, 0xca);
            this.c56.Margin = new Padding(0);
            this.c56.Name = "c56";
            this.c56.Size = new Size(0x39, 0x2a);
            this.c56.TabIndex = 0x21;
            this.c56.TextAlign = ContentAlignment.MiddleCenter;
            this.c55.Dock = DockStyle.Fill;
            this.c55.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c55.Location = new Point(0xe4, 0xca);
            this.c55.Margin = new Padding(0);
            this.c55.Name = "c55";
            this.c55.Size = new Size(0x39, 0x2a);
            this.c55.TabIndex = 0x20;
            this.c55.TextAlign = ContentAlignment.MiddleCenter;
            this.c54.Dock = DockStyle.Fill;
            this.c54.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c54.Location = new Point(0xab, 0xca);
            this.c54.Margin = new Padding(0);
            this.c54.Name = "c54";
            this.c54.Size = new Size(0x39, 0x2a);
            this.c54.TabIndex = 0x1f;
            this.c54.TextAlign = ContentAlignment.MiddleCenter;
            this.c53.Dock = DockStyle.Fill;
            this.c53.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c53.Location = new Point(0x72, 0xca);
            this.c53.Margin = new Padding(0);
            this.c53.Name = "c53";
            this.c53.Size = new Size(0x39, 0x2a);
            this.c53.TabIndex = 30;
            this.c53.TextAlign = ContentAlignment.MiddleCenter;
            this.c52.Dock = DockStyle.Fill;
            this.c52.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c52.Location = new Point(0x39, 0xca);
            this.c52.Margin = new Padding(0);
            this.c52.Name = "c52";
            this.c52.Size = new Size(0x39, 0x2a);
            this.c52.TabIndex = 0x1d;
            this.c52.TextAlign = ContentAlignment.MiddleCenter;
            this.c51.Dock = DockStyle.Fill;
            this.c51.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c51.Location = new Point(0x0, 0xca);
            this.c51.Margin = new Padding(0);
            this.c51.Name = "c51";
            this.c51.Size = new Size(0x39, 0x2a);
            this.c51.TabIndex = 0x1c;
            this.c51.TextAlign = ContentAlignment.MiddleCenter;
            this.c47.Dock = DockStyle.Fill;
            this.c47.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c47.Location = new Point(0x156, 0xa0);
            this.c47.Margin = new Padding(0);
            this.c47.Name = "c47";
            this.c47.Size = new Size(0x3d, 0x2a);
            this.c47.TabIndex = 0x1b;
            this.c47.TextAlign = ContentAlignment.MiddleCenter;
            this.c46.Dock = DockStyle.Fill;
            this.c46.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c46.Location = new Point(0x11d, 0xa0);
            this.c46.Margin = new Padding(0);
            this.c46.Name = "c46";
            this.c46.Size = new Size(0x39, 0x2a);
            this.c46.TabIndex = 0x1a;
            this.c46.TextAlign = ContentAlignment.MiddleCenter;
            this.c45.Dock = DockStyle.Fill;
            this.c45.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c45.Location = new Point(0xe4, 0xa0);
            this.c45.Margin = new Padding(0);
            this.c45.Name = "c45";
            this.c45.Size = new Size(0x39, 0x2a);
            this.c45.TabIndex = 0x19;
            this.c45.TextAlign = ContentAlignment.MiddleCenter;
            this.c44.Dock = DockStyle.Fill;
            this.c44.FlatStyle = FlatStyle.Flat;
            this.c44.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c44.Location = new Point(0xab, 0xa0);
            this.c44.Margin = new Padding(0);
            this.c44.Name = "c44";
            this.c44.Size = new Size(0x39, 0x2a);
            this.c44.TabIndex = 0x18;
            this.c44.TextAlign = ContentAlignment.MiddleCenter;
            this.c43.Dock = DockStyle.Fill;
            this.c43.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c43.Location = new Point(0x72, 0xa0);
            this.c43.Margin = new Padding(0);
            this.c43.Name = "c43";
            this.c43.Size = new Size(0x39, 0x2a);
            this.c43.TabIndex = 0x17;
            this.c43.TextAlign = ContentAlignment.MiddleCenter;
            this.c42.Dock = DockStyle.Fill;
            this.c42.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c42.Location = new Point(0x39, 0xa0);
            this.c42.Margin = new Padding(0);
            this.c42.Name = "c42";
            this.c42.Size = new Size(0x39, 0x2a);
            this.c42.TabIndex = 0x16;
            this.c42.TextAlign = ContentAlignment.MiddleCenter;
            this.c41.Dock = DockStyle.Fill;
            this.c41.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c41.Location = new Point(0x0, 0xa0);
            this.c41.Margin = new Padding(0);
            this.c41.Name = "c41";
            this.c41.Size = new Size(0x39, 0x2a);
            this.c41.TabIndex = 0x15;
            this.c41.TextAlign = ContentAlignment.MiddleCenter;
            this.c37.Dock = DockStyle.Fill;
            this.c37.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c37.Location = new Point(0x156, 0x76);
            this.c37.Margin = new Padding(0);
            this.c37.Name = "c37";
            this.c37.Size = new Size(0x3d, 0x2a);
            this.c37.TabIndex = 20;
            this.c37.TextAlign = ContentAlignment.MiddleCenter;
            this.c36.Dock = DockStyle.Fill;
            this.c36.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c36.Location = new Point(0x11d, 0x76);
            this.c36.Margin = new Padding(0);
            this.c36.Name = "c36";
            this.c36.Size = new Size(0x39, 0x2a);
            this.c36.TabIndex = 0x13;
            this.c36.TextAlign = ContentAlignment.MiddleCenter;
            this.c35.Dock = DockStyle.Fill;
            this.c35.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c35.Location = new Point(0xe4, 0x76);
            this.c35.Margin = new Padding(0);
            this.c35.Name = "c35";
            this.c35.Size = new Size(0x39, 0x2a);
            this.c35.TabIndex = 0x12;
            this.c35.TextAlign = ContentAlignment.MiddleCenter;
            this.c34.Dock = DockStyle.Fill;
            this.c34.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c34.Location = new Point(0xab, 0x76);
            this.c34.Margin = new Padding(0);
            this.c34.Name = "c34";
            this.c34.Size = new Size(0x39, 0x2a);
            this.c34.TabIndex = 0x11;
            this.c34.TextAlign = ContentAlignment.MiddleCenter;
            this.c33.Dock = DockStyle.Fill;
            this.c33.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c33.Location = new Point(0x72, 0x76);
            this.c33.Margin = new Padding(0);
            this.c33.Name = "c33";
            this.c33.Size = new Size(0x39, 0x2a);
            this.c33.TabIndex = 0x10;
            this.c33.TextAlign = ContentAlignment.MiddleCenter;
            this.c32.Dock = DockStyle.Fill;
            this.c32.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c32.Location = new Point(0x39, 0x76);
            this.c32.Margin = new Padding(0);
            this.c32.Name = "c32";
            this.c32.Size = new Size(0x39, 0x2a);
            this.c32.TabIndex = 15;
            this.c32.TextAlign = ContentAlignment.MiddleCenter;
            this.c31.Dock = DockStyle.Fill;
            this.c31.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c31.Location = new Point(0x0, 0x76);
            this.c31.Margin = new Padding(0);
            this.c31.Name = "c31";
            this.c31.Size = new Size(0x39, 0x2a);
            this.c31.TabIndex = 14;
            this.c31.TextAlign = ContentAlignment.MiddleCenter;
            this.c27.Dock = DockStyle.Fill;
            this.c27.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c27.Location = new Point(0x156, 0x4c);
            this.c27.Margin = new Padding(0);
            this.c27.Name = "c27";
            this.c27.Size = new Size(0x3d, 0x2a);
            this.c27.TabIndex = 0xd;
            this.c27.TextAlign = ContentAlignment.MiddleCenter;
            this.c26.Dock = DockStyle.Fill;
            this.c26.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c26.Location = new Point(0x11d, 0x4c);
            this.c26.Margin = new Padding(0);
            this.c26.Name = "c26";
            this.c26.Size = new Size(0x39, 0x2a);
            this.c26.TabIndex = 12;
            this.c26.TextAlign = ContentAlignment.MiddleCenter;
            this.c25.Dock = DockStyle.Fill;
            this.c25.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c25.Location = new Point(0xe4, 0x4c);
            this.c25.Margin = new Padding(0);
            this.c25.Name = "c25";
            this.c25.Size = new Size(0x39, 0x2a);
            this.c25.TabIndex = 11;
            this.c25.TextAlign = ContentAlignment.MiddleCenter;
            this.c24.Dock = DockStyle.Fill;
            this.c24.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c24.Location = new Point(0xab, 0x4c);
            this.c24.Margin = new Padding(0);
            this.c24.Name = "c24";
            this.c24.Size = new Size(0x39, 0x2a);
            this.c24.TabIndex = 10;
            this.c24.TextAlign = ContentAlignment.MiddleCenter;
            this.c23.Dock = DockStyle.Fill;
            this.c23.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c23.Location = new Point(0x72, 0x4c);
            this.c23.Margin = new Padding(0);
            this.c23.Name = "c23";
            this.c23.Size = new Size(0x39, 0x2a);
            this.c23.TabIndex = 9;
            this.c23.TextAlign = ContentAlignment.MiddleCenter;
            this.c22.Dock = DockStyle.Fill;
            this.c22.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c22.Location = new Point(0x39, 0x4c);
            this.c22.Margin = new Padding(0);
            this.c22.Name = "c22";
            this.c22.Size = new Size(0x39, 0x2a);
            this.c22.TabIndex = 8;
            this.c22.TextAlign = ContentAlignment.MiddleCenter;
            this.c21.Dock = DockStyle.Fill;
            this.c21.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c21.Location = new Point(0x0, 0x4c);
            this.c21.Margin = new Padding(0);
            this.c21.Name = "c21";
            this.c21.Size = new Size(0x39, 0x2a);
            this.c21.TabIndex = 7;
            this.c21.TextAlign = ContentAlignment.MiddleCenter;
            this.c17.Dock = DockStyle.Fill;
            this.c17.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c17.Location = new Point(0x156, 0x22);
            this.c17.Margin = new Padding(0);
            this.c17.Name = "c17";
            this.c17.Size = new Size(0x3d, 0x2a);
            this.c17.TabIndex = 6;
            this.c17.TextAlign = ContentAlignment.MiddleCenter;
            this.c16.Dock = DockStyle.Fill;
            this.c16.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c16.Location = new Point(0x11d, 0x22);
            this.c16.Margin = new Padding(0);
            this.c16.Name = "c16";
            this.c16.Size = new Size(0x39, 0x2a);
            this.c16.TabIndex = 5;
            this.c16.TextAlign = ContentAlignment.MiddleCenter;
            this.c15.Dock = DockStyle.Fill;
            this.c15.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c15.Location = new Point(0xe4, 0x22);
            this.c15.Margin = new Padding(0);
            this.c15.Name = "c15";
            this.c15.Size = new Size(0x39, 0x2a);
            this.c15.TabIndex = 4;
            this.c15.TextAlign = ContentAlignment.MiddleCenter;
            this.c14.Dock = DockStyle.Fill;
            this.c14.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c14.Location = new Point(0xab, 0x22);
            this.c14.Margin = new Padding(0);
            this.c14.Name = "c14";
            this.c14.Size = new Size(0x39, 0x2a);
            this.c14.TabIndex = 3;
            this.c14.TextAlign = ContentAlignment.MiddleCenter;
            this.c13.Dock = DockStyle.Fill;
            this.c13.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c13.Location = new Point(0x72, 0x22);
            this.c13.Margin = new Padding(0);
            this.c13.Name = "c13";
            this.c13.Size = new Size(0x39, 0x2a);
            this.c13.TabIndex = 2;
            this.c13.TextAlign = ContentAlignment.MiddleCenter;
            this.c12.Dock = DockStyle.Fill;
            this.c12.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c12.Location = new Point(0x39, 0x22);
            this.c12.Margin = new Padding(0);
            this.c12.Name = "c12";
            this.c12.Size = new Size(0x39, 0x2a);
            this.c12.TabIndex = 1;
            this.c12.TextAlign = ContentAlignment.MiddleCenter;
            this.c11.Dock = DockStyle.Fill;
            this.c11.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.c11.Location = new Point(0x0, 0x22);
            this.c11.Margin = new Padding(0);
            this.c11.Name = "c11";
            this.c11.Size = new Size(0x39, 0x2a);
            this.c11.TabIndex = 0;
            this.c11.TextAlign = ContentAlignment.MiddleCenter;
            this.w7.AutoSize = true;
            this.w7.BackColor = SystemColors.GradientInactiveCaption;
            this.w7.Dock = DockStyle.Fill;
            this.w7.FlatStyle = FlatStyle.Flat;
            this.w7.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.w7.ForeColor = Color.FromArgb(0x61, 0xa7, 0xf6);
            this.w7.Location = new Point(0x0, 0x0);
            this.w7.Margin = new Padding(0);
            this.w7.Name = "w7";
            this.w7.Size = new Size(0x39, 0x22);
            this.w7.TabIndex = 0x2a;
            this.w7.Text = "日";
            this.w7.TextAlign = ContentAlignment.MiddleCenter;
            this.w1.AutoSize = true;
            this.w1.BackColor = SystemColors.GradientInactiveCaption;
            this.w1.Dock = DockStyle.Fill;
            this.w1.FlatStyle = FlatStyle.Flat;
            this.w1.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.w1.ForeColor = Color.FromArgb(0x61, 0xa7, 0xf6);
            this.w1.Location = new Point(0x39, 0x0);
            this.w1.Margin = new Padding(0);
            this.w1.Name = "w1";
            this.w1.Size = new Size(0x39, 0x22);
            this.w1.TabIndex = 0x2b;
            this.w1.Text = "一";
            this.w1.TextAlign = ContentAlignment.MiddleCenter;
            this.w2.AutoSize = true;
            this.w2.BackColor = SystemColors.GradientInactiveCaption;
            this.w2.Dock = DockStyle.Fill;
            this.w2.FlatStyle = FlatStyle.Flat;
            this.w2.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.w2.ForeColor = Color.FromArgb(0x61, 0xa7, 0xf6);
            this.w2.Location = new Point(0x72, 0x0);
            this.w2.Margin = new Padding(0);
            this.w2.Name = "w2";
            this.w2.Size = new Size(0x39, 0x22);
            this.w2.TabIndex = 0x2c;
            this.w2.Text = "二";
            this.w2.TextAlign = ContentAlignment.MiddleCenter;
            this.w3.AutoSize = true;
            this.w3.BackColor = SystemColors.GradientInactiveCaption;
            this.w3.Dock = DockStyle.Fill;
            this.w3.FlatStyle = FlatStyle.Flat;
            this.w3.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.w3.ForeColor = Color.FromArgb(0x61, 0xa7, 0xf6);
            this.w3.Location = new Point(0xab, 0x0);
            this.w3.Margin = new Padding(0);
            this.w3.Name = "w3";
            this.w3.Size = new Size(0x39, 0x22);
            this.w3.TabIndex = 0x2d;
            this.w3.Text = "三";
            this.w3.TextAlign = ContentAlignment.MiddleCenter;
            this.w4.AutoSize = true;
            this.w4.BackColor = SystemColors.GradientInactiveCaption;
            this.w4.Dock = DockStyle.Fill;
            this.w4.FlatStyle = FlatStyle.Flat;
            this.w4.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.w4.ForeColor = Color.FromArgb(0x61, 0xa7, 0xf6);
            this.w4.Location = new Point(0xe4, 0x0);
            this.w4.Margin = new Padding(0);
            this.w4.Name = "w4";
            this.w4.Size = new Size(0x39, 0x22);
            this.w4.TabIndex = 0x2e;
            this.w4.Text = "四";
            this.w4.TextAlign = ContentAlignment.MiddleCenter;
            this.w5.AutoSize = true;
            this.w5.BackColor = SystemColors.GradientInactiveCaption;
            this.w5.Dock = DockStyle.Fill;
            this.w5.FlatStyle = FlatStyle.Flat;
            this.w5.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.w5.ForeColor = Color.FromArgb(0x61, 0xa7, 0xf6);
            this.w5.Location = new Point(0x11d, 0x0);
            this.w5.Margin = new Padding(0);
            this.w5.Name = "w5";
            this.w5.Size = new Size(0x39, 0x22);
            this.w5.TabIndex = 0x2f;
            this.w5.Text = "五";
            this.w5.TextAlign = ContentAlignment.MiddleCenter;
            this.w6.AutoSize = true;
            this.w6.BackColor = SystemColors.GradientInactiveCaption;
            this.w6.Dock = DockStyle.Fill;
            this.w6.FlatStyle = FlatStyle.Flat;
            this.w6.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.w6.ForeColor = Color.FromArgb(0x61, 0xa7, 0xf6);
            this.w6.Location = new Point(0x156, 0x0);
            this.w6.Margin = new Padding(0);
            this.w6.Name = "w6";
            this.w6.Size = new Size(0x3d, 0x22);
            this.w6.TabIndex = 0x30;
            this.w6.Text = "六";
            this.w6.TextAlign = ContentAlignment.MiddleCenter;
            this.tblTop.BackColor = Color.FromArgb(0x4e, 140, 0xff);
            this.tblTop.BackgroundImageLayout = ImageLayout.None;
            this.tblTop.ColumnCount = 1;
            this.tblTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tblTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23f));
            this.tblTop.Controls.Add(this.pnlYear, 0, 0);
            this.tblTop.Controls.Add(this.pnlMonths, 0, 1);
            this.tblTop.Dock = DockStyle.Top;
            this.tblTop.Location = new Point(5, 0x12);
            this.tblTop.Margin = new Padding(0);
            this.tblTop.Name = "tblTop";
            this.tblTop.RowCount = 2;
            this.tblTop.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tblTop.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tblTop.Size = new Size(0x196, 100);
            this.tblTop.TabIndex = 0;
            this.pnlYear.BackColor = Color.FromArgb(0x4e, 140, 0xff);
            this.pnlYear.Controls.Add(this.lblYearNext);
            this.pnlYear.Controls.Add(this.lblYearTail);
            this.pnlYear.Controls.Add(this.lblYear);
            this.pnlYear.Controls.Add(this.lblYearPre);
            this.pnlYear.Dock = DockStyle.Fill;
            this.pnlYear.Location = new Point(3, 4);
            this.pnlYear.Margin = new Padding(3, 4, 3, 4);
            this.pnlYear.Name = "pnlYear";
            this.pnlYear.Size = new Size(400, 0x2a);
            this.pnlYear.TabIndex = 1;
            this.lblYearNext.Cursor = Cursors.Hand;
            this.lblYearNext.Dock = DockStyle.Left;
            this.lblYearNext.Font = new Font("宋体", 20f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblYearNext.ForeColor = Color.White;
            this.lblYearNext.Location = new Point(0x98, 0);
            this.lblYearNext.Name = "lblYearNext";
            this.lblYearNext.Size = new Size(0x2b, 0x2a);
            this.lblYearNext.TabIndex = 1;
            this.lblYearNext.Text = ">";
            this.lblYearNext.TextAlign = ContentAlignment.BottomCenter;
            this.lblYearNext.Click += new EventHandler(this.lbl_click);
            this.lblYearTail.Dock = DockStyle.Left;
            this.lblYearTail.Font = new Font("宋体", 20f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblYearTail.ForeColor = Color.White;
            this.lblYearTail.Location = new Point(0x79, 0);
            this.lblYearTail.Name = "lblYearTail";
            this.lblYearTail.Size = new Size(0x1f, 0x2a);
            this.lblYearTail.TabIndex = 3;
            this.lblYearTail.Text = "年";
            this.lblYearTail.TextAlign = ContentAlignment.BottomCenter;
            this.lblYear.Dock = DockStyle.Left;
            this.lblYear.Font = new Font("宋体", 20f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblYear.ForeColor = Color.White;
            this.lblYear.Location = new Point(0x2b, 0);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new Size(0x4e, 0x2a);
            this.lblYear.TabIndex = 2;
            this.lblYear.Text = "1997";
            this.lblYear.TextAlign = ContentAlignment.BottomCenter;
            this.lblYearPre.Cursor = Cursors.Hand;
            this.lblYearPre.Dock = DockStyle.Left;
            this.lblYearPre.Font = new Font("宋体", 20f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblYearPre.ForeColor = Color.White;
            this.lblYearPre.Location = new Point(0, 0);
            this.lblYearPre.Name = "lblYearPre";
            this.lblYearPre.Size = new Size(0x2b, 0x2a);
            this.lblYearPre.TabIndex = 0;
            this.lblYearPre.Text = "<";
            this.lblYearPre.TextAlign = ContentAlignment.BottomCenter;
            this.lblYearPre.Click += new EventHandler(this.lbl_click);
            this.pnlMonths.Controls.Add(this.tblMonths);
            this.pnlMonths.Controls.Add(this.lblMonthNext);
            this.pnlMonths.Controls.Add(this.lblMonthPre);
            this.pnlMonths.Dock = DockStyle.Fill;
            this.pnlMonths.Location = new Point(3, 0x36);
            this.pnlMonths.Margin = new Padding(3, 4, 3, 4);
            this.pnlMonths.Name = "pnlMonths";
            this.pnlMonths.Size = new Size(400, 0x2a);
            this.pnlMonths.TabIndex = 0;
            this.tblMonths.ColumnCount = 6;
            this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.64995f));
            this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.64995f));
            this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.64995f));
            this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.64995f));
            this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.64995f));
            this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.75025f));
            this.tblMonths.Controls.Add(this.lblMonth6, 5, 0);
            this.tblMonths.Controls.Add(this.lblMonth5, 4, 0);
            this.tblMonths.Controls.Add(this.lblMonth4, 3, 0);
            this.tblMonths.Controls.Add(this.lblMonth3, 2, 0);
            this.tblMonths.Controls.Add(this.lblMonth2, 1, 0);
            this.tblMonths.Controls.Add(this.lblMonth1, 0, 0);
            this.tblMonths.Dock = DockStyle.Fill;
            this.tblMonths.Location = new Point(0x2b, 0);
            this.tblMonths.Margin = new Padding(3, 4, 3, 4);
            this.tblMonths.Name = "tblMonths";
            this.tblMonths.RowCount = 1;
            this.tblMonths.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tblMonths.Size = new Size(0x13a, 0x2a);
            this.tblMonths.TabIndex = 4;
            this.lblMonth6.Cursor = Cursors.Hand;
            this.lblMonth6.Dock = DockStyle.Fill;
            this.lblMonth6.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblMonth6.ForeColor = Color.White;
            this.lblMonth6.Location = new Point(0x107, 0);
            this.lblMonth6.Name = "lblMonth6";
            this.lblMonth6.Size = new Size(0x30, 0x2a);
            this.lblMonth6.TabIndex = 5;
            this.lblMonth6.Text = "6月";
            this.lblMonth6.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMonth6.Click += new EventHandler(this.lbl_click);
            this.lblMonth6.Paint += new PaintEventHandler(this.lblMonth_paint);
            this.lblMonth5.Cursor = Cursors.Hand;
            this.lblMonth5.Dock = DockStyle.Fill;
            this.lblMonth5.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblMonth5.ForeColor = Color.White;
            this.lblMonth5.Location = new Point(0xd3, 0);
            this.lblMonth5.Name = "lblMonth5";
            this.lblMonth5.Size = new Size(0x2e, 0x2a);
            this.lblMonth5.TabIndex = 4;
            this.lblMonth5.Text = "5月";
            this.lblMonth5.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMonth5.Click += new EventHandler(this.lbl_click);
            this.lblMonth5.Paint += new PaintEventHandler(this.lblMonth_paint);
            this.lblMonth4.Cursor = Cursors.Hand;
            this.lblMonth4.Dock = DockStyle.Fill;
            this.lblMonth4.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblMonth4.ForeColor = Color.White;
            this.lblMonth4.Location = new Point(0x9f, 0);
            this.lblMonth4.Name = "lblMonth4";
            this.lblMonth4.Size = new Size(0x2e, 0x2a);
            this.lblMonth4.TabIndex = 3;
            this.lblMonth4.Text = "4月";
            this.lblMonth4.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMonth4.Click += new EventHandler(this.lbl_click);
            this.lblMonth4.Paint += new PaintEventHandler(this.lblMonth_paint);
            this.lblMonth3.Cursor = Cursors.Hand;
            this.lblMonth3.Dock = DockStyle.Fill;
            this.lblMonth3.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblMonth3.ForeColor = Color.White;
            this.lblMonth3.Location = new Point(0x6b, 0);
            this.lblMonth3.Name = "lblMonth3";
            this.lblMonth3.Size = new Size(0x2e, 0x2a);
            this.lblMonth3.TabIndex = 2;
            this.lblMonth3.Text = "3月";
            this.lblMonth3.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMonth3.Click += new EventHandler(this.lbl_click);
            this.lblMonth3.Paint += new PaintEventHandler(this.lblMonth_paint);
            this.lblMonth2.Cursor = Cursors.Hand;
            this.lblMonth2.Dock = DockStyle.Fill;
            this.lblMonth2.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblMonth2.ForeColor = Color.White;
            this.lblMonth2.Location = new Point(0x37, 0);
            this.lblMonth2.Name = "lblMonth2";
            this.lblMonth2.Size = new Size(0x2e, 0x2a);
            this.lblMonth2.TabIndex = 1;
            this.lblMonth2.Text = "2月";
            this.lblMonth2.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMonth2.Click += new EventHandler(this.lbl_click);
            this.lblMonth2.Paint += new PaintEventHandler(this.lblMonth_paint);
            this.lblMonth1.Cursor = Cursors.Hand;
            this.lblMonth1.Dock = DockStyle.Fill;
            this.lblMonth1.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblMonth1.ForeColor = Color.White;
            this.lblMonth1.Location = new Point(3, 0);
            this.lblMonth1.Name = "lblMonth1";
            this.lblMonth1.Size = new Size(0x2e, 0x2a);
            this.lblMonth1.TabIndex = 0;
            this.lblMonth1.Text = "1月";
            this.lblMonth1.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMonth1.Click += new EventHandler(this.lbl_click);
            this.lblMonth1.Paint += new PaintEventHandler(this.lblMonth_paint);
            this.lblMonthNext.Cursor = Cursors.Hand;
            this.lblMonthNext.Dock = DockStyle.Right;
            this.lblMonthNext.Font = new Font("宋体", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblMonthNext.ForeColor = Color.White;
            this.lblMonthNext.Location = new Point(0x165, 0);
            this.lblMonthNext.Name = "lblMonthNext";
            this.lblMonthNext.Size = new Size(0x2b, 0x2a);
            this.lblMonthNext.TabIndex = 3;
            this.lblMonthNext.Text = ">";
            this.lblMonthNext.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMonthNext.Click += new EventHandler(this.lbl_click);
            this.lblMonthPre.Cursor = Cursors.Hand;
            this.lblMonthPre.Dock = DockStyle.Left;
            this.lblMonthPre.Font = new Font("宋体", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblMonthPre.ForeColor = Color.White;
            this.lblMonthPre.Location = new Point(0, 0);
            this.lblMonthPre.Name = "lblMonthPre";
            this.lblMonthPre.Size = new Size(0x2b, 0x2a);
            this.lblMonthPre.TabIndex = 2;
            this.lblMonthPre.Text = "<";
            this.lblMonthPre.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMonthPre.Click += new EventHandler(this.lbl_click);
            base.AutoScaleDimensions = new SizeF(7f, 17f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.BackgroundImageLayout = ImageLayout.Zoom;
            base.ClientSize = new Size(0x1a1, 0x1aa);
            base.Controls.Add(this.icc);
            this.DoubleBuffered = true;
            this.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Margin = new Padding(3, 4, 3, 4);
            base.Name = "CalendarEx";
            base.StartPosition = FormStartPosition.Manual;
            base.TransparencyKey = Color.WhiteSmoke;
            base.Activated += new EventHandler(this.calendarEx_activated);
            base.Deactivate += new EventHandler(this.calendarEx_deactivate);
            this.icc.ResumeLayout(false);
            this.tblDays.ResumeLayout(false);
            this.tblDays.PerformLayout();
            this.tblTop.ResumeLayout(false);
            this.pnlYear.ResumeLayout(false);
            this.pnlMonths.ResumeLayout(false);
            this.tblMonths.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Dispatches on the clicked label's Name. Year arrows, month arrows and month cells
        /// recompute the date and redraw, and any other label is treated as a day cell.
        /// </summary>
        private void lbl_click(object sender, EventArgs e)
        {
            Label label = sender as Label;
            switch (label.Name)
            {
                case "lblYearPre":
                    this.ResetYear("previous");
                    return;

                case "lblYearNext":
                    this.ResetYear("next");
                    return;

                case "lblMonthPre":
                    this.ResetMonth("previous", 0);
                    return;

                case "lblMonthNext":
                    this.ResetMonth("next", 0);
                    return;

                case "lblMonth1":
                case "lblMonth2":
                case "lblMonth3":
                case "lblMonth4":
                case "lblMonth5":
                case "lblMonth6":
                    // Character 8 is the digit after the eight-letter "lblMonth" prefix. While the
                    // second half is shown, lblMonth3 becomes month 9 in ResetMonth.
                    this.ResetMonth("click", short.Parse(label.Name.Substring(8, 1)));
                    return;
            }
            // A blank day cell leaves m_curDay unchanged, so the previously selected date is sent
            // again.
            if (!string.IsNullOrEmpty(label.Text))
            {
                this.m_curDay = int.Parse(label.Text);
            }
            this.m_value = new DateTime(this.m_curYear, this.m_curMonth, this.m_curDay);
            // Passes the date to the picker through Assemble.Call with the method name as a
            // string, so a rename of SetReturnValue is not caught at compile time.
            Assemble.Call(this.DateTimePickerEx, "SetReturnValue", m_value);
        }

        /// <summary>
        /// Paints a day cell by filling the clip rectangle with the label's BackColor, then drawing
        /// its text centred horizontally with a computed top offset.
        /// </summary>
        private void lblDay_paint(object sender, PaintEventArgs e)
        {
            Label label = sender as Label;
            Graphics graphics = e.Graphics;
            Color backColor = label.BackColor;
            Rectangle clipRectangle = e.ClipRectangle;
            SolidBrush brush = new SolidBrush(backColor);
            graphics.FillRectangle(brush, e.ClipRectangle);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            // Example: for a 42-pixel clip and a 25-pixel text height, (42 - 25) / 2 gives an
            // offset of 8.
            int verticalMargin = ((int) (clipRectangle.Height - graphics.MeasureString(label.Text, label.Font).Height)) / 2;
            clipRectangle = new Rectangle(clipRectangle.Left, verticalMargin, clipRectangle.Width, clipRectangle.Height);
            graphics.DrawString(label.Text, label.Font, new SolidBrush(label.ForeColor), clipRectangle, format);
        }

        /// <summary>
        /// Draws a rounded white-bordered pill only for the month cell tagged "1", which
        /// RefreshMonths sets on the selected month. For the other cells this handler draws
        /// nothing, leaving the label's own rendering.
        /// </summary>
        private void lblMonth_paint(object sender, PaintEventArgs e)
        {
            Label label = sender as Label;
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            if(label.Tag.ToString() == "1")
            {
                Rectangle clipRectangle = e.ClipRectangle;
                // The fill is grown by one pixel on each side of the origin so the header colour
                // covers the cell edges.
                Rectangle rect = new Rectangle(clipRectangle.Left - 1, clipRectangle.Top - 1, clipRectangle.Width + 1, clipRectangle.Height + 1);
                graphics.FillRectangle(new SolidBrush(this.HeaderBackColor), rect);
                Color color = Color.White;
                // The pill is inset 6 pixels at the top and bottom; in a 42-pixel cell it spans y
                // 6 to 36.
                clipRectangle = new Rectangle(clipRectangle.Left, clipRectangle.Top + 6, clipRectangle.Width, clipRectangle.Height - 12);
                BorderTool.FillArcArea(graphics, clipRectangle, color, this.HeaderBackColor, 8);
                clipRectangle =new Rectangle(clipRectangle.Left, clipRectangle.Top, clipRectangle.Width + 1, clipRectangle.Height + 1);
                BorderTool.DrawArcBorder(graphics, clipRectangle, color, 8, 2, false);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                // Example: after the border step the height is 31, so a 21-pixel text height gives
                // (31 - 7 - 21) / 2 = 1, and the text box starts at y 11.
                int verticalMargin = ((int) (((clipRectangle.Height - 7) - graphics.MeasureString(label.Text, label.Font).Height) / 2f));
                clipRectangle = new Rectangle(clipRectangle.Left, verticalMargin + 10, clipRectangle.Width, clipRectangle.Height - 10);
                graphics.DrawString(label.Text, label.Font, new SolidBrush(label.ForeColor), clipRectangle, format);
            }
        }

        /// <summary>
        /// Public entry that redraws for _value. RefreshCurrentValue must run first, because
        /// RefreshMonths, RefreshDays and SetEnabeld all read the m_cur fields it sets.
        /// </summary>
        public void RefreshFace(DateTime _value)
        {
            this.RefreshCurrentValue(_value);
            this.pnlYear.BackColor = this.pnlMonths.BackColor = this.HeaderBackColor;
            this.tblTop.BackColor = this.pnlMonths.BackColor = this.HeaderBackColor;
            this.lblYear.Text = this.m_curYear.ToString();
            this.RefreshMonths();
            this.RefreshDays();
            this.SetEnabeld();
            // tblDays starts hidden in the designer and is shown only once it has been filled with
            // days.
            this.tblDays.Visible = true;
            this.Refresh();
        }

        private void RefreshCurrentValue(DateTime _value)
        {
            this.m_value = _value;
            this.m_curYear = _value.Year;
            this.m_curMonth = _value.Month;
            this.m_curDay = _value.Day;
        }

        /// <summary>
        /// Clears all 42 day cells, then lays out the days of m_curMonth starting at the column of
        /// day 1's weekday, and marks m_curDay with the selection colours and tag "1".
        /// </summary>
        private void RefreshDays()
        {
            int i;
            int j;
            for (i = 0; i < 6; i++)
            {
                for (j = 0; j < 7; j++)
                {
                    this.m_dayCells[i, j].Text = "";
                }
            }
            Label[,] dayCells = this.m_dayCells;
            int year = this.m_curYear;
            int month = this.m_curMonth;
            int dayCount = this.GetMonthDays(year, month);
            int day = 1;
            // DayOfWeek counts Sunday as 0, which matches column 0 of the grid.
            int weekDay = (int)new DateTime(year, month, day).DayOfWeek;
            int row = 0;
            int cow = 0;
            int selectedRow = 0;
            int selectedCol = 0;
            for (i = 0; i < dayCount; i++)
            {
                // weekDay is reset to 0 at each row break, so it stays in the range 0 to 6.
                // Example: a 31-day month starting on weekday 6 puts day 1 alone in row 0, days 2
                // to 29 in rows 1 to 4, and days 30 and 31 in row 5, which fits the six rows.
                cow = (weekDay % 7) == 0 ? 0 : weekDay;
                Label label = dayCells[row, cow];
                if (day == this.m_curDay)
                {
                    selectedRow = row;
                    selectedCol = cow;
                }
                // Each filled cell is reset to plain colours and tag "0" before the selected one
                // is marked.
                label.ForeColor = this.m_dayForeColor;
                label.BackColor = Color.White;
                label.Text = day.ToString();
                label.Tag = "0";
                weekDay++;
                if ((weekDay % 7) == 0)
                {
                    row++;
                    weekDay = 0;
                }
                day++;
            }
            // selectedRow and selectedCol stay at 0,0 if m_curDay never matches a day of the month.
            // In that case the cell at 0,0 gets the highlight even when it is blank.
            Label selectedLabel = dayCells[selectedRow, selectedCol];
            selectedLabel.ForeColor = Color.Red;
            selectedLabel.BackColor = this.m_daySelectBackColor;
            selectedLabel.Tag = "1";
        }

        /// <summary>
        /// Resets every strip cell to the normal colours and tag "0", then marks the cell for
        /// m_curMonth.
        /// </summary>
        private void RefreshMonths()
        {
            Label[] monthCells = this.m_monthCells;
            for (int i = 0; i < monthCells.Length; i++)
            {
                Label label = monthCells[i];
                label.ForeColor = this.MonthForeColor;
                label.BackColor = this.HeaderBackColor;
                label.Tag = "0";
            }
            // The index wraps on halves: month 9 gives (9 - 1) % 6 = 2, the third cell, which
            // shows 9 after FillMonthCells(7).
            int monthIndex = (this.m_curMonth - 1) % 6;
            Label selectedLabel = monthCells[monthIndex];
            selectedLabel.ForeColor = this.MonthSelectForeColor;
            selectedLabel.BackColor = this.MonthSelectBackColor;
            // The whole strip is relabelled for the half of m_curMonth, as it may still show the
            // other half when the year changes or RefreshFace is called directly.
            this.FillMonthCells(this.m_curMonth < 7 ? 1 : 7);
            selectedLabel.Text = this.m_curMonth + "月";
            selectedLabel.Tag = "1";
        }

        /// <summary>
        /// "previous" and "next" only move between the two halves of the year and return with no
        /// redraw when already in the target half; "click" picks month _value in the current half.
        /// Each path that continues rebuilds m_value and calls RefreshFace.
        /// </summary>
        private void ResetMonth(string _action, int _value = 0)
        {
            switch (_action)
            {
                case "previous":
                    if (this.m_curMonth > 6)
                    {
                        this.m_curMonth -= 6;
                        this.FillMonthCells(1);
                    }
                    else
                    {
                        return;
                    }
                    break;

                case "next":
                    if (this.m_curMonth <= 6)
                    {
                        this.m_curMonth += 6;
                        this.FillMonthCells(7);
                    }
                    else
                    {
                        return;
                    }
                    break;

                case "click":
                    // Example: clicking the second cell while m_curMonth is 10 gives 2 + 6 = 8.
                    this.m_curMonth = (this.m_curMonth > 6) ? (_value + 6) : _value;
                    break;
            }
            int year = this.m_curYear;
            int month = this.m_curMonth;
            int day = this.m_value.Day;
            int monthDays = this.GetMonthDays(year, month);
            // A day that does not exist in the new month becomes 1, not the month's last day.
            // Example: day 31 moved to month 4 (30 days) becomes day 1.
            if (day > monthDays)
            {
                day = 1;
            }
            this.m_value = new DateTime(year, month, day);
            this.RefreshFace(this.m_value);
        }

        private void ResetMonthHeader()
        {
            if (this.m_curMonth <= 6)
            {
                this.FillMonthCells(1);
            }
            else
            {
                this.FillMonthCells(7);
            }
        }

        /// <summary>
        /// Moves m_curYear by one in either direction and rebuilds m_value. A day that no longer
        /// exists resets to 1, so day 29 of month 2 moved into a year where February has 28 days
        /// becomes day 1.
        /// </summary>
        private void ResetYear(string _action)
        {
            if (_action == "previous")
            {
                this.m_curYear--;
            }
            else
            {
                this.m_curYear++;
            }
            int year = this.m_curYear;
            int month = this.m_value.Month;
            int day = this.m_value.Day;
            int monthDays = this.GetMonthDays(year, month);
            if (day > monthDays)
            {
                day = 1;
            }
            this.m_value = new DateTime(year, month, day);
            this.RefreshFace(this.m_value);
        }

        /// <summary>
        /// Greys out the arrow that would do nothing: the previous arrow while months 1 to 6 are
        /// shown, and the next arrow while months 7 to 12 are shown.
        /// </summary>
        private void SetEnabeld()
        {
            if (this.m_curMonth <= 6)
            {
                this.lblMonthPre.ForeColor = Color.Silver;
                this.lblMonthNext.ForeColor = Color.White;
            }
            else
            {
                this.lblMonthPre.ForeColor = Color.White;
                this.lblMonthNext.ForeColor = Color.Silver;
            }
        }

        /// <summary>
        /// After the base painting, draws one-pixel light grey lines down the left and right edges,
        /// from y 9 to 6 pixels above the bottom.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            Pen pen = new Pen(Color.FromArgb(0xe3, 0xe3, 0xe3), 1f);
            graphics.DrawLine(pen, 0, 9, 0, base.Height - 6);
            graphics.DrawLine(pen, base.Width - 1, 9, base.Width - 1, base.Height - 6);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The setter only stores the colour, which is used by InitCells and the next RefreshDays.
        /// </summary>
        public Color DayForeColor
        {
            get
            {
                return this.m_dayForeColor;
            }
            set
            {
                this.m_dayForeColor = value;
            }
        }

        public Color DaySelectForeColor
        {
            get
            {
                return this.m_daySelectForeColor;
            }
            set
            {
                this.m_daySelectForeColor = value;
            }
        }

        public Color DaySelectBackColor
        {
            get
            {
                return this.m_daySelectBackColor;
            }
            set
            {
                this.m_daySelectBackColor = value;
            }
        }

        public Color HeaderForeColor
        {
            get
            {
                return this.m_headerForeColor;
            }
            set
            {
                this.m_headerForeColor = value;
            }
        }

        /// <summary>
        /// Read by InitCells, RefreshFace, RefreshMonths and lblMonth_paint, so a change shows up
        /// at the next RefreshFace.
        /// </summary>
        public Color HeaderBackColor
        {
            get
            {
                return this.m_headerBackColor;
            }
            set
            {
                this.m_headerBackColor = value;
            }
        }

        public Color MonthForeColor
        {
            get
            {
                return this.m_monthForeColor;
            }
            set
            {
                this.m_monthForeColor = value;
            }
        }

        public Color MonthSelectForeColor
        {
            get
            {
                return this.m_monthSelectForeColor;
            }
            set
            {
                this.m_monthSelectForeColor = value;
            }
        }

        public Color MonthSelectBackColor
        {
            get
            {
                return this.m_monthSelectBackColor;
            }
            set
            {
                this.m_monthSelectBackColor = value;
            }
        }

        public Color WeekForeColor
        {
            get
            {
                return this.m_weekForeColor;
            }
            set
            {
                this.m_weekForeColor = value;
            }
        }

        public Color WeekBackColor
        {
            get
            {
                return this.m_weekBackColor;
            }
            set
            {
                this.m_weekBackColor = value;
            }
        }
    }
}
