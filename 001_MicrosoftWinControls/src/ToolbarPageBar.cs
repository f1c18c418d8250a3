/*
 * A paging strip for record lists. The host sets RecNum and PageSize; these produce PageCount and
 * clamp PageIndex. The strip then shows first, previous, next and last buttons, an editable page
 * number, and the page and record totals. Init must run first, because it creates these items
 * inside a ToolStrip that the caller supplies, and each property setter and handler afterwards
 * writes to those items. Button clicks and leaving the page box move m_pageIndex, call SetEnabled,
 * which sets the buttons' Enabled state and then lets RefreshFace write the numbers, and raise
 * PageChanged so the host can load that page. A Graphics created in the constructor measures
 * number widths so the box and labels fit their digits.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.Win32;
using Microsoft.Common;

namespace Microsoft.WinControls
{
    public partial class ToolbarPageBar : UserControl
    {
        #region 变量

        /// <summary>
        /// 记录数
        /// </summary>
        private int m_recNum = 0;

        /// <summary>
        /// 每页记录数
        /// </summary>
        private int m_pageSize = 50;

        /// <summary>
        /// 页数
        /// </summary>
        private int m_pageCount = 0;

        /// <summary>
        /// 当前页索引
        /// </summary>
        private int m_pageIndex = 0;

        /// <summary>
        /// 是否正变化
        /// </summary>
        private bool m_isChanging = false;

        /// <summary>
        /// 绘图类
        /// </summary>
        private Graphics graphics;

        /// <summary>
        /// 最后点击时间
        /// </summary>
        private DateTime m_lastClickTime = DateTime.Now;

        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        public ToolbarPageBar()
        {
            // This Graphics is kept for the life of the control. Init and ResetSize use it only to
            // measure text widths.
            graphics = this.CreateGraphics();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 记录数
        /// </summary>
        public int RecNum
        {
            // Setting the count recomputes PageCount and clamps PageIndex, then updates the
            // buttons, labels and widths. For example, 120 records with PageSize 50 gives 3 pages.
            // No PageChanged is raised here, even when the clamp moves the index.
            set
            {
                m_recNum = value;

                ComputePageCount();

                // 刷新面孔
                SetEnabled();

                ResetSize();
            }

            get
            {
                return m_recNum;
            }
        }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize
        {
            // Recomputes the page count in the same way. A PageSize of 0 makes the integer
            // division in ComputePageCount throw DivideByZeroException.
            set
            {
                m_pageSize = value;

                ComputePageCount();

                // 刷新面孔
                SetEnabled();
            }

            get
            {
                return m_pageSize;
            }
        }

        /// <summary>
        /// 页数量
        /// </summary>
        public int PageCount
        {
            // Read-only. Only ComputePageCount writes m_pageCount.
            get
            {
                return m_pageCount;
            }
        }

        /// <summary>
        /// 页索引
        /// </summary>
        public int PageIndex
        {
            // The value is stored as given, so callers keep it within 1..PageCount. PageChanged
            // fires with this control as sender and null args, except when the value is unchanged
            // or is the first step from 0 to 1. For example, 0 to 1 is silent, 2 to 2 is silent
            // and 1 to 3 fires.
            set
            {
                int oldIndex = m_pageIndex;

                m_pageIndex = value;

                // 刷新面孔
                SetEnabled();

                // 事件
                if (PageChanged != null
                    && !(oldIndex == 0 && m_pageIndex == 1)
                    && oldIndex != value
                    )
                {
                    PageChanged(this, null);
                }
            }

            get
            {
                return m_pageIndex;
            }
        }

        #endregion

        #region 方法

        #region 事件

        /// <summary>
        /// 索引
        /// </summary>
        public event EventHandler PageChanged;

        /// <summary>
        /// 最前端
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTop_Click(object sender, EventArgs e)
        {
            // Clicks that come within half a second of the previous click are dropped.
            if (!IsClick())
            {
                return;
            }

            // No range check is done here. SetEnabled disables this button whenever the current
            // page is 1 or less.
            m_pageIndex = 1;

            // 刷新面孔
            RefreshFace();
            SetEnabled();

            // 事件
            if (PageChanged != null)
            {
                SetEnabled();

                // Handlers get the button as sender with the click args, unlike the PageIndex
                // setter, which passes the control and null.
                PageChanged(sender, e);
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPre_Click(object sender, EventArgs e)
        {
            if (!IsClick())
            {
                return;
            }

            // btnPre is enabled only while m_pageIndex > 1, so this cannot go below 1 from a
            // click.
            m_pageIndex--;
 
            // 刷新面孔
            RefreshFace();
            SetEnabled();

            // 事件
            if (PageChanged != null)
            {
                SetEnabled();

                PageChanged(sender, e);
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!IsClick())
            {
                return;
            }

            // btnNext is disabled once m_pageIndex reaches m_pageCount, which keeps the index in
            // range.
            m_pageIndex++;

            // 刷新面孔
            RefreshFace();
            SetEnabled();

            // 事件
            if (PageChanged != null)
            {
                SetEnabled();

                PageChanged(sender, e);
            }
        }

        /// <summary>
        /// 最后一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBottom_Click(object sender, EventArgs e)
        {
            if (!IsClick())
            {
                return;
            }

            // With 0 records this would be page 0, but SetEnabled has already disabled the button
            // in that case.
            m_pageIndex = m_pageCount;

            // 刷新面孔
            RefreshFace();
            SetEnabled();

            // 事件
            if (PageChanged != null)
            {
                SetEnabled();

                PageChanged(sender, e);
            }
        }

        /// <summary>
        /// 跳页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCurrentIndex_ValueChanged(object sender, EventArgs e)
        {
            // This handler is wired to the box's Click, not to text changes. It returns at once
            // while m_isChanging is set or when Tool.IsNumeric rejects the text.
            if (m_isChanging || !Tool.IsNumeric(txtCurrentIndex.Text, false))
            {
                return;
            }

            m_isChanging = true;

            // For example, with 3 pages, typing 5 or 0 puts the current page number back, while 2
            // is accepted.
            if (Convert.ToInt32(txtCurrentIndex.Text) > m_pageCount || Convert.ToInt32(txtCurrentIndex.Text) < 1)
            {
                txtCurrentIndex.Text = m_pageIndex.ToString();
            }
            else
            {
                // An accepted number updates the index and the display but raises no PageChanged.
                // Leaving the box later raises the event.
                m_pageIndex = Convert.ToInt32(Convert.ToInt32(txtCurrentIndex.Text));

                SetEnabled();

                m_isChanging = false;
            }
        }

        /// <summary>
        /// 失去焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCurrentIndex_Leave(object sender, EventArgs e)
        {
            // For example, " 2 " with 3 pages sets page 2 and raises PageChanged with the text box
            // as sender, even when 2 was already the current page.
            string txt = txtCurrentIndex.Text.Trim();

            bool txtError = false;

            if (Tool.IsNumeric(txt, false))
            {
                int newIndex = Convert.ToInt32(txt);

                if (newIndex > 0 && newIndex <= m_pageCount)
                {
                    m_pageIndex = newIndex;

                    SetEnabled();

                    // txtError becomes true only when the entry was accepted. It then selects the
                    // event branch below.
                    txtError = true;
                }
            }

            if (!txtError)
            {
                // Rejected or non-numeric text is replaced with the current page number.
                txtCurrentIndex.Text = m_pageIndex.ToString();
            }
            else
            {
                // 事件
                if (PageChanged != null)
                {
                    SetEnabled();

                    PageChanged(sender, e);
                }
            }

        }

        /// <summary>
        /// 按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCurrentIndex_KeyDown(object sender, KeyEventArgs e)
        {
            // 只能输入数字
            if (e.KeyValue >= 48 && e.KeyValue <= 57 || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                // Key codes 48 to 57 are the top-row digit keys (Keys.D0 to Keys.D9); Backspace and
                // Delete correct the number. Every other key is suppressed, keypad digits and the
                // arrows included.
                e.SuppressKeyPress = false; 
            }
            else
            {
                e.SuppressKeyPress = true; 
            }
        }

        #endregion

        #region 外围操作方法

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_toolStrip"></param>
        public void Init(ToolStrip _toolStrip)
        {
            // The button images are read from this type's resource file under keys such as
            // "btnTop.Image".
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolbarPageBar));
            // The caller's ToolStrip is adopted. The items are added to it, not to this control's
            // Controls.
            this.toolStrip = _toolStrip;

            // Fourteen items are created, and every one except lblSp is right-aligned below.
            // ToolStrip lays right-aligned items out from the right edge in collection order, so
            // the AddRange list runs right to left. On screen the strip reads: the top and
            // previous buttons, the page box, the next and bottom buttons, then the page-total and
            // record-total labels.
            this.btnTop         = new System.Windows.Forms.ToolStripButton();
            this.btnPre         = new System.Windows.Forms.ToolStripButton();
            this.sp1            = new System.Windows.Forms.ToolStripSeparator();
            this.txtCurrentIndex= new System.Windows.Forms.ToolStripTextBox();
            this.sp2            = new System.Windows.Forms.ToolStripSeparator();
            this.btnNext        = new System.Windows.Forms.ToolStripButton();
            this.btnBottom      = new System.Windows.Forms.ToolStripButton();
            this.lblSp          = new System.Windows.Forms.ToolStripLabel();
            this.lblPrompt1     = new System.Windows.Forms.ToolStripLabel();
            this.lblPageCount   = new System.Windows.Forms.ToolStripLabel();
            this.lblPrompt2     = new System.Windows.Forms.ToolStripLabel();
            this.lblPrompt3     = new System.Windows.Forms.ToolStripLabel();
            this.lblRecNum      = new System.Windows.Forms.ToolStripLabel();
            this.lblPrompt4     = new System.Windows.Forms.ToolStripLabel();

            // toolStrip
            this.toolStrip.SuspendLayout();

            // 2008-05-03 解决文本框来回移动BUG
            int txtLen = (int)graphics.MeasureString(PageIndex.ToString(), this.Font).Width;

            // 
            // toolStrip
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
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(447, 23);
            this.toolStrip.TabIndex = 12;
            this.toolStrip.Text = "toolStrip1";

            // 
            // btnTop
            // 
            this.btnTop.Alignment       = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnTop.DisplayStyle    = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTop.Image           = ((System.Drawing.Image)(resources.GetObject("btnTop.Image")));
            this.btnTop.Name            = "btnTop";
            this.btnTop.RightToLeftAutoMirrorImage = true;
            this.btnTop.Size            = new System.Drawing.Size(23, 20);
            this.btnTop.Text            = "移到最前面";
            // All four navigation buttons are wired the same way, and each handler passes first
            // through IsClick.
            this.btnTop.Click           += new EventHandler(btnTop_Click);
            // 
            // btnPre
            // 
            this.btnPre.Alignment       = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPre.DisplayStyle    = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPre.Image           = ((System.Drawing.Image)(resources.GetObject("btnPre.Image")));
            this.btnPre.Name            = "btnPre";
            this.btnPre.RightToLeftAutoMirrorImage = true;
            this.btnPre.Size            = new System.Drawing.Size(23, 20);
            this.btnPre.Text            = "移到上一個";
            this.btnPre.Click           += new EventHandler(btnPre_Click);
            // 
            // sp1
            // 
            this.sp1.Alignment          = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sp1.Name               = "sp1";
            this.sp1.Size               = new System.Drawing.Size(6, 23);
            // 
            // txtCurrentIndex
            // 
            this.txtCurrentIndex.AccessibleName = "位置";
            this.txtCurrentIndex.Alignment      = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.txtCurrentIndex.AutoSize       = false;
            this.txtCurrentIndex.Margin         = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.txtCurrentIndex.MaxLength      = 300000;
            this.txtCurrentIndex.Name           = "txtCurrentIndex";
            this.txtCurrentIndex.Padding        = new System.Windows.Forms.Padding(0, 2, 0, 0);
            // The box is at least 30 pixels wide. For example, a measured width of 12 gives 30,
            // and a measured width of 40 gives 45.
            this.txtCurrentIndex.Size           = new System.Drawing.Size(txtLen < 30 ? 30 : txtLen + 5, 22 );
            // The box shows 0 until SetEnabled at the end of Init writes the real index.
            this.txtCurrentIndex.Text           = "0";
            this.txtCurrentIndex.ToolTipText    = "目前的位置";
            this.txtCurrentIndex.BorderStyle    = BorderStyle.None;
            this.txtCurrentIndex.Leave          += new EventHandler(txtCurrentIndex_Leave);
            // Because Click is used here, assigning Text from code never runs this handler.
            this.txtCurrentIndex.Click          += new EventHandler(txtCurrentIndex_ValueChanged);
            // KeyDown limits typing to top-row digits, Backspace and Delete.
            this.txtCurrentIndex.KeyDown        += new KeyEventHandler(txtCurrentIndex_KeyDown); ;

            // 
            // sp2
            // 
            this.sp2.Alignment          = System.Windows.Forms.ToolStripItemAlignment.Right; ;
            this.sp2.Name               = "sp2";
            this.sp2.Size               = new System.Drawing.Size(6, 23);
            // 
            // btnNext
            // 
            this.btnNext.Alignment      = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnNext.DisplayStyle   = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image          = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.Name           = "btnNext";
            this.btnNext.RightToLeftAutoMirrorImage = true;
            this.btnNext.Size           = new System.Drawing.Size(23, 20);
            this.btnNext.Text           = "移到下一個";
            this.btnNext.Click          += new EventHandler(btnNext_Click);
            // 
            // btnBottom
            // 
            this.btnBottom.Alignment    = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBottom.Image        = ((System.Drawing.Image)(resources.GetObject("btnBottom.Image")));
            this.btnBottom.Name         = "btnBottom";
            this.btnBottom.RightToLeftAutoMirrorImage = true;
            this.btnBottom.Size         = new System.Drawing.Size(23, 20);
            this.btnBottom.Text         = "移到最後面";
            this.btnBottom.Click        += new EventHandler(btnBottom_Click);
            // 
            // lblSp
            // 
            this.lblSp.AutoSize         = false;
            this.lblSp.Name             = "lblSp";
            // lblSp has no Right alignment, so it stays at the left edge as a 2-pixel gap.
            this.lblSp.Size             = new System.Drawing.Size(2, 22);
            // 
            // lblPrompt1
            // 
            this.lblPrompt1.Alignment   = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPrompt1.Name        = "lblPrompt1";
            this.lblPrompt1.Size        = new System.Drawing.Size(23, 20);
            this.lblPrompt1.Margin      = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblPrompt1.Padding     = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblPrompt1.Text        = " 共";
            // 
            // lblPageCount
            // 
            this.lblPageCount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPageCount.AutoSize  = false;
            this.lblPageCount.ForeColor = Color.Silver;
            this.lblPageCount.Name      = "lblPageCount";
            // AutoSize is off, so the width comes from the measured digits of PageCount and is
            // updated in ResetSize.
            this.lblPageCount.Size      = new System.Drawing.Size((int)graphics.MeasureString(PageCount.ToString(), this.Font).Width, 20);
            this.lblPageCount.Margin    = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblPageCount.Padding   = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrompt2
            // 
            this.lblPrompt2.Alignment   = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPrompt2.Name        = "lblPrompt2";
            this.lblPrompt2.Size        = new System.Drawing.Size(23, 20);
            this.lblPrompt2.Margin      = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblPrompt2.Padding     = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblPrompt2.Text        = "页";
            // 
            // lblPrompt3
            // 
            this.lblPrompt3.Alignment   = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPrompt3.Name        = "lblPrompt3";
            this.lblPrompt3.Size        = new System.Drawing.Size(23, 20);
            this.lblPrompt3.Margin      = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblPrompt3.Padding     = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // The label has empty text but a fixed 23x20 size, which keeps a gap between the two
            // totals.
            this.lblPrompt3.Text        = "";
            // 
            // lblRecNum
            // 
            this.lblRecNum.Alignment    = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblRecNum.AutoSize     = false;
            this.lblRecNum.ForeColor    = Color.Silver;
            this.lblRecNum.Name         = "lblRecNum";
            this.lblRecNum.Margin       = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblRecNum.Padding      = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblRecNum.Size = new System.Drawing.Size((int)graphics.MeasureString(RecNum.ToString(), this.Font).Width, 20);
            this.lblRecNum.TextAlign    = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrompt4
            // 
            this.lblPrompt4.Alignment   = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPrompt4.Name        = "lblPrompt4";
            this.lblPrompt4.Margin      = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblPrompt4.Padding     = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblPrompt4.Size        = new System.Drawing.Size(67, 20);
            this.lblPrompt4.Text        = "条记录 ";

            this.toolStrip.ResumeLayout();

            // These calls write the current numbers and button states into the new items. Until
            // Init has run, the item fields are null.
            RefreshFace();
            SetEnabled();
        }

        #endregion

        #region 私有操作方法

        /// <summary>
        /// 刷新面孔
        /// </summary>
        private void RefreshFace()
        {
            // This only copies the three numbers into the items and changes no state.
            txtCurrentIndex.Text    = m_pageIndex.ToString();
            lblRecNum.Text          = m_recNum.ToString();
            lblPageCount.Text       = m_pageCount.ToString();
        }

        /// <summary>
        /// 计算页面数
        /// </summary>
        private void ComputePageCount()
        {
            // The left side divides as double and the right side as int, so they are equal only
            // for an exact multiple. For example, 100/50 gives 2.0 = 2, which is 2 pages, while
            // 120/50 gives 2.4 ≠ 2, which is 3 pages. 0 records gives 0 pages.
            if (m_recNum / (m_pageSize + 0.0) == Convert.ToInt32(m_recNum / m_pageSize))
            {
                m_pageCount = Convert.ToInt32(m_recNum / m_pageSize);
            }
            else
            {
                m_pageCount = Convert.ToInt32(m_recNum / m_pageSize) + 1;
            }

            // For example, page 5 of a list that shrinks to 3 pages becomes page 3. A fresh index
            // of 0 becomes 1 once there is at least one page. With 0 pages the index stays 0.
            if (m_pageIndex > m_pageCount)
            {
                m_pageIndex = m_pageCount;
            }
            else if (m_pageIndex == 0 && m_pageCount != 0)
            {
                m_pageIndex = 1;
            }
            // The widths are recalculated because the digit counts may have changed.
            ResetSize();
        }

        /// <summary>
        /// 设置可用性
        /// </summary>
        private void SetEnabled()
        {
            // 设置页面索引状态
            if (m_pageCount <= 1)
            {
                // 页面数量<=1
                btnTop.Enabled = false;
                btnPre.Enabled = false;
                btnNext.Enabled = false;
                btnBottom.Enabled = false;
                txtCurrentIndex.Enabled = false;
            }

            // 设置存页按钮状态
            if (m_pageIndex > 1)
            {
                // Worked example: on page 2 of 3, all four buttons and the box are enabled. On
                // page 3 of 3, top and previous stay enabled and next and last are disabled. On
                // page 1 of 1, everything is disabled.
                btnTop.Enabled = true;
                btnPre.Enabled = true;
            }
            else
            {
                btnTop.Enabled = false;
                btnPre.Enabled = false;
            }

            // 设置下页按钮状态
            if (m_pageIndex < m_pageCount)
            {
                btnNext.Enabled = true;
                btnBottom.Enabled = true;
            }
            else
            {
                btnNext.Enabled = false;
                btnBottom.Enabled = false;
            }
            
            // 设置跳页，文本状态
            if (m_pageCount <= 1)
            {
                txtCurrentIndex.Enabled = false;
            }
            else
            {
                txtCurrentIndex.Enabled = true;
            }

            // Every state change ends by rewriting the displayed numbers.
            RefreshFace();
        }

        /// <summary>
        /// 是否点击过快
        /// </summary>
        /// <returns></returns>
        private bool IsClick()
        {
            // m_lastClickTime starts at construction time, so a click within half a second of
            // creation is dropped.
            bool isClick = true;

            // The timestamp moves even on a rejected click. For example, with clicks at 0.0 s, 0.3
            // s and 0.6 s, the second is dropped (0.5 > 0.3) and so is the third (0.8 > 0.6). A
            // click at 1.2 s passes.
            if (m_lastClickTime.AddSeconds(0.5) > DateTime.Now)
            {
                isClick = false;
            }

            // 重算最后点击时间
            m_lastClickTime = DateTime.Now;

            return isClick;
        }

        /// <summary>
        /// 重新设置大小BAr
        /// </summary>
        private void ResetSize()
        {
            // 2008-05-03 解决文本框来回移动BUG
            int txtLen = (int)graphics.MeasureString(PageIndex.ToString(), this.Font).Width;
            // Same width rule as in Init: at least 30 pixels, otherwise the measured width plus 5.
            txtCurrentIndex.Width = txtLen < 30 ? 30 : txtLen + 5;

            // Both total labels have AutoSize off, so these widths must grow with the digit count
            // or the numbers would be clipped.
            lblPageCount.Width = (int)graphics.MeasureString(PageCount.ToString(), this.Font).Width;
            lblRecNum.Width =  (int)graphics.MeasureString(RecNum.ToString(), this.Font).Width;
        }

        #endregion

        #region 自动生成代码

        /// <summary>
        /// 初始化
        /// </summary>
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

        #region 其他

        /// <summary>
        /// Init assigns these fields. Before Init they are null.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip;
	    private System.Windows.Forms.ToolStripButton btnTop;
        private System.Windows.Forms.ToolStripButton btnPre;
	    private System.Windows.Forms.ToolStripSeparator sp1;
    	private System.Windows.Forms.ToolStripTextBox txtCurrentIndex;
	    private System.Windows.Forms.ToolStripSeparator sp2;
        private System.Windows.Forms.ToolStripButton btnNext;
    	private System.Windows.Forms.ToolStripButton btnBottom;
        private System.Windows.Forms.ToolStripLabel lblSp;
    	private System.Windows.Forms.ToolStripLabel lblPrompt1;
	    private System.Windows.Forms.ToolStripLabel lblPageCount;
	    private System.Windows.Forms.ToolStripLabel lblPrompt2;
	    private System.Windows.Forms.ToolStripLabel lblPrompt3;
    	private System.Windows.Forms.ToolStripLabel lblRecNum;
    	private System.Windows.Forms.ToolStripLabel lblPrompt4;

        #endregion
        #endregion
        #endregion
    }
}
