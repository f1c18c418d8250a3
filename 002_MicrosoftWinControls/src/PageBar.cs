/*
 * Shows a paging bar with the current page, the page count and the record count, plus first,
 * previous, next and last buttons. The host loads state through ShowData, which copies the
 * result's counts into the four fields. Each button click is throttled by isCanClick, then moves
 * the 1-based m_pageIndex. RefreshFace and SetEnabled then redraw the text and button states, and
 * PageChanged is raised so the host can load the page given by PageIndex.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls
{
    public partial class PageBar : UserControl
    {
        /// <summary>
        /// Page size stays at 50 until ShowData replaces it with the result's own value.
        /// </summary>
        private int m_pageSize = 50;
        private int m_recNum;
        private int m_pageCount;
        /// <summary>
        /// Stored 1-based, so the first page is 1; 0 is the value before any data is shown.
        /// </summary>
        private int m_pageIndex;

        /// <summary>
        /// Holds the time of the last click, whether isCanClick accepted or rejected it.
        /// </summary>
        private DateTime m_lastClickTime = DateTime.Now;

        public PageBar()
        {
            InitializeComponent();
            RefreshFace();
            SetEnabled();
            // Widths are measured from the initial counts, which are both 0, so each label starts
            // one digit wide plus 5 pixels.
            graphics = this.CreateGraphics();
            // 增加一点的余量
            lblPageCount.Width = (int)graphics.MeasureString(m_pageCount.ToString(), this.Font).Width + 5;
            lblRecNum.Width = (int)graphics.MeasureString(m_recNum.ToString(), this.Font).Width + 5;
        }

        public int RecNum
        {
            get { return m_recNum; }
        }

        public int PageSize
        {
            get { return m_pageSize; }
        }

        public int PageCount
        {
            get { return m_pageCount; }
        }

        /// <summary>
        /// 获取或设置当前页码
        /// </summary>
        public int PageIndex
        {
            get
            {
                // m_pageIndex is 1-based internally while this property is 0-based: stored 3
                // returns 2, and stored 0 or less returns 0. The setter adds the one back.
                if (m_pageIndex <= 0)
                {
                    return 0;
                }

                return m_pageIndex - 1;
            }
            set
            {
                m_pageIndex = value + 1;
            }
        }

        /// <summary>
        /// Raised only after the index, text and buttons are updated, with the clicked button as
        /// sender, so handlers can already read the new PageIndex.
        /// </summary>
        public EventHandler PageChanged;

        Graphics graphics;

        #region override

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetEnabled();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Centres the panel inside the vertical padding; with Height 23, no padding and a
            // 23-pixel panel, Top is 0.
            cc.Top = (Height - Padding.Top - Padding.Bottom - cc.Height) / 2;

            // Integer division: (23 - 14) / 2 gives 4. The text box panel uses one pixel less so
            // its text lines up with the labels.
            int _lblTop = (this.Height - lblPageCount.Height) / 2;
            lblcc.Padding = new Padding(0, _lblTop, 0, 0);
            txtCurrentIndexcc.Padding = new Padding(0, _lblTop - 1, 0, 0);

            ResetSize();
        }

        #endregion override

        #region Events

        /// <summary>
        /// All four button handlers follow the same order: throttle, change the index, refresh
        /// text, reset buttons, raise PageChanged.
        /// </summary>
        private void btnTop_Click(object sender, EventArgs e)
        {
            if (! this.isCanClick())
            {
                return;
            }

            m_pageIndex = 1;

            RefreshFace();
            SetEnabled();

            if (this.PageChanged != null)
            {
                this.PageChanged(sender, e);
            }
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            if (!this.isCanClick())
            {
                return;
            }

            // Previous is enabled only when m_pageIndex > 1, so a click through the button cannot
            // take the index below 1.
            m_pageIndex--;

            RefreshFace();
            SetEnabled();

            if (this.PageChanged != null)
            {
                this.PageChanged(sender, e);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!this.isCanClick())
            {
                return;
            }

            // Next is enabled only when m_pageIndex < m_pageCount, so this stays within the last
            // page.
            m_pageIndex++;

            RefreshFace();
            SetEnabled();

            if (this.PageChanged != null)
            {
                this.PageChanged(sender, e);
            }
        }

        private void btnBottom_Click(object sender, EventArgs e)
        {
            if (!this.isCanClick())
            {
                return;
            }

            // Since the index is 1-based, the last page number equals the page count.
            m_pageIndex = m_pageCount;

            RefreshFace();
            SetEnabled();

            if (this.PageChanged != null)
            {
                this.PageChanged(sender, e);
            }
        }

        private void txtCurrentIndex_KeyDown(object sender, KeyEventArgs e)
        {
            // Key values 48 to 57 are the top-row digit keys; every other key, including Backspace
            // and keypad digits, is suppressed.
            if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {
                e.SuppressKeyPress = false;
            }
            else
            {
                e.SuppressKeyPress = true;
            }
        }

        #endregion Events

        public void ShowData(PaginationResult<List<Object>> _pageResult)
        {
            m_pageSize = _pageResult.PageSize;
            // The result's page index is 0-based; adding one gives the internal 1-based value,
            // e.g. 0 becomes 1.
            m_pageIndex = _pageResult.PageIndex + 1;
            m_recNum = _pageResult.RecNum;
            m_pageCount = _pageResult.PageCount;

            RefreshFace();
            SetEnabled();
        }

        private void RefreshFace()
        {
            txtCurrentIndex.Text = m_pageIndex.ToString();
            lblRecNum.Text = m_recNum.ToString();
            lblPageCount.Text = m_pageCount.ToString();
        }

        private void CalculatePageCount()
        {
            // The integer division happens first, so 120 records at 50 per page compares 2.4 with
            // 2 and gives 3 pages, while 100 gives 2. A page size of zero throws
            // DivideByZeroException.
            if (m_recNum / (m_pageSize + 0.0d) == System.Convert.ToInt32(m_recNum / m_pageSize))
            {
                m_pageCount = System.Convert.ToInt32(m_recNum / m_pageSize);
            }
            else
            {
                m_pageCount = System.Convert.ToInt32(m_recNum / m_pageSize) + 1;
            }

            // Clamps the index after recounting: index 5 with 3 pages becomes 3, and index 0
            // becomes 1 when any page exists.
            if (m_pageIndex > m_pageCount)
            {
                m_pageIndex = m_pageCount;
            }
            else if (m_pageIndex == 0 && m_pageCount != 0)
            {
                m_pageIndex = 1;
            }

            ResetSize();
        }

        private void SetEnabled()
        {
            lblPageCount.Focus();
            // With no pages the whole control is disabled, which also greys out every child
            // control.
            Enabled = (m_pageCount > 0);

            // The blocks below overwrite the four button states again, so with one page they stay
            // off only because the index is also at both ends. The text box is disabled with one
            // page or none and enabled otherwise.
            if (m_pageCount <= 1)
            {
                btnFirst.Enabled = false;
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
                btnLast.Enabled = false;
                txtCurrentIndex.Enabled = false;
            }
            else
            {
                txtCurrentIndex.Enabled = true;
            }

            if (m_pageIndex > 1)
            {
                btnFirst.Enabled = true;
                btnPrevious.Enabled = true;
            }
            else
            {
                btnFirst.Enabled = false;
                btnPrevious.Enabled = false;
            }

            if (m_pageIndex < m_pageCount)
            {
                btnNext.Enabled = true;
                btnLast.Enabled = true;
            }
            else
            {
                btnNext.Enabled = false;
                btnLast.Enabled = false;
            }

            RefreshFace();

            // Images are rebuilt from resources on each call: enabled buttons get a transparent
            // background, disabled ones get GraphicsTool's disabled rendering.
            btnFirst.Image = btnFirst.Enabled ? GraphicsTool.GetTransparentBackgroundImage(Microsoft.WinControls.Properties.Resources.tbbFirst) : GraphicsTool.GetDisableImage(Microsoft.WinControls.Properties.Resources.tbbFirst, true, 60);
            btnPrevious.Image = btnPrevious.Enabled ? GraphicsTool.GetTransparentBackgroundImage(Microsoft.WinControls.Properties.Resources.tbbPrevious) : GraphicsTool.GetDisableImage(Microsoft.WinControls.Properties.Resources.tbbPrevious, true, 60);
            btnNext.Image = btnNext.Enabled ? GraphicsTool.GetTransparentBackgroundImage(Microsoft.WinControls.Properties.Resources.tbbNext) : GraphicsTool.GetDisableImage(Microsoft.WinControls.Properties.Resources.tbbNext, true, 60);
            btnLast.Image = btnLast.Enabled ? GraphicsTool.GetTransparentBackgroundImage(Microsoft.WinControls.Properties.Resources.tbbLast) : GraphicsTool.GetDisableImage(Microsoft.WinControls.Properties.Resources.tbbLast, true, 60);

        }

        private bool isCanClick()
        {
            bool _b = true;
            // A click is rejected within 0.25 seconds of the previous one. The timestamp is
            // updated even on rejection, so clicks 0.2 seconds apart are all refused after the
            // first.
            if (m_lastClickTime.AddSeconds(0.25) > DateTime.Now)
            {
                _b = false;
            }

            m_lastClickTime = DateTime.Now;

            return _b;
        }

        private void ResetSize()
        {
            // Sets the box panel width to at least 30 pixels: text measuring 7 gives 30, text
            // measuring 40 gives 45.
            int _width = (int)this.CreateGraphics().MeasureString(txtCurrentIndex.Text, this.Font).Width;

            txtCurrentIndexcc.Width = _width < 30 ? 30 : _width + 5;
        }
    }
}
