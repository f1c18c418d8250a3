/*
 * Shows a row of clickable tab headers inside the inner panel barcc, with one TabHeaderBar for
 * each TabHeaderData in Items. Create runs on Load and rebuilds the bars from Items: each bar
 * docks left in turn, and the last one docks Fill to take the remaining width. RefreshFace resizes
 * and restyles every bar whenever the size, font, colours or location change. Clicking a bar
 * selects it through SetCurrentItem, shows its LinkCtrl and raises ItemClick. Add and Remove
 * change one bar at a time and then rebuild Items from m_bars with ResetItems, so Items follows
 * the order on screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Microsoft.WinControls.TabHeader
{
    /// <summary>
    /// Tab 页头部控件
    /// 为了以后扩展
    /// </summary>
    public partial class TabHeaderControl : UserControl
    {
        #region 变量

        /// <summary>
        /// 默认的索引
        /// </summary>
        private int m_defaultIndex = 0;

        /// <summary>
        /// 最后一个索引值
        /// </summary>
        private int m_lastIndex = -100;

        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color m_borderColor = Color.FromArgb(108, 139, 211);

        /// <summary>
        /// RefreshItem gives this colour to every bar as SelectedForeColor, and gives
        /// m_selectedBackColor below as SelectedBackColor.
        /// </summary>
        private Color m_selectedForeColor = Color.White;

        private Color m_selectedBackColor = Color.FromArgb(108, 139, 211);

        /// <summary>
        /// Fill splits the inner width evenly across Items. Any other mode uses ItemWidth, or the
        /// measured text width when ItemWidth is 0.
        /// </summary>
        private ItemFillMode m_itemFillMode = ItemFillMode.Fill;

        /// <summary>
        /// 标签项的宽度
        /// </summary>
        private int m_itemWidth = 0;

        /// <summary>
        /// 页签项数据集合
        /// </summary>
        private TabHeaderDataCollection m_items = new TabHeaderDataCollection();

        /// <summary>
        /// 所有项
        /// </summary>
        private List<TabHeaderBar> m_bars = new List<TabHeaderBar>();

        /// <summary>
        /// 当前工具条
        /// </summary>
        private TabHeaderBar m_curBar = null;

        /// <summary>
        /// 标签项的容器
        /// </summary>
        private Control icc;

        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        public TabHeaderControl()
        {
            InitializeComponent();

            // The one-pixel padding leaves a border strip around barcc, which docks Fill inside
            // it.
            this.Padding = new System.Windows.Forms.Padding(1);

            // Every bar is added to and removed from icc, which is the designer's Fill-docked
            // panel.
            icc = barcc;
        }

        #endregion

        #region 属性

        #region 索引

        [Description("Custom")]
        public int DefaultIndex
        {
            get
            {
                return m_defaultIndex;
            }

            set
            {
                m_defaultIndex = value;
            }
        }

        /// <summary>
        /// -100 marks "no index". The private Remove resets it to -100 after each removal.
        /// </summary>
        public int LastIndex
        {
            get
            {
                return m_lastIndex;
            }

            set
            {
                m_lastIndex = value;
            }
        }

        #endregion

        /// <summary>
        /// 边框颜色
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

        public Color SelectedForeColor
        {
            set
            {
                m_selectedForeColor = value;
            }

            get
            {
                return m_selectedForeColor;
            }
        }

        public Color SelectedBackColor
        {
            set
            {
                m_selectedBackColor = value;
            }

            get
            {
                return m_selectedBackColor;
            }
        }


        /// <summary>
        /// 宽度填充模式
        /// </summary>
        public ItemFillMode ItemFillMode
        {
            set
            {
                m_itemFillMode = value;
            }

            get
            {
                return m_itemFillMode;
            }
        }

        /// <summary>
        /// 标签项的宽度
        /// </summary>
        public int ItemWidth
        {
            set
            {
                m_itemWidth = value;
            }

            get
            {
                return m_itemWidth;
            }
        }


        /// <summary>
        /// 页签项数据集合
        /// </summary>
        [NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Tab 子项集合")]
        public TabHeaderDataCollection Items
        {
            // Replacing the collection only restyles bars that already exist. Call Create to build
            // bars for the new entries.
            set
            {
                m_items = value;

                // 刷新
                RefreshFace();
            }

            get
            {
                return m_items;
            }
        }

        /// <summary>
        /// 获取项数
        /// </summary>
        public int Count
        {
            // Counts bars, not Items. It stays 0 until Load or Create builds the bars, even when
            // Items already holds data.
            get { return m_bars.Count; }
        }

        #endregion
        
        #region 方法

        #region 事件

        /// <summary>
        /// 资源加载时，布局
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabHeaderControl_load(object sender, EventArgs e)
        {
            // 2009-01-16 为了设计器一样
            this.Padding = new System.Windows.Forms.Padding(1);

            // Create clears the bar list again and also removes the old bar controls, so a second
            // Load starts from an empty strip.
            m_bars.Clear();
            Create();
            RefreshFace();
        }

        /// <summary>
        /// 主子项点击事件
        /// </summary>
        public event EventHandler ItemClick;

        /// <summary>
        /// 子项点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void item_Click(object sender, EventArgs e)
        {
            // The handler is attached only in CreateItem, so the sender is one of this control's
            // bars.
            TabHeaderBar bar = sender as TabHeaderBar;
            bar.Focus();

            // The bar is marked selected before its linked control is shown, so the highlight and
            // the content change together.
            SetCurrentItem(bar.Data);

            // 如果关联控件不为空，为了表单设计时使用效果方便，在控件调出时，才不可见，之后设置为可见
            if (bar.Data.LinkCtrl != null)
            {
                bar.Data.LinkCtrl.Visible = true;
                bar.Data.LinkCtrl.BringToFront();  // 2009-2-20 在添加时，不是在最顶端
            }
    
            if (ItemClick != null)
            {
                // Handlers receive the clicked bar as sender. Add raises the same event with a
                // TabHeaderData as sender and null args.
                ItemClick(bar, e);
            }
        }

        /// <summary>
        /// 事件 2009-01-19 代替表单的CLOSED事件
        /// </summary>
        public event EventHandler ItemClosed;

        #endregion

        #region 重写事件

        /// <summary>
        /// 大小改变事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // In Fill mode bar widths depend on Width, so every resize recomputes all bars. The
            // font, colour and location overrides below push new values to the bars in the same
            // way.
            base.OnResize(e);

            RefreshFace();
        }

        /// <summary>
        /// 字体改变事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            RefreshFace();
        }

        /// <summary>
        /// 前景色改变事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);

            RefreshFace();
        }

        /// <summary>
        /// 背景色改变事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);

            RefreshFace();
        }

        /// <summary>
        /// 控件位置改变事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            RefreshFace();
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }


        #endregion

        #region 外围操作方法

        /// <summary>
        /// 创建
        /// </summary>
        public void Create()
        {
            // 2009-01-22 为了消除闪烁
            barcc.Visible = false;

            // The loop walks backwards so that RemoveAt does not shift children that are still to
            // be visited. Only TabHeaderBar children are removed, which leaves any other controls
            // in the panel.
            for (int i = icc.Controls.Count - 1; i >= 0; i--)
            {
                if (icc.Controls[i] is TabHeaderBar)
                {
                    icc.Controls.RemoveAt(i);
                }
            }

            m_bars.Clear();

            // This Graphics is used only to measure header text in RefreshItem.
            Graphics graphics = this.CreateGraphics();

            foreach (TabHeaderData item in Items)
            {
                CreateItem(item, graphics);
            }

            RefreshFace();

            // 2009-01-22 为了消除闪烁
            barcc.Visible = true;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="_tabHeaderData"></param>
        /// <param name="_isAsCurrentItem"></param>
        public void Add(TabHeaderData _tabHeaderData, bool _isAsCurrentItem)
        {
            // The data goes into Items first, so CreateItem sees m_bars.Count equal to Items.Count
            // and treats the new bar as the last one. It docks Fill, and the previous last bar
            // goes back to Left.
            Items.Add(_tabHeaderData);

            TabHeaderBar tabHeaderBar = CreateItem(_tabHeaderData, this.CreateGraphics());

            // Items is rebuilt from m_bars, so its order matches the bars on screen.
            ResetItems();
            // The bars are sized again, as the previous last bar no longer fills the strip.
            RefreshFace();

            // The new bar is not selected here. Only the event fires, with the data object as
            // sender.
            if (_isAsCurrentItem && ItemClick != null) ItemClick(_tabHeaderData, null);
        }

        /// <summary>
        /// 移除
        /// </summary>
        public void Remove(TabHeaderData _tabHeaderData)
        {
            // Data is matched by reference, and only the first matching bar is removed. The break
            // is required because the private Remove changes m_bars while this foreach is still
            // enumerating it.
            foreach (TabHeaderBar bar in m_bars)
            {
                if (bar.Data == _tabHeaderData)
                {
                    Remove(bar);
                    break;
                }
            }

            ResetItems();
        }

        /// <summary>
        /// 尽量不要用
        /// </summary>
        /// <param name="_curData"></param>
        public void SetCurrentItem(TabHeaderData _curData)
        {
            // Every bar is set on or off by comparing references. If nothing matches, all bars are
            // turned off and m_curBar keeps its previous bar.
            for (int i = 0; i < m_bars.Count; i++)
            {
                TabHeaderBar bar = m_bars[i];

                if (bar.Data == _curData)
                {
                    bar.SetStatus(true);
                    m_curBar = bar;
                }
                else
                {
                    bar.SetStatus(false);
                }
            }

            this.Refresh();
        }

        /// <summary>
        /// 设置索引
        /// </summary>
        /// <param name="_index"></param>
        public void SetCurrentItem(int _index)
        {
            // Same as the data overload, but by position. An index outside 0..Count-1 turns every
            // bar off.
            for (int i = 0; i < m_bars.Count; i++)
            {
                TabHeaderBar bar = m_bars[i];

                if (i == _index)
                {
                    bar.SetStatus(true);
                    m_curBar = bar;
                }
                else
                {
                    bar.SetStatus(false);
                }
            }

            RefreshFace();

            this.Refresh();
        }

        #endregion

        #region 私有操作方法

        #region 私有Bar操作

        /// <summary>
        /// 创建一个标签项
        /// </summary>
        /// <param name="_tabHeaderData"></param>
        /// <returns></returns>
        private TabHeaderBar CreateItem(TabHeaderData _tabHeaderData, Graphics _g)
        {
            // An empty name becomes "header" plus the current bar count. For example, the third
            // bar with no name gets "header2", and that name is written back into the data object.
            _tabHeaderData.Name = String.IsNullOrEmpty(_tabHeaderData.Name) ? "header" + m_bars.Count : _tabHeaderData.Name;

            TabHeaderBar bar = new TabHeaderBar();
            bar.Name = _tabHeaderData.Name;
            bar.Text = _tabHeaderData.Text;
            bar.Data = _tabHeaderData;

            bar.Dock = DockStyle.Left;
            bar.Cursor = Cursors.Hand;
            bar.Click += new EventHandler(item_Click);

            RefreshItem(_g, bar);

            // 加入控件
            icc.Controls.Add(bar);

            // A docked control that is brought to the front docks after the others, so each new
            // Left bar lands to the right of the bars created before it.
            bar.BringToFront();

            bar.SetStatus(false);

            m_bars.Add(bar);

            // Only the first bar created after a clear gets IsFirst.
            if (m_bars.Count == 1)
            {
                bar.IsFirst = true;
            }
            // The bar is last once the bar count reaches Items.Count. For example, with 3 items,
            // creating the third bar sets bar 1 back to Left and not-end, and makes bar 2 the Fill
            // end bar. It is brought to the front again so it docks last and takes the leftover
            // width.
            if (m_bars.Count == Items.Count)
            {
                if (m_bars.Count > 1)
                {
                    m_bars[m_bars.Count - 2].IsEnd = false;
                    m_bars[m_bars.Count - 2].Dock = DockStyle.Left;
                }
                bar.IsEnd = true;
                bar.Dock = DockStyle.Fill;
                bar.BringToFront();
            }

            return bar;
        }

        /// <summary>
        /// 移除项
        /// </summary>
        /// <param name="_curBar"></param>
        private void Remove(TabHeaderBar _curBar)
        {
            // The position is taken before removal. If the bar is not found, GetBarIndex returns
            // the bar count.
            int index = GetBarIndex(_curBar);

            icc.Controls.Remove(_curBar);

            m_bars.Remove(_curBar);

            Items.Remove(_curBar.Data);

            LastIndex = -100;

            // Removing the last bar leaves index equal to the new count, so it steps back one.
            if (index == m_bars.Count)
            {
                index--;
            }

            // Worked example: with 4 bars, removing index 1 leaves 3 bars, and index 1 < 2 makes
            // m_bars[2] visible. Removing index 3 leaves index 2, which is not < 2, so nothing
            // changes.
            if (index < m_bars.Count - 1)
            {
                m_bars[index + 1].Visible = true;
            }

            RefreshFace();

            if (ItemClosed != null)
            {
                // ItemClosed is raised after the remaining bars are restyled, with this control as
                // sender and null args.
                ItemClosed(this, null);
            }

            ResetItems();
        }

        /// <summary>
        /// 获取控件索引
        /// </summary>
        /// <param name="_curBar"></param>
        /// <returns></returns>
        private int GetBarIndex(TabHeaderBar _curBar)
        {
            // Returns the position of the bar, found by reference, or m_bars.Count when the bar is
            // absent.
            int i = 0;
            foreach (TabHeaderBar item in m_bars)
            {
                if (item == _curBar)
                {
                    break;
                }
                i++;
            }
            return i;
        }

        /// <summary>
        /// 重新设置标签对象的集合
        /// </summary>
        private void ResetItems()
        {
            // The same collection object is kept and refilled in bar order, so references held by
            // the designer or a caller stay valid.
            m_items.Clear();

            foreach (TabHeaderBar item in m_bars)
            {
                m_items.Add(item.Data);
            }
        }

        #endregion

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshFace()
        {
            // 2009-01-23 增加判断，在没有该数据时不进行任何操作
            if (m_bars.Count == 0)
                return;

            // With no bars this method returns before it creates a Graphics, which is disposed
            // after the loop.
            Graphics graphics = this.CreateGraphics();

            // 2009-01-21 刷新每一项
            foreach (TabHeaderBar bar in m_bars)
            {
                RefreshItem(graphics, bar);

                bar.Refresh();
            }

            graphics.Dispose();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="_bar"></param>
        /// <returns></returns>
        private void RefreshItem(Graphics _g, TabHeaderBar _bar)
        {
            // The text width is used only when the mode is not Fill.
            int itemWidth = (int)_g.MeasureString(_bar.Data.Text, this.Font).Width;

            if (this.ItemFillMode == ItemFillMode.Fill)
            {
                // The width is the inner width divided by the item count. For example, Width 522
                // with padding 1 on each side and 4 items gives 520 / 4 = 130. Math.Max stops a
                // division by zero when Items is empty.
                _bar.Width = (this.Width - this.Padding.Left - this.Padding.Right) / Math.Max(1, Items.Count);
            }
            else
            {
                // A fixed ItemWidth of 0 means "size to the text".
                _bar.Width = m_itemWidth == 0 ? itemWidth : m_itemWidth;
            }

            _bar.Font = this.Font;
            // Unselected bars take this control's ForeColor and BackColor. Selected bars take the
            // two Selected colours.
            _bar.ItemForeColor = this.ForeColor;
            _bar.ItemBackColor = this.BackColor;

            _bar.SelectedForeColor = SelectedForeColor;
            _bar.SelectedBackColor = SelectedBackColor;
        }

        #endregion
        
        #endregion
    }
}
