/*
 * Builds and manages a horizontal strip of TabHeaderBar tabs inside a TitlePanel, one bar per
 * TabHeaderData in Items, kept in the parallel list m_bars. On Load, Create rebuilds every bar
 * from Items. Bars dock left in creation order, and the last one docks Fill to take the rest of
 * the width. Selection goes through the SetCurrentItem overloads, which set every bar's status and
 * remember the selected bar; a click on a bar runs the same path, shows its linked control and
 * raises ItemClick. Resize, font, colour and location changes run RefreshFace to resize and
 * recolour the bars, and Add and Remove rebuild Items from the bar order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.TabHeader
{
    /// <summary>
    /// Tab 标题栏
    /// </summary>
    public class TabHeaderControl : UserControl
    {
        /// <summary>
        /// Holds -100 until changed, and is put back to -100 whenever a bar is removed.
        /// </summary>
        private int m_lastIndex = -100;                                                             // 最后一次点击的索引值
        private int m_defaultIndex = 0;                                                             // 默认选中状态
        /// <summary>
        /// Zero means that, outside Fill mode, each bar is as wide as its measured text.
        /// </summary>
        private int m_itemWidth = 0;

        /// <summary>
        /// 未选中状态边线色
        /// </summary>
        private Color m_borderColor = Color.FromArgb(108, 139, 211);

        /// <summary>
        /// 选中状态前景色
        /// </summary>
        private Color m_selectedForeColor = Color.White;

        /// <summary>
        /// 选中状态背景色
        /// </summary>
        private Color m_selectedBackColor = Color.FromArgb(108, 139, 211);

        /// <summary>
        /// Tab 单项标题填充方式
        /// </summary>
        private ItemFillMode m_itemFillMode = ItemFillMode.Fill;
        private TabHeaderMarkData m_markData = new TabHeaderMarkData();                             // Bar 标记数据

        private TabHeaderDataCollection m_items = new TabHeaderDataCollection();                    // Tab 集合
        /// <summary>
        /// Parallel to m_items; after Add and Remove, ResetItems rebuilds m_items from this list so
        /// both keep the same order.
        /// </summary>
        private List<TabHeaderBar> m_bars = new List<TabHeaderBar>();                               // Bar 集合

        /// <summary>
        /// Set to barcc in the constructor; every bar is added to and removed from this container.
        /// </summary>
        private System.Windows.Forms.Control icc = null;                                            // indicatorContainer
        private TabHeaderBar m_curBar = null;                                                       // 当前的 bar

        /// <summary>
        /// 单项绘制时的标记处理
        /// </summary>
        public PaintMarkingHandler ItemPainting;

        private System.ComponentModel.IContainer components = null;
        private TitlePanel barcc;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TabHeaderControl()
        {
            InitializeComponent();
            
            // The one-pixel padding leaves a margin between the control's edge and the docked
            // barcc.
            this.Padding = new Padding(1);
            icc = this.barcc;
        }

        public List<TabHeaderBar> Bars
        {
            get
            {
                return this.m_bars;
            }
        }

        /// <summary>
        /// 当前的 bar
        /// </summary>
        public TabHeaderBar CurBar
        {
            get
            {
                return this.m_curBar;
            }
            set
            {
                this.m_curBar = value;
            }
        }

        /// <summary>
        /// 默认选中状态（即设置 Property 是标记选中项）
        /// </summary>
        [Description("Custom")]
        public int DefaultIndex
        {
            get { return m_defaultIndex; }
            set { m_defaultIndex = value; }
        }

        /// <summary>
        /// 获取最后一次点击的索引值
        /// </summary>
        [Browsable(false)]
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

        /// <summary>
        /// 未选中状态边线色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return this.m_borderColor;
            }
            set
            {
                this.m_borderColor = value;
            }
        }

        /// <summary>
        /// 选中状态前景色
        /// </summary>
        public Color SelectedForeColor
        {
            get
            {
                return this.m_selectedForeColor;
            }
            set
            {
                this.m_selectedForeColor = value;
            }
        }

        /// <summary>
        /// 选中状态背景色
        /// </summary>
        public Color SelectedBackColor
        {
            get
            {
                return this.m_selectedBackColor;
            }
            set
            {
                this.m_selectedBackColor = value;
            }
        }

        /// <summary>
        /// 单项标题填充方式
        /// </summary>
        public ItemFillMode ItemFillMode
        {
            get
            {
                return this.m_itemFillMode;
            }
            set
            {
                this.m_itemFillMode = value;
            }
        }

        public int ItemWidth
        {
            get
            {
                return this.m_itemWidth;
            }
            set
            {
                this.m_itemWidth = value;
            }
        }


        /// <summary>
        /// Bar 标记数据
        /// </summary>
        [Browsable(false)]
        public TabHeaderMarkData MarkData
        {
            get
            {
                return this.m_markData;
            }
            set
            {
                this.m_markData = value;
            }
        }

        /// <summary>
        /// Tab 子项集合
        /// </summary>
        [Description("Tab 子项集合")]
        [NotifyParentPropertyAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TabHeaderDataCollection Items
        {
            get
            {
                return this.m_items;
            }
            // Replacing the collection only resizes the existing bars; bars for the new items are
            // built by Create.
            set
            {
                this.m_items = value;
                RefreshFace();
            }
        }

        /// <summary>
        /// 取得 Tab 子项个数
        /// </summary>
        public int Count
        {
            // Counts built bars, which can differ from Items until Create has run.
            get { return m_bars.Count; }
        }

        /// <summary>
        /// Item 选中时触发
        /// </summary>
        public event EventHandler ItemClick;

        /// <summary>
        /// Item 关闭时触发
        /// </summary>
        public event EventHandler ItemClosed;

        
        private void tabHeaderControl_load(object sender, EventArgs e)
        {
            this.Padding = new Padding(1);

            // Create clears the bars itself as well, then RefreshFace sizes the freshly built
            // bars.
            m_bars.Clear();
            Create();
            RefreshFace();
        }

        /// <summary>
        /// 项选择触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void item_Click(object sender, EventArgs e)
        {
            TabHeaderBar _tabHeaderBar = sender as TabHeaderBar;
            _tabHeaderBar.Focus();
            // SetCurrentItem is called without triggering ItemClick, so the event is raised once,
            // below, with the clicked bar as sender.
            SetCurrentItem(_tabHeaderBar.Data);

            // LinkCtrl is the control tied to this tab; it is shown and brought above its
            // siblings.
            if (_tabHeaderBar.Data.LinkCtrl != null)
            {
                _tabHeaderBar.Data.LinkCtrl.Visible = true;
                _tabHeaderBar.Data.LinkCtrl.BringToFront();
            }

            if (this.ItemClick != null)
            {
                this.ItemClick(_tabHeaderBar, e);
            }
        }


        /// <summary>
        /// 当大小发生改变时触发
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RefreshFace();
        }

        /// <summary>
        /// 当字体发生改变时触发
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            RefreshFace();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            RefreshFace();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            RefreshFace();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            RefreshFace();
        }

        /// <summary>
        /// Paint 时触发
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// 创建
        /// </summary>
        public void Create()
        {
            // The container stays hidden while bars are removed and rebuilt, and is shown again
            // once all are laid out.
            this.barcc.Visible = false;

            // ToList copies the bars first, because removing from Controls while enumerating it
            // would break the loop.
            foreach (TabHeaderBar _old in icc.Controls.OfType<TabHeaderBar>().ToList())
            {
                icc.Controls.Remove(_old);
                _old.Dispose();
            }
            m_bars.Clear();

            // Items must be filled before this loop, because CreateItem marks the end bar by
            // comparing the bar count with Items.Count.
            Graphics _g = this.CreateGraphics();
            foreach (TabHeaderData _item in this.Items)
            {
                CreateItem(_item, _g);
            }

            RefreshFace();

            this.barcc.Visible = true;
        }

        /// <summary>
        /// 添加盒子
        /// </summary>
        /// <param name="_tabHeaderData">TabHeaderData</param>
        /// <param name="_isAsCurrentItem">是否作为当前选中项</param>
        public void Add(TabHeaderData _tabHeaderData, bool _isAsCurrentItem)
        {
            // The data goes into Items before its bar is built, so the bar count then equals
            // Items.Count and the new bar becomes the end bar.
            this.Items.Add(_tabHeaderData);

            CreateItem(_tabHeaderData, this.CreateGraphics());
            ResetItems();
            // The bars are sized again, as the previous last bar no longer fills the strip.
            RefreshFace();

            // When the new item is to be current, ItemClick is raised with the TabHeaderData
            // itself as sender and null arguments; no bar's status is changed here.
            if (_isAsCurrentItem)
            {
                if (this.ItemClick != null)
                {
                    this.ItemClick(_tabHeaderData, null);
                }
            }
        }

        public void Remove(TabHeaderData _tabHeaderData)
        {
            foreach (TabHeaderBar item in this.m_bars)
            {
                // The loop stops at the first match because Remove(TabHeaderBar) takes the bar out
                // of m_bars, which would break the enumeration.
                if (item.Data == _tabHeaderData)
                {
                    Remove(item);
                    break;
                }
            }

            ResetItems();
        }


        /// <summary>
        /// 设置当前状态
        /// </summary>
        /// <param name="_curData"></param>
        /// <param name="_isTriggerClick"></param>
        public void SetCurrentItem(TabHeaderData _curData, bool _isTriggerClick = false)
        {
            // Every bar is set: bars holding this data are selected and all others deselected. If
            // none matches, all are deselected and m_curBar keeps its previous bar.
            for (int i = 0; i < m_bars.Count; i++)
            {
                TabHeaderBar _bar = m_bars[i];
                if (_bar.Data == _curData)
                {
                    _bar.SetStatus(true);
                    this.m_curBar = _bar;
                }
                else
                {
                    _bar.SetStatus(false);
                }
            }

            RefreshFace();
            this.Refresh();

            // The event goes out with m_curBar, which is null if no bar has ever been selected.
            if (_isTriggerClick && ItemClick != null)
            {
                this.ItemClick(m_curBar, null);
            }
        }


        /// <summary>
        /// 设置当前状态
        /// </summary>
        /// <param name="_index">索引值</param>
        /// <param name="_isTriggerClick">是否触发是否触发  ItemClick 事件</param>
        public void SetCurrentItem(int _index, bool _isTriggerClick = false)
        {
            // An index outside 0 to Count - 1 deselects every bar and leaves m_curBar as it was.
            for (int i = 0; i < m_bars.Count; i++)
            {
                TabHeaderBar _bar = m_bars[i];
                if (i == _index)
                {
                    _bar.SetStatus(true);
                    this.m_curBar = _bar;
                }
                else
                {
                    _bar.SetStatus(false);
                }
            }

            RefreshFace();
            this.Refresh();

            // The upper-bound test keeps the event from reading past the end of m_bars.
            if (_isTriggerClick && ItemClick != null && _index < m_bars.Count)
            {
                this.ItemClick(m_bars[_index], null);
            }
        }


        /// <summary>
        /// 设置当前状态
        /// </summary>
        /// <param name="_text">Item 名称</param>
        /// <param name="_isTriggerClick">是否触发是否触发  ItemClick 事件</param>
        public void SetCurrentItem(string _text, bool _isTriggerClick = false)
        {
            for (int i = 0; i < m_bars.Count; i++)
            {
                TabHeaderBar _bar = m_bars[i];
                // Texts are compared exactly and case-sensitively; when several bars share a text,
                // all are selected and m_curBar is the last of them.
                if (_bar.Text.Equals(_text))
                {
                    _bar.SetStatus(true);
                    this.m_curBar = _bar;
                }
                else
                {
                    _bar.SetStatus(false);
                }
            }

            RefreshFace();
            this.Refresh();

            if (_isTriggerClick && ItemClick != null)
            {
                this.ItemClick(m_curBar, null);
            }
        }


        private TabHeaderBar CreateItem(TabHeaderData _tabHeaderData, Graphics _g)
        {
            // An empty name becomes "header" plus the bar count, so the third bar built gets
            // "header2"; the name is also written back into the data.
            _tabHeaderData.Name = string.IsNullOrEmpty(_tabHeaderData.Name) ? "header" + m_bars.Count : _tabHeaderData.Name;
            TabHeaderBar _bar = new TabHeaderBar();
            _bar.Name = _tabHeaderData.Name;
            _bar.Text = _tabHeaderData.Text;


            _bar.Data = _tabHeaderData;  // 绑定 Bar 对应的数据

            _bar.Dock = DockStyle.Left;
            _bar.TabHeaderControl = this;

            // The hand cursor is only set at run time, not in the designer.
            if (this.DesignMode == false)
            {
                _bar.Cursor = Cursors.Hand;
            }

            _bar.Click += new EventHandler(item_Click);
            RefreshItem(_g, _bar);

            icc.Controls.Add(_bar);
            // Docked controls are laid out from the back of the z-order to the front, so bringing
            // each new bar to the front places it to the right of those before it.
            _bar.BringToFront();

            _bar.SetStatus(false);

            this.m_bars.Add(_bar);

            // First and last are set from the counts when a bar is created. The last bar fills the
            // rest of the strip; a new last bar takes the end mark and the Fill dock over from the
            // previous last bar.
            if (m_bars.Count == 1)  
            {
                _bar.IsFirst = true;
            }
            // With three items, the first bar created gets IsFirst, and only the third meets 3 ==
            // 3 and takes IsEnd and the Fill dock.
            if (m_bars.Count == this.Items.Count) 
            { 
                if (m_bars.Count > 1)
                {
                    TabHeaderBar _prev = m_bars[m_bars.Count - 2];
                    _prev.IsEnd = false;
                    _prev.Dock = DockStyle.Left;
                }
                _bar.IsEnd = true;
                _bar.Dock = DockStyle.Fill;
                // The Fill bar must be laid out after the left-docked bars, so it is brought to
                // the front again after its dock changes.
                _bar.BringToFront();
            }

            return _bar;
        }

        private void Remove(TabHeaderBar _curBar)
        {
            // The index is taken before the bar leaves m_bars.
            int _index = GetBarIndex(_curBar);

            icc.Controls.Remove(_curBar);
            this.m_bars.Remove(_curBar);
            this.Items.Remove(_curBar.Data);

            m_lastIndex = -100;

            if (_index == this.m_bars.Count)
            {
                _index--;
            }
            if (_index < this.m_bars.Count - 1)
            {
                this.m_bars[_index + 1].Visible = true;
            }

            RefreshFace();

            // ItemClosed is raised with this control as sender, after the bars are resized and
            // before Items is rebuilt.
            if (this.ItemClosed != null) 
            {
                this.ItemClosed(this, null);
            }

            ResetItems();
        }

        /// <summary>
        /// Returns the bar's position in m_bars, or Count when the bar is not in the list.
        /// </summary>
        private int GetBarIndex(TabHeaderBar _curBar) 
        {
            int _index = 0;
            foreach (TabHeaderBar item in m_bars)
            {
                if (item == _curBar) { break; }
                _index++;
            }
            return _index;
        }

        /// <summary>
        /// 重设数据集合
        /// </summary>
        private void ResetItems()
        {
            // Items is rebuilt from the bars so its order and contents match the strip; data
            // without a bar is dropped.
            m_items.Clear();
            foreach (var _bar in this.m_bars)
            {
                m_items.Add(_bar.Data);
            }
        }

        private void RefreshFace() 
        {
            // With no bars there is nothing to size, and no Graphics is created.
            if (m_bars.Count == 0) 
            {
                return;
            }

            using (Graphics _g = this.CreateGraphics())
            {
                foreach (TabHeaderBar item in m_bars)
                {
                    RefreshItem(_g, item);
                    item.Refresh();
                }
            }
        }

        private void RefreshItem(Graphics _g, TabHeaderBar _bar)
        {
            // Measured with the control's font; used outside Fill mode when ItemWidth is zero.
            int _itemWidth = (int)_g.MeasureString(_bar.Data.Text, this.Font).Width;
            if (this.ItemFillMode == ItemFillMode.Fill)
            {
                // Fill mode shares the inner width equally: with a width of 522, padding 1 on each
                // side and four items, each bar is 520 / 4 = 130. The larger count is used because
                // during Create Items is already complete while bars are still being added, so
                // every bar gets its final width at once.
                _bar.Width = (this.Width - this.Padding.Left - this.Padding.Right) / Math.Max(this.Items.Count, m_bars.Count);
            }
            else
            {
                _bar.Width = m_itemWidth == 0 ? _itemWidth : m_itemWidth;
            }

            // The bar's colours come from the control: ForeColor and BackColor for the unselected
            // state, the Selected colours for the selected one.
            _bar.Font = this.Font;
            _bar.ItemForeColor = this.ForeColor;
            _bar.ItemBackColor = this.BackColor;

            _bar.SelectedForeColor = this.SelectedForeColor;
            _bar.SelectedBackColor = this.SelectedBackColor;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates barcc, the panel that holds the bars, and wires Load, which builds them.
        /// </summary>
        private void InitializeComponent()
        {
            this.barcc = new TitlePanel();
            this.SuspendLayout();
            // 
            // barcc
            // 
            this.barcc.CloseButtonStyle = CloseButtonStyle.None;
            this.barcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barcc.Location = new System.Drawing.Point(1, 1);
            this.barcc.Name = "barcc";
            this.barcc.Size = new System.Drawing.Size(520, 104);
            this.barcc.TabIndex = 0;
            // 
            // TabHeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barcc);
            this.Name = "TabHeaderControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(522, 106);
            this.Load += new System.EventHandler(this.tabHeaderControl_load);
            this.ResumeLayout(false);
        }
    }
}
