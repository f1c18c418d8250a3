/*
 * A borderless popup form that shows a month calendar: a year row, six month tabs that cover one
 * half-year, and a 6x7 grid of day labels. RefreshFace is the entry point: it loads a DateTime
 * into the shared m_curYear, m_curMonth and m_curDay fields, relabels the tabs, fills the grid and
 * shows it. Year and month clicks change those fields and call RefreshFace again. A day click
 * builds m_value and passes it to the owning DateTimePickerEx through its "SetReturnValue" method.
 * InitCells must run after InitializeComponent because it finds the labels by their designer
 * names.
 */
namespace Microsoft.WinControls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Microsoft.Common;

	using Microsoft.WinControls.Common;

	public class CalendarEx : System.Windows.Forms.Form
	{
		/// <summary>
		/// Last loaded or picked date; ResetYear reads its Month and Day, and ResetMonth reads its
		/// Day, to rebuild the date after navigation.
		/// </summary>
		private DateTime m_value;
		private int m_curYear = System.DateTime.Now.Year;
		private int m_curMonth = System.DateTime.Now.Month;
		private int m_curDay = System.DateTime.Now.Day;
		/// <summary>
		/// Indexed [week row, column]; the column equals the DayOfWeek value, so Sunday is column
		/// 0, matching the header label placed in column 0.
		/// </summary>
		private Label[,] m_dayCells = new Label[6,7];
		/// <summary>
		/// Six tabs that show either months 1 to 6 or months 7 to 12, depending on which half-year
		/// holds m_curMonth.
		/// </summary>
		private Label[] m_monthCells = new Label[6];
		private Color m_dayForeColor = Color.FromArgb(80,80,80);//日期颜色
		private Color m_selectBackColor = Color.FromArgb(78, 140, 255);//选中的天的颜色
		
		/// <summary>
		/// Assigned by the owner; HideWindow and day clicks dereference it, so it must be set
		/// before the popup is shown.
		/// </summary>
		public DateTimePickerEx DateTimePickerEx;

		public CalendarEx()
		{
			this.InitializeComponent();
			this.InitCells();
		}
		private void calendarEx_activated(object   sender,   System.EventArgs   e)
		{
			this.Refresh();
		}
		private void calendarEx_deactivate(object   sender,   System.EventArgs   e)
		{
			// Hiding is scheduled by method name through AsyncCall with a 250 delay argument
			// instead of happening inside the Deactivate handler.
			UIAssistor.AsyncCall(this, "HideWindow", new object[]{}, 250);
		}

		private void HideWindow()
		{
			this.Visible = false;
			this.DateTimePickerEx.ParentForm.Refresh();
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Color bc = Color.FromArgb(227, 227, 227);
			Pen bp = new Pen(bc, 1.0f);
			// Draws 1-pixel side borders starting at y = 9, where tblTop begins, and stopping 6
			// pixels above the bottom.
			g.DrawLine(bp, 0, 9, 0, this.Height - 6);
			g.DrawLine(bp, this.Width - 1, 9, this.Width - 1, this.Height - 6);
		}
		
		private void lbl_click(object sender, EventArgs e)
		{
			Label lb = sender as Label;
			// Routing depends on the designer Name of each label, so renaming a label silently
			// sends it to the default day branch.
			switch(lb.Name)
			{
				case "lblYearPre":
					this.ResetYear("previous");
					break;
				case "lblYearNext":
					this.ResetYear("next");
					break;
				case "lblMonthPre":
					this.ResetMonth("previous");
					break;
				case "lblMonthNext":
					this.ResetMonth("next");
					break;
				case "lblMonth1":
				case "lblMonth2":
				case "lblMonth3":
				case "lblMonth4":
				case "lblMonth5":
				case "lblMonth6":
					// "lblMonth" is 8 characters long, so Substring(8,1) takes the tab position;
					// for example, "lblMonth4" gives 4.
					this.ResetMonth("click", short.Parse(lb.Name.Substring(8,1)));
					break;
				default:
					// Empty cells keep the previous m_curDay, so clicking a blank cell returns the
					// current day of the viewed month.
					if(!string.IsNullOrEmpty(lb.Text))
					{
						m_curDay = int.Parse(lb.Text);
					}
					m_value = new DateTime(m_curYear, m_curMonth, m_curDay);
					Assemble.Call(this.DateTimePickerEx, "SetReturnValue", m_value);
					break;
			}
		}
		private void lblMonth_paint(object sender, PaintEventArgs e)
		{
			Label lb = sender as Label;
			Graphics g = e.Graphics;
			
			// Only the tab whose Tag is "1" (set by RefreshMonths) gets a white shape with its
			// text drawn on top. Tag must already be set when a tab paints, so RefreshFace has to
			// run first.
			if(lb.Tag.ToString() == "1")
			{
				Rectangle rec = e.ClipRectangle;
				rec = new Rectangle(rec.Left, rec.Top + 6, rec.Right, rec.Bottom - 6);
				BorderTool.FillPolyArea(g, rec, Color.White, 0);
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				// Centres the text vertically inside the shrunken rectangle; for example, a
				// 42-pixel clip becomes 36 pixels tall, so 22-pixel text gives hh = 3.5, and the
				// text is drawn at y = 13.
				float hh = (rec.Height - 7 - g.MeasureString(lb.Text, lb.Font).Height)/2;
				rec = new Rectangle(rec.Left, (int)hh + 10, rec.Width, rec.Height - 10);
				g.DrawString(lb.Text, lb.Font, new SolidBrush(lb.ForeColor), rec, sf);
			}
		}
		
		private void lblDay_paint(object sender, PaintEventArgs e)
		{
			Label lb = sender as Label;
			Graphics g = e.Graphics;
			
			Color fc = lb.ForeColor;
			Color bc = lb.BackColor;
			
			Rectangle rec = e.ClipRectangle;
			// The white fill clears the cell first; FillPolyArea then draws the cell's BackColor,
			// which is blue only for the selected day.
			g.FillRectangle(new SolidBrush(Color.White), e.ClipRectangle);
			BorderTool.FillPolyArea(g, rec, bc, 0);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			float hh = (rec.Height - g.MeasureString(lb.Text, lb.Font).Height)/2;
			rec = new Rectangle(rec.Left, (int)hh, rec.Width, rec.Height);
			g.DrawString(lb.Text, lb.Font, new SolidBrush(lb.ForeColor), rec, sf);
		}
		#region public Method
		/// <summary>
		/// The value must be loaded first, because the month, day and arrow steps all read the
		/// m_cur fields. The grid is made visible here because the designer hides it.
		/// </summary>
		public void RefreshFace(DateTime _value)
		{
			this.RefreshCurrentValue(_value);
			this.lblYear.Text = m_curYear.ToString();
			this.RefreshMonths();
			this.RefreshDays();
			this.SetEnabeld();
			this.tblDays.Visible = true;
			this.Refresh();
		}
		#endregion
		#region Init Method
		private void InitCells()
		{
			//day/month
			for(int x = 0; x < 6; x++)
			{
				m_monthCells[x] = this.tblMonths.Controls["lblMonth" + (x + 1)] as Label;
			}
			for(int i = 0; i < 6; i++)
			{
				for(int j = 0; j < 7; j++)
				{
					// Cell names are "c" + grid row + column; for example, i = 2, j = 4 finds
					// "c35". Grid row 0 holds the weekday headers. The font is raised to 14 over
					// the designer's 12.
					Control ctl = this.tblDays.Controls["c" + (i + 1) + (j + 1)];
					ctl.ForeColor = m_dayForeColor;
					ctl.Font = new Font(ctl.Font.Name, 14);
					ctl.Cursor = Cursors.Hand;
					ctl.Click += new System.EventHandler(this.lbl_click);
					ctl.Paint += new System.Windows.Forms.PaintEventHandler(lblDay_paint);
					m_dayCells[i,j] = ctl as Label;
				}
			}
		}
		private void RefreshCurrentValue(DateTime _value)
		{
			m_value = _value;
			m_curYear = _value.Year;
			m_curMonth = _value.Month;
			m_curDay = _value.Day;
		}
		private void RefreshMonths()
		{
			Label[] cells = this.m_monthCells;
			foreach(Label lb in cells)
			{
				lb.ForeColor = Color.White;
				lb.Tag = "0";
			}
			// For example, month 9 gives (9-1)%6 = 2, the third tab, which FillMonthCells(7)
			// labels 9.
			int Six = (m_curMonth-1) % 6;//month cells index
			Label lbl = cells[Six];
			lbl.ForeColor = Color.FromArgb(97, 167, 246);
			// All tabs are relabelled for the half-year of m_curMonth before the selected one
			// is marked.
			FillMonthCells(m_curMonth < 7 ? 1 : 7);
			lbl.Text = m_curMonth + "月";
			lbl.Tag = "1";
		}
		private void RefreshDays()
		{
			//clear cells
			for(int x = 0; x < 6; x++)
			{
				for(int y = 0; y < 7; y++)
				{
					m_dayCells[x,y].Text = "";
				}
			}
			Label[,] dayCells = m_dayCells;
			int yy = m_curYear;
			int mm = m_curMonth;
			int days = this.GetMonthDays(yy, mm);
			int firstDay = 1;
			int firstWeek = (int)(new DateTime(yy, mm, firstDay)).DayOfWeek;
			//fill day
			int loopFirstDayPos = 0;//31天,从第几行第几列开始
			int loopFirstWeekPos = 0;
			int curDayIndexRow = 0;//选中的日期,在哪一行日期控件
			int curDayIndexCol = 0;//在哪一列日期控件
			// Walks days 1..N, placing each in column firstWeek and moving to the next row after
			// column 6. For example, a month starting on Wednesday puts day 1 at [0,3] and day 5
			// at [1,0]. A 31-day month starting on Saturday reaches row 5, the last row.
			for(int i = 0; i < days; i++)
			{
				loopFirstWeekPos = firstWeek%7 == 0 ? 0 : firstWeek;
				Label cell = dayCells[loopFirstDayPos, loopFirstWeekPos];
				if(firstDay == m_curDay)
				{
					curDayIndexRow = loopFirstDayPos;
					curDayIndexCol = loopFirstWeekPos;
				}
				cell.ForeColor = this.m_dayForeColor;
				cell.BackColor = Color.White;
				cell.Text = firstDay.ToString();
				cell.Tag = "0";
				firstWeek++;
				if((firstWeek % 7) == 0)
				{
					loopFirstDayPos++;//一行中日期控件位置
					firstWeek = 0;//一整行
				}
				firstDay++;
			}
			// The highlight is applied after the loop, which resets every filled cell to white.
			Label curCell = dayCells[curDayIndexRow,curDayIndexCol];
			curCell.ForeColor = Color.White;
			curCell.BackColor = this.m_selectBackColor;
			curCell.Tag = "1";
		}
		#endregion
		#region UserContrl Method
		private int GetMonthDays(int _yy, int _mm)
		{
			// Any month value outside 1..12 falls through with 30 days.
			int days = 30;
			switch (_mm) 
			{
				case 1:
				case 3:
				case 5:
				case 7:
				case 8:
				case 10:
				case 12:
					days=31;
					break;
				case 4:
				case 6:
				case 9:
				case 11:
					days=30;
					break;
				case 2:
					// Leap rule: divisible by 4 but not by 100, or divisible by 400. Each term is
					// zero only when the double quotient is exact. For example, 1900 gives 28 days
					// and 2000 gives 29.
					if((_yy/4.0-Convert.ToInt32(_yy/4.0)==0 && _yy/100.0-Convert.ToInt32(_yy/100.0)!=0)||(_yy/400.0-Convert.ToInt32(_yy/400.0)==0))
					{
						days = 29;
					}
					else
					{
						days = 28;
					}
					break;
			}
			return days;
		}
		private void ResetYear(string _action)
		{
			if(_action == "previous") m_curYear--;
			else m_curYear++;
			int yy = m_curYear;
			int mm = m_value.Month;
			int dd = m_value.Day;
			int days = GetMonthDays(yy, mm);
			// A day that does not exist in the new month falls back to 1, not to the month's last
			// day; for example, 29 February 2024 becomes 1 February 2023 after "previous".
			if(dd > days) dd = 1;
			m_value = new DateTime(yy, mm, dd);
			this.RefreshFace(m_value);
		}
		private void ResetMonth(string _action, int _value = 0)
		{
			switch(_action)
			{
				case "click":
					// Maps a tab position into the current half-year; for example, while in month
					// 9, tab 2 selects month 8.
					m_curMonth = (m_curMonth < 7) ? _value : (_value + 6);
					break;
				case "previous":
					// Moves only from the second half-year to the same position in the first (9
					// becomes 3). In the first half it returns without refreshing.
					if(m_curMonth < 7) return;
					m_curMonth -= 6;
					FillMonthCells(1);
					break;
				case "next":
					if(m_curMonth > 6) return;
					m_curMonth += 6;
					FillMonthCells(7);
					break;
			}
			int yy = m_curYear;
			int mm = m_curMonth;
			int dd = m_value.Day;
			int days = GetMonthDays(yy, mm);
			// For example, 31 August with "previous" becomes February, and the day becomes 1.
			if(dd > days) dd = 1;
			m_value = new DateTime(yy, mm, dd);
			this.RefreshFace(m_value);
		}
		/// <summary>
		/// _six is the first month number; the six tabs get consecutive numbers from it.
		/// </summary>
		private void FillMonthCells(int _six)
		{
			Label[] monthCells = m_monthCells;
			for(int i = 0; i < monthCells.Length; i++)
			{
				monthCells[i].Text = _six + "月";
				++_six;
			}
		}
		#endregion
		/// <summary>
		/// Only the arrow colours change; clicks on the greyed arrow still reach ResetMonth, which
		/// returns early.
		/// </summary>
		private void SetEnabeld()
		{
			//month
			if(m_curMonth < 7)
			{
				lblMonthPre.ForeColor = Color.Silver;
				lblMonthNext.ForeColor = Color.White;
			}
			else
			{
				lblMonthPre.ForeColor = Color.White;
				lblMonthNext.ForeColor = Color.Silver;
			}
		}

		#region Windows Form Designer generated code
		private IContainer components = null;

		private TableLayoutPanel tblTop;
		private Panel pnlMonths;
		private Panel pnlYear;
		private Label lblYearNext;
		private Label lblYearTail;
		private Label lblYear;
		private Label lblYearPre;
		private TableLayoutPanel tblMonths;
		private Label lblMonth6;
		private Label lblMonth5;
		private Label lblMonth4;
		private Label lblMonth3;
		private Label lblMonth2;
		private Label lblMonth1;
		private Label lblMonthNext;
		private Label lblMonthPre;
		private TableLayoutPanel tblDays;
		/// <summary>
		/// InitCells finds these day labels by name, from c11 to c67; the w labels are weekday
		/// headers in grid row 0.
		/// </summary>
		private Label c67;
		private Label c66;
		private Label c65;
		private Label c64;
		private Label c63;
		private Label c62;
		private Label c61;
		private Label c57;
		private Label c56;
		private Label c55;
		private Label c54;
		private Label c53;
		private Label c52;
		private Label c51;
		private Label c47;
		private Label c46;
		private Label c45;
		private Label c44;
		private Label c43;
		private Label c42;
		private Label c41;
		private Label c37;
		private Label c36;
		private Label c35;
		private Label c34;
		private Label c33;
		private Label c32;
		private Label c31;
		private Label c27;
		private Label c26;
		private Label c25;
		private Label c24;
		private Label c23;
		private Label c22;
		private Label c21;
		private Label c17;
		private Label c16;
		private Label c15;
		private Label c14;
		private Label c13;
		private Label c12;
		private Label c11;
		private Label w7;
		private Label w1;
		private Label w2;
		private Label w3;
		private Label w4;
		private Label w5;
		private Label w6;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Year and month labels get their click handlers here; day cells get theirs in InitCells.
		/// tblDays starts hidden until RefreshFace shows it.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CalendarEx));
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
			this.tblTop.SuspendLayout();
			this.pnlYear.SuspendLayout();
			this.pnlMonths.SuspendLayout();
			this.tblMonths.SuspendLayout();
			this.tblDays.SuspendLayout();
			this.SuspendLayout();
			// tblTop
			this.tblTop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tblTop.BackColor = Color.FromArgb(78, 140, 255);
			this.tblTop.BackgroundImageLayout = ImageLayout.None;
			this.tblTop.ColumnCount = 1;
			this.tblTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tblTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
			this.tblTop.Controls.Add(this.pnlYear, 0, 0);
			this.tblTop.Controls.Add(this.pnlMonths, 0, 1);
			this.tblTop.Location = new Point(1, 9);
			this.tblTop.Margin = new Padding(0, 4, 0, 4);
			this.tblTop.Name = "tblTop";
			this.tblTop.RowCount = 2;
			this.tblTop.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tblTop.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tblTop.Size = new Size(415, 100);
			this.tblTop.TabIndex = 0;
			// pnlYear
			this.pnlYear.Controls.Add(this.lblYearNext);
			this.pnlYear.Controls.Add(this.lblYearTail);
			this.pnlYear.Controls.Add(this.lblYear);
			this.pnlYear.Controls.Add(this.lblYearPre);
			this.pnlYear.Dock = DockStyle.Fill;
			this.pnlYear.Location = new Point(3, 4);
			this.pnlYear.Margin = new Padding(3, 4, 3, 4);
			this.pnlYear.Name = "pnlYear";
			this.pnlYear.Size = new Size(409, 42);
			this.pnlYear.TabIndex = 1;
			// lblYearNext
			this.lblYearNext.Cursor = Cursors.Hand;
			this.lblYearNext.Dock = DockStyle.Left;
			this.lblYearNext.Font = new Font("宋体", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.lblYearNext.ForeColor = Color.White;
			this.lblYearNext.Location = new Point(152, 0);
			this.lblYearNext.Name = "lblYearNext";
			this.lblYearNext.Size = new Size(43, 42);
			this.lblYearNext.TabIndex = 1;
			this.lblYearNext.Text = ">";
			this.lblYearNext.TextAlign = ContentAlignment.BottomCenter;
			this.lblYearNext.Click += new System.EventHandler(this.lbl_click);
			// lblYearTail
			this.lblYearTail.Dock = DockStyle.Left;
			this.lblYearTail.Font = new Font("宋体", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.lblYearTail.ForeColor = Color.White;
			this.lblYearTail.Location = new Point(121, 0);
			this.lblYearTail.Name = "lblYearTail";
			this.lblYearTail.Size = new Size(31, 42);
			this.lblYearTail.TabIndex = 3;
			this.lblYearTail.Text = "年";
			this.lblYearTail.TextAlign = ContentAlignment.BottomCenter;
			// lblYear
			this.lblYear.Dock = DockStyle.Left;
			this.lblYear.Font = new Font("宋体", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.lblYear.ForeColor = Color.White;
			this.lblYear.Location = new Point(43, 0);
			this.lblYear.Name = "lblYear";
			this.lblYear.Size = new Size(78, 42);
			this.lblYear.TabIndex = 2;
			this.lblYear.Text = "1997";
			this.lblYear.TextAlign = ContentAlignment.BottomCenter;
			// lblYearPre
			this.lblYearPre.Cursor = Cursors.Hand;
			this.lblYearPre.Dock = DockStyle.Left;
			this.lblYearPre.Font = new Font("宋体", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.lblYearPre.ForeColor = Color.White;
			this.lblYearPre.Location = new Point(0, 0);
			this.lblYearPre.Name = "lblYearPre";
			this.lblYearPre.Size = new Size(43, 42);
			this.lblYearPre.TabIndex = 0;
			this.lblYearPre.Text = "<";
			this.lblYearPre.TextAlign = ContentAlignment.BottomCenter;
			this.lblYearPre.Click += new System.EventHandler(this.lbl_click);
			// pnlMonths
			this.pnlMonths.Controls.Add(this.tblMonths);
			this.pnlMonths.Controls.Add(this.lblMonthNext);
			this.pnlMonths.Controls.Add(this.lblMonthPre);
			this.pnlMonths.Dock = DockStyle.Fill;
			this.pnlMonths.Location = new Point(3, 54);
			this.pnlMonths.Margin = new Padding(3, 4, 3, 4);
			this.pnlMonths.Name = "pnlMonths";
			this.pnlMonths.Size = new Size(409, 42);
			this.pnlMonths.TabIndex = 0;
			// tblMonths
			this.tblMonths.ColumnCount = 6;
			this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.64995F));
			this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.64995F));
			this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.64995F));
			this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.64995F));
			this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.64995F));
			this.tblMonths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.75025F));
			this.tblMonths.Controls.Add(this.lblMonth6, 5, 0);
			this.tblMonths.Controls.Add(this.lblMonth5, 4, 0);
			this.tblMonths.Controls.Add(this.lblMonth4, 3, 0);
			this.tblMonths.Controls.Add(this.lblMonth3, 2, 0);
			this.tblMonths.Controls.Add(this.lblMonth2, 1, 0);
			this.tblMonths.Controls.Add(this.lblMonth1, 0, 0);
			this.tblMonths.Dock = DockStyle.Fill;
			this.tblMonths.Location = new Point(43, 0);
			this.tblMonths.Margin = new Padding(3, 4, 3, 4);
			this.tblMonths.Name = "tblMonths";
			this.tblMonths.RowCount = 1;
			this.tblMonths.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tblMonths.Size = new Size(323, 42);
			this.tblMonths.TabIndex = 4;
			// lblMonth6
			this.lblMonth6.Cursor = Cursors.Hand;
			this.lblMonth6.Dock = DockStyle.Fill;
			this.lblMonth6.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblMonth6.ForeColor = Color.White;
			this.lblMonth6.Location = new Point(268, 0);
			this.lblMonth6.Name = "lblMonth6";
			this.lblMonth6.Size = new Size(52, 42);
			this.lblMonth6.TabIndex = 5;
			this.lblMonth6.Text = "6月";
			this.lblMonth6.TextAlign = ContentAlignment.MiddleCenter;
			this.lblMonth6.Click += new System.EventHandler(this.lbl_click);
			this.lblMonth6.Paint += new PaintEventHandler(this.lblMonth_paint);
			// lblMonth5
			this.lblMonth5.Cursor = Cursors.Hand;
			this.lblMonth5.Dock = DockStyle.Fill;
			this.lblMonth5.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblMonth5.ForeColor = Color.White;
			this.lblMonth5.Location = new Point(215, 0);
			this.lblMonth5.Name = "lblMonth5";
			this.lblMonth5.Size = new Size(47, 42);
			this.lblMonth5.TabIndex = 4;
			this.lblMonth5.Text = "5月";
			this.lblMonth5.TextAlign = ContentAlignment.MiddleCenter;
			this.lblMonth5.Click += new System.EventHandler(this.lbl_click);
			this.lblMonth5.Paint += new PaintEventHandler(this.lblMonth_paint);
			// lblMonth4
			this.lblMonth4.Cursor = Cursors.Hand;
			this.lblMonth4.Dock = DockStyle.Fill;
			this.lblMonth4.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblMonth4.ForeColor = Color.White;
			this.lblMonth4.Location = new Point(162, 0);
			this.lblMonth4.Name = "lblMonth4";
			this.lblMonth4.Size = new Size(47, 42);
			this.lblMonth4.TabIndex = 3;
			this.lblMonth4.Text = "4月";
			this.lblMonth4.TextAlign = ContentAlignment.MiddleCenter;
			this.lblMonth4.Click += new System.EventHandler(this.lbl_click);
			this.lblMonth4.Paint += new PaintEventHandler(this.lblMonth_paint);
			// lblMonth3
			this.lblMonth3.Cursor = Cursors.Hand;
			this.lblMonth3.Dock = DockStyle.Fill;
			this.lblMonth3.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblMonth3.ForeColor = Color.White;
			this.lblMonth3.Location = new Point(109, 0);
			this.lblMonth3.Name = "lblMonth3";
			this.lblMonth3.Size = new Size(47, 42);
			this.lblMonth3.TabIndex = 2;
			this.lblMonth3.Text = "3月";
			this.lblMonth3.TextAlign = ContentAlignment.MiddleCenter;
			this.lblMonth3.Click += new System.EventHandler(this.lbl_click);
			this.lblMonth3.Paint += new PaintEventHandler(this.lblMonth_paint);
			// lblMonth2
			this.lblMonth2.Cursor = Cursors.Hand;
			this.lblMonth2.Dock = DockStyle.Fill;
			this.lblMonth2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblMonth2.ForeColor = Color.White;
			this.lblMonth2.Location = new Point(56, 0);
			this.lblMonth2.Name = "lblMonth2";
			this.lblMonth2.Size = new Size(47, 42);
			this.lblMonth2.TabIndex = 1;
			this.lblMonth2.Text = "2月";
			this.lblMonth2.TextAlign = ContentAlignment.MiddleCenter;
			this.lblMonth2.Click += new System.EventHandler(this.lbl_click);
			this.lblMonth2.Paint += new PaintEventHandler(this.lblMonth_paint);
			// lblMonth1
			this.lblMonth1.Cursor = Cursors.Hand;
			this.lblMonth1.Dock = DockStyle.Fill;
			this.lblMonth1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblMonth1.ForeColor = Color.White;
			this.lblMonth1.Location = new Point(3, 0);
			this.lblMonth1.Name = "lblMonth1";
			this.lblMonth1.Size = new Size(47, 42);
			this.lblMonth1.TabIndex = 0;
			this.lblMonth1.Text = "1月";
			this.lblMonth1.TextAlign = ContentAlignment.MiddleCenter;
			this.lblMonth1.Click += new System.EventHandler(this.lbl_click);
			this.lblMonth1.Paint += new PaintEventHandler(this.lblMonth_paint);
			// lblMonthNext
			this.lblMonthNext.Cursor = Cursors.Hand;
			this.lblMonthNext.Dock = DockStyle.Right;
			this.lblMonthNext.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblMonthNext.ForeColor = Color.White;
			this.lblMonthNext.Location = new Point(366, 0);
			this.lblMonthNext.Name = "lblMonthNext";
			this.lblMonthNext.Size = new Size(43, 42);
			this.lblMonthNext.TabIndex = 3;
			this.lblMonthNext.Text = ">";
			this.lblMonthNext.TextAlign = ContentAlignment.MiddleCenter;
			this.lblMonthNext.Click += new System.EventHandler(this.lbl_click);
			// lblMonthPre
			this.lblMonthPre.Cursor = Cursors.Hand;
			this.lblMonthPre.Dock = DockStyle.Left;
			this.lblMonthPre.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblMonthPre.ForeColor = Color.White;
			this.lblMonthPre.Location = new Point(0, 0);
			this.lblMonthPre.Name = "lblMonthPre";
			this.lblMonthPre.Size = new Size(43, 42);
			this.lblMonthPre.TabIndex = 2;
			this.lblMonthPre.Text = "<";
			this.lblMonthPre.TextAlign = ContentAlignment.MiddleCenter;
			this.lblMonthPre.Click += new System.EventHandler(this.lbl_click);
			// tblDays
			this.tblDays.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tblDays.BackColor = Color.Transparent;
			this.tblDays.ColumnCount = 7;
			this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428F));
			this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428F));
			this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428F));
			this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428F));
			this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428F));
			this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28428F));
			this.tblDays.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.29429F));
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
			this.tblDays.Location = new Point(1, 109);
			this.tblDays.Margin = new Padding(1, 0, 1, 2);
			this.tblDays.Name = "tblDays";
			this.tblDays.RowCount = 7;
			this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 12.04F));
			this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66F));
			this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66F));
			this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66F));
			this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66F));
			this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66F));
			this.tblDays.RowStyles.Add(new RowStyle(SizeType.Percent, 14.66F));
			this.tblDays.Size = new Size(415, 360);
			this.tblDays.TabIndex = 1;
			this.tblDays.Visible = false;
			// c67
			this.c67.Dock = DockStyle.Fill;
			this.c67.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c67.Location = new Point(354, 303);
			this.c67.Margin = new Padding(0);
			this.c67.Name = "c67";
			this.c67.Size = new Size(61, 57);
			this.c67.TabIndex = 41;
			this.c67.TextAlign = ContentAlignment.MiddleCenter;
			// c66
			this.c66.Dock = DockStyle.Fill;
			this.c66.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c66.Location = new Point(295, 303);
			this.c66.Margin = new Padding(0);
			this.c66.Name = "c66";
			this.c66.Size = new Size(59, 57);
			this.c66.TabIndex = 40;
			this.c66.TextAlign = ContentAlignment.MiddleCenter;
			// c65
			this.c65.Dock = DockStyle.Fill;
			this.c65.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c65.Location = new Point(236, 303);
			this.c65.Margin = new Padding(0);
			this.c65.Name = "c65";
			this.c65.Size = new Size(59, 57);
			this.c65.TabIndex = 39;
			this.c65.TextAlign = ContentAlignment.MiddleCenter;
			// c64
			this.c64.Dock = DockStyle.Fill;
			this.c64.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c64.Location = new Point(177, 303);
			this.c64.Margin = new Padding(0);
			this.c64.Name = "c64";
			this.c64.Size = new Size(59, 57);
			this.c64.TabIndex = 38;
			this.c64.TextAlign = ContentAlignment.MiddleCenter;
			// c63
			this.c63.Dock = DockStyle.Fill;
			this.c63.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c63.Location = new Point(118, 303);
			this.c63.Margin = new Padding(0);
			this.c63.Name = "c63";
			this.c63.Size = new Size(59, 57);
			this.c63.TabIndex = 37;
			this.c63.TextAlign = ContentAlignment.MiddleCenter;
			// c62
			this.c62.Dock = DockStyle.Fill;
			this.c62.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c62.Location = new Point(59, 303);
			this.c62.Margin = new Padding(0);
			this.c62.Name = "c62";
			this.c62.Size = new Size(59, 57);
			this.c62.TabIndex = 36;
			this.c62.TextAlign = ContentAlignment.MiddleCenter;
			// c61
			this.c61.Dock = DockStyle.Fill;
			this.c61.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c61.Location = new Point(0, 303);
			this.c61.Margin = new Padding(0);
			this.c61.Name = "c61";
			this.c61.Size = new Size(59, 57);
			this.c61.TabIndex = 35;
			this.c61.TextAlign = ContentAlignment.MiddleCenter;
			// c57
			this.c57.Dock = DockStyle.Fill;
			this.c57.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c57.Location = new Point(354, 251);
			this.c57.Margin = new Padding(0);
			this.c57.Name = "c57";
			this.c57.Size = new Size(61, 52);
			this.c57.TabIndex = 34;
			this.c57.TextAlign = ContentAlignment.MiddleCenter;
			// c56
			this.c56.Dock = DockStyle.Fill;
			this.c56.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c56.Location = new Point(295, 251);
			this.c56.Margin = new Padding(0);
			this.c56.Name = "c56";
			this.c56.Size = new Size(59, 52);
			this.c56.TabIndex = 33;
			this.c56.TextAlign = ContentAlignment.MiddleCenter;
			// c55
			this.c55.Dock = DockStyle.Fill;
			this.c55.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c55.Location = new Point(236, 251);
			this.c55.Margin = new Padding(0);
			this.c55.Name = "c55";
			this.c55.Size = new Size(59, 52);
			this.c55.TabIndex = 32;
			this.c55.TextAlign = ContentAlignment.MiddleCenter;
			// c54
			this.c54.Dock = DockStyle.Fill;
			this.c54.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c54.Location = new Point(177, 251);
			this.c54.Margin = new Padding(0);
			this.c54.Name = "c54";
			this.c54.Size = new Size(59, 52);
			this.c54.TabIndex = 31;
			this.c54.TextAlign = ContentAlignment.MiddleCenter;
			// c53
			this.c53.Dock = DockStyle.Fill;
			this.c53.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c53.Location = new Point(118, 251);
			this.c53.Margin = new Padding(0);
			this.c53.Name = "c53";
			this.c53.Size = new Size(59, 52);
			this.c53.TabIndex = 30;
			this.c53.TextAlign = ContentAlignment.MiddleCenter;
			// c52
			this.c52.Dock = DockStyle.Fill;
			this.c52.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c52.Location = new Point(59, 251);
			this.c52.Margin = new Padding(0);
			this.c52.Name = "c52";
			this.c52.Size = new Size(59, 52);
			this.c52.TabIndex = 29;
			this.c52.TextAlign = ContentAlignment.MiddleCenter;
			// c51
			this.c51.Dock = DockStyle.Fill;
			this.c51.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c51.Location = new Point(0, 251);
			this.c51.Margin = new Padding(0);
			this.c51.Name = "c51";
			this.c51.Size = new Size(59, 52);
			this.c51.TabIndex = 28;
			this.c51.TextAlign = ContentAlignment.MiddleCenter;
			// c47
			this.c47.Dock = DockStyle.Fill;
			this.c47.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c47.Location = new Point(354, 199);
			this.c47.Margin = new Padding(0);
			this.c47.Name = "c47";
			this.c47.Size = new Size(61, 52);
			this.c47.TabIndex = 27;
			this.c47.TextAlign = ContentAlignment.MiddleCenter;
			// c46
			this.c46.Dock = DockStyle.Fill;
			this.c46.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c46.Location = new Point(295, 199);
			this.c46.Margin = new Padding(0);
			this.c46.Name = "c46";
			this.c46.Size = new Size(59, 52);
			this.c46.TabIndex = 26;
			this.c46.TextAlign = ContentAlignment.MiddleCenter;
			// c45
			this.c45.Dock = DockStyle.Fill;
			this.c45.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c45.Location = new Point(236, 199);
			this.c45.Margin = new Padding(0);
			this.c45.Name = "c45";
			this.c45.Size = new Size(59, 52);
			this.c45.TabIndex = 25;
			this.c45.TextAlign = ContentAlignment.MiddleCenter;
			// c44
			this.c44.Dock = DockStyle.Fill;
			this.c44.FlatStyle = FlatStyle.Flat;
			this.c44.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c44.Location = new Point(177, 199);
			this.c44.Margin = new Padding(0);
			this.c44.Name = "c44";
			this.c44.Size = new Size(59, 52);
			this.c44.TabIndex = 24;
			this.c44.TextAlign = ContentAlignment.MiddleCenter;
			// c43
			this.c43.Dock = DockStyle.Fill;
			this.c43.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c43.Location = new Point(118, 199);
			this.c43.Margin = new Padding(0);
			this.c43.Name = "c43";
			this.c43.Size = new Size(59, 52);
			this.c43.TabIndex = 23;
			this.c43.TextAlign = ContentAlignment.MiddleCenter;
			// c42
			this.c42.Dock = DockStyle.Fill;
			this.c42.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c42.Location = new Point(59, 199);
			this.c42.Margin = new Padding(0);
			this.c42.Name = "c42";
			this.c42.Size = new Size(59, 52);
			this.c42.TabIndex = 22;
			this.c42.TextAlign = ContentAlignment.MiddleCenter;
			// c41
			this.c41.Dock = DockStyle.Fill;
			this.c41.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c41.Location = new Point(0, 199);
			this.c41.Margin = new Padding(0);
			this.c41.Name = "c41";
			this.c41.Size = new Size(59, 52);
			this.c41.TabIndex = 21;
			this.c41.TextAlign = ContentAlignment.MiddleCenter;
			// c37
			this.c37.Dock = DockStyle.Fill;
			this.c37.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c37.Location = new Point(354, 147);
			this.c37.Margin = new Padding(0);
			this.c37.Name = "c37";
			this.c37.Size = new Size(61, 52);
			this.c37.TabIndex = 20;
			this.c37.TextAlign = ContentAlignment.MiddleCenter;
			// c36
			this.c36.Dock = DockStyle.Fill;
			this.c36.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c36.Location = new Point(295, 147);
			this.c36.Margin = new Padding(0);
			this.c36.Name = "c36";
			this.c36.Size = new Size(59, 52);
			this.c36.TabIndex = 19;
			this.c36.TextAlign = ContentAlignment.MiddleCenter;
			// c35
			this.c35.Dock = DockStyle.Fill;
			this.c35.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c35.Location = new Point(236, 147);
			this.c35.Margin = new Padding(0);
			this.c35.Name = "c35";
			this.c35.Size = new Size(59, 52);
			this.c35.TabIndex = 18;
			this.c35.TextAlign = ContentAlignment.MiddleCenter;
			// c34
			this.c34.Dock = DockStyle.Fill;
			this.c34.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c34.Location = new Point(177, 147);
			this.c34.Margin = new Padding(0);
			this.c34.Name = "c34";
			this.c34.Size = new Size(59, 52);
			this.c34.TabIndex = 17;
			this.c34.TextAlign = ContentAlignment.MiddleCenter;
			// c33
			this.c33.Dock = DockStyle.Fill;
			this.c33.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c33.Location = new Point(118, 147);
			this.c33.Margin = new Padding(0);
			this.c33.Name = "c33";
			this.c33.Size = new Size(59, 52);
			this.c33.TabIndex = 16;
			this.c33.TextAlign = ContentAlignment.MiddleCenter;
			// c32
			this.c32.Dock = DockStyle.Fill;
			this.c32.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c32.Location = new Point(59, 147);
			this.c32.Margin = new Padding(0);
			this.c32.Name = "c32";
			this.c32.Size = new Size(59, 52);
			this.c32.TabIndex = 15;
			this.c32.TextAlign = ContentAlignment.MiddleCenter;
			// c31
			this.c31.Dock = DockStyle.Fill;
			this.c31.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c31.Location = new Point(0, 147);
			this.c31.Margin = new Padding(0);
			this.c31.Name = "c31";
			this.c31.Size = new Size(59, 52);
			this.c31.TabIndex = 14;
			this.c31.TextAlign = ContentAlignment.MiddleCenter;
			// c27
			this.c27.Dock = DockStyle.Fill;
			this.c27.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c27.Location = new Point(354, 95);
			this.c27.Margin = new Padding(0);
			this.c27.Name = "c27";
			this.c27.Size = new Size(61, 52);
			this.c27.TabIndex = 13;
			this.c27.TextAlign = ContentAlignment.MiddleCenter;
			// c26
			this.c26.Dock = DockStyle.Fill;
			this.c26.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c26.Location = new Point(295, 95);
			this.c26.Margin = new Padding(0);
			this.c26.Name = "c26";
			this.c26.Size = new Size(59, 52);
			this.c26.TabIndex = 12;
			this.c26.TextAlign = ContentAlignment.MiddleCenter;
			// c25
			this.c25.Dock = DockStyle.Fill;
			this.c25.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c25.Location = new Point(236, 95);
			this.c25.Margin = new Padding(0);
			this.c25.Name = "c25";
			this.c25.Size = new Size(59, 52);
			this.c25.TabIndex = 11;
			this.c25.TextAlign = ContentAlignment.MiddleCenter;
			// c24
			this.c24.Dock = DockStyle.Fill;
			this.c24.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c24.Location = new Point(177, 95);
			this.c24.Margin = new Padding(0);
			this.c24.Name = "c24";
			this.c24.Size = new Size(59, 52);
			this.c24.TabIndex = 10;
			this.c24.TextAlign = ContentAlignment.MiddleCenter;
			// c23
			this.c23.Dock = DockStyle.Fill;
			this.c23.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c23.Location = new Point(118, 95);
			this.c23.Margin = new Padding(0);
			this.c23.Name = "c23";
			this.c23.Size = new Size(59, 52);
			this.c23.TabIndex = 9;
			this.c23.TextAlign = ContentAlignment.MiddleCenter;
			// c22
			this.c22.Dock = DockStyle.Fill;
			this.c22.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c22.Location = new Point(59, 95);
			this.c22.Margin = new Padding(0);
			this.c22.Name = "c22";
			this.c22.Size = new Size(59, 52);
			this.c22.TabIndex = 8;
			this.c22.TextAlign = ContentAlignment.MiddleCenter;
			// c21
			this.c21.Dock = DockStyle.Fill;
			this.c21.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c21.Location = new Point(0, 95);
			this.c21.Margin = new Padding(0);
			this.c21.Name = "c21";
			this.c21.Size = new Size(59, 52);
			this.c21.TabIndex = 7;
			this.c21.TextAlign = ContentAlignment.MiddleCenter;
			// c17
			this.c17.Dock = DockStyle.Fill;
			this.c17.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c17.Location = new Point(354, 43);
			this.c17.Margin = new Padding(0);
			this.c17.Name = "c17";
			this.c17.Size = new Size(61, 52);
			this.c17.TabIndex = 6;
			this.c17.TextAlign = ContentAlignment.MiddleCenter;
			// c16
			this.c16.Dock = DockStyle.Fill;
			this.c16.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c16.Location = new Point(295, 43);
			this.c16.Margin = new Padding(0);
			this.c16.Name = "c16";
			this.c16.Size = new Size(59, 52);
			this.c16.TabIndex = 5;
			this.c16.TextAlign = ContentAlignment.MiddleCenter;
			// c15
			this.c15.Dock = DockStyle.Fill;
			this.c15.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c15.Location = new Point(236, 43);
			this.c15.Margin = new Padding(0);
			this.c15.Name = "c15";
			this.c15.Size = new Size(59, 52);
			this.c15.TabIndex = 4;
			this.c15.TextAlign = ContentAlignment.MiddleCenter;
			// c14
			this.c14.Dock = DockStyle.Fill;
			this.c14.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c14.Location = new Point(177, 43);
			this.c14.Margin = new Padding(0);
			this.c14.Name = "c14";
			this.c14.Size = new Size(59, 52);
			this.c14.TabIndex = 3;
			this.c14.TextAlign = ContentAlignment.MiddleCenter;
			// c13
			this.c13.Dock = DockStyle.Fill;
			this.c13.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c13.Location = new Point(118, 43);
			this.c13.Margin = new Padding(0);
			this.c13.Name = "c13";
			this.c13.Size = new Size(59, 52);
			this.c13.TabIndex = 2;
			this.c13.TextAlign = ContentAlignment.MiddleCenter;
			// c12
			this.c12.Dock = DockStyle.Fill;
			this.c12.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c12.Location = new Point(59, 43);
			this.c12.Margin = new Padding(0);
			this.c12.Name = "c12";
			this.c12.Size = new Size(59, 52);
			this.c12.TabIndex = 1;
			this.c12.TextAlign = ContentAlignment.MiddleCenter;
			// c11
			this.c11.Dock = DockStyle.Fill;
			this.c11.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.c11.Location = new Point(0, 43);
			this.c11.Margin = new Padding(0);
			this.c11.Name = "c11";
			this.c11.Size = new Size(59, 52);
			this.c11.TabIndex = 0;
			this.c11.TextAlign = ContentAlignment.MiddleCenter;
			// w7
			this.w7.AutoSize = true;
			this.w7.BackColor = SystemColors.GradientInactiveCaption;
			this.w7.Dock = DockStyle.Fill;
			this.w7.FlatStyle = FlatStyle.Flat;
			this.w7.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.w7.ForeColor = Color.FromArgb(97, 167, 246);
			this.w7.Location = new Point(0, 0);
			this.w7.Margin = new Padding(0);
			this.w7.Name = "w7";
			this.w7.Size = new Size(59, 43);
			this.w7.TabIndex = 42;
			this.w7.Text = "日";
			this.w7.TextAlign = ContentAlignment.MiddleCenter;
			// w1
			this.w1.AutoSize = true;
			this.w1.BackColor = SystemColors.GradientInactiveCaption;
			this.w1.Dock = DockStyle.Fill;
			this.w1.FlatStyle = FlatStyle.Flat;
			this.w1.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.w1.ForeColor = Color.FromArgb(97, 167, 246);
			this.w1.Location = new Point(59, 0);
			this.w1.Margin = new Padding(0);
			this.w1.Name = "w1";
			this.w1.Size = new Size(59, 43);
			this.w1.TabIndex = 43;
			this.w1.Text = "一";
			this.w1.TextAlign = ContentAlignment.MiddleCenter;
			// w2
			this.w2.AutoSize = true;
			this.w2.BackColor = SystemColors.GradientInactiveCaption;
			this.w2.Dock = DockStyle.Fill;
			this.w2.FlatStyle = FlatStyle.Flat;
			this.w2.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.w2.ForeColor = Color.FromArgb(97, 167, 246);
			this.w2.Location = new Point(118, 0);
			this.w2.Margin = new Padding(0);
			this.w2.Name = "w2";
			this.w2.Size = new Size(59, 43);
			this.w2.TabIndex = 44;
			this.w2.Text = "二";
			this.w2.TextAlign = ContentAlignment.MiddleCenter;
			// w3
			this.w3.AutoSize = true;
			this.w3.BackColor = SystemColors.GradientInactiveCaption;
			this.w3.Dock = DockStyle.Fill;
			this.w3.FlatStyle = FlatStyle.Flat;
			this.w3.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.w3.ForeColor = Color.FromArgb(97, 167, 246);
			this.w3.Location = new Point(177, 0);
			this.w3.Margin = new Padding(0);
			this.w3.Name = "w3";
			this.w3.Size = new Size(59, 43);
			this.w3.TabIndex = 45;
			this.w3.Text = "三";
			this.w3.TextAlign = ContentAlignment.MiddleCenter;
			// w4
			this.w4.AutoSize = true;
			this.w4.BackColor = SystemColors.GradientInactiveCaption;
			this.w4.Dock = DockStyle.Fill;
			this.w4.FlatStyle = FlatStyle.Flat;
			this.w4.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.w4.ForeColor = Color.FromArgb(97, 167, 246);
			this.w4.Location = new Point(236, 0);
			this.w4.Margin = new Padding(0);
			this.w4.Name = "w4";
			this.w4.Size = new Size(59, 43);
			this.w4.TabIndex = 46;
			this.w4.Text = "四";
			this.w4.TextAlign = ContentAlignment.MiddleCenter;
			// w5
			this.w5.AutoSize = true;
			this.w5.BackColor = SystemColors.GradientInactiveCaption;
			this.w5.Dock = DockStyle.Fill;
			this.w5.FlatStyle = FlatStyle.Flat;
			this.w5.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.w5.ForeColor = Color.FromArgb(97, 167, 246);
			this.w5.Location = new Point(295, 0);
			this.w5.Margin = new Padding(0);
			this.w5.Name = "w5";
			this.w5.Size = new Size(59, 43);
			this.w5.TabIndex = 47;
			this.w5.Text = "五";
			this.w5.TextAlign = ContentAlignment.MiddleCenter;
			// w6
			this.w6.AutoSize = true;
			this.w6.BackColor = SystemColors.GradientInactiveCaption;
			this.w6.Dock = DockStyle.Fill;
			this.w6.FlatStyle = FlatStyle.Flat;
			this.w6.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
			this.w6.ForeColor = Color.FromArgb(97, 167, 246);
			this.w6.Location = new Point(354, 0);
			this.w6.Margin = new Padding(0);
			this.w6.Name = "w6";
			this.w6.Size = new Size(61, 43);
			this.w6.TabIndex = 48;
			this.w6.Text = "六";
			this.w6.TextAlign = ContentAlignment.MiddleCenter;
			// CalendarEx
			this.AutoScaleDimensions = new SizeF(7F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = ImageLayout.Zoom;
			this.ClientSize = new Size(417, 474);
			this.Controls.Add(this.tblDays);
			this.Controls.Add(this.tblTop);
			this.DoubleBuffered = true;
			this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = FormBorderStyle.None;
			this.Margin = new Padding(3, 4, 3, 4);
			this.Name = "CalendarEx";
			this.Padding = new Padding(1, 0, 1, 0);
			this.StartPosition = FormStartPosition.Manual;
			this.Activated += new System.EventHandler(this.calendarEx_activated);
			this.Deactivate += new System.EventHandler(this.calendarEx_deactivate);
			this.tblTop.ResumeLayout(false);
			this.pnlYear.ResumeLayout(false);
			this.pnlMonths.ResumeLayout(false);
			this.tblMonths.ResumeLayout(false);
			this.tblDays.ResumeLayout(false);
			this.tblDays.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
	}
