/*
 * Displays a data source as a paged, vertical stack of CheckedItemDefault controls inside the flow
 * panel icc, with an optional column header in list mode and a footer holding an item count and
 * previous/next page buttons. ShowData rebuilds one item per DataTable row or list element through
 * CreateItem. m_items holds the items in order, and m_startIndex together with PageSize decides
 * which run of them is visible. Each change to the list or to the visible window goes through
 * RefreshFace, which renumbers, sets visibility, adjusts the last item's border and updates the
 * buttons. A SetCurrentItem call then marks the selected item, and item clicks and content events
 * are routed back here and re-raised through the public delegate fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.ListView;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.CheckedSet
{
    /// <summary>
    /// The public delegate fields below are plain fields rather than events, and each is invoked
    /// only after a null check.
    /// </summary>
    [Designer(typeof(CheckedSetDesigner))]
    public class CheckedSet : UserControl
    {
        /// <summary>
        /// Handed to each item as IconList when the item is created, so assigning a different image
        /// list later reaches existing items only after ShowData rebuilds them.
        /// </summary>
        private ImageList m_icons;
        /// <summary>
        /// Raised from item_click after the clicked item has already become the current item, so
        /// handlers can read CurrentItem.
        /// </summary>
        public EventHandler ItemClick;
        /// <summary>
        /// Re-raised unchanged from each item's ValueChanged event.
        /// </summary>
        public EventHandler ItemValueChanged;
        /// <summary>
        /// Raised from content_mouseDown after the item owning the pressed content control has been
        /// selected; the sender is that content control, not the item.
        /// </summary>
        public MouseEventHandler ItemContentMouseDown;
        /// <summary>
        /// Raised by itemRemove_click before an item is removed; a handler that sets Cancel on the
        /// FormClosingEventArgs stops the removal.
        /// </summary>
        public FormClosingEventHandler BeforeRemove;
        public EventHandler AfterRemove;
        /// <summary>
        /// These three handlers are copied onto each item in CreateItem, so assigning them affects
        /// only items created afterwards.
        /// </summary>
        public Microsoft.WinControls.ListView.BeforeShowItemHandler BeforeShowItem;
        public Microsoft.WinControls.ListView.AfterGetContentHandler AfterGetContent;
        public Microsoft.WinControls.ListView.BeforeDrawContentHandler BeforeDrawContent;

        /// <summary>
        /// The views and footer style are created and wired to property_valueChanged before
        /// InitializeComponent; pnlHeader exists only after InitializeComponent, so the header
        /// height can be applied only after that call.
        /// </summary>
        public CheckedSet()
        {
            m_views = new UserViews();
            m_views.ValueChanged = new Base.PropertyValueChanged(property_valueChanged);
            m_footerStyle = new FooterStyle();
            m_footerStyle.ValueChanged = new Base.PropertyValueChanged(property_valueChanged);

            InitializeComponent();
            if (Views!=null && Views.ListView != null)
            {
                pnlHeader.Height = HeaderStyle.Height;
            }
        }
        #region 属性方法

        /// <summary>
        /// Chooses the configuration given to new items: the list view in List mode, otherwise the
        /// default view. Items keep the config they were created with, so a mode change shows on
        /// screen only after the items are rebuilt.
        /// </summary>
        private DefaultViewConfig ViewConfig
        {
            get
            {
                DefaultViewConfig viewConfig = null;
                if (ViewMode == CheckedSetViewMode.List)
                {
                    viewConfig = Views.ListView;
                }
                else
                {
                    viewConfig = Views.DefaultView;
                }
                return viewConfig;
            }
        }

        /// <summary>
        /// 每页行数
        /// </summary>
        /// <returns></returns>
        private int PageSize
        {
            // Uses the first item's real height, or the configured height when there are no items,
            // and rounds icc's height divided by it to a whole number; Math.Round with no mode
            // rounds halves to even. Example: a height of 389 with items 50 high gives 7.78, so 8
            // rows; a height of 325 gives 6.5, which rounds to 6.
            get
            {
                int itemHeight = m_items.Count > 0 ? m_items[0].Height : ViewConfig.ItemConfig.Height;
                return (int)Math.Round(icc.Height/(itemHeight+0d), 0);
            }
        }

        //当前项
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

        /// <summary>
        /// Copied onto each item when CreateItem builds it.
        /// </summary>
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
            get { return m_viewMode; }
            // The header panel is shown only in List mode, and DrawHeader returns early while it
            // is hidden, so column captions appear only in this mode.
            set { 
                if(value==CheckedSetViewMode.List)
                {
                    pnlHeader.Visible = true;
                }
                else
                {
                    pnlHeader.Visible = false;
                }
                m_viewMode = value; 
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserViews Views
        {
            get { return m_views; }
            set { m_views = value; }
        }

        /// <summary>
        /// Colour of the one-pixel rectangle that icc_paint draws around the item area.
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value;}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HeaderStyle HeaderStyle
        {
            get { return m_headerStyle; }
            set { m_headerStyle = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FooterStyle FooterStyle
        {
            get { return m_footerStyle; }
            set { m_footerStyle = value; }
        }

        /// <summary>
        /// 手动设置Icons
        /// </summary>
        /// <returns></returns>
        public ImageList Icons
        {
            get
            {
                return m_icons;
            }
            set
            {
                m_icons = value;
            }
        }

        [Browsable(false)]
        public int Count
        {
            // Counts the rows of the source captured by the last ShowData, not the item controls;
            // a DataTable takes precedence over a converted list, and with neither the count is 0.
            get
            {
                if (m_dataTable != null)
                {
                    return this.m_dataTable.Rows.Count;
                }
                else if(m_dataList!=null)
                {
                    return this.m_dataList.Count;
                }
                else
                    return 0;
            }
        }

        [DefaultValue(true)]
        public bool isAutoProcessWhenNumericButtonClick { get; set; }

        public Image EmptyImage
        {
            // Falls back to the cart resource image when no image has been assigned.
            get { return m_emptyImage == null ? Microsoft.WinControls.Properties.Resources.cart : m_emptyImage; }
            set { m_emptyImage = value; }
        }

        public string EmptyText { get; set; }
        public Font EmptyFont { get; set; }

        public Color EmptyColor
        {
            get { return m_emptyColor; }
            set { m_emptyColor = value; }
        }

        /// <summary>
        /// Only stores the source; nothing is shown until ShowData runs, and ShowData, AddItem and
        /// RemoveItem read and change the data through this value.
        /// </summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; }
        }

        #endregion

        #region 控件方法
        protected override void OnCreateControl()
        {
            // Applies the style values once the control is created, so values assigned to
            // HeaderStyle and FooterStyle after construction take effect.
            base.OnCreateControl();

            pnlHeader.Height = HeaderStyle.Height;
            pnlHeader.BackColor = HeaderStyle.BackColor;
            pnlFooter.BackColor = FooterStyle.BackColor;
        }

        /// <summary>
        /// 向上滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrevious_click(object sender, MouseEventArgs e)
        {
            // Both paging buttons are wired to MouseDown, so a page turns as soon as a button is
            // pressed rather than on release.
            SkipPage("pageUp");
        }

        /// <summary>
        /// 向下滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_click(object sender, MouseEventArgs e)
        {
            SkipPage("pageDown");
        }

        private void item_click(object sender, EventArgs e)
        {
            // The sender is the item that raised ItemClick, and the selection moves to it before
            // the public handler runs.
            m_curItem = sender as CheckedItemDefault;

            //刷新焦点
            SetCurrentItem(m_curItem);

            //转发事件
            if (ItemClick != null)
                ItemClick(sender, e);
        }

        private void item_valueChanged(object sender, EventArgs e)
        {
            if (ItemValueChanged != null)
                ItemValueChanged(sender, e);
        }

        private void itemRemove_click(object sender, EventArgs e)
        {
            CheckedItemDefault curItem = sender as CheckedItemDefault;
            // The arguments start with Cancel set to false, so without a BeforeRemove handler the
            // item is always removed.
            FormClosingEventArgs fe = new FormClosingEventArgs(CloseReason.None, false);

            //转发事件
            if (BeforeRemove != null)
            {
                BeforeRemove(sender, fe);
                if (fe.Cancel)
                    return;
            }

            //删除界面项
            this.icc.Controls.Remove(curItem);
            // Only the control and its entry in m_items are removed here; unlike RemoveItem, the
            // data source is left untouched.
            m_items.Remove(curItem);

            //获取最后一个可视项
            CheckedItemDefault ldItem = GetLastVisibleItem();
            // If the removal leaves no item visible, the window moves back one page, clamped at 0.
            // Example: with PageSize 5 and m_startIndex 10, removing the only item on that page
            // sets the start to 5.
            if (ldItem == null)
            {
                m_startIndex -= PageSize;
                if (m_startIndex < 0)
                    m_startIndex = 0;
            }

            //刷新序号,刷新可视,设置可操作性
            RefreshIndex();
            // RefreshIndex has just renumbered the items so each Index again equals its position
            // in m_items, which RemoveItem and Skip depend on; visibility and button states are
            // then recomputed from the current start.
            RefreshVisible(m_startIndex);
            SetEnabled();

            //刷新主键
            ldItem = GetLastVisibleItem();
            if (ldItem != null)
                ldItem.BringToFront();

            if (AfterRemove != null)
            {
                AfterRemove(sender, e);
            }
        }

        private void item_keyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// 内容项选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void content_mouseDown(object sender, MouseEventArgs e)
        {
            // Entity.GetValue is asked for the value named Owner on the content control's Tag, and
            // the item it returns becomes current.
            object itemTag = (sender as Control).Tag;

            CheckedItemDefault curItem = Entity.GetValue<CheckedItemDefault>(itemTag, "Owner");
            SetCurrentItem(curItem);

            if (ItemContentMouseDown != null)
            {
                ItemContentMouseDown(sender, e);
            }
        }

        private void property_valueChanged(object sender, object value)
        {
            // Style changes rebuild the footer only inside the designer; at run time the footer is
            // laid out in OnLoad.
            if (this.DesignMode)
            {
                RefreshFooter();
            }
        }

        private void pnlHeader_paint(object sender, PaintEventArgs e)
        {
            if (!Visible) return;
            // The separator is drawn BorderOffsetY pixels above the header's bottom row, for
            // example at y 39 for a 40-pixel header with offset 0. Setting DashPattern turns the
            // solid pen into a dotted 2-on, 2-off line.
            Pen pen = new Pen(HeaderStyle.BorderColor);
            pen.DashStyle = DashStyle.Solid;
            if (HeaderStyle.BorderSytle == Microsoft.WinControls.ListView.BorderStyle.Dot)
            {
                pen.DashPattern = new float[] { 2, 2 };
            }
            Graphics g = e.Graphics;
            int y = HeaderStyle.Height - 1;
            int offsetY = HeaderStyle.BorderOffsetY;
            g.DrawLine(pen, 0, y - offsetY, Width, y - offsetY);

            //绘图
            if (ViewMode == CheckedSetViewMode.List || this.Size.Width != m_lastWidth || this.Size.Height != m_lastHeight)
            {
                DrawHeader(e.Graphics);
            }
            this.m_lastWidth = this.Size.Width; ;
            this.m_lastHeight = this.Size.Height;
        }

        private void pnlFooter_paint(object sender, PaintEventArgs e)
        {
            if (!Visible) return;
            Pen pen = new Pen(FooterStyle.BorderColor);
            // With BorderStyle None no line is drawn; otherwise a line runs along the footer's top
            // edge, dotted for Dot.
            if (FooterStyle.BorderSytle != Microsoft.WinControls.ListView.BorderStyle.None)
            {
                pen.DashStyle = DashStyle.Solid;
                if (FooterStyle.BorderSytle == Microsoft.WinControls.ListView.BorderStyle.Dot)
                {
                    pen.DashPattern = new float[] { 2, 2 };
                }
                Graphics g = e.Graphics;
                g.DrawLine(pen, 0, 0, Width, 0);
            }
        }

        private void icc_paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            //画边框
            Rectangle border = new Rectangle(0, 0, icc.Width-1, icc.Height-1);
            g.DrawRectangle(new Pen(BorderColor), border);

            // With no items, the image is centred and then shifted 5 pixels left and 20 up, and
            // the text is centred 5 pixels below it. Example: a 314 by 389 area with a 64 by 64
            // image puts the image at (120, 142). The text top is then 162 + 64 + 5 - 20 = 211,
            // just below the image bottom at 206.
            if (m_items == null || m_items.Count == 0)
            {
                SizeF imgSize = new SizeF(0, 0);
                if (EmptyImage != null)
                {
                    Image img = EmptyImage;
                    int offsetX = (icc.Width - img.Width) / 2-5;
                    int offsetY = (icc.Height - img.Height) / 2-20;
                    g.DrawImage(img, offsetX, offsetY);
                    imgSize = img.Size;
                }
               
                if (!string.IsNullOrEmpty(EmptyText))
                {
                    Image img = EmptyImage;
                    Font font = EmptyFont == null ? Font : EmptyFont;
                    SizeF textSize = g.MeasureString(EmptyText, font);
                    float left = (icc.Width - textSize.Width) / 2 - 5;
                    float top = (icc.Height - img.Height) / 2 + imgSize.Height +5- 20;
                    SolidBrush foreBrush = new SolidBrush(EmptyColor);

                    g.DrawString(EmptyText, font, foreBrush, left,top);
                }
            }
        }
        #endregion

        #region 外部方法

        /// <summary>
        ///  使用预定模板
        /// </summary>
        /// <param name="_viewName"></param>
        public void SetView(string _viewName)
        {
            CheckedSetViewMode viewMode;
            // Only the name list, in any letter case, selects List mode; any other name selects
            // Default.
            switch (_viewName.ToLower())
            {
                case "list":
                    viewMode = CheckedSetViewMode.List;
                    break;
                default:
                    viewMode = CheckedSetViewMode.Default;
                    break;
            }
            SetView(viewMode);
        }

        /// <summary>
        ///  应用预定模板
        /// </summary>
        /// <param name="_view"></param>
        public void SetView(CheckedSetViewMode _view)
        {
            ViewMode = _view;
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="_source"></param>
        public void ShowData( object _source = null,bool _isSaveCurrentIndex=false,bool _isSetCurrentItem=true)
        {
            // The current position is kept only when asked for and when an item is current;
            // otherwise selection restarts at 0. An index past the end of the new data also falls
            // back to 0 further down.
            int curIndex = _isSaveCurrentIndex && m_curItem !=null? m_curItem.Index : 0;

            this.m_dataList = null;
            this.m_dataTable = null;
            // Passing null redisplays the stored DataSource, while passing a source replaces it.
            if (_source == null) _source = DataSource;
            DataSource = _source;
            // icc is hidden while items are rebuilt and shown again afterwards, also when there is
            // no data, so the empty image can paint.
            icc.Visible = false;

            Clear();

            if (DataSource == null)
            {
                icc.Visible = true;
                return;
            }

            Graphics g = this.CreateGraphics();
            // The row path is chosen by the runtime type's name, so only an object whose type is
            // named DataTable is read row by row. Anything else goes through
            // Entity.ConvertObjectToList, and the resulting list is kept in m_dataList for Count.
            string dataType = _source.GetType().Name;
            if (dataType == "DataTable")
            {
                DataTable dt = m_dataTable = _source as DataTable;
                for(int i=0;i<dt.Rows.Count;i++)
                {
                    DataRow dr = dt.Rows[i];
                    CreateItem(g, dr, i);
                }
            }
            else
            {
                List<object> list = m_dataList = Entity.ConvertObjectToList<object>(_source);
                for (int i = 0; i < list.Count; i++)
                {
                    object obj = list[i];
                    CreateItem(g, obj, i);
                }
            }

            icc.Visible = true;

            if (curIndex > Count - 1)
                curIndex = 0;


            // All items are created hidden, so RefreshFace(0) must run to show the page starting
            // at m_startIndex, which Clear reset to 0.
            RefreshFace(0);

            if (_isSetCurrentItem)
            {
                SetCurrentItem(curIndex); //先设置第一项为当前项
            }

            DataSource = _source;
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Items are disposed before icc's control collection is emptied, then the window start
            // and current item are reset; the data source itself is not touched.
            foreach (CheckedItemDefault item in m_items)
                item.Dispose();
            icc.Controls.Clear();
            m_startIndex = 0;
            m_curItem = null;
            m_items = new List<CheckedItemDefault>();
            icc.Refresh();
        }

        /// <summary>
        /// 在现有基础上选择一条记录
        /// </summary>
        /// <param name="_ix"></param>
        public void SetCurrentItem(int _ix)
        {
            // An empty list clears the current item, while an index at or past the end leaves the
            // selection as it was.
            if (m_items == null || m_items.Count == 0)
            {
                m_curItem = null; //无选项
            }
            else if (_ix < m_items.Count)
            {
                CheckedItemDefault curItem = m_items[_ix];
                SetCurrentItem(curItem);
            }
        }

        /// <summary>
        /// 添加项
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public CheckedItemDefault AddItem(object _data,bool _isAddToSource=true)
        {
            // Adding requires a data source; without one a message box is shown, no item is
            // created and null is returned.
            if(m_dataSource ==null)
            {
                MessageBox.Show("该控件必须选择设置数据源[DataSource]！", "系统提示", MessageBoxButtons.OK);
                return null;
            }

            if (m_curItem != null)
            {
                // The old current item is unmarked before the new item is built, and
                // SetCurrentItem later marks only the new one.
                m_curItem.SetStatus(false);
            }
            Graphics g = this.CreateGraphics();
            int index = m_items.Count;
            //创建子项
            CheckedItemDefault curItem = CreateItem(g, _data, index);

            //将对象添加到数据源列表
            if (_isAddToSource)
            {
                object source = DataSource;
                // For a DataTable, a DataRow is added as it is and an object array supplies the
                // column values in order. Any other value becomes the single value of Rows.Add's
                // parameter array. Other sources get the object through Assemble.Call with the
                // name Add.
                string dataType = source.GetType().Name;
                if (dataType == "DataTable")
                {
                    DataTable dt = source as DataTable;
                    if (_data is DataRow)
                        dt.Rows.Add((DataRow)_data);
                    else if (_data is object[])
                        dt.Rows.Add((object[])_data);
                    else
                        dt.Rows.Add(_data);
                }
                else
                {
                    Assemble.Call(DataSource, "Add", _data);
                }
            }

            // CreateItem leaves the new item hidden, so this check sees the layout before the
            // addition. When the visible items already fill icc, the window moves to the last page
            // so the new item shows. Example: with PageSize 5 and five items filling the area,
            // adding a sixth sets m_startIndex to 6 - 5 = 1.
            if(IsFullScreen())
            {
                m_startIndex = m_items.Count - PageSize;
            }

            if (m_startIndex < 0) m_startIndex = 0;
            RefreshFace(0);
            SetCurrentItem(curItem);
            icc.Refresh();
            return curItem;
        }


        /// <summary>
        /// 从数据源中删除某项
        /// </summary>
        /// <param name="_isRemoveSource">是否删除数据源</param>
        public void RemoveItem(bool _isRemoveSource = true)
        {
            // Nothing happens without a data source, items or a current item. The current item's
            // Index is used as the position in both the source and m_items, so the two must stay
            // in the same order.
            if (m_dataSource == null || m_items.Count == 0 || m_curItem == null)
                return;

            // Fullness is measured before anything is removed, while the removed item is still
            // laid out.
            bool isEOF = IsFullScreen();
            object source = DataSource;
            int ix = m_curItem.Index;

            //先删除数据源
            if (_isRemoveSource)
            {
                // The same type-name test as in ShowData chooses between removing the DataTable
                // row at ix and passing RemoveAt with ix to Assemble.Call.
                if (source.GetType().Name == "DataTable")
                {
                    DataTable dt = source as DataTable;
                    dt.Rows.RemoveAt(ix);
                }
                else
                {
                    Assemble.Call(source, "RemoveAt", ix);
                }
            }

            //删除CheckedItemDefault数据项
            m_items.RemoveAt(ix);

            //删除ui当前控件
            icc.Controls.Remove(m_curItem);

            //设置整个待定位项
            int last = m_items.Count;
            // The target index is clamped to the new last item, and to 0 when the list is now
            // empty.
            if (ix > last - 1)
            {
                ix = last - 1;
            }
            if (ix < 0)
                ix = 0;

            //计算待显示索引
            int oldStart = m_startIndex;
            // The start moves back a page if it now points past the end. Otherwise, if the screen
            // was full and the page can no longer be filled, the start moves back one, and so does
            // the target unless the start went negative. Example: six items, PageSize 5 and start
            // 1; removing index 5 gives ix 4, then start 0 and ix 3.
            int start = m_startIndex;
            if (start > m_items.Count - 1)
            {
                start -= PageSize;
            }
            else if(isEOF && start+PageSize>m_items.Count)
            {
                start--;
                ix = start<0?ix:ix-1; 
            }
            if (start < 0) start = 0;
            m_startIndex = start;

            if (ix < 0) ix = 0;
            // When the start changed, every item's visibility is recomputed; otherwise only the
            // items from the start onward are refreshed.
            RefreshFace(oldStart != start ? 0 : start); //刷新界面
            SetCurrentItem(ix); //定位
            icc.Refresh();
        }

        /// <summary>
        /// 上下选择
        /// </summary>
        /// <param name="_action"></param>
        public void Skip(string _action)
        {
            // Moves the selection one item and scrolls the window by one item when the new
            // selection leaves it; any action other than up moves down. Nothing happens with no
            // items or at the matching end. Example: PageSize 5, start 0 and item 4 current; down
            // selects 5, which is at least 0 + 5, so the start becomes 1.
            int oldStart = m_startIndex;

            int curIndex = m_curItem == null ? 0 : m_curItem.Index;

            if (m_items.Count == 0 || (_action == "up" && curIndex == 0) || (_action == "down" && curIndex == m_items.Count - 1))
            {
                //不做任何操作
            }
            else
            {
                if (_action == "up")
                {
                    curIndex--;
                }
                else
                {
                    curIndex++;
                }

                //部位可视项

                int start = m_startIndex;
                if (curIndex < start)
                {
                    start = curIndex;
                }
                else if (curIndex >= start + PageSize)
                {
                    start++;
                }

                this.m_startIndex = start;
                // All items are unmarked first, the face is refreshed only if the window moved,
                // and then the new index is marked.
                ClearCurrentItem();
                if (start != oldStart)
                {
                    RefreshFace(0);
                }
                SetCurrentItem(curIndex);
            }
        }

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="_action"></param>
        public void SkipPage(string _action)
        {
            if (_action == "pageUp")
            {
                // Paging up is ignored at the top or while the previous button is disabled, and
                // otherwise moves back a full page, clamped at 0.
                if (m_startIndex == 0 || !btnPrevious.Enabled)
                    return;
                m_startIndex -= PageSize;
                if (m_startIndex < 0) m_startIndex = 0;
            }
            else
            {
                // Paging down stops once the final item is visible, or at once when there are no
                // items.
                if (m_items.Count == 0 || m_items[m_items.Count - 1].Visible)
                    return;
                // Any action other than pageUp pages down, with the start clamped to the last
                // index. Example: 12 items with PageSize 5 go from start 0 to 5, then to 10, where
                // items 10 and 11 show and a further page down is ignored.
                m_startIndex += PageSize;
                if (m_startIndex >= m_items.Count)
                    m_startIndex = m_items.Count - 1;
            }
            // Selection is cleared and the page redrawn, then the first item of the new page
            // becomes current.
            ClearCurrentItem();
            RefreshFace(0);

            SetCurrentItem(m_startIndex);
        }

        #endregion

        #region 内部方法
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Footer layout and button states are first set when the control loads.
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
            // A resize rebuilds every item from the stored DataSource, since item sizes and
            // PageSize depend on icc's size; the window returns to the top and the first item
            // becomes current.
            ShowData(null, false, true);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            //对footer处理
            lblRecNum.Font = this.Font;
            // The count label takes the control's font, while icc and both buttons take its font
            // family at a fixed 9 points.
            this.icc.Font = this.btnPrevious.Font = this.btnNext.Font = new Font(this.Font.FontFamily, 9);

            this.Refresh();
        }


        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="_six">起始索引</param>
        private void RefreshFace(int _six)
        {
            // The order is needed: indices are renumbered, visibility is decided from
            // m_startIndex, the last visible item's border is adjusted, and only then are the
            // buttons set, because SetEnabled reads the last item's visibility.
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

        private void RefreshVisible(int _fromIndex)
        {
            // Items from _fromIndex onward are shown when their position lies in [m_startIndex,
            // m_startIndex + PageSize) and hidden otherwise; items before _fromIndex keep their
            // visibility. Example: start 5 and PageSize 5 show positions 5 to 9. The footer label
            // then receives the total item count.
            int pageSize = PageSize;
            int startIx = m_startIndex;
            int endIx = startIx + pageSize;
            for (int i = _fromIndex; i < m_items.Count; i++)
            {
                CheckedItemDefault item = m_items[i];
                if (i >= startIx && i < endIx)
                {
                    item.Visible = true; //需支持滚动条滚动
                }
                else
                {
                    item.Visible = false;
                }
                item.IsBorderVisible = true;
                item.Refresh();
            }
            lblRecNum.Text = string.Format("共{0}笔", m_items.Count);
        }

        /// <summary>
        /// 最后一个可视区域允许无边框
        /// </summary>
        private void RefreshLastVisibleItem()
        {
            CheckedItemDefault lastItem = GetLastVisibleItem();
            if (lastItem == null)
                return;
            // The last visible item's border is hidden when its bottom lies within 10 pixels of
            // icc's height, and shown otherwise.
            if (Math.Abs(lastItem.Top + lastItem.Height - icc.Height) < 10)
            {
                lastItem.IsBorderVisible = false;
            }
            else
            {
                lastItem.IsBorderVisible = true;
            }
            lastItem.Refresh();
        }

        private void RefreshFooter()
        {
            FooterStyle footerStyle = FooterStyle;
            // A footer Height of 0 hides the footer panel; otherwise that height is applied. The
            // whole control's BackColor is also set to the footer colour.
            if(footerStyle.Height==0)
            {
                this.pnlFooter.Visible = false; 
            }
            else
            {
                this.pnlFooter.Height = footerStyle.Height;
            }
            this.BackColor = footerStyle.BackColor;
            
            this.btnNext.Font = this.btnPrevious.Font = new Font(footerStyle.Font.FontFamily, 9);
            // ButtonOY is added to btnNext's current Top and given to both buttons, so every call
            // to this method shifts them again by that offset.
            this.btnNext.Top = this.btnPrevious.Top = this.btnNext.Top + footerStyle.ButtonOY;

            this.lblRecNum.ForeColor = footerStyle.LableForeColor;
            this.lblRecNum.Font = footerStyle.Font;
        }

        private void SetEnabled()
        {
            // With one item or none both buttons are disabled. Otherwise previous is enabled when
            // the window is not at the top, and next is enabled while the last item is still
            // hidden.
            if (m_items.Count <= 1)
            {
                this.btnPrevious.Enabled = false;
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnPrevious.Enabled = m_startIndex > 0 ? true : false;
                this.btnNext.Enabled = !m_items[m_items.Count - 1].Visible;
            }
        }

        /// <summary>
        /// 创建子项
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_data"></param>
        /// <param name="_index"></param>
        /// <returns></returns>
        private CheckedItemDefault CreateItem(Graphics _g, object _data, int _index)
        {
            // Each item starts hidden, and RefreshVisible later decides what shows. Its width is
            // icc's width minus horizontal padding, or icc's full width if that is below 20. Its
            // height comes from SmartTool.GetAutoStretchSize with icc's height and the item
            // config.
            CheckedItemDefault curItem = new CheckedItemDefault();
            curItem.IsAutoSaveValue = IsAutoSaveValue;
            curItem.Header = pnlHeader;
            curItem.HeaderStyle = HeaderStyle;
            curItem.Visible = false;
            curItem.Margin = new Padding(0);
            curItem.Padding = new Padding(0);
            curItem.Index = _index;
            curItem.Data = _data;
            curItem.ViewConfig = ViewConfig;
            curItem.ItemConfig.BorderIsIndent = false;
            curItem.IsBorderVisible = true;
            curItem.IsIgnoreOverBorder = true;
            curItem.IconList = Icons;

            DefaultViewItemConfig itemConfig = ViewConfig.ItemConfig;
            curItem.Width = (icc.Width - icc.Padding.Left - icc.Padding.Right);
            if (curItem.Width < 20)
                curItem.Width = icc.Width;
            curItem.Height = SmartTool.GetAutoStretchSize(icc.Height, 5,
                                           itemConfig.Height,
                                           itemConfig.MinHeight,
                                           itemConfig.MaxHeight,
                                           itemConfig.ZoomMode);
            // Click, value-change and key events are subscribed with +=, while the three drawing
            // handlers and ContentMouseDown are assigned as single delegates.
            curItem.ItemClick += new EventHandler(item_click);
            curItem.ValueChanged += item_valueChanged;
            curItem.KeyDown += new KeyEventHandler(item_keyDown);
            curItem.BeforeShowItem = BeforeShowItem;
            curItem.AfterGetContent = AfterGetContent;
            curItem.BeforeDrawContent = BeforeDrawContent;
            curItem.ContentMouseDown = new MouseEventHandler(content_mouseDown);
            curItem.ResetFace();

            //添加至ui内
            icc.Controls.Add(curItem);
            m_items.Add(curItem);

            return curItem;
        }

        /// <summary>
        /// 在现有基础上选择一条记录
        /// </summary>
        /// <param name="_curItem"></param>
        private void SetCurrentItem(CheckedItemDefault _curItem)
        {
            //选择
            foreach (CheckedItemDefault item in this.m_items)
            {
                // Every item gets SetStatus, with true only for _curItem, so at most one item is
                // marked; only the new current item is repainted here.
                item.SetStatus(item == _curItem);
            }

            m_curItem = _curItem;
            _curItem.Refresh();
        }

        /// <summary>
        /// 取消当前项
        /// </summary>
        private void ClearCurrentItem()
        {
            //选择
            foreach (CheckedItemDefault item in this.m_items)
            {
                // Unmarks every item and leaves no current item; Skip and SkipPage call this
                // before moving the selection.
                item.SetStatus(false);
            }
            m_curItem = null;
        }

        /// <summary>
        /// 绘制标题
        /// </summary>
        /// <param name="_g"></param>
        private void DrawHeader(Graphics _g)
        {
            // Captions are laid out left to right from the list item's left padding, and each one
            // is centred vertically using the measured height of one character in the header font.
            if (!this.pnlHeader.Visible) return;

            Panel header = pnlHeader;
            HeaderStyle style = HeaderStyle;
            Font font = style.Font;
            SolidBrush fontBlush = new SolidBrush(style.ForeColor);

            int top = 0;
            int left = Views.ListView.ItemConfig.Padding.Left;
            int width = 0;
            foreach (ContentItemConfig content in Views.ListView.ItemConfig.ContentItems)
            {
                String caption = content.Caption; ;
                //计算文字高度
                top = (int)(header.Height - _g.MeasureString("中", font).Height) / 2;
                if (top < 0) top = 0;

                // Captions not aligned right shift right by OffsetX, and the next column starts at
                // the end of the drawn width; right-aligned captions start at left, and the next
                // column starts Width further on.
                int drawLeft = left;
                if (content.TextHorizontalAlign != TextHorizontalAlign.Right)
                {
                    drawLeft = left + content.OffsetX;
                }

                //定义标题宽度
                if (content.IsAutoFillWidth)
                {
                    //宽度以自动填充宽度为准

                    width = icc.Width - GetFixedWidth() - 10;
                }
                else
                {
                    width = content.Width - content.OffsetX;
                }
                    
                // An auto-fill column is icc's width minus all fixed column widths minus 10, while
                // a fixed column draws Width minus OffsetX. Example: icc 314 wide with fixed
                // columns of 80 and 60 gives 314 - 140 - 10 = 164.
                Rectangle rect = new Rectangle(drawLeft, top, width, content.Height);
                StringFormat format = GraphicsTool.ConvertToFormat(content.TextHorizontalAlign);
                _g.DrawString(caption, font, fontBlush, rect, format);

                if (content.TextHorizontalAlign != TextHorizontalAlign.Right)
                {
                    left = drawLeft + width;
                }
                else
                {
                    left = drawLeft + content.Width;
                }
            }

        }

        private bool IsFullScreen()
        {
            // The area counts as full when the last visible item's bottom is within 20 pixels of
            // icc's height; with no visible item the result is false.
            CheckedItemDefault lastItem = GetLastVisibleItem();
            if (lastItem == null)
                return false;
            return Math.Abs(lastItem.Top + lastItem.Height - icc.Height) < 20;
        }

        private CheckedItemDefault GetLastVisibleItem()
        {
            CheckedItemDefault lastItem;
            // Scans m_items from the end and returns the first visible item, or null when none is
            // visible.
            for (int i = 0; i < m_items.Count; i++)
            {
                lastItem = m_items[m_items.Count - i - 1];
                if (lastItem.Visible)
                {
                    return lastItem;
                }
            }
            return null;
        }

        /// <summary>
        /// 固定宽度合计
        /// </summary>
        /// <returns></returns>
        private int GetFixedWidth()
        {
            // Sums the Width of every content column that is not auto-fill; DrawHeader subtracts
            // this sum to size auto-fill columns.
            int fixedWidth = 0;
            foreach (ContentItemConfig content in Views.ListView.ItemConfig.ContentItems)
            {
                if (!content.IsAutoFillWidth)
                {
                    fixedWidth += content.Width;
                }
            }
            return fixedWidth;
        }
        #endregion

        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base class disposes the
            // control and its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout relies on WinForms docking order. pnlFooter is added last, so it docks to the
        /// bottom first and occ fills the rest; inside occ, pnlHeader is added after icc, so it
        /// takes the top before icc fills the remainder. Both buttons start disabled until
        /// SetEnabled runs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CheckedSet));
            this.pnlFooter = new Panel();
            this.btnNext = new Microsoft.WinControls.Buttons.ButtonEx();
            this.btnPrevious = new Microsoft.WinControls.Buttons.ButtonEx();
            this.lblRecNum = new Label();
            this.icc = new FlowLayoutPanel();
            this.occ = new Panel();
            this.pnlHeader = new Panel();
            this.pnlFooter.SuspendLayout();
            this.occ.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = SystemColors.Control;
            this.pnlFooter.Controls.Add(this.btnNext);
            this.pnlFooter.Controls.Add(this.btnPrevious);
            this.pnlFooter.Controls.Add(this.lblRecNum);
            this.pnlFooter.Dock = DockStyle.Bottom;
            this.pnlFooter.Font = new Font("宋体", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.pnlFooter.Location = new Point(1, 430);
            this.pnlFooter.Margin = new Padding(0);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Padding = new Padding(0, 3, 0, 0);
            this.pnlFooter.Size = new Size(314, 46);
            this.pnlFooter.TabIndex = 3;
            this.pnlFooter.Paint += new PaintEventHandler(this.pnlFooter_paint);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnNext.ArcAnchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnNext.BackColor = SystemColors.Control;
            this.btnNext.BorderColor = Color.Silver;
            this.btnNext.Cursor = Cursors.Hand;
            this.btnNext.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnNext.DisabledBorderColor = Color.Silver;
            this.btnNext.DisableForeColor = SystemColors.GrayText;
            this.btnNext.Enabled = false;
            this.btnNext.FocusBackColor = SystemColors.Control;
            this.btnNext.FocusBorderColor = Color.FromArgb(210, 210, 210);
            this.btnNext.FocusForeColor = Color.FromArgb(200, 200, 200);
            this.btnNext.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.Image = Microsoft.WinControls.Properties.Resources.arrow_s2_down;
            this.btnNext.ImageGrayLevelWhenDisable = 60;
            this.btnNext.ImageOffsetX = 0;
            this.btnNext.ImageOffsetY = 2;
            this.btnNext.IsProcessImageWhenDisable = true;
            this.btnNext.IsProcessTransparentBackground = true;
            this.btnNext.Location = new Point(225, 8);
            this.btnNext.Margin = new Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new Size(80, 30);
            this.btnNext.TabIndex = 6;
            this.btnNext.TextOffsetX = 0;
            this.btnNext.TextOffsetY = 0;
            this.btnNext.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.MouseDown += new MouseEventHandler(this.btnNext_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnPrevious.ArcAnchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnPrevious.BackColor = SystemColors.Control;
            this.btnPrevious.BorderColor = Color.FromArgb(210, 210, 210);
            this.btnPrevious.Cursor = Cursors.Hand;
            this.btnPrevious.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnPrevious.DisabledBorderColor = Color.Silver;
            this.btnPrevious.DisableForeColor = SystemColors.GrayText;
            this.btnPrevious.Enabled = false;
            this.btnPrevious.FocusBackColor = SystemColors.Control;
            this.btnPrevious.FocusBorderColor = Color.FromArgb(210, 210, 210);
            this.btnPrevious.FocusForeColor = Color.FromArgb(200, 200, 200);
            this.btnPrevious.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.Image = ((Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageGrayLevelWhenDisable = 60;
            this.btnPrevious.ImageOffsetX = 0;
            this.btnPrevious.ImageOffsetY = 2;
            this.btnPrevious.IsProcessImageWhenDisable = true;
            this.btnPrevious.IsProcessTransparentBackground = true;
            this.btnPrevious.Location = new Point(140, 8);
            this.btnPrevious.Margin = new Padding(0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new Size(80, 30);
            this.btnPrevious.TabIndex = 5;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 0;
            this.btnPrevious.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.MouseDown += new MouseEventHandler(this.btnPrevious_click);
            // 
            // lblRecNum
            // 
            this.lblRecNum.Dock = DockStyle.Left;
            this.lblRecNum.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblRecNum.Location = new Point(0, 3);
            this.lblRecNum.Name = "lblRecNum";
            this.lblRecNum.Padding = new Padding(2, 0, 0, 0);
            this.lblRecNum.Size = new Size(124, 43);
            this.lblRecNum.TabIndex = 2;
            this.lblRecNum.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // icc
            // 
            this.icc.Dock = DockStyle.Fill;
            this.icc.FlowDirection = FlowDirection.TopDown;
            this.icc.Location = new Point(0, 40);
            this.icc.Margin = new Padding(0);
            this.icc.Name = "icc";
            this.icc.Padding = new Padding(1);
            this.icc.Size = new Size(314, 389);
            this.icc.TabIndex = 5;
            this.icc.Paint += new PaintEventHandler(this.icc_paint);
            // 
            // occ
            // 
            this.occ.Controls.Add(this.icc);
            this.occ.Controls.Add(this.pnlHeader);
            this.occ.Dock = DockStyle.Fill;
            this.occ.Location = new Point(1, 1);
            this.occ.Margin = new Padding(0);
            this.occ.Name = "occ";
            this.occ.Size = new Size(314, 429);
            this.occ.TabIndex = 6;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Margin = new Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(314, 40);
            this.pnlHeader.TabIndex = 6;
            this.pnlHeader.Paint += new PaintEventHandler(this.pnlHeader_paint);
            // 
            // CheckedSet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.occ);
            this.Controls.Add(this.pnlFooter);
            this.Margin = new Padding(0);
            this.Name = "CheckedSet";
            this.Padding = new Padding(1);
            this.Size = new Size(316, 477);
            this.pnlFooter.ResumeLayout(false);
            this.occ.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Panel pnlFooter;
        private Label lblRecNum;
        private Microsoft.WinControls.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Buttons.ButtonEx btnPrevious;
        /// <summary>
        /// Default mode keeps the header hidden until ViewMode is set to List.
        /// </summary>
        private CheckedSetViewMode m_viewMode = CheckedSetViewMode.Default;

        /// <summary>
        /// Created in the constructor; the designer fills in its contents through the Views
        /// property.
        /// </summary>
        private UserViews m_views = null;
        private Color m_borderColor = Color.FromArgb(108, 139, 211);
        private HeaderStyle m_headerStyle = new HeaderStyle();
        private FooterStyle m_footerStyle = new FooterStyle();
        /// <summary>
        /// Top-down flow panel that holds only the item controls and paints the border and the
        /// empty state.
        /// </summary>
        private FlowLayoutPanel icc;
        
        /// <summary>
        /// Holds the header docked at the top, with icc filling the rest.
        /// </summary>
        private Panel occ;

        /// <summary>
        /// 刷新界面所需标记
        /// </summary>
        private int m_lastWidth = 0;
        /// <summary>
        /// Last size seen by pnlHeader_paint, compared there to redraw captions after a resize.
        /// </summary>
        private int m_lastHeight = 0;

        private object m_dataSource = null;
        /// <summary>
        /// ShowData sets at most one of m_dataList and m_dataTable, and Count reads whichever is
        /// present.
        /// </summary>
        private List<object> m_dataList = null;
        private DataTable m_dataTable = null;

        private Image m_emptyImage = null;
        private Color m_emptyColor = Color.Silver;

        /// <summary>
        /// Position in m_items of the first visible item; RefreshVisible shows PageSize items
        /// starting here.
        /// </summary>
        private int m_startIndex = 0;
        /// <summary>
        /// The selected item, or null; RemoveItem and Skip read its Index as a position in m_items.
        /// </summary>
        private CheckedItemDefault m_curItem = null;
        /// <summary>
        /// Items in display order; RefreshIndex keeps each item's Index equal to its position in
        /// this list.
        /// </summary>
        private List<CheckedItemDefault> m_items = new List<CheckedItemDefault>();

        private Panel pnlHeader;
        private bool m_isAutoSaveValue = true;

        private IContainer components = null;
    }
}
