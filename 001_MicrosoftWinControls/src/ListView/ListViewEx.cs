/*
 * Shows one page of records in a user control and provides a footer for paging through them.
 * ShowView takes a paging object and reads its Data, RecNum and PageIndex members by name. It then
 * fills the inner FlowLayoutPanel (icc) in one of two ways: with the shared DataGridView from
 * Views.GridView, or with one DefaultViewItem per row or element. After that it refreshes the
 * footer. GetItemSize works out the item size from the active view's config and the size of icc,
 * and caches the result; PageSize, the row and column counts and the centering in ResetIccLocation
 * all build on that size. The footer buttons only move PageIndex and raise PageChanged, so the
 * host has to call ShowData with the new page's data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.ListView
{
    [Designer(typeof(ListViewExDesigner))]
    public class ListViewEx : UserControl
    {
        #region Private Fields

        private IContainer components = null;

        #region 基础设置
        /// <summary>
        /// Colour of the one-pixel rectangle that DrawBorder draws around the whole control.
        /// </summary>
        private Color m_borderColor = Color.FromArgb(108, 139, 211);//边框样式
        /// <summary>
        /// Decides between the grid path and the item path in ShowView, CreateDefaultItem and
        /// GetItemSize.
        /// </summary>
        private ListViewViewMode m_viewMode = ListViewViewMode.Picture;//视图模式
        /// <summary>
        /// Holds the PictureView, TextView and GridView configurations; the constructor creates it
        /// and hooks its ValueChanged.
        /// </summary>
        private UserViews m_views = null;//用户视图
        /// <summary>
        /// Passed to every created item as its IconList.
        /// </summary>
        private ImageList m_icons;
        /// <summary>
        /// Size cached by GetItemSize; it stays valid while m_iccSize and m_lastViewMode still
        /// match icc's size and ViewMode.
        /// </summary>
        private Size m_itemSize;
        #endregion

        #region 页脚设置
        private FooterStyle m_footerStyle = new FooterStyle();
        #endregion

        #region 列表
        /// <summary>
        /// Items of the Picture or Text view, kept in display order so that each item's Index
        /// equals its position; Clear disposes them and replaces the list.
        /// </summary>
        private List<DefaultViewItem> m_items = new List<DefaultViewItem>();
        private DefaultViewItem m_curItem = null;
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// The views and footer style are created and hooked before InitializeComponent builds the
        /// child controls.
        /// </summary>
        public ListViewEx()
        {
            this.m_views = new UserViews();
            this.m_views.ValueChanged = new Base.PropertyValueChanged(this.property_valueChanged);
            this.m_footerStyle = new FooterStyle();
            this.m_footerStyle.ValueChanged = new Base.PropertyValueChanged(this.property_valueChanged);
            this.InitializeComponent();
            FlowLayoutPanel _icc = icc;
            // A docked control ignores Left and Top, so icc is undocked and sized to occ by hand,
            // which lets ResetIccLocation shift it; the four anchors still make it grow and shrink
            // with occ.
            _icc.Dock = DockStyle.None;
            _icc.Top = 0;
            _icc.Left = 0;
            _icc.Width = occ.Width;
            _icc.Height = occ.Height;
            _icc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }
        #endregion

        #region 渲染子项的属性

        /// <summary>
        /// In grid mode this is passed to GetAutoStretchSize in the position where the item views
        /// pass their Space value.
        /// </summary>
        private int m_ccOffsetY = 5;//列表项距离顶部的距离
        /// <summary>
        /// Size of icc at the last item-size calculation; because it starts at 0x0, the first call
        /// recalculates unless icc itself is 0x0.
        /// </summary>
        private Size m_iccSize = new Size(0, 0);
        private ListViewViewMode m_lastViewMode = ListViewViewMode.Picture;//记录上次的视图模式

        /// <summary>
        /// Last paging object given to ShowView; it is reused when ShowView is called with null.
        /// </summary>
        private object DataSource { get; set; }

        #endregion

        #region 视图属性
        /// <summary>
        /// 视图模式
        /// </summary>
        [Browsable(true)]
        public ListViewViewMode ViewMode
        {
            get { return this.m_viewMode; }
            // Only stores the mode and rebuilds nothing; call ShowView or ShowData to redisplay
            // the data in the new mode.
            set
            {
                ListViewViewMode lastViewMode = this.m_viewMode;
                this.m_viewMode = value;
            }
        }
        /// <summary>
        /// 视图信息
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserViews Views
        {
            get { return this.m_views; }
            set { this.m_views = value; }
        }
        public Color BorderColor
        {
            get { return this.m_borderColor; }
            set { this.m_borderColor = value; }
        }
        public Color WorkAreaBackColor
        {
            // Reads and writes icc's colour directly; OnLoad copies it to occ as well.
            get { return this.icc.BackColor; }
            set { this.icc.BackColor = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FooterStyle FooterStyle
        {
            get { return this.m_footerStyle; }
            set { this.m_footerStyle = value; }
        }

        public ImageList Icons
        {
            get { return this.m_icons; }
            set { this.m_icons = value; }
        }
        #endregion

        #region 数据属性
        /// <summary>
        /// Total record count taken from the data; zero disables all footer buttons in SetEnabled.
        /// </summary>
        public int RecNum { get; set; }
        /// <summary>
        /// Zero-based index of the page being shown.
        /// </summary>
        public int PageIndex { get; set; }

        public int PageCount {
            // Rounds up: RecNum 25 and PageSize 10 leave remainder 5, so 25/10+1 = 3 pages; RecNum
            // 20 gives exactly 2; RecNum 0 gives 0.
            get { return (RecNum + 0.0) % PageSize == 0 ? RecNum / PageSize : RecNum / PageSize + 1; }
        }

        public int PageSize
        {
            // Recomputed from the current layout on every read, as rows times columns.
            get { return this.GetPageSize(); }
        }
        #endregion


        #region 对外事件

        /// <summary>
        /// These are public delegate fields, not events, so assigning one replaces any earlier
        /// handler. The three Before/After delegates are copied into each item when it is created,
        /// so changing them later affects only items built afterwards.
        /// </summary>
        public EventHandler ItemClick;
        public EventHandler ItemValueChanged;
        /// <summary>
        /// Receives this control and the PageIndex after the move.
        /// </summary>
        public PageIndexChangedHandler PageChanged;
        public EventHandler ButtonClick;
        /// <summary>
        /// 项显示前
        /// </summary>
        public BeforeShowItemHandler BeforeShowItem;
        /// <summary>
        /// 得到数据列后
        /// </summary>
        public AfterGetContentHandler AfterGetContent;
        /// <summary>
        /// 项内容绘制前
        /// </summary>
        public BeforeDrawContentHandler BeforeDrawContentItem;
        #endregion

        #region 事件

        /// <summary>
        /// Marks the clicked item as selected and every other item as unselected, then forwards the
        /// click to the host.
        /// </summary>
        private void item_click(object sender, EventArgs e)
        {
            this.m_curItem = sender as DefaultViewItem;
            this.SetCurrentItem(this.m_curItem);
            if (ItemClick != null) this.ItemClick(sender, e);
        }

        private void item_valueChanged(object sender, EventArgs e)
        {
            if (this.ItemValueChanged != null) ItemValueChanged(sender, e);

        }

        /// <summary>
        /// Attached to each item's KeyDown; its body is empty, so key presses on items raise
        /// nothing here.
        /// </summary>
        private void item_keyDown(object sender, KeyEventArgs e)
        {
        }


        /// <summary>
        /// Wired to MouseDown, so the host's ButtonClick fires on press and receives the
        /// MouseEventArgs.
        /// </summary>
        private void btnSelectAll_click(object sender, MouseEventArgs e)
        {
            if (this.ButtonClick != null) ButtonClick(sender, e);
        }

        /// <summary>
        /// Refreshes the footer only in design mode; at run time the footer is styled once in
        /// OnLoad.
        /// </summary>
        private void property_valueChanged(object sender, object value)
        {
            if (this.DesignMode)
            {
                this.RefreshFooter();
            }
        }
        #endregion

        #region 页脚部分
        /// <summary>
        /// 页脚样式
        /// </summary>
        private void RefreshFooter()
        {
            FooterStyle _footerStyle = this.FooterStyle;
            // A height of zero hides the footer; any other height is applied to the panel as is.
            if (_footerStyle.Height == 0)
            {
                pnlFooter.Visible = false;
            }
            else
            {
                pnlFooter.Height = _footerStyle.Height;
            }
            pnlFooter.BackColor = this.FooterStyle.BackColor;
            Font _font;
            // With ArrowLarger the page buttons get a 9pt font in the footer's font family;
            // otherwise they use the footer font unchanged.
            if (this.FooterStyle.PageButtonStyle == PageButtonStyle.ArrowLarger)
            {
                btnNext.Font = btnPrevious.Font = _font = new Font(_footerStyle.Font.FontFamily, 9f);
            }
            else
            {
                btnNext.Font = btnPrevious.Font = _font = _footerStyle.Font;
            }
            btnSelectAll.Font = _footerStyle.Font;
            btnSelectAll.ForeColor = _footerStyle.ButtonForeColor;
            lblRecNum.Font = _footerStyle.Font;
            lblRecNum.ForeColor = _footerStyle.LableForeColor;
        }
        private void pnlFooter_paint(object sender, PaintEventArgs e)
        {
            // When the style is not None, draws a single line across the top edge of the footer;
            // Dot uses a pattern of 2 on and 2 off, and every other style draws solid.
            if (!this.Visible) return;
            Pen _pen = new Pen(this.FooterStyle.BorderColor);
            if (this.FooterStyle.BorderSytle != Microsoft.WinControls.ListView.BorderStyle.None)
            {
                _pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                if (this.FooterStyle.BorderSytle == Microsoft.WinControls.ListView.BorderStyle.Dot) _pen.DashPattern = new float[] { 2f, 2f };
                Graphics g = e.Graphics;
                g.DrawLine(_pen, 0, 0, this.Width, 0);
            }
        }
        #endregion

        #region 设计器同步状态

        /// <summary>
        /// 设置设计器下按钮的状态
        /// </summary>
        private void SetEnabled()
        {
            // Brings the footer in line with DataSource, RecNum and PageIndex, so it must run
            // after those values are set.
            btnSelectAll.Visible = this.FooterStyle.IsShowSelectAllButton;
            // With no data or no records, every button is disabled and the summary text is
            // emptied.
            if (this.DataSource == null || this.RecNum == 0)
            {
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
                btnSelectAll.Enabled = false;
                lblRecNum.Text = "";
            }
            else
            {
                btnSelectAll.Enabled = true;
                // Previous is disabled on the first page. Next is disabled on the last page: with
                // RecNum 25, PageSize 10 and PageIndex 2, 2+1 equals PageCount 3.
                if (this.PageIndex == 0)
                {
                    btnPrevious.Enabled = false;
                }
                else
                {
                    btnPrevious.Enabled = true;
                }
                if (this.PageIndex + 1 == this.PageCount)
                {
                    btnNext.Enabled = false;
                }
                else
                {
                    btnNext.Enabled = true;
                }
                // One-based page number for the summary text, which reads "Page {0}, {1} records
                // in total".
                int curPageNum = this.RecNum == 0 ? 0 : this.PageIndex + 1;
                lblRecNum.Visible = this.FooterStyle.IsShowPageSummary;
                lblRecNum.Text = string.Format("第{0}页 共{1}条数据", curPageNum, this.RecNum);
                //调整控件宽度
                lblRecNum.Width = GraphicsTool.GetStringWidth(this.CreateGraphics(), lblRecNum.Text, lblRecNum.Font) + 5;
            }
        }
        private void btnPrevious_click(object sender, MouseEventArgs e)
        {
            // Ignored while the control is disabled. The index only goes down when it is above
            // zero, but PageChanged is raised either way with the current index.
            if (!this.Enabled) return;
            if (this.PageIndex > 0) this.PageIndex -= 1;
            this.SetEnabled();
            if (PageChanged != null)
            {
                this.PageChanged(this, this.PageIndex);
            }
        }
        private void btnNext_click(object sender, MouseEventArgs e)
        {
            // Moves forward only when another page exists and then raises PageChanged; the button
            // states are refreshed by SetEnabled once ShowView runs with the new page.
            if (!this.Enabled) return;
            if (this.PageIndex + 1 < this.PageCount) this.PageIndex += 1;
            if (PageChanged != null)
            {
                this.PageChanged(this, this.PageIndex);
            }
        }
        #endregion

        #region 对外方法

        /// <summary>
        /// 设置视图(公开方法)
        /// </summary>
        public void SetView(string _viewName)
        {
            // Matches without regard to case; any name other than text or grid, including picture,
            // selects the Picture view.
            switch (_viewName.ToLower())
            {
                case "text": this.SetView(ListViewViewMode.Text); return;
                case "grid": this.SetView(ListViewViewMode.Grid); return;
                default: this.SetView(ListViewViewMode.Picture); return;
            }
        }
        /// <summary>
        /// 设置视图(公开方法)
        /// </summary>
        public void SetView(ListViewViewMode _view)
        {
            // Only changes the mode; nothing is redrawn until ShowView runs.
            this.ViewMode = _view;
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        public void ShowData<T>(Microsoft.Common.PaginationResult<List<T>> _paginationResult)
        {
            // Both overloads pass the object straight to ShowView, which reads its members by
            // name.
            this.ShowView(_paginationResult);
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        public void ShowData(Microsoft.Common.PaginationData _paginationData)
        {
            this.ShowView(_paginationData);
        }
        /// <summary>
        /// 清除数据项
        /// </summary>
        public void Clear(bool _isRefreshEnabled = true)
        {
            // Removes the children from icc before disposing the items. The grid is removed here
            // too but not disposed, because it is not in m_items. Passing false skips the footer
            // update, so ShowView can update it once the new counts are set.
            this.icc.Controls.Clear();
            foreach (DefaultViewItem oldItem in this.m_items) oldItem.Dispose();
            this.m_items = new List<DefaultViewItem>();
            this.m_curItem = null;
            this.RecNum = 0;
            this.PageIndex = 0;
            if (_isRefreshEnabled) this.SetEnabled();
        }
        /// <summary>
        /// 设置当前项
        /// </summary>
        /// <param name="_ix"></param>
        public void SetCurrentItem(int _ix)
        {
            // Indexes at or beyond Count are ignored.
            if (_ix < m_items.Count)
            {
                this.SetCurrentItem(this.m_items[_ix]);
            }
        }
        /// <summary>
        /// 翻页
        /// </summary>
        public void SkipPage(PageDiction _action)
        {
            // Checks the bounds before calling the click handlers, so PageChanged is not raised
            // when the list is already on the first or last page.
            if (_action == PageDiction.Up && PageIndex > 0)
            {
                //向上翻页
                this.btnPrevious_click(null, null);
            }
            else if (_action == PageDiction.Down && PageIndex < this.PageCount - 1)
            {
                //向下翻页
                this.btnNext_click(null, null);
            }
        }
        /// <summary>
        /// 刷新视图(公开方法)
        /// </summary>
        public void RefreshFace()
        {
            // Redraws the existing items, footer state and border without rebuilding anything from
            // the data.
            this.RefreshItems();
            this.SetEnabled();
            this.DrawBorder();
        }

        #endregion

        #region 重写方法

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Gives occ the same colour as icc, so any part of occ left uncovered when
            // ResetIccLocation shifts icc matches it.
            occ.BackColor = this.WorkAreaBackColor;
            this.RefreshFooter();
            this.SetEnabled();
        }
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            lblRecNum.Font = this.Font;
            // The items and page buttons get 9pt in the new font family, while the summary label
            // takes the full new font.
            icc.Font = btnPrevious.Font = btnNext.Font = new Font(this.Font.FontFamily, 9);
            this.Refresh();
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Draws the border again after every background paint so that it is not painted over.
            this.DrawBorder();
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="_pageData"></param>
        public void ShowView(object _pageData)
        {
            // Passing null shows the previous data again, for example after a change of view mode.
            if (_pageData == null) _pageData = this.DataSource;
            this.DataSource = _pageData;
            // Hides icc and suspends layout so the list is not laid out and redrawn once for every
            // item added.
            icc.Visible = false;
            this.Clear(false);
            this.SuspendLayout();
            if (this.DataSource == null)
            {
                icc.Visible = true;
                this.ResumeLayout();
            }
            else
            {
                // Reads the row collection by member name; rendering takes the grid path only for
                // Grid, and both Picture and Text take the item path.
                object data = Microsoft.Common.Entity.GetValue<object>(_pageData, "Data");
                switch (this.ViewMode)
                {
                    case ListViewViewMode.Grid:
                        this.ShowGridView(data);
                        break;
                    default:
                        this.ShowDefaultView(data);
                        break;
                }
                // Clear reset these two values to zero, and they must be set again before
                // SetEnabled, which reads them.
                this.RecNum = Microsoft.Common.Entity.GetValue<int>(_pageData, "RecNum");
                this.PageIndex = Microsoft.Common.Entity.GetValue<int>(_pageData, "PageIndex");
                this.SetEnabled();
                this.ResumeLayout();
                this.DrawBorder(); //绘制边框
            }
        }

        #endregion

        #region 私有方法

        private void DrawBorder()
        {
            // Paints outside the paint cycle through CreateGraphics; the size minus one keeps the
            // right and bottom edges visible, so a 778x477 control gets a rectangle from 0,0 to
            // 777,476.
            using (Graphics g = this.CreateGraphics())
            using (Pen _pen = new Pen(this.BorderColor))
            {
                Rectangle _rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                g.DrawRectangle(_pen, _rect);
            }
        }
        /// <summary>
        /// 显示表格视图
        /// </summary>
        private void ShowGridView(object _source = null)
        {
            // The same DataGridView from the view config is reused on every call; it is sized to
            // icc and its row height comes from GetItemSize.
            DataGridView _srcGrid = this.Views.GridView.Grid;
            _srcGrid.Top = 0;
            _srcGrid.Left = 0;
            _srcGrid.Width = icc.Width;
            _srcGrid.Height = icc.Height;
            _srcGrid.RowTemplate.Height = GetItemSize().Height;
            icc.Controls.Add(_srcGrid);
            _srcGrid.DataSource = _source;
            icc.Visible = true;
        }
        /// <summary>
        /// 显示默认视图
        /// </summary>
        private void ShowDefaultView(object _source = null)
        {
            // Clears again and, when DataSource is null, just shows an empty list.
            this.SuspendLayout();
            icc.Visible = false;
            this.Clear(false);
            if (this.DataSource == null)
            {
                icc.Visible = true;
            }
            else
            {
                // One Graphics object is shared by every item's InitFace call.
                Graphics g = this.CreateGraphics();
                //展示数据
                if (_source.GetType().Name == "DataTable")
                {
                    //数据表格
                    DataTable _srcTable = _source as DataTable;
                    // A DataTable, recognised by its type name, yields one item per row; any other
                    // source is converted to a list of objects.
                    for (int i = 0; i < _srcTable.Rows.Count; i++)
                    {
                        DataRow dr = _srcTable.Rows[i];
                        CreateDefaultItem(g, dr, i);
                    }
                }
                else
                {
                    List<object> _srcTable = Microsoft.Common.Entity.ConvertObjectToList<object>(_source);
                    for (int i = 0; i < _srcTable.Count; i++)
                    {
                        object item = _srcTable[i];
                        CreateDefaultItem(g, item, i);
                    }
                }
                // After all items exist, renumbers them, resets their faces and centres the
                // container.
                this.RefreshIndex();
                this.RefreshItems();
                this.ResetIccLocation();
                icc.Visible = true;
                this.ResumeLayout();
            }
        }
        private DefaultViewItem CreateDefaultItem(Graphics _g, object _data, int _index)
        {
            // Gives the item the config of the current view, its icon list, handlers and the host
            // delegates before InitFace runs; in Grid mode no ViewConfig is set and the width is
            // left alone.
            DefaultViewItem item = new DefaultViewItem();
            item.Margin = item.Padding = new Padding(0);
            switch (this.ViewMode)
            {
                case ListViewViewMode.Picture: item.ViewConfig = Views.PictureView; break;
                case ListViewViewMode.Text: item.ViewConfig = Views.TextView; break;
            }
            item.IconList = this.Icons;
            item.ItemClick = new EventHandler(this.item_click);
            item.ValueChanged = new EventHandler(this.item_valueChanged);
            item.KeyDown = new KeyEventHandler(this.item_keyDown);
            item.BeforeShowItem = this.BeforeShowItem;
            item.AfterGetContent = this.AfterGetContent;
            item.BeforeDrawContent = this.BeforeDrawContentItem;
            item.InitFace(_g, _data);
            Size curItemSize = this.GetItemSize();
            if (this.ViewMode != ListViewViewMode.Grid)
            {
                item.Width = curItemSize.Width;
            }
            item.Height = curItemSize.Height;
            icc.Controls.Add(item);
            item.Index = _index;
            this.m_items.Add(item);
            return item;
        }
        /// <summary>
        /// 设置当前项
        /// </summary>
        /// <param name="_curItem"></param>
        private void SetCurrentItem(DefaultViewItem _curItem)
        {
            // The item passed in is marked selected and all others unselected; null clears the
            // selection on every item.
            this.m_curItem = null;
            foreach (DefaultViewItem item in this.m_items)
            {
                item.SetStatus(item == _curItem);
            }
        }
        /// <summary>
        /// 根据当前列表的宽度以及列表项的宽度大小重定位(使得每一行刚好可以放下，注：此处没有考虑占用滚动条宽度情况)
        /// </summary>
        private void ResetIccLocation()
        {
            // Centres the block of items in icc using the first item's size and spacing. For
            // example, width 776, item width 150, Space 10 and 5 columns give hOffset
            // (776-750+10)/2 = 18, so Left becomes 8.
            FlowLayoutPanel icontainer = this.icc;
            // With no children there is nothing to centre.
            if (icontainer.Controls.Count == 0) return;
            DefaultViewItem firstItem = icontainer.Controls[0] as DefaultViewItem;
            int curSpace = firstItem.ItemConfig.Space;
            int cols = this.GetColCount();
            int hOffset = (icc.Width - firstItem.Width * cols + curSpace) / 2;
            icontainer.Left = 0 - (curSpace - hOffset);
            int rows = this.GetRowCount();
            // Applies the same calculation vertically, using the row count and item height.
            int vOffset = (icc.Height - firstItem.Height * rows + curSpace) / 2;
            icontainer.Top = 0 - (curSpace - vOffset);
        }
        /// <summary>
        /// 刷新序号
        /// </summary>
        private void RefreshIndex()
        {
            // Makes each item's Index equal its position in m_items.
            for (int i = 0; i < this.m_items.Count; i++)
            {
                this.m_items[i].Index = i;
            }
        }
        private void RefreshItems()
        {
            foreach (DefaultViewItem item in this.m_items)
            {
                // Asks each item to redraw its face from its own state.
                item.ResetFace();
            }
        }

        #region 计算相关
        /// <summary>
        /// 获取每页数量
        /// </summary>
        private int GetPageSize()
        {
            // Counts how many items fit in icc: a height of 420 with items 100 high gives 4 rows,
            // and a width of 776 with items 150 wide gives 5 columns, 20 per page. Grid mode
            // always counts one column.
            Size curItemSize = this.GetItemSize();
            int rows = icc.Size.Height / curItemSize.Height;
            int cols = this.ViewMode == ListViewViewMode.Grid ? 1 : icc.Size.Width / curItemSize.Width;

            return rows * cols;
        }
        /// <summary>
        /// 计算行数
        /// </summary>
        /// <returns></returns>
        public int GetRowCount()
        {
            Size curItemSize = this.GetItemSize();
            // Same row count as used by GetPageSize, based on the cached item size.
            return icc.Size.Height / curItemSize.Height;
        }
        /// <summary>
        /// 计算列数
        /// </summary>
        /// <returns></returns>
        public int GetColCount()
        {
            Size curItemSize = this.GetItemSize();
            // Column count based on the item width; ResetIccLocation uses it for centring.
            return icc.Size.Width / curItemSize.Width;
        }

        /// <summary>
        /// 获取列表项的大小
        /// </summary>
        private Size GetItemSize()
        {
            // Returns the cached size while neither icc's size nor the view mode has changed since
            // the last calculation.
            if (icc.Size.Width == m_iccSize.Width && icc.Size.Height == m_iccSize.Height && this.m_lastViewMode == this.ViewMode)
            {
                return this.m_itemSize;
            }
            else
            {
                m_iccSize = icc.Size;
                this.m_lastViewMode = this.ViewMode;
                //获取项大小
                DefaultViewItemConfig itemConfig = null;
                // Grid mode fills in only the height, so the width stays 0 there.
                int _w = 0, _h = 0;
                int _minWidth = 0, _minHeight = 0;
                int _maxWidth = 0, _maxHeight = 0;
                switch (this.ViewMode)
                {
                    case ListViewViewMode.Picture:
                        {
                            itemConfig = this.m_views.PictureView.ItemConfig;
                            _w = itemConfig.Width; _h = itemConfig.Height;
                            _minWidth = itemConfig.MinWidth;
                            _minHeight = itemConfig.MinHeight;
                            _maxWidth = itemConfig.MaxWidth;
                            _maxHeight = itemConfig.MaxHeight;
                            break;
                        }
                    case ListViewViewMode.Text:
                        {
                            itemConfig = this.m_views.TextView.ItemConfig;
                            _w = itemConfig.Width; _h = itemConfig.Height;
                            _minWidth = itemConfig.MinWidth;
                            _minHeight = itemConfig.MinHeight;
                            _maxWidth = itemConfig.MaxWidth;
                            _maxHeight = itemConfig.MaxHeight;
                            break;
                        }
                    case ListViewViewMode.Grid:
                        {
                            _h = this.m_views.GridView.Grid.RowTemplate.Height;
                            // The grid row height may vary by 10 in either direction, so a
                            // template height of 30 allows 20 to 40.
                            _minHeight = _h - 10;
                            _maxHeight = _h + 10;
                            break;
                        }
                }
                Size autoStretchSize = new Size();
                if (this.ViewMode != ListViewViewMode.Grid)
                {
                    // The target, minimum and maximum sizes are each passed with Space added,
                    // together with the container size and Space itself.
                    autoStretchSize.Width = SmartTool.GetAutoStretchSize(icc.Width, itemConfig.Space, _w + itemConfig.Space, _minWidth + itemConfig.Space, _maxWidth + itemConfig.Space, SizeZoomMode.Auto);
                    autoStretchSize.Height = SmartTool.GetAutoStretchSize(icc.Height, itemConfig.Space, _h + itemConfig.Space, _minHeight + itemConfig.Space, _maxHeight + itemConfig.Space, SizeZoomMode.Auto);
                }
                else
                {
                    // Leaves out the column header height, so only the room for rows is shared out
                    // among them.
                    int _headerHeight = this.m_views.GridView.Grid.ColumnHeadersHeight;
                    autoStretchSize.Height = SmartTool.GetAutoStretchSize(icc.Height - _headerHeight, m_ccOffsetY, _h, _minHeight, _maxHeight, SizeZoomMode.Auto);
                }
                // Stores the result for the cache check above.
                m_itemSize = autoStretchSize;
                return autoStretchSize;
            }
        }

        #endregion

        #endregion

        #region --------------------------窗体设计器生成----------------------------
        #region 其他设计器生成
        /// <summary>
        /// pnlFooter is docked at the bottom, and occ fills the rest with icc placed inside it.
        /// </summary>
        private Panel pnlFooter;
        private Label lblRecNum;
        private Microsoft.WinControls.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Buttons.ButtonEx btnPrevious;
        private Microsoft.WinControls.Buttons.ButtonEx btnSelectAll;
        private FlowLayoutPanel icc;
        private Panel occ;
        #endregion

        /// <summary>
        /// Disposes the components container when it was set, then the base control and its
        /// children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 此方法的内容不能用代码编辑器修改，
        /// 它是对方法 InitializeComponent() 的内容做特殊修饰
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewEx));
            pnlFooter = new System.Windows.Forms.Panel();
            btnSelectAll = new Microsoft.WinControls.Buttons.ButtonEx();
            btnNext = new Microsoft.WinControls.Buttons.ButtonEx();
            btnPrevious = new Microsoft.WinControls.Buttons.ButtonEx();
            lblRecNum = new System.Windows.Forms.Label();
            icc = new System.Windows.Forms.FlowLayoutPanel();
            occ = new System.Windows.Forms.Panel();
            pnlFooter.SuspendLayout();
            occ.SuspendLayout();
            SuspendLayout();
            // 
            // pnlFooter
            // 
            pnlFooter.BackColor = System.Drawing.SystemColors.Control;
            pnlFooter.Controls.Add(this.btnSelectAll);
            pnlFooter.Controls.Add(this.btnNext);
            pnlFooter.Controls.Add(this.btnPrevious);
            pnlFooter.Controls.Add(this.lblRecNum);
            pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlFooter.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pnlFooter.Location = new System.Drawing.Point(1, 421);
            pnlFooter.Margin = new System.Windows.Forms.Padding(0);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            pnlFooter.Size = new System.Drawing.Size(776, 55);
            pnlFooter.TabIndex = 3;
            pnlFooter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFooter_paint);
            // 
            // btnSelectAll
            // 
            btnSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnSelectAll.ArcAnchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            btnSelectAll.BackColor = System.Drawing.SystemColors.Control;
            btnSelectAll.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            btnSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            btnSelectAll.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            btnSelectAll.DisabledBorderColor = System.Drawing.Color.Silver;
            btnSelectAll.DisableForeColor = System.Drawing.SystemColors.GrayText;
            btnSelectAll.Enabled = false;
            btnSelectAll.FocusBackColor = System.Drawing.SystemColors.Control;
            btnSelectAll.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            btnSelectAll.FocusForeColor = System.Drawing.SystemColors.ControlText;
            btnSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnSelectAll.ImageGrayLevelWhenDisable = 60;
            btnSelectAll.ImageOffsetX = 0;
            btnSelectAll.ImageOffsetY = 0;
            btnSelectAll.IsProcessImageWhenDisable = true;
            btnSelectAll.IsProcessTransparentBackground = true;
            btnSelectAll.Location = new System.Drawing.Point(499, 7);
            btnSelectAll.Margin = new System.Windows.Forms.Padding(0);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Radius = 8;
            btnSelectAll.Size = new System.Drawing.Size(86, 40);
            btnSelectAll.TabIndex = 7;
            btnSelectAll.Text = "全选";
            btnSelectAll.TextOffsetX = 0;
            btnSelectAll.TextOffsetY = 2;
            btnSelectAll.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            btnSelectAll.Tip.Count = 0;
            btnSelectAll.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            btnSelectAll.Tip.ForeColor = System.Drawing.Color.White;
            btnSelectAll.Tip.Radius = 8;
            btnSelectAll.UseVisualStyleBackColor = false;
            btnSelectAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSelectAll_click);
            // 
            // btnNext
            // 
            btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnNext.ArcAnchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            btnNext.BackColor = System.Drawing.SystemColors.Control;
            btnNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            btnNext.Enabled = false;
            btnNext.FocusBackColor = System.Drawing.SystemColors.Control;
            btnNext.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            btnNext.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            btnNext.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnNext.Image = Resources.arrow_s2_down;
            btnNext.ImageGrayLevelWhenDisable = 60;
            btnNext.ImageOffsetX = 0;
            btnNext.ImageOffsetY = 2;
            btnNext.IsProcessImageWhenDisable = true;
            btnNext.IsProcessTransparentBackground = true;
            btnNext.Location = new System.Drawing.Point(683, 7);
            btnNext.Margin = new System.Windows.Forms.Padding(0);
            btnNext.Name = "btnNext";
            btnNext.Radius = 8;
            btnNext.Size = new System.Drawing.Size(80, 40);
            btnNext.TabIndex = 6;
            btnNext.TextOffsetX = 0;
            btnNext.TextOffsetY = 0;
            btnNext.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            btnNext.Tip.Count = 0;
            btnNext.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            btnNext.Tip.ForeColor = System.Drawing.Color.White;
            btnNext.Tip.Radius = 8;
            btnNext.UseVisualStyleBackColor = false;
            btnNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNext_click);
            // 
            // btnPrevious
            // 
            btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnPrevious.ArcAnchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            btnPrevious.BackColor = System.Drawing.SystemColors.Control;
            btnPrevious.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            btnPrevious.Enabled = false;
            btnPrevious.FocusBackColor = System.Drawing.SystemColors.Control;
            btnPrevious.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            btnPrevious.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            btnPrevious.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            btnPrevious.ImageGrayLevelWhenDisable = 60;
            btnPrevious.ImageOffsetX = 0;
            btnPrevious.ImageOffsetY = 2;
            btnPrevious.IsProcessImageWhenDisable = true;
            btnPrevious.IsProcessTransparentBackground = true;
            btnPrevious.Location = new System.Drawing.Point(595, 7);
            btnPrevious.Margin = new System.Windows.Forms.Padding(0);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Radius = 8;
            btnPrevious.Size = new System.Drawing.Size(80, 40);
            btnPrevious.TabIndex = 5;
            btnPrevious.TextOffsetX = 0;
            btnPrevious.TextOffsetY = 0;
            btnPrevious.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            btnPrevious.Tip.Count = 0;
            btnPrevious.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            btnPrevious.Tip.ForeColor = System.Drawing.Color.White;
            btnPrevious.Tip.Radius = 8;
            btnPrevious.UseVisualStyleBackColor = false;
            btnPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPrevious_click);
            // 
            // lblRecNum
            // 
            lblRecNum.Dock = System.Windows.Forms.DockStyle.Left;
            lblRecNum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblRecNum.Location = new System.Drawing.Point(0, 3);
            lblRecNum.Name = "lblRecNum";
            lblRecNum.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            lblRecNum.Size = new System.Drawing.Size(166, 52);
            lblRecNum.TabIndex = 2;
            lblRecNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // icc
            // 
            icc.Dock = System.Windows.Forms.DockStyle.Fill;
            icc.Location = new System.Drawing.Point(0, 0);
            icc.Margin = new System.Windows.Forms.Padding(0);
            icc.Name = "icc";
            icc.Size = new System.Drawing.Size(776, 420);
            icc.TabIndex = 4;
            // 
            // occ
            // 
            occ.Controls.Add(icc);
            occ.Dock = System.Windows.Forms.DockStyle.Fill;
            occ.Location = new System.Drawing.Point(1, 1);
            occ.Margin = new System.Windows.Forms.Padding(0);
            occ.Name = "occ";
            occ.Size = new System.Drawing.Size(776, 420);
            occ.TabIndex = 5;
            // 
            // ListViewEx
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(occ);
            Controls.Add(pnlFooter);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ListViewEx";
            Padding = new System.Windows.Forms.Padding(1);
            Size = new System.Drawing.Size(778, 477);
            pnlFooter.ResumeLayout(false);
            occ.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion
    }
}
