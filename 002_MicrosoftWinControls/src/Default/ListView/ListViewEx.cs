/*
 * A paged list control that shows one page of rows, either as a DataGridView or as DefaultViewItem
 * cards laid out in a FlowLayoutPanel (icc), above a footer with previous, next and select-all
 * buttons and a page summary label. ShowView and the two ShowData overloads take a paged result
 * object, read its Data, RecNum and PageIndex members by name, rebuild the grid or cards, then
 * recompute the footer buttons and draw the border. The page size is not stored: it is the number
 * of item-sized cells that fit in icc, and the item size is cached by icc size and view mode. The
 * paging buttons only move PageIndex and raise PageChanged. New rows appear only when ShowData or
 * ShowView is called again. Cards are reused across pages rather than recreated, and are disposed
 * only when the view switches between the grid and the cards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// 显示插件
    /// </summary>
    [Designer(typeof(ListViewExDesigner))]
    public class ListViewEx : UserControl
    {
        #region 成员变量
        /// <summary>
        /// Colour of the one-pixel rectangle that DrawBorder draws inside the control's one-pixel
        /// padding.
        /// </summary>
        private Color m_borderColor = Color.FromArgb(108, 139, 211);
        private ListViewViewMode m_viewMode = (ListViewViewMode.Picture);
        private UserViews m_views;
        private FooterStyle m_footerStyle = new FooterStyle();
        /// <summary>
        /// Cards created so far, in the same order as they were added to icc, so position i in this
        /// list is the card for row i of a page.
        /// </summary>
        private List<DefaultViewItem> m_items = new List<DefaultViewItem>();
        private ImageList m_icons;
        private DefaultViewItem m_curItem = null;
        /// <summary>
        /// 子项containerPanel工作区距离底部偏移量
        /// </summary>
        private int m_ccOffsetY = 5;
        /// <summary>
        /// 当前的ICC工作区的大小
        /// </summary>
        private Size m_iccSize = new Size(0, 0);
        /// <summary>
        /// 上次使用的显示类型
        /// </summary>
        private ListViewViewMode m_lastViewMode = ListViewViewMode.Picture;
        /// <summary>
        /// 子项大小
        /// </summary>
        private Size m_itemSize;
        #endregion

        #region 公共变量

        /// <summary>
        /// 鼠标单击发生在项上
        /// </summary>
        public EventHandler ItemClick;
        /// <summary>
        /// 值发生变更
        /// </summary>
        public EventHandler ItemValueChanged;
        /// <summary>
        /// 页码发生变化
        /// </summary>
        public PageIndexChangedHandler PageChanged;
        /// <summary>
        /// 页面中的功能按钮单击时将发生
        /// </summary>
        public EventHandler ButtonClick;
        /// <summary>
        /// 在显示子项前
        /// </summary>
        public BeforeShowItemHandler BeforeShowItem;
        /// <summary>
        /// 当获取内容之后将引发AFTERGETCONTENT事件
        /// </summary>
        public AfterGetContentHandler AfterGetContent;
        /// <summary>
        /// 当绘制内容时之前将引发LISTVIEWITEM组件中添加内容之前的事件
        /// </summary>
        public BeforeDrawContentHandler BeforeDrawContentItem;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ListViewEx()
        {
            // Changes to the view configs and footer style reach property_valueChanged through
            // these hooks. An object assigned later through the Views or FooterStyle setter is not
            // hooked.
            m_views = new UserViews();
            m_views.ValueChanged = property_valueChanged;
            m_footerStyle = new FooterStyle();
            m_footerStyle.ValueChanged = property_valueChanged;
            InitializeComponent();
            // icc is undocked because a Fill dock would override Left and Top, which
            // ResetIccLocation shifts to centre the cards. The four anchors still make it follow
            // occ when the control is resized.
            FlowLayoutPanel f = icc;
            f.Dock = DockStyle.None;
            f.Top = 0;
            f.Left = 0;
            f.Width = occ.Width;
            f.Height = occ.Height;
            f.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        }

        #endregion
        #region 属性

        /// <summary>
        /// Holds the last paged object given to ShowView, so that ShowView(null) redraws the same
        /// data, for example after a view mode change.
        /// </summary>
        private object DataSource
        {
            get;
            set;
        }
        /// <summary>
        /// 显示模式
        /// </summary>
        [Browsable(true)]
        public ListViewViewMode ViewMode
        {
            get
            {
                return this.m_viewMode;
            }
            // Setting the mode does not redraw. It takes effect on the next ShowView, where a
            // switch between grid and cards also clears icc.
            set
            {
                this.m_viewMode = value;
            }
        }
        /// <summary>
        /// 用户界面的集合
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserViews Views
        {
            set
            {
                m_views = value;
            }
            get
            {
                return m_views;
            }
        }
        /// <summary>
        /// 获取或设置边框颜色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }
        /// <summary>
        /// 获取或设置工作区背景颜色
        /// </summary>
        public Color WorkAreaBackColor
        {
            get
            {
                return this.icc.BackColor;
            }
            // Kept on icc itself. CreateDefaultItem copies it to each card and OnLoad copies it to
            // occ.
            set
            {
                this.icc.BackColor = value;
            }
        }
        /// <summary>
        /// 页脚样式
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FooterStyle FooterStyle
        {
            get
            {
                return m_footerStyle;                
            }
            set
            {
                m_footerStyle = value;
            }
        }
        /// <summary>
        /// 图标列表
        /// </summary>
        public ImageList Icons
        {
            set
            {
                m_icons = value;
            }
            get
            {
                return m_icons;
            }
        }

        /// <summary>
        /// Rounds RecNum / PageSize up. For example, RecNum 25 and PageSize 10 give 25 % 10 = 5, so
        /// the result is 2 + 1 = 3. RecNum 20 gives 2 and RecNum 0 gives 0. If icc is smaller than
        /// one item, PageSize is 0 and the integer division throws DivideByZeroException.
        /// </summary>
        public int PageCount
        {
            get
            {
                if ((this.RecNum + 0.0) % PageSize != 0)
                {
                    return (this.RecNum / PageSize) + 1;
                }
                else
                {
                    return this.RecNum / PageSize;
                }
            }
        }
        /// <summary>
        /// 记录数量
        /// </summary>
        public int RecNum
        {
            get;
            set;
        }
        /// <summary>
        /// 每页显示的记录数量
        /// </summary>
        public int PageSize
        {
            // Recomputed on every read from the current icc size and view mode, so it changes when
            // the control is resized.
            get
            {
                return GetPageSize();
            }
        }
        /// <summary>
        /// 页索引
        /// </summary>
        public int PageIndex
        {
            get;
            set;
        }


        #endregion

        #region 事件处理

        /// <summary>
        /// The sender is the clicked card. Every card's highlight is updated before the caller's
        /// ItemClick handler runs.
        /// </summary>
        private void item_click(object sender, EventArgs e)
        {
            this.m_curItem = sender as DefaultViewItem;
            SetCurrentItem(this.m_curItem);
            if (ItemClick != null)
            {
                ItemClick(sender, e);
            }

        }
        /// <summary>
        /// 项的值发生变更之后将发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void item_valueChanged(object sender, EventArgs e)
        {
            if (ItemValueChanged != null)
            {
                ItemValueChanged(sender, e);
            }
        }

        /// <summary>
        /// 键按下时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void item_keyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 全选按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_click(object sender, MouseEventArgs e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(sender, e);
            }
        }
        /// <summary>
        /// 属性发生变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="value"></param>
        private void property_valueChanged(object sender, object value)
        {
            // Only the designer reapplies the footer style here. At run time, RefreshFooter is
            // otherwise called only from OnLoad.
            if (this.DesignMode)
            {
                this.RefreshFooter();
            }
        }

        /// <summary>
        /// Draws a single separator line along the top edge of the footer. Dot style uses a pattern
        /// of 2 units on and 2 units off; None draws nothing.
        /// </summary>
        private void pnlFooter_paint(object sender, PaintEventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            Pen p = new Pen(this.FooterStyle.BorderColor);
            if (this.FooterStyle.BorderSytle != Microsoft.WinControls.Default.ListView.BorderStyle.None)
            {
                p.DashStyle = DashStyle.Solid;
                if (this.FooterStyle.BorderSytle == Microsoft.WinControls.Default.ListView.BorderStyle.Dot)
                {
                    p.DashPattern = new float[] { 2, 2 };
                }

                e.Graphics.DrawLine(p, 0, 0, this.Width, 0);
            }
        }
        /// <summary>
        /// 上一页的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrevious_click(object sender, MouseEventArgs e)
        {
            // Honours the control-level Enabled flag, because SkipPage calls this directly and
            // does not go through the button.
            if (!this.Enabled)
            {
                return;
            }

            // At page 0 the index does not move, but PageChanged is still raised with the
            // unchanged index.
            if (PageIndex > 0)
            {
                PageIndex--;
            }
            SetEnabled();
            if (PageChanged != null)
            {
                PageChanged(this, this.PageIndex);
            }
        }
        
        /// <summary>
        /// 下一页单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_click(object sender, MouseEventArgs e)
        {
            if (!this.Enabled)
            {
                return;
            }

            // With PageCount 3 and PageIndex 2, 3 < 3 is false, so the index stays at 2.
            // PageChanged is raised either way.
            if (PageIndex + 1 < PageCount)
            {
                PageIndex++;
            }
            if (PageChanged != null)
            {
                PageChanged(this, this.PageIndex);
            }
        }

         

        #endregion

        #region 公共方法
        /// <summary>
        /// 设置当前视图模式
        /// </summary>
        /// <param name="_viewName">视图名称</param>
        public void SetView(string _viewName)
        {
            ListViewViewMode t;
            // The match ignores case. Any value other than text or grid, including an unknown
            // name, selects Picture, and a null name throws on ToLower.
            switch (_viewName.ToLower())
            {
                case "text":
                    t = ListViewViewMode.Text;
                    break;
                case "grid":
                    t = ListViewViewMode.Grid;
                    break;
                default:
                    t = ListViewViewMode.Picture;
                    break;
            }
            SetView(t);
        }
        /// <summary>
        /// 设置当前视图模式
        /// </summary>
        /// <param name="_view">视图类型</param>
        public void SetView(ListViewViewMode _view)
        {
            // Stores the mode only; nothing is shown until the next ShowView.
            ViewMode = _view;
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="_paginationResult">包含查询列表的分页内容</param>
        public void ShowData<T>(PaginationResult<List<T>> _paginationResult)
        {
            // Both overloads end in ShowView, which reads the Data, RecNum and PageIndex members
            // of the object by name.
            this.ShowView(_paginationResult);
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="_paginationData">包含查询表的分页内容</param>
        public void ShowData(PaginationData _paginationData)
        {
            ShowView(_paginationData);
        }
        /// <summary>
        /// 清除所有内容
        /// </summary>
        /// <param name="_isRefreshEnabled">是否刷新页脚页面按钮状态</param>
        /// <param name="_isClearControls">是否清除ICC工作区</param>
        public void Clear(bool _isRefreshEnabled = true, bool _isClearControls = false)
        {

            // With _isClearControls set, every child of icc is removed and every card is disposed.
            // The grid is removed but not disposed, because Views.GridView still owns it. Without
            // the flag, cards stay in icc for reuse and only the counters are reset.
            if (_isClearControls)
            {
                this.icc.Controls.Clear();
                if (m_items != null)
                {
                    foreach (DefaultViewItem oldItem in m_items)
                    {
                        oldItem.Dispose();
                    }
                }
                m_items = new List<DefaultViewItem>();
                
            }
            else if (m_items == null)
            {
                m_items = new List<DefaultViewItem>();
            }
            // The counters are reset to an empty state, so with _isRefreshEnabled set, SetEnabled
            // disables all footer buttons and blanks the label.
            m_curItem = null;
            RecNum = 0;
            PageIndex = 0;
            if (_isRefreshEnabled)
            {
                SetEnabled();
            }
        }
        /// <summary>
        /// 设置当前子项
        /// </summary>
        /// <param name="_ix">序号值</param>
        public void SetCurrentItem(int _ix)
        {
            // An index at or past the card count is ignored, while a negative index reaches the
            // list indexer and throws ArgumentOutOfRangeException.
            if (_ix < this.m_items.Count)
            {
                SetCurrentItem(this.m_items[_ix]);
            }
        }
        /// <summary>
        /// 跳转页面
        /// </summary>
        /// <param name="_action"></param>
        public void SkipPage(PageDiction _action)
        {
            // The page bounds are checked here, so the button handlers are not invoked at either
            // end. They receive null arguments, which they do not read.
            if (_action == PageDiction.Up && PageIndex > 0)
            {
                this.btnPrevious_click(null,null);
                return;
            }
            if (_action == PageDiction.Down && PageIndex < PageCount - 1)
            {
                this.btnNext_click(null, null);
                return;
            }
         }
        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshFace() {
            // Redraws the existing cards, footer state and border without reading the data again.
            RefreshItems();
            SetEnabled();
            DrawBorder();
        }
        #endregion

        #region 重载用户控件事件
        /// <summary>
        /// 窗口装载时将发生
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // occ takes icc's colour, so the strip of occ left uncovered when ResetIccLocation
            // shifts icc matches the work area.
            this.occ.BackColor = this.WorkAreaBackColor;
            this.RefreshFooter();
            SetEnabled();
        }
        /// <summary>
        /// 字体发生变更
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.lblRecNum.Font = this.Font;
            // The page buttons and icc get a fixed 9-point size in the new family, while the label
            // takes the full font. RefreshFooter can later overwrite these fonts with the footer
            // style.
            this.btnPrevious.Font = this.btnNext.Font = this.icc.Font = new Font(this.Font.FontFamily,9);
            this.Refresh();
        }
        /// <summary>
        /// 控件大小发生变更
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }
        /// <summary>
        /// 绘制 System.Windows.WinForms.ListViewEx控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The border is drawn after the background, because otherwise the background paint
            // would cover it.
            base.OnPaintBackground(e);
            this.DrawBorder();

        }
        #endregion
        #region 内部方法

        /// <summary>
        /// 显示内容
        /// </summary>
        /// <param name="_pageData">数据</param>
        public void ShowView(object _pageData)
        {
            // A null argument falls back to the previous data, so calling ShowView(null)
            // re-renders the current page.
            if (_pageData == null)
            {
                _pageData = this.DataSource;
            }
            this.DataSource = _pageData;
            // _itemDatas 查询出的数据集合
            this.icc.Visible = false;
            // Counters and the current item are reset before rebuilding. The item controls are
            // removed only when the view switches between the grid and the cards; otherwise they
            // are kept for reuse. Button states are recomputed only after RecNum and PageIndex are
            // read back.
            Clear(false, this.icc.Controls.Count > 0 && (this.icc.Controls[0] is DataGridView) != (this.ViewMode == ListViewViewMode.Grid));
            this.SuspendLayout();
            if (this.DataSource == null)
            {
                this.icc.Visible = true;
                this.ResumeLayout();
                return;
            }

            // Data holds the rows, either as a DataTable or as something
            // Entity.ConvertObjectToList can turn into a list.
            object _itemDatas = Entity.GetValue<object>(_pageData, "Data");
            switch (this.ViewMode)
            {
                case ListViewViewMode.Grid:
                    ShowGridView(_itemDatas);
                    break;
                default :
                    ShowDefaultView(_itemDatas);
                    break;
            }
            // RecNum and PageIndex are read after rendering, because the Clear calls above reset
            // both. SetEnabled must see the new values.
            this.RecNum = Entity.GetValue<int>(_pageData, "RecNum");
            this.PageIndex = Entity.GetValue<int>(_pageData, "PageIndex");
            SetEnabled();
            this.ResumeLayout();
            // The border is drawn again because the layout changes above can paint over it.
            DrawBorder();
        }
        /// <summary>
        /// 刷新页脚样式
        /// </summary>
        private void RefreshFooter()
        {
            FooterStyle style = this.FooterStyle;
            // A height of 0 hides the footer. A non-zero height only resizes the panel and does
            // not set Visible back to true.
            if (style.Height == 0)
            {
                this.pnlFooter.Visible = false;
            }
            else
            {
                this.pnlFooter.Height = style.Height;
            }
            this.pnlFooter.BackColor = this.FooterStyle.BackColor;
            // The ArrowLarger style uses the style font's family at 9 points, while the other
            // styles use the style font unchanged.
            if (this.FooterStyle.PageButtonStyle == PageButtonStyle.ArrowLarger)
            {
                this.btnNext.Font = this.btnPrevious.Font = new Font(style.Font.FontFamily,9);
            }
            else
            {
                this.btnNext.Font = this.btnPrevious.Font = style.Font;
            }
            this.btnSelectAll.Font = style.Font;
            this.btnSelectAll.ForeColor = style.ButtonForeColor;
            this.lblRecNum.Font = style.Font;
            this.lblRecNum.ForeColor = style.LableForeColor;
        }
        /// <summary>
        /// 设置页脚默认按钮状态
        /// </summary>
        private void SetEnabled()
        {
            // The select-all button's visibility always follows the style, even when there is no
            // data.
            this.btnSelectAll.Visible = this.FooterStyle.IsShowSelectAllButton;
            #region 页脚按钮状态
            // With no data or no records, every button is disabled and the label is blanked. The
            // label's visibility is left as it was.
            if (this.DataSource == null || this.RecNum == 0)
            {
                this.btnPrevious.Enabled = false;
                this.btnNext.Enabled = false;
                this.btnSelectAll.Enabled = false;
                this.lblRecNum.Text = "";
                return;
            }
            this.btnSelectAll.Enabled = true;

            // For example, with RecNum 25, PageSize 10 and PageIndex 2, PageCount is 3, so Next is
            // disabled and Previous is enabled. On a single page both are disabled.
            if (PageIndex == 0)
            {
                this.btnPrevious.Enabled = false;
            }
            else
            {
                this.btnPrevious.Enabled = true;
            }
            if (this.PageIndex + 1 == PageCount)
            {
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
            }

            // RecNum 0 has already returned above, so here _curPage is always PageIndex + 1.
            int _curPage = RecNum == 0 ? 0 : this.PageIndex + 1;
            this.lblRecNum.Visible = this.FooterStyle.IsShowPageSummary;
            // Shows the 1-based page number and the total record count. For example, PageIndex 2
            // with RecNum 25 shows page 3 and 25 records.
            this.lblRecNum.Text = string.Format("第{0}页 共{1}条数据", _curPage, RecNum);
            // The label is docked to the left, so its width is set to the measured text plus 5
            // pixels, to fit the text without pushing into the buttons.
            this.lblRecNum.Width = GraphicsTool.GetStringWidth(this.CreateGraphics(), this.lblRecNum.Text, this.lblRecNum.Font)+5;
            #endregion
        }
        /// <summary>
        /// 绘制控件的边框
        /// </summary>
        private void DrawBorder()
        {
            // Drawn with CreateGraphics rather than inside a paint event, so the border lasts only
            // until the next repaint. OnPaintBackground and ShowView redraw it.
            using (Graphics g = this.CreateGraphics())
            using (Pen p = new Pen(this.BorderColor))
            {
                // One pixel is subtracted because DrawRectangle with a one-pixel pen covers the
                // right and bottom coordinates. A 778×477 control gives 0,0,777,476, which lands
                // on the last pixel column and row.
                Rectangle r = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                g.DrawRectangle(p, r);
            }
        }

        /// <summary>
        /// 显示表格视图
        /// </summary>
        /// <param name="_source">数据源</param>
        private void ShowGridView(object _source=null)
        {
            // The same DataGridView instance from Views.GridView is used each time. It fills icc,
            // and its row height comes from the grid-mode item size.
            DataGridView g = Views.GridView.Grid;

            g.Top = 0;
            g.Left = 0;
            g.Width = this.icc.Width;
            g.Height = this.icc.Height;
            g.RowTemplate.Height = this.GetItemSize().Height;         
            this.icc.Controls.Add(g);
            // The rows are bound directly, so the grid's own binding decides the columns.
            g.DataSource = _source;
            this.icc.Visible = true;
        }
        /// <summary>
        /// 显示图片显示模式
        /// </summary>
        /// <param name="_source"></param>
        private void ShowDefaultView(object _source = null)
        {
            // Clear(false, false) resets RecNum and PageIndex once more. ShowView reads both back
            // from the page data after this returns.
            this.SuspendLayout();            
            icc.Visible = false;
            Clear(false,false);
            // This checks the stored DataSource, not _source. A non-null page whose Data member is
            // null therefore reaches _source.GetType() and throws NullReferenceException.
            if (DataSource == null)
            {
                icc.Visible = true;
                return;
            }
            // Cards kept from an earlier page stay hidden unless this page's rows fill them.
            m_items.ForEach(x => x.Visible = false);
            // One Graphics object is shared by every InitFace call in this pass.
            Graphics g = this.CreateGraphics();            
            // A DataTable is recognised by its type name and walked row by row. Any other source
            // is turned into a list first. Either way, row i goes to card i.
            if (_source.GetType().Name == "DataTable")
            {
                DataTable t = _source as DataTable;
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    DataRow r = t.Rows[i];
                    CreateDefaultItem(g, r, i);
                }
            }
            else
            {
                List<object> l = Entity.ConvertObjectToList<object>(_source);
                for (int i = 0; i < l.Count; i++)
                {
                    object temp = l[i];
                    CreateDefaultItem(g, temp, i);
                }
            }
            // The order of the next three calls matters. Cards are renumbered first, then every
            // card, hidden ones included, redraws its face. Last, icc is shifted to centre the
            // cell block.
            RefreshIndex();
            RefreshItems();
            ResetIccLocation();            
            icc.Visible = true;
            this.ResumeLayout();
        }


        /// <summary>
        /// 创建DefaultViewItem实例
        /// </summary>
        /// <param name="_g">Graphics</param>
        /// <param name="_data">用于数据呈现的数据模型</param>
        /// <param name="_index">子项的序号</param>
        /// <returns></returns>
        private DefaultViewItem CreateDefaultItem(Graphics _g, object _data,int _index)
        {
            DefaultViewItem item;
            bool isNewCreated = false;
            // A card is reused when one already exists at this position, and a new one is created
            // otherwise. For example, with 6 cards and an 8-row page, rows 6 and 7 get new cards.
            // These are appended to icc and the list together, so both stay in the same order.
            if (_index > this.m_items.Count-1)
            {
                item = new DefaultViewItem();
                isNewCreated = true;
            }
            else
            {
                item = this.m_items[_index];
            }
            item.Padding = item.Margin = new Padding(0);
            // Grid has no case here, because only ShowDefaultView calls this method, and only in
            // card modes.
            switch (this.ViewMode)
            {
                case ListViewViewMode.Picture:
                    item.ViewConfig = Views.PictureView;
                    break;
                case ListViewViewMode.Text:
                    item.ViewConfig = Views.TextView;
                    break;
                
            }

            item.WorkAreaColor = this.WorkAreaBackColor;
            item.IconList = this.Icons;
            // The handlers are assigned, not added with +=, so reusing a card replaces its
            // handlers instead of stacking duplicate subscriptions.
            item.ItemClick = new EventHandler(item_click);
            item.ValueChanged = new EventHandler(item_valueChanged);
            item.KeyDown = new KeyEventHandler(item_keyDown);
            item.BeforeShowItem = BeforeShowItem;
            item.AfterGetContent = this.AfterGetContent;
            item.BeforeDrawContent = this.BeforeDrawContentItem;
            
            // The card is filled with its data before its size is set.
            item.InitFace(_g, _data);
            Size s = GetItemSize();
            if (ViewMode != ListViewViewMode.Grid)
            {
                
                item.Width = s.Width;
            }
            item.Height = s.Height;
            item.Visible = true;
            // Only new cards are added to icc and the list. A reused card keeps its old Index
            // until RefreshIndex renumbers every card.
            if (isNewCreated)
            {
                this.icc.Controls.Add(item);
                item.Index = _index;
                this.m_items.Add(item);
            }
            return item;            
        }
        /// <summary>
        /// 当用户单击子项之后，执行将子项状态设置为CURRENT（当前）
        /// </summary>
        /// <param name="_curItem"></param>
        private void SetCurrentItem(DefaultViewItem _curItem)
        {
            // Every card's status is set, and it is true only for the matching card. A null
            // argument, or a card that is not in the list, clears every highlight.
            this.m_curItem = null;
            foreach (DefaultViewItem item in this.m_items)
            {
                bool c = (item == _curItem);
                item.SetStatus(c);
            }            
        }
        /// <summary>
        /// 重定位按内部控件
        /// </summary>
        private void ResetIccLocation()
        {
            // Centres the block of cards by shifting icc's Left and Top. For example, with an icc
            // width of 776, 5 columns of 150-pixel cards and a space of 10: (776 − 750 + 10) / 2 =
            // 18, so Left = −(10 − 18) = 8. The spacing and size are read from the first child,
            // which in card mode is a DefaultViewItem.
            FlowLayoutPanel _tmp = this.icc;
            if (_tmp.Controls.Count == 0)
            {
                return;
            }
            DefaultViewItem item =  _tmp.Controls[0] as DefaultViewItem;
            int space = item.ItemConfig.Space;
            int ix =GetColCount();
            int offsetTop = (this.icc.Width - (item.Width * ix)+space)/2;
            _tmp.Left = 0-(space-offsetTop);
            int iy = this.GetRowCount();
            int offsetLeft =  (this.icc.Height - (item.Height * iy)+space) / 2;
            _tmp.Top = 0 - (space - offsetLeft);

        }
        /// <summary>
        /// 刷新项序号
        /// </summary>
        private void RefreshIndex()
        {
            // Renumbers every card to match its position in the list, including cards hidden on a
            // short page.
            for (int i = 0; i < m_items.Count; i++)
            {
                m_items[i].Index = i;
            }
        }
        /// <summary>
        /// 刷新子项内容
        /// </summary>
        private void RefreshItems()
        {
            // Asks every card, hidden or not, to redraw its face.
            foreach (DefaultViewItem item in m_items)
            {
                item.ResetFace();
            }
        }
        /// <summary>
        /// 计算当前客户区域可以放置的子项数
        /// </summary>
        /// <returns></returns>
        private int GetPageSize()
        {
            // Rows times columns, with a single column in grid mode. For example, an icc of
            // 776×420 with 150×140 cells gives 3 rows × 5 columns = 15 items per page.
            Size _itemSize = GetItemSize();
            int iy = icc.Size.Height / _itemSize.Height;
            int ix = ViewMode == ListViewViewMode.Grid ? 1 : icc.Size.Width / _itemSize.Width;
            return iy * ix;
        }
        /// <summary>
        /// 获取总行数
        /// </summary>
        /// <returns></returns>
        public int GetRowCount()
        {
            Size _itemSize = GetItemSize();
            int iy = icc.Size.Height / _itemSize.Height;
            return iy;
        }
        /// <summary>
        /// 获取每行的列数
        /// </summary>
        /// <returns></returns>
        public int GetColCount()
        {
            // In grid mode the cached width is 0, so calling this method then divides by zero.
            Size _itemSize = GetItemSize();
            return icc.Size.Width / _itemSize.Width;
        }
        /// <summary>
        /// 获取子项的大小
        /// </summary>
        /// <returns>子项的大小</returns>
        private Size GetItemSize()
        {
            // The cached size is reused while the icc size and view mode are unchanged. Editing a
            // view's ItemConfig alone does not refresh the cache.
            if (icc.Size.Width == m_iccSize.Width && icc.Size.Height == m_iccSize.Height && m_lastViewMode == ViewMode)
            {
                return m_itemSize;
            }
            m_iccSize = icc.Size;
            m_lastViewMode = ViewMode;
            DefaultViewItemConfig c = null;
            int width=0,height=0,minWidth=0,minHeight=0,maxWidth=0,maxHeight=0;
            switch(ViewMode){
                case ListViewViewMode.Picture:
                    c = Views.PictureView.ItemConfig;
                    width = c.Width;
                    height = c.Height;
                    minWidth = c.MinWidth;
                    minHeight = c.MinHeight;
                    maxWidth = c.MaxWidth;
                    maxHeight = c.MaxHeight;
                    break;
                case ListViewViewMode.Text:
                    c = Views.TextView.ItemConfig;
                    width = c.Width;
                    height = c.Height;
                    minWidth = c.MinWidth;
                    minHeight = c.MinHeight;
                    maxWidth = c.MaxWidth;
                    maxHeight = c.MaxHeight;
                    break;
                case ListViewViewMode.Grid:
                    
                    // The grid's row height is the preferred size, with 10 pixels allowed either
                    // way as the minimum and maximum.
                    height = Views.GridView.Grid.RowTemplate.Height;
                    minHeight = height - 10;
                    maxHeight = height + 10;
                    break;
            }
            Size hasil = new Size();
            if (ViewMode != ListViewViewMode.Grid)
            {                
                // Space is added to the preferred, minimum and maximum sizes, so each stretched
                // cell includes the gap between cards. The extent of icc is passed as the area to
                // fill.
                hasil.Width = SmartTool.GetAutoStretchSize(icc.Width,c.Space, width + c.Space, minWidth + c.Space, maxWidth + c.Space, SizeZoomMode.Auto);
                hasil.Height = SmartTool.GetAutoStretchSize(icc.Height, c.Space, height + c.Space, minHeight + c.Space, maxHeight + c.Space, SizeZoomMode.Auto);
            }
            else
            {
                int headerHeight = Views.GridView.Grid.ColumnHeadersHeight;
                // The column header height is subtracted from the available height, and
                // m_ccOffsetY is used as the spacing. The width stays 0 because the grid has one
                // column.
                hasil.Height = SmartTool.GetAutoStretchSize(icc.Height - headerHeight, m_ccOffsetY, height, minHeight, maxHeight, SizeZoomMode.Auto);
            }
            m_itemSize = hasil;
            return  hasil;
        }
        #endregion

        #region 组件生成代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Cards still in icc are disposed as child controls by base.Dispose, while cards
            // removed earlier were already disposed by Clear.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out a footer docked to the bottom and occ filling the rest, with icc inside occ.
        /// The constructor then undocks icc.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewEx));
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnSelectAll = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lblRecNum = new System.Windows.Forms.Label();
            this.icc = new System.Windows.Forms.FlowLayoutPanel();
            this.occ = new System.Windows.Forms.Panel();
            this.pnlFooter.SuspendLayout();
            this.occ.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFooter.Controls.Add(this.btnSelectAll);
            this.pnlFooter.Controls.Add(this.btnNext);
            this.pnlFooter.Controls.Add(this.btnPrevious);
            this.pnlFooter.Controls.Add(this.lblRecNum);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlFooter.Location = new System.Drawing.Point(1, 421);
            this.pnlFooter.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlFooter.Size = new System.Drawing.Size(776, 55);
            this.pnlFooter.TabIndex = 3;
            this.pnlFooter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFooter_paint);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSelectAll.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnSelectAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectAll.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectAll.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnSelectAll.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSelectAll.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSelectAll.Enabled = false;
            this.btnSelectAll.FocusBackColor = System.Drawing.SystemColors.Control;
            this.btnSelectAll.FocusBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnSelectAll.FocusForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectAll.ImageGrayLevelWhenDisable = 60;
            this.btnSelectAll.ImageOffsetX = 0;
            this.btnSelectAll.ImageOffsetY = 0;
            this.btnSelectAll.IsProcessImageWhenDisable = true;
            this.btnSelectAll.IsProcessTransparentBackground = true;
            this.btnSelectAll.Location = new System.Drawing.Point(499, 7);
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Radius = 8;
            this.btnSelectAll.Size = new System.Drawing.Size(86, 40);
            this.btnSelectAll.TabIndex = 7;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.TextOffsetX = 0;
            this.btnSelectAll.TextOffsetY = 2;
            this.btnSelectAll.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnSelectAll.Tip.Count = 0;
            this.btnSelectAll.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSelectAll.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSelectAll.Tip.Radius = 8;
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSelectAll_click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.BackColor = System.Drawing.SystemColors.Control;
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.Enabled = false;
            this.btnNext.FocusBackColor = System.Drawing.SystemColors.Control;
            this.btnNext.FocusBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnNext.FocusForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnNext.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.Image = global::Microsoft.WinControls.Properties.Resources.arrow_s2_down;
            this.btnNext.ImageGrayLevelWhenDisable = 60;
            this.btnNext.ImageOffsetX = 0;
            this.btnNext.ImageOffsetY = 2;
            this.btnNext.IsProcessImageWhenDisable = true;
            this.btnNext.IsProcessTransparentBackground = true;
            this.btnNext.Location = new System.Drawing.Point(683, 7);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(80, 40);
            this.btnNext.TabIndex = 6;
            this.btnNext.TextOffsetX = 0;
            this.btnNext.TextOffsetY = 0;
            this.btnNext.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNext_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrevious.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrevious.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrevious.BorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.Enabled = false;
            this.btnPrevious.FocusBackColor = System.Drawing.SystemColors.Control;
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnPrevious.FocusForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnPrevious.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageGrayLevelWhenDisable = 60;
            this.btnPrevious.ImageOffsetX = 0;
            this.btnPrevious.ImageOffsetY = 2;
            this.btnPrevious.IsProcessImageWhenDisable = true;
            this.btnPrevious.IsProcessTransparentBackground = true;
            this.btnPrevious.Location = new System.Drawing.Point(595, 7);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(80, 40);
            this.btnPrevious.TabIndex = 5;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 0;
            this.btnPrevious.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPrevious_click);
            // 
            // lblRecNum
            // 
            this.lblRecNum.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRecNum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRecNum.Location = new System.Drawing.Point(0, 3);
            this.lblRecNum.Name = "lblRecNum";
            this.lblRecNum.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblRecNum.Size = new System.Drawing.Size(166, 52);
            this.lblRecNum.TabIndex = 2;
            this.lblRecNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // icc
            // 
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Margin = new System.Windows.Forms.Padding(0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(776, 420);
            this.icc.TabIndex = 4;
            // 
            // occ
            // 
            this.occ.Controls.Add(this.icc);
            this.occ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occ.Location = new System.Drawing.Point(1, 1);
            this.occ.Margin = new System.Windows.Forms.Padding(0);
            this.occ.Name = "occ";
            this.occ.Size = new System.Drawing.Size(776, 420);
            this.occ.TabIndex = 5;
            // 
            // ListViewEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.occ);
            this.Controls.Add(this.pnlFooter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ListViewEx";
            this.Padding = new System.Windows.Forms.Padding(1,1,1,1);
            this.Size = new System.Drawing.Size(778, 477);
            this.pnlFooter.ResumeLayout(false);
            this.occ.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
     
        /// <summary>
        /// 页脚样式
        /// </summary>
        private System.Windows.Forms.Panel pnlFooter;
        /// <summary>
        /// 页码数标签
        /// </summary>
        private System.Windows.Forms.Label lblRecNum;
        /// <summary>
        /// 下一页按钮
        /// </summary>
        private ButtonEx btnNext;
        /// <summary>
        /// 上一页按钮
        /// </summary>
        private ButtonEx btnPrevious;
        /// <summary>
        /// 全选按钮
        /// </summary>
        private ButtonEx btnSelectAll;
        /// <summary>
        /// 内容容器
        /// </summary>
        private FlowLayoutPanel icc;
        /// <summary>
        /// 外容器
        /// </summary>
        private Panel occ;

        #endregion


    }
}
