/*
 * Manages a strip of overlapping tabs, each a TitleBar bound to a TitleData, together with a
 * drop-down menu listing every tab and a close button for the current tab. Items holds the data,
 * m_controls holds the bars in display order, and contextMenuBars holds one menu item per bar at
 * the same index; ResetItems rebuilds Items from m_controls after each change so both keep the
 * same order. Every selection goes through SetLayer, which fixes z-order and the selected look,
 * and then ArrangeBars, which hides bars that do not fit and lays out the rest left to right. On
 * Load, Create builds bars for whatever Items already holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.TitleBars
{
    public partial class TitleControl : UserControl
    {
        #region  constructors

        public TitleControl()
        {
            InitializeComponent();
        }

        #endregion

        #region common properties

        [Description("Custom")]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// 设置或返回默认加载的子页面
        /// </summary>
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
        /// 子页集合
        /// </summary>
        [Description("Tab 子项集合"), NotifyParentProperty(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TitleDataCollection Items
        {
            get
            {
                return m_items;
            }
            set
            {
                m_items = value;
            }
        }

        /// <summary>
        /// 标题栏高度
        /// </summary>
        public new int Height
        {
            // Always reports 20, the height Add gives each bar; it hides Control.Height only for
            // callers typed as TitleControl, so code holding a Control reference still reads the
            // real height.
            get
            {
                return 20;
            }
            // The assigned value is ignored and the base height is forced to 20.
            set
            {
                base.Height = 20;
            }
        }

        /// <summary>
        /// 标题栏子页个数
        /// </summary>
        public int Count
        {
            // Counts built bars, which can differ from Items when Items was assigned but Create
            // has not yet run.
            get
            {
                return m_controls.Count;
            }
        }

        [Category("Custom"), Description("bottom line color"), NotifyParentProperty(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color BottomLineColor
        {
            // Read by all three Paint handlers for the one-pixel bottom line; setting it does not
            // itself repaint.
            get
            {
                return m_bottomLineColor;
            }
            set
            {
                m_bottomLineColor = value;
            }
        }
 
        #endregion 

        #region event handles
        
        /// <summary>
        /// Raised with the TitleData as sender on a bar click, a menu pick, SelectBar, and an Add
        /// that makes the tab current; SelectBar and Add pass null EventArgs.
        /// </summary>
        public event EventHandler ItemClick;
        /// <summary>
        /// Raised before a tab is removed, with the TitleBar as sender; setting Cancel keeps the
        /// tab.
        /// </summary>
        public event FormClosingEventHandler ItemClosing;
        /// <summary>
        /// Raised with this control as sender and null args after a bar is removed and its
        /// neighbour selected.
        /// </summary>
        public event EventHandler ItemClosed;

        #endregion

        #region variables
        
        private int m_defaultIndex = 0;
        private TitleDataCollection m_items = new TitleDataCollection();
        /// <summary>
        /// Bars in display order; index i here matches contextMenuBars.Items[i] because Add appends
        /// both together and Remove removes both together.
        /// </summary>
        private List<TitleBar> m_controls = new List<TitleBar>();
        /// <summary>
        /// The bar the outer close button acts on; RefreshFace sets it to null when the strip is
        /// empty or no bar is current.
        /// </summary>
        private TitleBar m_curBar = null;
        /// <summary>
        /// Width kept free for a close button, both inside each bar and as spare room when
        /// ArrangeBars decides whether a bar fits.
        /// </summary>
        private int m_closeButtonWidth = 15;
        /// <summary>
        /// Overlap in pixels between neighbours: each bar starts this far left of the previous
        /// bar's right edge.
        /// </summary>
        private int m_indent = 15;
        /// <summary>
        /// Index of the bar last passed to SetLayer; -100 means none, which makes SetLayer skip its
        /// restacking loops.
        /// </summary>
        private int m_lastIndex = -100;
        private Color m_bottomLineColor = SystemColors.Control;

        #endregion

        #region ui events handlers
        
        private void TitleControl_Load(object sender, EventArgs e)
        {
            this.Create();
            RefreshFace();
        }

        /// <summary>
        /// Restacks and selects the clicked bar, then scrolls the strip so that bar is among those
        /// shown.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            TitleBar item = sender as TitleBar;
            SetLayer(item, true);
            item.Focus();
            ArrangeBars(item, true);
            if (ItemClick != null)
            {
                // Handlers get the TitleData as sender, not the TitleBar.
                ItemClick(item.Data, e);
            }
        }

        private void itemClose_Click(object sender, EventArgs e)
        {
            // Cancel starts false, so without a handler the bar whose own close button was clicked
            // is removed.
            FormClosingEventArgs args = new FormClosingEventArgs(CloseReason.None, true);
            args.Cancel = false;
            if (ItemClosing != null)
            {
                ItemClosing(sender, args);
            }
            if (args.Cancel)
            {
                return;
            }
            this.Remove(sender as TitleBar);
        }

        /// <summary>
        /// Dropping one bar onto another moves the dragged tab to the target's position.
        /// </summary>
        private void item_DragDroped(TitleBar _srcBar, TitleBar _targetBar)
        {
            MoveBar(_srcBar, _targetBar);
        }

        private void btnDownDrop_Click(object sender, EventArgs e)
        {
            int x = pnlButtonsContainer.Location.X;
            // Height is the fixed 20, so the menu opens 20 pixels below the top of the button
            // strip, converted to screen coordinates.
            int y = pnlButtonsContainer.Location.Y + this.Height;
            Point point = this.PointToScreen(new Point(x, y));
            contextMenuBars.Show(point);
        }

        private void btnDownDrop_MouseEnter(object sender, EventArgs e)
        {
            btnDownDrop.BorderStyle = BorderStyle.FixedSingle;
            // Entering one button clears the other's border; the null sender makes that leave
            // handler skip its pointer test.
            this.btnClose_MouseLeave(null, null);
        }

        private void btnDownDrop_MouseMove(object sender, MouseEventArgs e)
        {
            btnDownDrop.BorderStyle = BorderStyle.FixedSingle;
        }

        private void btnDownDrop_MouseLeave(object sender, EventArgs e)
        {
            // Mono rebuilds a window whose border changes and then reports a leave while the
            // pointer is still over it; only a real leave clears the border.
            if (sender != null && btnDownDrop.ClientRectangle.Contains(btnDownDrop.PointToClient(MousePosition))) return;
            btnDownDrop.BorderStyle = BorderStyle.None;
            // The border is cleared, pending messages are pumped, then cleared again, so a
            // MouseMove handled during DoEvents that set it back is undone.
            Application.DoEvents();
            btnDownDrop.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Closes the current bar; a bar whose data has IsCanClose false stays, and on an empty
        /// strip the button is disabled instead.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            TitleBar curBar = m_curBar;
            if (curBar != null && !curBar.Data.IsCanClose)
            {
                return;
            }
            if (m_controls.Count == 0)
            {
                m_curBar = null;
                btnClose.Enabled = false;
                return;
            }
            if (m_curBar != null)
            {
                if (ItemClosing != null)
                {
                    FormClosingEventArgs args = new FormClosingEventArgs(CloseReason.None, false);
                    // Here ItemClosing gets the current TitleBar as sender and Cancel starting
                    // false.
                    ItemClosing(m_curBar, args);
                    if (args.Cancel)
                    {
                        return;
                    }
                }
                // A handler that removed tabs through Remove can leave m_curBar null, which this
                // second check covers.
                if (m_curBar != null)
                {
                    this.Remove(m_curBar);
                }
            }
        }

        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            btnClose.BorderStyle = BorderStyle.FixedSingle;
            this.btnDownDrop_MouseLeave(null, null);
        }

        private void btnClose_MouseMove(object sender, MouseEventArgs e)
        {
            btnClose.BorderStyle = BorderStyle.FixedSingle;
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            // Same pattern as the menu button: a leave reported while the pointer is still inside
            // is ignored.
            if (sender != null && btnClose.ClientRectangle.Contains(btnClose.PointToClient(MousePosition))) return;
            btnClose.BorderStyle = BorderStyle.None;
            Application.DoEvents();
            btnClose.BorderStyle = BorderStyle.None;
        }

        private void menuItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem itemMenu = sender as ToolStripMenuItem;
            // Add stores each bar in its menu item's Tag, so picking the item selects that bar
            // just like a click.
            TitleBar item = itemMenu.Tag as TitleBar;
            SetLayer(itemMenu.Tag as TitleBar, true);
            ArrangeBars(item, true);
            if (ItemClick != null)
            {
                ItemClick(item.Data, e);
            }
        }

        private void pnlContainer_SizeChanged(object sender, EventArgs e)
        {
            // Only button visibility is refreshed here; bars are not laid out again for the new
            // width until the next selection.
            RefreshFace();
        }
        #endregion

        #region functions

        /// <summary>
        /// Appends a bar and menu item for every entry in Items to any existing bars; Items itself
        /// is not changed.
        /// </summary>
        public void Create()
        {
            Graphics g = this.CreateGraphics();
            foreach (TitleData item in Items)
            {
                Add(item, g);
            }
            RefreshFace();
        }

        public void Add(TitleData _titleData, bool _isAsCurrentItem)
        {
            // The data is appended to Items before its control is built; ResetItems then rebuilds
            // Items from control order. The graphics are made first: on a strip not yet on a form,
            // Mono makes the handle then and raises Load, whose Create builds the tabs in Items.
            Graphics g = this.CreateGraphics();
            Items.Add(_titleData);
            TitleBar item = Add(_titleData, g);
            // A tab added without being made current leaves the selected tab as it is; on an
            // empty strip it still becomes the one the close button removes.
            if (_isAsCurrentItem || m_curBar == null)
            {
                SetLayer(item, _isAsCurrentItem);
            }
            // Passing false keeps the new bar, which starts visible, from counting as already
            // shown, so index exceeds showEnd and the strip is laid out to end at the new bar.
            ArrangeBars(item, false);
            this.ResetItems();
            if (_isAsCurrentItem && ItemClick != null)
            {
                ItemClick(_titleData, null);
            }
        }

        /// <summary>
        /// Matches by reference and removes only the first bar with this data; no ItemClosing is
        /// raised, and unknown data changes nothing but the Items rebuild.
        /// </summary>
        public void Remove(TitleData _titleData)
        {
            foreach (TitleBar item in m_controls)
            {
                if (item.Data == _titleData)
                {
                    this.Remove(item);
                    break;
                }
            }
            this.ResetItems();
        }

        /// <summary>
        /// Matches by reference; data that has no bar does nothing.
        /// </summary>
        public void SelectBar(TitleData _curData)
        {
            for (int i = 0; i < m_controls.Count; i++)
            {
                if (m_controls[i].Data == _curData)
                {
                    this.SelectBar(i);
                    break;
                }
            }
        }

        /// <summary>
        /// _index must be inside m_controls or the list indexer throws.
        /// </summary>
        public void SelectBar(int _index)
        {
            this.SetLayer(m_controls[_index], true);
            this.ArrangeBars(m_controls[_index], true);
            if (ItemClick != null)
            {
                ItemClick(m_controls[_index].Data, null);
            }
        }

        #endregion

        #region private functions

        private TitleBar Add(TitleData _titleData, Graphics _g)
        {
            // x is the summed widths of existing bars less one indent per bar, so the new bar
            // overlaps the last by m_indent; bars 60 and 80 wide give 140 - 30 = 110.
            int x = 0;
            foreach (TitleBar curBar in m_controls)
            {
                x += curBar.Width;
            }
            x -= (m_controls.Count) * m_indent;

            // A missing name becomes "header" plus the current bar count, so the third bar gets
            // "header2".
            _titleData.Name = String.IsNullOrEmpty(_titleData.Name) ?
                "header" + m_controls.Count : _titleData.Name;
            TitleBar item = new TitleBar();
            item.Name = _titleData.Name;
            item.Left = x;
            if (m_curBar != null)
            {
                item.OldLeft = x - m_closeButtonWidth - 8;
            }
            else
            {
                item.OldLeft = x;
            }
            // Width is the text measured in this control's font plus 28, so text 40 pixels wide
            // gives a 68-pixel bar.
            item.Width = (int)_g.MeasureString(_titleData.Text, Font).Width + 28;
            item.OldWidth = item.Width;
            item.Height = 20;
            item.Text = _titleData.Text;
            item.ForeColor = ForeColor;
            item.AllowDrop = true;
            item.Data = _titleData;
            item.CloseButtonWidth = m_closeButtonWidth;
            item.ItemMouseClick += new EventHandler(item_Click);
            item.CloseButtonClick += new EventHandler(itemClose_Click);
            item.DragDroped += new DragDropHandler(item_DragDroped);
            pnlContainer.Controls.Add(item);
            m_controls.Add(item);

            item.SetStatus(false);
            if (m_curBar != null)
            {
                item.Left = x;
            }

            ToolStripMenuItem itemMenu = new ToolStripMenuItem();
            // Three spaces are appended to the menu text.
            itemMenu.Text = _titleData.Text + " ".PadLeft(3);
            itemMenu.Image = _titleData.Icon;
            itemMenu.Click += new EventHandler(menuItemToolStripMenuItem_Click);
            itemMenu.Tag = item;
            contextMenuBars.Items.Add(itemMenu);
            item.MenuItem = itemMenu;
            return item;
        }

        private void Remove(TitleBar _curBar)
        {
            btnClose.Enabled = false;
            // The index is taken before removal; afterwards the same index names the bar that
            // followed, or, if the removed bar was last, steps back one: removing index 2 of 3
            // bars leaves index 1.
            int index = GetBarIndex(_curBar);

            pnlContainer.Controls.Remove(_curBar);
            m_controls.Remove(_curBar);
            this.Items.Remove(_curBar.Data);
            contextMenuBars.Items.Remove(_curBar.MenuItem);
            // Reset so SetLayer does not restack from a position that no longer matches the list.
            m_lastIndex = -100;
            if (index == m_controls.Count)
            {
                index--;
            }
            // The bar after the new current one is made visible again so ArrangeBars counts it as
            // shown.
            if (index < m_controls.Count - 1)
            {
                m_controls[index + 1].Visible = true;
            }
            // index is -1 only when the strip is now empty; RefreshFace then clears the current
            // bar.
            if (index >= 0)
            {
                SetLayer(m_controls[index], true);
                ArrangeBars(m_controls[index], true);
            }

            RefreshFace();
            btnClose.Enabled = true;

            if (ItemClosed != null)
            {
                ItemClosed(this, null);
            }
            this.ResetItems();
        }

        /// <summary>
        /// Restacks so the chosen bar ends on top: moving right, bars from the last choice up to
        /// the new one are deselected and sent back in order; moving left, bars from the last
        /// choice down to just after the new one are deselected and brought forward. From 1 to 4,
        /// bars 1, 2 and 3 are sent back in that order. The first call after a reset skips both
        /// loops.
        /// </summary>
        private void SetLayer(TitleBar _curBar, bool _isAsCurrentItem)
        {
            int curIndex = GetBarIndex(_curBar);
            int lastIndex = m_lastIndex;
            if (lastIndex != -100)
            {
                if (curIndex > lastIndex)
                {
                    for (int i = lastIndex; i < curIndex; i++)
                    {
                        TitleBar item = m_controls[i];
                        item.SetStatus(false);
                        item.SendToBack();
                    }
                }
                else if (curIndex < lastIndex)
                {
                    for (int i = lastIndex; i > curIndex; i --)
                    {
                        TitleBar item = m_controls[i];
                        item.SetStatus(false);
                        item.BringToFront();
                    }
                }
                else
                {
                    // Selecting the same bar again returns before any restack or RefreshFace.
                    if (m_lastIndex == curIndex)
                    {
                        return;
                    }
                }
            }
            _curBar.BringToFront();
            if (_isAsCurrentItem)
            {
                _curBar.SetStatus(true);
            }
            m_lastIndex = curIndex;
            m_curBar = _curBar;
            RefreshFace();
        }

        /// <summary>
        /// Chooses showStart, the first bar to show, then places bars from it left to right, hiding
        /// those before it and any that would not fit left of the button strip with a close
        /// button's width to spare.
        /// </summary>
        private void ArrangeBars(TitleBar _curBar, bool _isIncludeSelf)
        {
            int index = GetBarIndex(_curBar);
            int count = m_controls.Count;
            int showStart = 0;
            for (int i = 0; i < count; i++)
            {
                if (m_controls[i].Visible)
                {
                    showStart = i;
                    break;
                }
            }

            int showEnd = 0;
            for (int i = count - 1; i >= 0; i--)
            {
                TitleBar item = m_controls[i];
                if (_isIncludeSelf)
                {
                    if (!item.Visible)
                    {
                        continue;
                    }
                    showEnd = i;
                    break;
                }
                else
                {
                    if (item.Visible && item != _curBar)
                    {
                        showEnd = i;
                        break;
                    }
                }
            }


            int totalWidth = 0;
            // The target lies right of the shown range: walk left from it adding width less indent
            // and start just after the first bar that overflows. With 200 pixels free and 80-pixel
            // bars, sums go 65, 130, 195, then 260 overflows.
            if (index > showEnd)
            {
                for (int i = index; i >= 0; i --)
                {
                    TitleBar item = m_controls[i];
                    if (totalWidth + item.Width - m_indent >
                        pnlContainer.Width - pnlButtonsContainer.Width)
                    {
                        showStart = i + 1;
                        break;
                    }
                    totalWidth = totalWidth + item.Width - m_indent;
                }
            }
            else if (index < showStart)
            {
                // The target lies left of the shown range, so showing starts at it.
                showStart = index;
            }
            else
            {
                // The target is already shown: if every bar from showStart on fits, hidden bars on
                // the left are brought back while the spare width allows, down to bar 0.
                bool canWholeShow = true;
                for (int i = showStart; i < count; i++)
                {
                    TitleBar item = m_controls[i];
                    if (totalWidth + item.Width - m_indent + m_closeButtonWidth >
                        pnlContainer.Width - pnlButtonsContainer.Width)
                    {
                        canWholeShow = false;
                        break;
                    }
                    totalWidth = totalWidth + item.Width - m_indent;
                }
                if (canWholeShow && showStart > 0)
                {
                    totalWidth = totalWidth + m_closeButtonWidth - m_indent;
                    int allow = pnlContainer.Width - totalWidth - pnlButtonsContainer.Width;
                    totalWidth = 0;
                    for (int i = showStart - 1; i >= 0; i --)
                    {
                        TitleBar item = m_controls[i];
                        if (totalWidth + item.Width >= allow || i == 0)
                        {
                            showStart = i == 0 ? i : i + 1;
                            break;
                        }
                        totalWidth = totalWidth + item.Width - m_indent;
                    }
                }
            }
            for (int i = 0; i < showStart; i ++)
            {
                m_controls[i].Visible = false;
            }
            int x = 0;
            totalWidth = 0;
            for (int i = showStart; i < count; i++)
            {
                TitleBar item = m_controls[i];
                // A bar that does not fit is hidden, but its width still counts, so every later
                // bar is hidden as well.
                if (totalWidth + item.Width - m_indent + m_closeButtonWidth <
                    (pnlContainer.Width - pnlButtonsContainer.Width))
                {
                    item.Visible = true;
                    item.Left = x;
                    x = x + item.Width - m_indent;
                }
                else
                {
                    item.Visible = false;
                }
                totalWidth = totalWidth + item.Width - m_indent;
            }
        }

        /// <summary>
        /// Bars stay where they are; instead data, text and widths shift one slot toward the
        /// source, and the source's data fills the target slot, with menu texts following. Moving 0
        /// onto 2, slots 0 and 1 take the data of 1 and 2 and slot 2 gets the old 0. SelectBar then
        /// lays the bars out again for their new widths.
        /// </summary>
        private void MoveBar(TitleBar _srcBar, TitleBar _targetBar)
        {
            int srcIndex = GetBarIndex(_srcBar);
            int targetIndex = GetBarIndex(_targetBar);
            m_controls[srcIndex].SetStatus(false);
            int width = m_controls[srcIndex].OldWidth;
            TitleData srcData = _srcBar.Data;
            TitleData targetData = _targetBar.Data;
            if (srcIndex < targetIndex)
            {
                for (int i = srcIndex; i < targetIndex; i++)
                {
                    m_controls[i].Data = m_controls[i + 1].Data;
                    m_controls[i].Text = m_controls[i + 1].Text;
                    m_controls[i].Width = m_controls[i + 1].Width;
                    m_controls[i].OldWidth = m_controls[i + 1].OldWidth;
                    (contextMenuBars.Items[i] as ToolStripMenuItem).Text = m_controls[i + 1].Text;
                }
            }
            else
            {
                for (int i = srcIndex; i > targetIndex; i--)
                {
                    m_controls[i].Data = m_controls[i - 1].Data;
                    m_controls[i].Text = m_controls[i - 1].Text;
                    m_controls[i].Width = m_controls[i - 1].Width;
                    m_controls[i].OldWidth = m_controls[i - 1].OldWidth;
                    (contextMenuBars.Items[i] as ToolStripMenuItem).Text = m_controls[i - 1].Text;
                }
            }
            m_controls[targetIndex].Data = srcData;
            m_controls[targetIndex].Text = srcData.Text;
            m_controls[targetIndex].Width = width;
            m_controls[targetIndex].OldWidth = width;
            (contextMenuBars.Items[targetIndex] as ToolStripMenuItem).Text = srcData.Text;
            SelectBar(targetIndex);
            this.ResetItems();
        }

        /// <summary>
        /// Returns the bar's position by reference, or Count when the bar is not in the list.
        /// </summary>
        private int GetBarIndex(TitleBar _curBar)
        {
            int index = 0;
            foreach (TitleBar item in m_controls)
            {
                if (item == _curBar)
                {
                    break;
                }
                index++;
            }
            return index;
        }

        /// <summary>
        /// Rebuilds Items in bar order so that after any add, remove or move it matches the strip.
        /// </summary>
        private void ResetItems()
        {
            m_items.Clear();
            foreach (TitleBar item in m_controls)
            {
                m_items.Add(item.Data);
            }
        }

        private void RefreshFace()
        {
            // Without a current bar the close button hides and the current bar and m_lastIndex are
            // cleared, so the next SetLayer starts afresh.
            if (m_controls.Count > 0 && m_curBar != null)
            {
                btnClose.Visible = true;
            }
            else
            {
                btnClose.Visible = false;
                m_curBar = null;
                m_lastIndex = -100;
            }
            if (m_controls.Count == 0)
            {
                btnDownDrop.Visible = false;
            }
            else
            {
                btnDownDrop.Visible = true;
            }
        }

        #endregion

        #region 绘制
        /// <summary>
        /// Draws a line along the panel's bottom pixel row in BottomLineColor.
        /// </summary>
        private void pnlContainer_Paint(object sender, PaintEventArgs e)
        {
            int bLeft = 0;      
            int bTop = pnlContainer.Height - 1;  
            int bRight = pnlContainer.Width;     
            int bBottom = pnlContainer.Height - 1;
            e.Graphics.DrawLine(new Pen(BottomLineColor), bLeft, bTop, bRight, bBottom);
        }

        private void pnlButtonsContainer_Paint(object sender, PaintEventArgs e)
        {
            int bLeft = 0;
            int bTop = pnlButtonsContainer.Height - 1;
            int bRight = pnlButtonsContainer.Width;
            int bBottom = pnlButtonsContainer.Height - 1;
            e.Graphics.DrawLine(new Pen(BottomLineColor), bLeft, bTop, bRight, bBottom);
        }

        /// <summary>
        /// Uses pnlContainer's size rather than this control's own.
        /// </summary>
        private void TitleControl_Paint(object sender, PaintEventArgs e)
        {
            int bLeft = 0;
            int bTop = pnlContainer.Height - 1;
            int bRight = pnlContainer.Width;
            int bBottom = pnlContainer.Height - 1;
            e.Graphics.DrawLine(new Pen(BottomLineColor), bLeft, bTop, bRight, bBottom);
        }
        #endregion

    }
}
