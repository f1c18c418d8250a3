/*
 * Pager that fills a caller-supplied ToolStrip with first, previous, next and last buttons, a
 * page-number box and labels for the page and record counts. The owner must call Init before
 * setting RecNum, PageSize or PageIndex, since those setters reach the items Init creates. RecNum
 * and PageSize feed ComputePageCount, which derives m_pageCount and clamps m_pageIndex; SetEnabled
 * then decides which items are enabled, and RefreshFace copies the numbers into the box and
 * labels. The buttons and the box move the page and raise PageChanged so the owner can reload its
 * data, and clicks less than 0.5 s apart are dropped by IsClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    //toolbar翻牌器
    public class ToolbarPageBar : UserControl
    {
        private ToolStrip toolStrip;
        private ToolStripButton btnTop;
        private ToolStripButton btnPre;
        private ToolStripSeparator sp1;
        private ToolStripTextBox txtCurrentIndex;
        private ToolStripSeparator sp2;
        private ToolStripButton btnNext;
        private ToolStripButton btnBottom;
        private ToolStripLabel lblSp;
        private ToolStripLabel lblPrompt1;
        private ToolStripLabel lblPageCount;
        private ToolStripLabel lblPrompt2;
        private ToolStripLabel lblPrompt3;
        private ToolStripLabel lblRecNum;
        private ToolStripLabel lblPrompt4;

        /// <summary>
        /// Measures numbers in the control's Font so the box and labels can be sized to fit them.
        /// </summary>
        private System.Drawing.Graphics graphics;

        private int m_recNum = 0;                           //总记录数
        private int m_pageCount = 0;                        //总分页数
        /// <summary>
        /// Stays 0 while there are no pages; ComputePageCount moves it to 1 once m_pageCount
        /// becomes non-zero and pulls it down when it exceeds m_pageCount.
        /// </summary>
        private int m_pageIndex = 0;                        //目前的页码

        /// <summary>
        /// Set while txtCurrentIndex_ValueChanged is updating, so a call arriving in that window
        /// returns at once.
        /// </summary>
        private bool m_isChanging = false;

        //===================================================================================
        private int m_pageSize = 50;                        //每页多少记录

        //===================================================
        private DateTime m_lastClickTime = System.DateTime.Now;    //最近的点击时间 用于防止用户误连击          

        //===================================================
        public ToolbarPageBar()
        {
            // The Graphics made here is kept for the control's lifetime and used only for
            // MeasureString.
            graphics = this.CreateGraphics();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ToolbarPageBar
            // 
            this.Name = "ToolbarPageBar";
            this.Size = new System.Drawing.Size(170, 37);
            this.ResumeLayout(false);

        }

        //控件初始化
        public void Init(ToolStrip _toolStrip)
        {
            // Must run once before RecNum, PageSize or PageIndex are set, because their setters
            // touch the items created here. The strip passed in keeps these items and has its
            // layout style, location, name, size and text overwritten.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolbarPageBar));
            this.toolStrip = _toolStrip;
            this.btnTop = new System.Windows.Forms.ToolStripButton();
            this.btnPre = new System.Windows.Forms.ToolStripButton();
            this.sp1 = new System.Windows.Forms.ToolStripSeparator();
            this.txtCurrentIndex = new System.Windows.Forms.ToolStripTextBox();
            this.sp2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnBottom = new System.Windows.Forms.ToolStripButton();
            this.lblSp = new System.Windows.Forms.ToolStripLabel();
            this.lblPrompt1 = new System.Windows.Forms.ToolStripLabel();
            this.lblPageCount = new System.Windows.Forms.ToolStripLabel();
            this.lblPrompt2 = new System.Windows.Forms.ToolStripLabel();
            this.lblPrompt3 = new System.Windows.Forms.ToolStripLabel();
            this.lblRecNum = new System.Windows.Forms.ToolStripLabel();
            this.lblPrompt4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip.SuspendLayout();

            // Width for the page box is the text of PageIndex measured in Font, raised to at least
            // 30 pixels below; ResetSize applies the same rule later.
            int width = (int)(graphics.MeasureString((this.PageIndex).ToString(), Font).Width);

            // 
            // toolStrip1 
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.lblPrompt4,
                this.lblRecNum,
                this.lblPrompt3,
                this.lblPrompt2,
                this.lblPageCount,
                this.lblPrompt1,
                this.btnBottom,
                this.btnNext,
                this.sp2,
                this.txtCurrentIndex,
                this.sp1,
                this.btnPre,
                this.btnTop,
                this.lblSp});
            // Every listed item except lblSp is right-aligned, and right-aligned items stack from
            // the right edge in list order. The list therefore runs opposite to what the user
            // sees: btnTop ends up leftmost of the pager and lblPrompt4 rightmost.
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(447, 23);
            this.toolStrip.TabIndex = 12;
            this.toolStrip.Text = "toolStrip1";
            // 
            // btnTop
            // 
            this.btnTop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTop.Image = ((System.Drawing.Image)(resources.GetObject("btnTop.Image")));
            this.btnTop.Name = "btnTop";
            this.btnTop.RightToLeftAutoMirrorImage = true;
            this.btnTop.Size = new System.Drawing.Size(23, 20);
            this.btnTop.Text = "移到最前面";
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnPre
            // 
            this.btnPre.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPre.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPre.Image = ((System.Drawing.Image)(resources.GetObject("btnPre.Image")));
            this.btnPre.Name = "btnPre";
            this.btnPre.RightToLeftAutoMirrorImage = true;
            this.btnPre.Size = new System.Drawing.Size(23, 20);
            this.btnPre.Text = "移到上一個";
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // sp1
            // 
            this.sp1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sp1.Name = "sp1";
            this.sp1.Size = new System.Drawing.Size(6, 23);
            // 
            // txtCurrentIndex
            // 
            this.txtCurrentIndex.AccessibleName = "位置";
            this.txtCurrentIndex.Alignment = ToolStripItemAlignment.Right;
            this.txtCurrentIndex.AutoSize = false;
            this.txtCurrentIndex.Margin = new Padding(1, 3, 1, 3);
            this.txtCurrentIndex.MaxLength = 300000;
            this.txtCurrentIndex.Name = "txtCurrentIndex";
            this.txtCurrentIndex.Padding = new Padding(0, 2, 0, 0);
            // A measured width below 30 gives 30; otherwise 5 pixels of room are added, so a
            // measured 12 gives 30 and a measured 40 gives 45.
            this.txtCurrentIndex.Size = new System.Drawing.Size(width < 30 ? 30 : width + 5, 22);
            this.txtCurrentIndex.Text = "0";
            this.txtCurrentIndex.ToolTipText = "目前的位置";
            this.txtCurrentIndex.BorderStyle = BorderStyle.None;
            // Leave and Click both commit the typed page through PageIndex, which raises
            // PageChanged only when the page changes.
            this.txtCurrentIndex.Leave += new System.EventHandler(this.txtCurrentIndex_Leave);
            this.txtCurrentIndex.Click += new System.EventHandler(this.txtCurrentIndex_ValueChanged);
            this.txtCurrentIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCurrentIndex_KeyDown);
            // 
            // sp2
            // 
            this.sp2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sp2.Name = "sp2";
            this.sp2.Size = new System.Drawing.Size(6, 23);
            // 
            // btnNext
            // 
            this.btnNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.Name = "btnNext";
            this.btnNext.RightToLeftAutoMirrorImage = true;
            this.btnNext.Size = new System.Drawing.Size(23, 20);
            this.btnNext.Text = "移到下一個";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBottom
            // 
            this.btnBottom.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBottom.Image = ((System.Drawing.Image)(resources.GetObject("btnBottom.Image")));
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.RightToLeftAutoMirrorImage = true;
            this.btnBottom.Size = new System.Drawing.Size(23, 20);
            this.btnBottom.Text = "移到最後面";
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // lblSp
            // 
            this.lblSp.AutoSize = false;
            this.lblSp.Name = "lblSp";
            // lblSp is the one item left at default alignment, a fixed 2-pixel label.
            this.lblSp.Size = new System.Drawing.Size(2, 22);
            // 
            // lblPrompt1
            // 
            this.lblPrompt1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPrompt1.Name = "lblPrompt1";
            this.lblPrompt1.Size = new System.Drawing.Size(23, 20);
            this.lblPrompt1.Margin = new Padding(0, 0, 0, 0);
            this.lblPrompt1.Padding = new Padding(0, 0, 0, 0);
            this.lblPrompt1.Text = " 共";
            //
            //lblPageCount
            //
            this.lblPageCount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPageCount.AutoSize = false;
            this.lblPageCount.ForeColor = System.Drawing.Color.Silver;
            this.lblPageCount.Name = "lblPageCount";
            // Fixed to the measured width of PageCount; ComputePageCount calls ResetSize, which
            // measures it again whenever the count is recomputed.
            this.lblPageCount.Size = new System.Drawing.Size((int)graphics.MeasureString(this.PageCount.ToString(), Font).Width, 20);
            this.lblPageCount.Margin = new Padding(0, 0, 0, 0);
            this.lblPageCount.Padding = new Padding(0, 0, 0, 0);
            this.lblPageCount.TextAlign = ContentAlignment.MiddleCenter;

            // 
            // toolStripLabel2
            // 
            this.lblPrompt2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPrompt2.Name = "lblPrompt2";
            this.lblPrompt2.Size = new System.Drawing.Size(23, 20);
            this.lblPrompt2.Margin = new Padding(0, 0, 0, 0);
            this.lblPrompt2.Padding = new Padding(0, 0, 0, 0);
            this.lblPrompt2.Text = "页";
            // 
            // toolStripLabel3
            // 
            this.lblPrompt3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPrompt3.Name = "lblPrompt3";
            this.lblPrompt3.Size = new System.Drawing.Size(23, 20);
            this.lblPrompt3.Margin = new Padding(0, 0, 0, 0);
            this.lblPrompt3.Padding = new Padding(0, 0, 0, 0);
            this.lblPrompt3.Text = "";
            //
            //lblRecNum
            //
            this.lblRecNum.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblRecNum.AutoSize = false;
            this.lblRecNum.ForeColor = System.Drawing.Color.Silver;
            this.lblRecNum.Name = "lblRecNum";
            this.lblRecNum.Margin = new Padding(0, 0, 0, 0);
            this.lblRecNum.Padding = new Padding(0, 0, 0, 0);
            // Sized like lblPageCount, from the text of RecNum; the RecNum setter measures it
            // again through ResetSize.
            this.lblRecNum.Size = new System.Drawing.Size((int)graphics.MeasureString(this.RecNum.ToString(), Font).Width, 20);
            this.lblRecNum.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // toolStripLabel4
            // 
            this.lblPrompt4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPrompt4.Name = "lblPrompt4";
            this.lblPrompt4.Margin = new Padding(0, 0, 0, 0);
            this.lblPrompt4.Padding = new Padding(0, 0, 0, 0);
            this.lblPrompt4.Size = new System.Drawing.Size(67, 20);
            this.lblPrompt4.Text = "条记录 ";
            toolStrip.ResumeLayout();
            // RefreshFace writes the current numbers, then SetEnabled sets the enabled states for
            // the current page and count.
            RefreshFace();
            SetEnabled();
        }
        //=====================================================================================================
        //外部属性 相应功能模块

        //总记录数
        public int RecNum
        {
            set
            {
                // Setting RecNum recomputes the page count and may move m_pageIndex, but it never
                // raises PageChanged, because ComputePageCount writes the field directly.
                m_recNum = value;
                ComputePageCount();             //计算页数                              
                SetEnabled();                   //设置状态
                ResetSize();
            }
            get
            {
                return m_recNum;
            }
        }

        //每页记录数
        public int PageSize
        {
            set
            {
                // Same path as RecNum without its own ResetSize call, which ComputePageCount makes
                // anyway. A value of 0 makes the integer division in ComputePageCount throw
                // DivideByZeroException.
                m_pageSize = value;
                ComputePageCount();             //计算页数                              
                SetEnabled();                   //设置状态
            }
            get
            {
                return m_pageSize;
            }
        }

        //返回总页数
        public int PageCount
        {
            get
            {
                // Read-only; it changes only through ComputePageCount.
                return m_pageCount;
            }
        }
        //当前所在页码
        public int PageIndex
        {
            set
            {
                // The value is stored without a range check; the callers in this class pass only
                // numbers already checked against 1..m_pageCount.
                int oldIndex = m_pageIndex;
                m_pageIndex = value;
                SetEnabled();
                if (this.PageChanged != null)
                {
                    // PageChanged is raised with null EventArgs when the page differs from the old
                    // one, except for the step from 0 to 1. For example, 0 → 1 raises nothing, 2 →
                    // 2 raises nothing, and 3 → 5 raises it.
                    if (oldIndex != 0 || m_pageIndex != 1)
                    {
                        if (oldIndex != value)
                            this.PageChanged(this, null);
                    }
                }
            }
            get
            {
                return m_pageIndex;
            }
        }

        public event EventHandler PageChanged;


        /// <summary>
        /// 跳转至第一页
        /// </summary>
        private void btnTop_Click(object sender, System.EventArgs e)
        {
            if (!IsClick()) return;
            // Writes the field directly instead of using PageIndex, so PageChanged fires on every
            // accepted click that finds a handler. It is sent with the button as sender and the
            // click's EventArgs, not the null args that PageIndex sends.
            m_pageIndex = 1;
            RefreshFace();
            SetEnabled();
            if (PageChanged != null)
            {
                SetEnabled();
                PageChanged(sender, e);
            }
        }
        /// <summary>
        /// 上一页
        /// </summary>
        private void btnPre_Click(object sender, System.EventArgs e)
        {
            if (!IsClick()) return;
            // The decrement stays in range because SetEnabled disables btnPre whenever m_pageIndex
            // is 1 or less.
            m_pageIndex--;
            RefreshFace();
            SetEnabled();
            if (PageChanged != null)
            {
                SetEnabled();
                PageChanged(sender, e);
            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            if (!IsClick()) return;
            // Likewise, SetEnabled disables btnNext once m_pageIndex reaches m_pageCount, which
            // keeps the increment within the last page.
            m_pageIndex++;
            RefreshFace();
            SetEnabled();
            if (PageChanged != null)
            {
                SetEnabled();
                PageChanged(sender, e);
            }
        }

        /// <summary>
        /// 跳转到最后一页
        /// </summary>
        private void btnBottom_Click(object sender, System.EventArgs e)
        {
            if (!IsClick()) return;
            // With zero pages m_pageCount is 0, and SetEnabled has disabled btnBottom in that
            // case.
            m_pageIndex = m_pageCount;
            RefreshFace();
            SetEnabled();
            if (PageChanged != null)
            {
                SetEnabled();
                PageChanged(sender, e);
            }
        }

        private void txtCurrentIndex_ValueChanged(object sender, EventArgs e)
        {
            // m_isChanging is cleared on both exit paths below. Text that
            // Microsoft.Common.Tool.IsNumeric rejects leaves the box and the page as they are.
            if (this.m_isChanging) return;
            if (!Microsoft.Common.Tool.IsNumeric(this.txtCurrentIndex.Text, false)) return;
            this.m_isChanging = true;
            // A number outside 1..m_pageCount puts the current page back into the box. An in-range
            // number becomes the page.
            if (Convert.ToInt32(this.txtCurrentIndex.Text) > this.m_pageCount || Convert.ToInt32(this.txtCurrentIndex.Text) < 1)
            {
                this.txtCurrentIndex.Text = this.m_pageIndex.ToString();
                this.m_isChanging = false;
                return;
            }
            // Example with 4 pages: typing 3 and clicking the box sets PageIndex to 3, which
            // raises PageChanged if the page was not already 3.
            this.PageIndex = Convert.ToInt32(Convert.ToInt32(this.txtCurrentIndex.Text));
            SetEnabled();
            this.m_isChanging = false;
        }

        private void txtCurrentIndex_Leave(object sender, EventArgs e)
        {
            // The text is trimmed here, unlike on the Click path. Example with m_pageCount 4: "7"
            // or "0" puts m_pageIndex back into the box, and " 2 " becomes page 2 through
            // PageIndex.
            string temp = txtCurrentIndex.Text.Trim();
            bool isSuccess = false;
            if (Microsoft.Common.Tool.IsNumeric(temp, false))
            {
                int index = Convert.ToInt32(temp);
                if (index > 0 && index <= m_pageCount)
                {
                    this.PageIndex = index;
                    SetEnabled();
                    isSuccess = true;
                }
            }
            if (!isSuccess)
            {
                this.txtCurrentIndex.Text = m_pageIndex.ToString();
                return;
            }
        }
        private void txtCurrentIndex_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only main-row digit keys (key values 48–57), Backspace and Delete pass. Arrows and
            // numeric-keypad digits are suppressed.
            if (e.KeyValue >= 48 && e.KeyValue <= 57 || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                e.SuppressKeyPress = false;
                return;
            }
            e.SuppressKeyPress = true;
        }
        private void RefreshFace()
        {
            // Writes all three numbers. SetEnabled calls this at its end, so every path through
            // SetEnabled also refreshes the display.
            this.txtCurrentIndex.Text = m_pageIndex.ToString();
            this.lblRecNum.Text = m_recNum.ToString();
            this.lblPageCount.Text = m_pageCount.ToString();
        }

        //计算页数
        private void ComputePageCount()
        {
            //计算页数
            if ((m_recNum / (double)m_pageSize) == (Convert.ToInt32(m_recNum / m_pageSize)))
            {
                // Ceiling division. 100 records at 50 per page give 2.0, equal to the integer
                // quotient 2, so 2 pages. 101 records give 2.02 against 2, so 3 pages, and 0
                // records give 0 pages.
                m_pageCount = Convert.ToInt32(m_recNum / m_pageSize);
            }
            else
            {
                m_pageCount = Convert.ToInt32(m_recNum / m_pageSize) + 1;
            }

            // Clamps the page without going through PageIndex, so no PageChanged is raised. For
            // example, 120 records at 50 with m_pageIndex 5 leave 3 pages and page 3. An
            // m_pageIndex of 0 becomes 1 once there is a page and stays 0 when there are none.
            if (m_pageIndex > m_pageCount)
            {
                m_pageIndex = m_pageCount;
            }
            else if ((m_pageIndex == 0) && (m_pageCount != 0))
            {
                m_pageIndex = 1;
            }

            // The page count's width may have changed, so the labels and the box are measured
            // again.
            this.ResetSize();
        }

        //设置按钮状态
        private void SetEnabled()
        {
            // The first block disables everything for one page or fewer; the blocks below then set
            // each pair again from m_pageIndex, so the later checks decide the result. With 3
            // pages on page 1, Top and Pre are off and Next, Bottom and the box are on. With 0
            // pages and page 0, everything is off.
            if (m_pageCount <= 1)
            {
                this.btnTop.Enabled = false;
                this.btnPre.Enabled = false;
                this.btnNext.Enabled = false;
                this.btnBottom.Enabled = false;
                this.txtCurrentIndex.Enabled = false;
            }
            if (m_pageIndex > 1)
            {
                this.btnTop.Enabled = true;
                this.btnPre.Enabled = true;
            }
            else
            {
                this.btnTop.Enabled = false;
                this.btnPre.Enabled = false;
            }
            if (m_pageIndex < m_pageCount)
            {
                this.btnNext.Enabled = true;
                this.btnBottom.Enabled = true;
            }
            else
            {
                this.btnNext.Enabled = false;
                this.btnBottom.Enabled = false;
            }
            if (m_pageCount <= 1)
            {
                this.txtCurrentIndex.Enabled = false;
            }
            else
            {
                this.txtCurrentIndex.Enabled = true;
            }
            RefreshFace();
        }

        //计算点击时间
        private bool IsClick()
        {
            // A click counts when the previous click, accepted or not, was at least 0.5 s earlier.
            // The time is stored on every call, so clicks at 0, 0.3 and 0.6 s pass, fail and fail.
            // The first click is compared with the construction time.
            bool isClick = true;
            if (m_lastClickTime.AddSeconds(0.5) > System.DateTime.Now) isClick = false;       //0.5秒
            m_lastClickTime = System.DateTime.Now;
            return isClick;
        }
        //重置大小
        private void ResetSize()
        {
            // Reads PageIndex, PageCount and RecNum through their properties and gives the box the
            // same 30-pixel minimum as Init; the labels take exactly the measured width.
            int width = (int)(graphics.MeasureString(this.PageIndex.ToString(), Font).Width);
            this.txtCurrentIndex.Width = width < 30 ? 30 : width + 5;
            this.lblPageCount.Width = (int)(graphics.MeasureString(this.PageCount.ToString(), Font).Width);
            this.lblRecNum.Width = (int)(graphics.MeasureString(this.RecNum.ToString(), Font).Width);
        }
    }
}
