/*
 * Pager bar showing the record total, the page count and an editable one-based current page, with
 * first, previous, next and last buttons. Setting RecNum or PageSize recomputes the page count and
 * clamps the index. SetEnabled toggles the buttons and ends by calling RefreshFace, which rewrites
 * the texts. ResetSize sizes the labels with a Graphics created in the constructor. The buttons
 * change the index directly and raise PageChanged with their own sender, while the PageIndex
 * setter raises it with null arguments. Clicks arriving within half a second of the previous click
 * are ignored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;

namespace Microsoft.WinControls
{
    public partial class PageBar : UserControl
    {
        private int m_recNum = 0;
        /// <summary>
        /// Divisor in ComputePageCount, so PageSize must be nonzero or the integer division there
        /// throws.
        /// </summary>
        private int m_pageSize = 50;
        private int m_pageCount = 0;
        /// <summary>
        /// Zero means there are no pages. ComputePageCount raises it to 1 once at least one page
        /// exists.
        /// </summary>
        private int m_pageIndex = 0;
        /// <summary>
        /// Guards txtCurrentIndex_ValueChanged, which writes back into the same text box and would
        /// otherwise re-enter through TextChanged.
        /// </summary>
        private bool m_isChanging = false;
        /// <summary>
        /// Starts at construction time, so a click within half a second of creating the control is
        /// ignored.
        /// </summary>
        private DateTime m_lastClickTime = DateTime.Now;




        public PageBar()
        {
            InitializeComponent();
            RefreshFace();
            SetEnabled();
            // Kept for the control's lifetime because ResetSize measures text with it. It is
            // created before any outside setter can reach ComputePageCount.
            graphics = this.CreateGraphics();
            lblPageCount.Width = (int)graphics.MeasureString(PageCount.ToString(),
                this.Font).Width  + 5;
            lblRecNum.Width = (int)graphics.MeasureString(RecNum.ToString(),
             this.Font).Width + 5;
        }





        public int RecNum
        {
            get { return m_recNum; }
            set
            {
                this.m_recNum = value;
                // The page count must be recomputed before SetEnabled so the button states match
                // the new count.
                ComputePageCount();
                SetEnabled();
                ResetSize();
            }
        }




        public int PageSize
        {
            get { return m_pageSize; }
            set
            {
                // Clamping the index here does not raise PageChanged.
                this.m_pageSize = value;
                ComputePageCount();
                SetEnabled();
            }
        }



        public int PageCount
        {
            get { return m_pageCount; }
        }




        public int PageIndex
        {
            get { return m_pageIndex; }
            set
            {
                // No range check is made. The event is raised with this as sender and null
                // arguments.
                this.m_pageIndex = value;
                SetEnabled();
                if (PageChanged != null)
                {
                    this.PageChanged(this, null);
                }
            }
        }



        public event System.EventHandler PageChanged;




        private void btnTop_Click(object sender, EventArgs e)
        {
            if (IsClick() == false)
            {
                return;
            }
            m_pageIndex = 1;
            RefreshFace();
            SetEnabled();
            if (PageChanged != null)
            {
                SetEnabled();
                this.PageChanged(sender, e);
            }
        }




        private void btnPre_Click(object sender, EventArgs e)
        {
            if (IsClick() == false)
            {
                return;
            }
            // No lower bound is checked here. This relies on SetEnabled having disabled btnPre on
            // page 1.
            m_pageIndex--;
            RefreshFace();
            SetEnabled();
            if (PageChanged != null)
            {
                SetEnabled();
                this.PageChanged(sender, e);
            }
        }




        private void btnNext_Click(object sender, EventArgs e)
        {
            if (IsClick() == false)
            {
                return;
            }
            m_pageIndex++;
            RefreshFace();
            SetEnabled();
            if (PageChanged != null)
            {
                SetEnabled();
                this.PageChanged(sender, e);
            }
        }




        private void btnBottom_Click(object sender, EventArgs e)
        {
            if (IsClick() == false)
            {
                return;
            }
            m_pageIndex = m_pageCount;
            RefreshFace();
            SetEnabled();
            if (PageChanged != null)
            {
                SetEnabled();
                this.PageChanged(sender, e);
            }
        }




        private void txtCurrentIndex_ValueChanged(object sender, EventArgs e)
        {
            // Non-numeric text is left as typed here, and Leave restores it later. With 5 pages,
            // typing 7 resets the text to the current index. Typing 3 moves the index without
            // raising PageChanged, which waits for Leave.
            if (m_isChanging || Tool.IsNumeric(txtCurrentIndex.Text, false) == false)
            {
                return;
            }
            m_isChanging = true;
            if (Convert.ToInt32(txtCurrentIndex.Text) > m_pageCount ||
                Convert.ToInt32(txtCurrentIndex.Text) < 1)
            {
                txtCurrentIndex.Text = m_pageIndex.ToString();
                m_isChanging = false;
            }
            else
            {
                // The guard is still set, so the text that RefreshFace writes through SetEnabled
                // does not re-enter this handler.
                m_pageIndex = Convert.ToInt32(Convert.ToInt32(txtCurrentIndex.Text));
                SetEnabled();
                m_isChanging = false;
            }
        }




        /// <summary>
        /// Commits the typed page when focus leaves. A value from 1 to m_pageCount raises
        /// PageChanged, even if ValueChanged already set the index. Anything else restores the
        /// current index.
        /// </summary>
        private void txtCurrentIndex_Leave(object sender, EventArgs e)
        {
            string str = txtCurrentIndex.Text.Trim();
            bool isRefrash = false;
            if (Tool.IsNumeric(str, false) == true)
            {
                int weiZhi = Convert.ToInt32(str);
                if (weiZhi > 0 && weiZhi <= m_pageCount)
                {
                    m_pageIndex = weiZhi;
                    SetEnabled();
                    isRefrash = true;
                }
            }
            if (isRefrash == false)
            {
                txtCurrentIndex.Text = m_pageIndex.ToString();
            }
            else
            {
                if (PageChanged != null)
                {
                    SetEnabled();
                    this.PageChanged(sender, e);
                }
            }

        }




        private void txtCurrentIndex_KeyDown(object sender, KeyEventArgs e)
        {
            // Key values 48 to 57 are the main-row digits. Every other key except Back and Delete,
            // including keypad digits, is suppressed.
            if (e.KeyValue >= 48 && e.KeyValue <= 57 || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                e.SuppressKeyPress = false;
            }
            else
            {
                e.SuppressKeyPress = true;
            }
        }




        private void RefreshFace()
        {
            txtCurrentIndex.Text = m_pageIndex.ToString();
            lblRecNum.Text = m_recNum.ToString();
            lblPageCount.Text = m_pageCount.ToString();
        }




        private Graphics graphics;




        private void ComputePageCount()
        {
            // Rounds the page count up. For example, 120 records at 50 per page gives 2.4, which
            // is not 2, so there are 3 pages. 100 records gives exactly 2, and 0 records gives 0.
            if (m_recNum / (m_pageSize + 0.0) == Convert.ToInt32(m_recNum / m_pageSize))
            {
                m_pageCount = Convert.ToInt32(m_recNum / m_pageSize);
            }
            else
            {
                m_pageCount = Convert.ToInt32(m_recNum / m_pageSize) + 1;
            }
            // Keeps the index within the new count. If the count drops to 0, the index becomes 0.
            if (m_pageIndex > m_pageCount)
            {
                m_pageIndex = m_pageCount;
            }
            else if(m_pageIndex ==0 && m_pageCount != 0)
            {
                m_pageIndex = 1;
            }

            ResetSize();
        }




        private void SetEnabled()
        {
            // With one page or none, every control ends disabled. The later checks also give that
            // result, because index 1 is neither above 1 nor below a count of 1.
            if (m_pageCount <= 1)
            {
                btnTop.Enabled = false;
                btnPre.Enabled = false;
                btnNext.Enabled = false;
                btnBottom.Enabled = false;
                txtCurrentIndex.Enabled = false;
            }

            if (m_pageIndex > 1)
            {
                btnTop.Enabled = true;
                btnPre.Enabled = true;
            }
            else
            {
                btnTop.Enabled = false;
                btnPre.Enabled = false;
            }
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
            if (m_pageCount <= 1)
            {
                txtCurrentIndex.Enabled = false;
            }
            else
            {
                txtCurrentIndex.Enabled = true;
            }
            // Every caller of SetEnabled therefore also refreshes the displayed numbers.
            RefreshFace();
        }




        private bool IsClick()
        {
            bool isClick = true;
            // The timestamp is updated even for a rejected click, so a steady stream of fast
            // clicks stays ignored until a half-second gap occurs.
            if (this.m_lastClickTime.AddSeconds(0.5) > DateTime.Now)
            {
                isClick = false;
            }
            m_lastClickTime = DateTime.Now;
            return isClick;
        }




        private void ResetSize()
        {
            // The text box gets at least 40 pixels: a measured 12 gives 40, and a measured 50
            // gives 55.
            int size = (int)graphics.MeasureString(PageIndex.ToString(),
               this.Font).Width;
            txtCurrentIndex.Width = size < 40 ? 40 : size + 5;
            lblPageCount.Width = (int)graphics.MeasureString(PageCount.ToString(),
                this.Font).Width;
            lblRecNum.Width= (int)graphics.MeasureString(RecNum.ToString(),
              this.Font).Width;
        }
    }
}
