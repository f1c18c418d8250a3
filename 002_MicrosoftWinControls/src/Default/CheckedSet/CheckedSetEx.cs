/*
 * Shows a data source, either a DataTable or any object turned into a list, as a vertical stack of
 * item controls inside the icc container, with a header row of column captions in List mode and a
 * footer holding a record count and Previous/Next paging buttons. ShowData clears the items and
 * builds one item per row through CreateItem, then RefreshFace re-numbers the items, shows only
 * those inside the window that starts at m_startIndex and spans PageSize items, and updates the
 * buttons. The selected item is held in m_curItem and pushed to every item by SetCurrentItem.
 * AddItem, RemoveItem, Skip and SkipPage change the data source, the item list and the window
 * together, and each ends with RefreshFace and a new selection. Because item sizes are taken from
 * icc when an item is created, OnResize rebuilds every item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using System.Drawing;
using System.ComponentModel;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;
using System.Drawing.Drawing2D;
using System.Data;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Default.Buttons;

namespace Microsoft.WinControls.Default.CheckedSet
{
    [Designer(typeof(CheckedSetDesigner))]
    public partial class CheckedSetEx : UserControl
    {
        #region field

        /// <summary>
        /// Picks which view configuration ViewConfig returns and whether the header panel is shown.
        /// </summary>
        private CheckedSetViewMode m_viewMode;

        private UserViews m_views;

        /// <summary>
        /// Colour of the rectangle icc_paint draws around the item container.
        /// </summary>
        private Color m_borderColor = Color.FromArgb(108, 139, 211);

        /// <summary>
        /// Supplies the header panel's height and colours, and is handed to each item at creation.
        /// </summary>
        private HeaderStyle m_headerStyle = new HeaderStyle();

        /// <summary>
        /// This instance is replaced in the constructor by one with its ValueChanged handler
        /// attached.
        /// </summary>
        private FooterStyle m_footerStyle = new FooterStyle();

        /// <summary>
        /// Handed to each new item as its IconList.
        /// </summary>
        private ImageList m_icons;

        /// <summary>
        /// Bound source that AddItem and RemoveItem also write to, so its order must match m_items.
        /// </summary>
        private object m_dataSource;

        /// <summary>
        /// List form of a non-DataTable source, set by ShowData and cleared at the start of each
        /// rebuild.
        /// </summary>
        private List<object> m_dataList;

        private DataTable m_dataTable;

        /// <summary>
        /// When left null, the EmptyImage getter returns a resource image instead.
        /// </summary>
        private Image m_emptyImage;

        private Color m_emptyColor = Color.Silver;

        /// <summary>
        /// Position in m_items of the first item shown; the page window runs from here for PageSize
        /// items.
        /// </summary>
        private int m_startIndex;

        /// <summary>
        /// Items in data-source order; after RefreshIndex each item's Index equals its position
        /// here, which RemoveItem relies on.
        /// </summary>
        private List<CheckedItemDefault> m_items = new List<CheckedItemDefault>();

        private CheckedItemDefault m_curItem;

        /// <summary>
        /// Copied into each item when it is created, so a later change only reaches items built
        /// afterwards.
        /// </summary>
        private bool m_isAutoSaveValue = true;

        #endregion

        #region event

        /// <summary>
        /// Raised after the clicked item has become the current item.
        /// </summary>
        public EventHandler ItemClick;

        public EventHandler ItemValueChanged;

        public MouseEventHandler ItemContentMouseDown;

        /// <summary>
        /// FormClosingEventArgs is used only so a handler can set Cancel and stop the removal.
        /// </summary>
        public FormClosingEventHandler BeforeRemove;

        public EventHandler AfterRemove;


        /// <summary>
        /// Copied into each item at creation; a delegate assigned or combined later reaches only
        /// items built afterwards.
        /// </summary>
        public BeforeShowItemHandler BeforeShowItem;

        public AfterGetContentHandler AfterGetContent;

        public BeforeDrawContentHandler BeforeDrawContent;

        #endregion


        /// <summary>
        /// The views and footer style are created and wired to property_valueChanged before
        /// InitializeComponent builds the child panels.
        /// </summary>
        public CheckedSetEx()
        {
            m_views = new UserViews(); 
            m_views.ValueChanged = new Base.PropertyValueChanged(property_valueChanged);
            // Replaces the field initializer's instance so that this one's ValueChanged calls back
            // into the control.
            m_footerStyle = new FooterStyle();
            m_footerStyle.ValueChanged = new Base.PropertyValueChanged(property_valueChanged);
            
            InitializeComponent();
           

            // The header height is taken from HeaderStyle only when a list view configuration
            // exists.
            if (Views != null && Views.ListView != null)
            {
                pnlHeader.Height = HeaderStyle.Height;
            }
        }

        /// <summary>
        /// List mode reads the list view configuration; every other mode reads the default view.
        /// </summary>
        private DefaultViewConfig ViewConfig
        {
            get
            {
                DefaultViewConfig result = null;
                if (ViewMode == CheckedSetViewMode.List)
                {
                    result = Views.ListView;
                }
                else
                {
                    result = Views.DefaultView;
                }

                return result;
            }
        }

        /// <summary>
        /// 显示项数(不用 icc 容器中的 m_items 计算方便索引操作)
        /// </summary>
        private int PageSize
        {
            // Uses the first item's real height when items exist, otherwise the configured height.
            get
            {
                int h = m_items.Count > 0 ? m_items[0].Height : ViewConfig.ItemConfig.Height;

                // Adding 0d forces floating division before rounding; e.g. icc height 389 and item
                // height 40 give 9.725, rounded to 10, so a partly cut-off last item still counts
                // toward the page.
                var pageSize = (int)Math.Round(icc.Height / (h + 0d), 0);

                return pageSize;
            }
        }

        /// <summary>
        /// 获取当前项
        /// </summary>
        public CheckedItemDefault CurrentItem
        {
            get
            {
                return m_curItem;
            }
            set
            {
                m_curItem = value;
            }
        }

        public bool IsAutoSaveValue
        {
            get
            {
                return m_isAutoSaveValue;
            }
            set
            {
                m_isAutoSaveValue = value;
            }
        }

        [Browsable(true)]
        public CheckedSetViewMode ViewMode
        {
            get
            {
                return m_viewMode;
            }
            set
            {
                // The header row is shown only in List mode.
                if (value == CheckedSetViewMode.List)
                {
                    this.pnlHeader.Visible = true;
                }
                else
                {
                    this.pnlHeader.Visible = false;
                }

                m_viewMode = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserViews Views
        {
            get
            {
                return m_views;
            }
            set
            {
                m_views = value;
            }
        }

        public Color BorderColor
        {
            set
            {
                m_borderColor = value;
            }
            get
            {
                return m_borderColor;
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HeaderStyle HeaderStyle
        {
            set
            {
                m_headerStyle = value;
            }
            get
            {
                return m_headerStyle;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FooterStyle FooterStyle
        {
            set
            {
                m_footerStyle = value;
            }
            get
            {
                return m_footerStyle;
            }
        }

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

        [Browsable(false)]
        public int Count
        {
            get
            {
                return m_items.Count;
            }
        }

        [DefaultValue(true)]
        public bool isAutoProcessWhenNumericButtonClick { get; set; }

        public Image EmptyImage
        {
            set
            {
                m_emptyImage = value;
            }
            // Falls back to a resource image when none was set.
            get
            {
                if (m_emptyImage == null)
                {
                    return Resources.cart;
                }

                return m_emptyImage;
            }
        }

        public string EmptyText { set; get; }

        public Font EmptyFont { set; get; }

        public Color EmptyColor
        {
            set
            {
                m_emptyColor = value;
            }
            get
            {
                return m_emptyColor;
            }
        }

        /// <summary>
        /// Setting this alone does not rebuild the items; ShowData does that.
        /// </summary>
        public object DataSource { get { return m_dataSource; } set { m_dataSource = value; } }

        # region override

        /// <summary>
        /// Applies header and footer style values once the control is created, after the designer
        /// code has run.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            pnlHeader.Height = this.HeaderStyle.Height;
            pnlHeader.BackColor = this.HeaderStyle.BackColor;
            this.pnlFooter.BackColor = FooterStyle.BackColor;
        }

        #endregion

        # region event

        /// <summary>
        /// Wired to MouseDown in the designer, so paging happens on the button press, not on
        /// release.
        /// </summary>
        private void btnPrevious_click(object sender, MouseEventArgs e)
        {
            SkipPage("pageUp");
        }

        private void btnNext_click(object sender, MouseEventArgs e)
        {
            SkipPage("pageDown");
        }

        /// <summary>
        /// 项单击事件
        /// </summary>
        private void item_click(object sender, EventArgs e)
        {
            // The current item is set before ItemClick runs so handlers can read CurrentItem.
            m_curItem = sender as CheckedItemDefault;
            SetCurrentItem(m_curItem);

            if (ItemClick != null)
            {
                ItemClick(sender, e);
            }
        }

        /// <summary>
        /// 项值改变事件
        /// </summary>
        private void item_valueChanged(object sender, EventArgs e)
        {
            if (ItemValueChanged != null)
            {
                ItemValueChanged(sender, e);
            }
        }

        /// <summary>
        /// 删除按钮单击事件
        /// </summary>
        private void itemRemove_click(object sender, EventArgs e)
        {
            // The event args start with Cancel false; a BeforeRemove handler setting it true
            // leaves everything unchanged.
            var item = sender as CheckedItemDefault;
            var ex = new FormClosingEventArgs(CloseReason.None, false);
            if (BeforeRemove != null)
            {
                BeforeRemove(sender, ex);
                if (ex.Cancel)
                {
                    return;
                }
            }

            // Only the control and the item list are changed here; the data source is left as it
            // is.
            icc.Controls.Remove(item);
            m_items.Remove(item);

            // If no item is visible after removal, the page just emptied, so the window steps back
            // one page, clamped at 0.
            CheckedItemDefault lastItem = GetLastVisibleItem();
            if (lastItem == null)
            {
                m_startIndex -= PageSize;
                if (m_startIndex < 0)
                {
                    m_startIndex = 0;
                }
            }

            // Items before m_startIndex keep their current Visible value because RefreshVisible
            // starts its loop there.
            RefreshIndex();
            RefreshVisible(m_startIndex);
            SetEnabled();

            // The last visible item is brought to the front of icc's z-order after the window is
            // recomputed.
            lastItem = GetLastVisibleItem();
            if (lastItem != null)
            {
                lastItem.BringToFront();
            }

            if (AfterRemove != null)
            {
                AfterRemove(sender, e);
            }
        }

        /// <summary>
        /// 项按键按下事件
        /// </summary>
        private void item_keyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// 项内容单击事件
        /// </summary>
        private void content_mouseDown(object sender, MouseEventArgs e)
        {
            // The owning item is looked up through the sender's Tag under the name Owner, so the
            // content control's Tag must carry it.
            var item = Entity.GetValue<CheckedItemDefault>((sender as Control).Tag, "Owner");
            SetCurrentItem(item);

            if (ItemContentMouseDown != null)
            {
                ItemContentMouseDown(sender, e);
            }
        }


        /// <summary>
        /// 属性值改变事件
        /// </summary>
        private void property_valueChanged(object sender, object value)
        {
            // Only in the designer does a style change re-apply the footer immediately.
            if (this.DesignMode)
                RefreshFooter();
        }


        private void pnlHeader_paint(object sender, PaintEventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            // Draws the separator line under the header; a Dot style uses a 2-on, 2-off dash
            // pattern.
            var linePen = new Pen(HeaderStyle.BorderColor);
            linePen.DashStyle = DashStyle.Solid;
            if (HeaderStyle.BorderSytle == ListView.BorderStyle.Dot)
            {
                linePen.DashPattern = new float[] { 2, 2 };
            }

            Graphics g = e.Graphics;
            // The line sits one pixel above the header bottom, raised by BorderOffsetY; e.g.
            // height 40 and offset 2 put it at y 37.
            var lineY = HeaderStyle.Height - 1;
            var offsetY = HeaderStyle.BorderOffsetY;
            g.DrawLine(linePen, 0, lineY - offsetY, this.Width, lineY - offsetY);

            // Captions are redrawn on every paint in List mode, and in other modes only when the
            // control's size changed since the last header paint.
            if (ViewMode == CheckedSetViewMode.List || (this.Size.Width != m_lastWidth || this.Size.Height != m_lastHeight))
            {
                DrawHeader(e.Graphics);
            }

            m_lastWidth = this.Size.Width;
            m_lastHeight = this.Size.Height;
        }

        /// <summary>
        /// Control size recorded at the last header paint, compared in pnlHeader_paint.
        /// </summary>
        private int m_lastWidth = 0;
        private int m_lastHeight = 0;

        private void pnlFooter_paint(object sender, PaintEventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            //用画线的方式代替面板的边框,方便处理
            Pen pen = new Pen(FooterStyle.BorderColor);
            // A single line across the footer's top edge takes the place of a panel border; style
            // None draws nothing.
            if (FooterStyle.BorderSytle != ListView.BorderStyle.None)//显示边线
            {
                pen.DashStyle = DashStyle.Solid;
                if (FooterStyle.BorderSytle == ListView.BorderStyle.Dot)
                {
                    pen.DashPattern = new float[] { 2, 2 };
                }
                e.Graphics.DrawLine(pen, 0, 0, this.Width, 0);
            }
        }

        private void icc_paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // One pixel is taken off width and height so the right and bottom edges fall inside
            // the panel.
            Rectangle rect = new Rectangle(0, 0, icc.Width - 1, icc.Height - 1);
            g.DrawRectangle(new Pen(BorderColor), rect);

            // With no items, a placeholder image and text are centred in the empty container.
            if (m_items == null || m_items.Count == 0)
            {
                //加载默认界面
                SizeF imageSize = new SizeF(0, 0);
                if (EmptyImage != null)
                {
                    Image img = EmptyImage;
                    // Centred, then moved 5 px left and 20 px up; e.g. icc 314x389 and a 64x64
                    // image give x 120, y 142.
                    int x = (icc.Width - img.Width) / 2 - 5;
                    int y = (icc.Height - img.Height) / 2 - 20;
                    g.DrawImage(img, x, y);
                    imageSize = img.Size;
                }

                if (!string.IsNullOrEmpty(EmptyText))
                {
                    Image img = EmptyImage;
                    Font font = EmptyFont == null ? this.Font : EmptyFont;
                    SizeF textSize = g.MeasureString(EmptyText, font);

                    float x = (icc.Width - textSize.Width) / 2 - 5;
                    // The text starts 5 px below the image; with the same sizes (389-64)/2 in
                    // integer math is 162, plus 64, plus 5, minus 20 gives y 211.
                    float y = (icc.Height - img.Height) / 2 + imageSize.Height + 5 - 20;
                    SolidBrush brush = new SolidBrush(EmptyColor);
                    g.DrawString(EmptyText, font, brush, x, y);
                }
            }
        }

        #endregion

        /// <summary>
        /// Comparison ignores case; any name other than "list" selects the default view.
        /// </summary>
        public void SetView(string _viewName)
        {
            CheckedSetViewMode view = CheckedSetViewMode.Default;
            string temp = _viewName.ToLower();
            if (temp == "list")
                view = CheckedSetViewMode.List;

            SetView(view);
        }

        public void SetView(CheckedSetViewMode _view)
        {
            ViewMode = _view;
        }

        /// <summary>
        /// 展示数据
        /// </summary>
        /// <param name="_source"></param>
        /// <param name="_isSaveCurrentIndex"></param>
        /// <param name="_isSetCurrentItem">是否设置当前选中项</param>
        public void ShowData(object _source = null, bool _isSaveCurrentIndex = false, bool _isSetCurrentItem = true)
        {
            // The index to reselect is kept only when requested and an item is current; otherwise
            // selection goes to the first item.
            var ix = _isSaveCurrentIndex && m_curItem != null ? m_curItem.Index : 0; ;

            m_dataList = null;
            m_dataTable = null;

            // A null argument re-shows the current DataSource, which is how OnResize rebuilds the
            // items.
            if (_source == null)
            {
                _source = DataSource;
            }

            DataSource = _source;

            //上次不能用BeginUpdate和EndUpdate,这一属性会让滚动条和滚动轮滚动失效.另外每次更新数据会导致滚动条特别闪烁
            //另外如果设置了这个面板不可见，导致加载的按钮没有影响，会造成按钮的闪烁卡主问题
            icc.Visible = false;
            // Clear also resets m_startIndex to 0, so the rebuilt list opens on its first page.
            Clear();
            if (DataSource == null)
            {
                icc.Visible = true;
                return;
            }

            Graphics graph = this.CreateGraphics();

            // The source is recognised as a table by its type name; each row becomes one item with
            // its row index.
            if (_source.GetType().Name == "DataTable")
            {
                var dt = m_dataTable = _source as DataTable;
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var data = dt.Rows[i];
                    CreateItem(graph, data, i);
                }
            }
            else
            {
                // Any other source is converted to a list and each element becomes one item.
                var dl = m_dataList = Entity.ConvertObjectToList<object>(_source);
                for (var i = 0; i < dl.Count; i++)
                {
                    var data = dl[i];
                    CreateItem(graph, data, i);
                }
            }

            icc.Visible = true;

            // A saved index past the new end falls back to the first item.
            if (ix > Count - 1)
            {
                ix = 0;
            }

            // Passing 0 re-evaluates visibility for every item.
            RefreshFace(0);

            if (_isSetCurrentItem)
            {
                SetCurrentItem(ix);
            }

            DataSource = _source;
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Items are disposed before the container is cleared, then the list, window start and
            // selection are reset.
            foreach (CheckedItemDefault item in m_items)
            {
                item.Dispose();
            }
            icc.Controls.Clear();

            m_startIndex = 0;
            m_curItem = null;
            m_items = new List<CheckedItemDefault>();

            // Repaints icc so the empty placeholder appears.
            icc.Refresh();
        }

        /// <summary>
        /// 设置当前项
        /// </summary>
        /// <param name="_ix"></param>
        public void SetCurrentItem(int _ix)
        {
            // With no items the selection is simply cleared; an index at or past Count leaves the
            // current item as it is.
            if (m_items == null || m_items.Count == 0)
            {
                m_curItem = null;
                return;
            }

            if (_ix < m_items.Count)
            {
                var item = m_items[_ix];
                SetCurrentItem(item);
            }
        }

        /// <summary>
        /// 增加一条数据项
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public CheckedItemDefault AddItem(object _data, bool _isAddToSource = true)
        {
            // Without a data source the user is told so and nothing is added; the method returns
            // null.
            if (m_dataSource == null)
            {
                MessageBox.Show("该控件必须选择设置数据源[DataSource]！", "系统提示", MessageBoxButtons.OK);
                return null;
            }

            // The old current item is deselected first so only the new item ends up marked.
            if (m_curItem != null)
            {
                m_curItem.SetStatus(false);
            }

            Graphics graph = this.CreateGraphics();

            // The new item takes the next position, so its Index matches its place in m_items.
            var ix = m_items.Count;
            CheckedItemDefault item = CreateItem(graph, _data, ix);

            if (_isAddToSource)
            {
                var ds = DataSource;
                // A DataTable takes a DataRow or an array of column values, and any other data as
                // its only column value; other sources receive it through their Add method.
                if (ds.GetType().Name == "DataTable")
                {
                    if (_data is DataRow)
                    {
                        (ds as DataTable).Rows.Add((DataRow)_data);
                    }
                    else if (_data is object[])
                    {
                        (ds as DataTable).Rows.Add((object[])_data);
                    }
                    else
                    {
                        (ds as DataTable).Rows.Add(new object[] { _data });
                    }
                }
                else
                {
                    Assemble.Call(DataSource, "Add", _data);
                }
            }

            // Checked before RefreshFace, so this looks at the item last visible before the new
            // hidden item was added; if the page was filled, the window moves so the new item
            // shows at its bottom, e.g. 12 items and PageSize 10 give a start of 2, showing items
            // 2 to 11.
            if (IsFullScreen())
            {
                m_startIndex = m_items.Count - PageSize;
            }

            if (m_startIndex < 0)
            {
                m_startIndex = 0;
            }

            RefreshFace(0);
            SetCurrentItem(item);

            icc.Refresh();

            return item;
        }

        /// <summary>
        /// 删除当前项
        /// </summary>
        /// <param name="_isRemoveSource"></param>
        public void RemoveItem(bool _isRemoveSource = true)
        {
            // Nothing is removed without a data source, items or a current item.
            if (m_dataSource == null || m_items.Count == 0 || m_curItem == null)
            {
                return;
            }

            // Taken before removal, because the removal changes which item is last visible.
            var isFullScreen = IsFullScreen();

            var data = DataSource;
            // The current item's Index is used as the position both in the source and in m_items,
            // so the two must stay in the same order.
            var ix = m_curItem.Index;
            if (_isRemoveSource)
            {
                if (data.GetType().Name == "DataTable")
                {
                    (data as DataTable).Rows.RemoveAt(ix);
                }
                else
                {
                    Assemble.Call(data, "RemoveAt", ix);
                }
            }

            m_items.RemoveAt(ix);
            icc.Controls.Remove(m_curItem);

            var len = m_items.Count;

            // The index to reselect is clamped to the new last item, then to 0 when the list is
            // empty.
            if (ix > len - 1)
            {
                ix = len - 1;
            }

            if (ix < 0)
            {
                ix = 0;
            }

            var beforeStartIndex = m_startIndex;
            var startIndex = m_startIndex;

            // If the window now starts past the end, it steps back one page.
            if (startIndex > m_items.Count - 1)
            {
                startIndex -= PageSize;
            }
            else if (isFullScreen && startIndex + PageSize > m_items.Count)
            {
                startIndex--;
                ix = startIndex < 0 ? ix : ix - 1;
            }

            if (startIndex < 0)
                startIndex = 0;

            m_startIndex = startIndex;

            if (ix < 0)
                ix = 0;

            // When the window moved, every item is re-evaluated; otherwise only those from the
            // window start on.
            RefreshFace(beforeStartIndex != startIndex ? 0 : startIndex);
            SetCurrentItem(ix);

            icc.Refresh();
        }

        /// <summary>
        /// 切换操作
        /// </summary>
        /// <param name="_action"></param>
        public void Skip(string _action)
        {
            // Moves the selection one item; any action other than "up" moves down, and at either
            // end of the list nothing changes.
            var beforeStartIndex = m_startIndex;
            var ix = m_curItem == null ? 0 : m_curItem.Index;
            if (m_items.Count == 0 || (_action == "up" && ix == 0) || (_action == "down" && ix == m_items.Count - 1))
            {
                return;
            }

            if (_action == "up")
            {
                ix--;
            }
            else
            {
                ix++;
            }

            var startIndex = m_startIndex;
            // The window scrolls just enough to keep the new selection visible; e.g. PageSize 10,
            // start 0, moving down from 9 to 10 makes the start 1.
            if (ix < startIndex)
            {
                startIndex = ix;
            }
            else if (ix >= startIndex + PageSize)
            {
                startIndex++;
            }
            m_startIndex = startIndex;

            ClearCurrentItem();

            // Visibility is recomputed only when the window actually moved.
            if (startIndex != beforeStartIndex)
            {
                RefreshFace(0);
            }

            SetCurrentItem(ix);
        }

        /// <summary>
        /// 分页切换操作
        /// </summary>
        /// <param name="_action"></param>
        public void SkipPage(string _action)
        {

            // "pageUp" moves back one page, clamped at 0, and stops when already at the start or
            // when Previous is disabled.
            if (_action == "pageUp")
            {
                if (m_startIndex == 0 || !btnPrevious.Enabled)
                {
                    return;
                }
                m_startIndex -= PageSize;
                if (m_startIndex < 0)
                {
                    m_startIndex = 0;
                }
            }
            else
            {
                // Any other action moves forward one page, but not when the last item is already
                // visible; the start is clamped to the last index.
                if (m_items.Count == 0 || m_items[m_items.Count - 1].Visible)
                {
                    return;
                }

                m_startIndex += PageSize;

                if (m_startIndex >= m_items.Count)
                {
                    m_startIndex = m_items.Count - 1;
                }
            }

            ClearCurrentItem();

            RefreshFace(0);

            // After paging, the first item of the new page becomes current.
            SetCurrentItem(m_startIndex);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Applies footer style and button states once the control loads.
            RefreshFooter();
            SetEnabled();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (ViewMode == CheckedSetViewMode.List)
            {
                pnlHeader.Refresh();
            }

            // Item width and height are fixed from icc's size at creation, so a resize rebuilds
            // every item and selects the first one.
            ShowData(null, false, true);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            lblRecNum.Font = this.Font;
            // Buttons and container take the control's font family at a fixed 9 pt, while the
            // label takes the font unchanged.
            btnPrevious.Font = btnNext.Font = this.icc.Font = new Font(this.Font.FontFamily, 9.0F);
            this.Refresh();
        }

        # region method

        /// <summary>
        /// Order matters: indexes come first because visibility uses positions, the last-visible
        /// check needs visibility set, and SetEnabled reads the last item's Visible.
        /// </summary>
        private void RefreshFace(int _six)
        {
            RefreshIndex();
            RefreshVisible(_six);
            RefreshLastVisibleItem();
            SetEnabled();
        }

        private void RefreshIndex()
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                m_items[i].Index = i;
            }
        }

        /// <summary>
        /// Items from _fromIndex on are shown when inside the window and hidden otherwise, and each
        /// has its border turned back on.
        /// </summary>
        private void RefreshVisible(int _fromIndex)
        {
            var pageSize = PageSize;

            int start = m_startIndex;
            int end = start + pageSize;

            for (int i = _fromIndex; i < m_items.Count; i++)
            {
                var item = m_items[i];
                if (i >= start && i < end)
                {
                    item.Visible = true;
                }
                else
                {
                    item.Visible = false;
                }
                item.IsBorderVisible = true;
                item.Refresh();
            }

            // The footer label shows the total item count, not the page size.
            lblRecNum.Text = string.Format("共{0}笔", m_items.Count);
        }

        private void RefreshLastVisibleItem()
        {
            CheckedItemDefault lastItem = GetLastVisibleItem();
            if (lastItem == null)
            {
                return;
            }

            // When the last visible item ends within 10 px of the container's bottom, its own
            // border is hidden and icc_paint's rectangle lines that edge.
            var distance = Math.Abs(lastItem.Top + lastItem.Height - icc.Height);
            if (distance < 10)
            {
                lastItem.IsBorderVisible = false;
            }
            else
            {
                lastItem.IsBorderVisible = true;
            }

            lastItem.Refresh();
        }

        /// <summary>
        /// 刷新底部
        /// </summary>
        private void RefreshFooter()
        {
            var fs = FooterStyle;
            // A footer height of 0 hides the footer; any other height resizes it.
            if (fs.Height == 0)
            {
                this.pnlFooter.Visible = false;
            }
            else
            {
                this.pnlFooter.Height = fs.Height;
            }
            // The whole control takes the footer's background colour.
            this.BackColor = fs.BackColor;

            this.btnPrevious.Font = this.btnNext.Font = new Font(fs.Font.FontFamily, 9.0F);
            // Both buttons are given one Top, taken from btnNext's position offset by ButtonOY.
            this.btnPrevious.Top = this.btnNext.Top = this.btnNext.Top + fs.ButtonOY;
            this.lblRecNum.ForeColor = fs.LableForeColor;
            this.lblRecNum.Font = fs.Font;
        }

        private void SetEnabled()
        {
            // With zero or one item both buttons are disabled.
            if (m_items.Count <= 1)
            {
                btnPrevious.Enabled = false;
                btnNext.Enabled = false;
                return;
            }

            // Previous is enabled when the window is past the first item, Next while the last item
            // is hidden.
            btnPrevious.Enabled = m_startIndex > 0 ? true : false;
            btnNext.Enabled = m_items[m_items.Count - 1].Visible ? false : true;
        }

        #region Item

        /// <summary>
        /// 创建显示项
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        private CheckedItemDefault CreateItem(Graphics _g, object _data, int _index)
        {
            // Each item starts hidden; RefreshVisible later decides which items show.
            var item = new CheckedItemDefault();
            item.IsAutoSaveValue = IsAutoSaveValue;
            item.Header = pnlHeader;
            item.HeaderStyle = HeaderStyle;
            item.Visible = false;
            item.Margin = new Padding(0);
            item.Padding = new Padding(0);
            item.Index = _index;
            item.Data = _data;
            item.ViewConfig = ViewConfig;
            item.ItemConfig.BorderIsIndent = false;
            item.IsBorderVisible = true;
            item.IsIgnoreOverBorder = true;
            item.IconList = Icons;

            var itemConfig = ViewConfig.ItemConfig;

            // Width is icc's inner width; e.g. 314 minus padding 1 and 1 gives 312, and below 20
            // the full icc width is used.
            var width = icc.Width - icc.Padding.Left - icc.Padding.Right;

            item.Width = width;
            if (item.Width < 20)
            {
                item.Width = icc.Width;
            }

            // Height comes from SmartTool using icc's height, the constant 5, and the configured
            // height, minimum, maximum and zoom mode.
            item.Height = SmartTool.GetAutoStretchSize(icc.Height, 5, itemConfig.Height,
                                                      itemConfig.MinHeight, itemConfig.MaxHeight, itemConfig.ZoomMode);

            // The item's own events are routed to this control's handlers, which update selection
            // and then raise the public events.
            item.ItemClick = new EventHandler(item_click);
            item.ValueChanged = new EventHandler(item_valueChanged);
            item.KeyDown = new KeyEventHandler(item_keyDown);
            item.BeforeShowItem = BeforeShowItem;
            item.AfterGetContent = AfterGetContent;
            item.BeforeDrawContent = BeforeDrawContent;
            item.ContentMouseDown = new MouseEventHandler(content_mouseDown);

            item.ResetFace();

            // Added to icc and m_items in the same order, so the top-down flow layout matches list
            // order.
            icc.Controls.Add(item);

            m_items.Add(item);

            return item;
        }

        /// <summary>
        /// 设置当前项
        /// </summary>
        /// <param name="_curItem"></param>
        private void SetCurrentItem(CheckedItemDefault _curItem)
        {
            // Every item's status is set, true only for the given one, so exactly one item shows
            // as current.
            foreach (CheckedItemDefault item in m_items)
            {
                item.SetStatus(item == _curItem);
            }

            m_curItem = _curItem;
            _curItem.Refresh();
        }

        /// <summary>
        /// 清除所有当前项
        /// </summary>
        private void ClearCurrentItem()
        {
            // Leaves no item marked and no current item, as Skip and SkipPage need before choosing
            // a new one.
            foreach (CheckedItemDefault item in m_items)
            {
                item.SetStatus(false);
            }
            m_curItem = null;
        }

        #endregion

        #region 表头绘制

        private void DrawHeader(Graphics _g)
        {
            //隐藏状态时不动态绘制效果(不知道为什么开始时会加载表头，暂时用这个方法解决显示第一列特殊问题)
            if (!pnlHeader.Visible)
            {
                return;
            }

            Panel pnl = pnlHeader;
            HeaderStyle hs = HeaderStyle;
            Font f = hs.Font;
            var sb = new SolidBrush(hs.ForeColor);

            int defaultX = Views.ListView.ItemConfig.Padding.Left;
            int y = 0;
            int cw = 0;
            foreach (ContentItemConfig ci in Views.ListView.ItemConfig.ContentItems)
            {
                string text = ci.Caption;
                // Centres one line of text vertically, measured with a single sample character in
                // the header font, clamped at 0.
                y = (int)(pnl.Height - _g.MeasureString("中", f).Height) / 2;
                if (y < 0)
                {
                    y = 0;
                }

                int x = defaultX;
                // Columns not aligned right are shifted by their OffsetX.
                if (ci.TextHorizontalAlign != TextHorizontalAlign.Right)
                {
                    x = defaultX + ci.OffsetX;
                }

                // An auto-fill column takes icc's width minus all fixed column widths minus 10;
                // other columns take their width minus OffsetX.
                if (ci.IsAutoFillWidth)
                {
                    cw = icc.Width - GetFixedWidth() - 10;
                }
                else
                {
                    cw = ci.Width - ci.OffsetX;
                }

                var rect = new Rectangle(x, y, cw, ci.Height);

                var sf = GraphicsTool.ConvertToFormat(ci.TextHorizontalAlign);
                _g.DrawString(text, f, sb, rect, sf);

                // The next column starts after this one; e.g. left padding 5, a left column of
                // width 100 with offset 10 spans 15 to 105, and on a 314 px container a following
                // auto-fill column is 204 wide.
                if (ci.TextHorizontalAlign != TextHorizontalAlign.Right)
                {
                    defaultX = x + cw;
                }
                else
                {
                    defaultX = x + ci.Width;
                }
            }
        }

        #endregion


        /// <summary>
        /// The page counts as full when the last visible item's bottom is within 20 px of the
        /// container's bottom; e.g. top 350 and height 40 against 389 gives a distance of 1.
        /// </summary>
        private bool IsFullScreen()
        {
            CheckedItemDefault item = GetLastVisibleItem();
            if (item == null)
            {
                return false;
            }

            var distance = Math.Abs(item.Top + item.Height - icc.Height);
            return distance < 20;
        }

        /// <summary>
        /// Scans from the end of the list and returns the first visible item, or null when none is
        /// visible.
        /// </summary>
        private CheckedItemDefault GetLastVisibleItem()
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                CheckedItemDefault item = m_items[m_items.Count - i - 1];
                if (item.Visible)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Sums the widths of the columns that do not auto-fill, for DrawHeader's auto-fill width.
        /// </summary>
        private int GetFixedWidth()
        {
            var w = 0;
            foreach (ContentItemConfig ci in Views.ListView.ItemConfig.ContentItems)
            {
                if (!ci.IsAutoFillWidth)
                {
                    w += ci.Width;
                }
            }

            return w;
        }

        #endregion
    }
}
