/*
 * Shows a row of overlapping tab headers (TitleBar controls) inside pnlContainer, one per
 * TitleData, with a drop-down menu that lists every tab and a close button for the current tab.
 * m_controls holds the bars in display order, and contextMenuBars.Items and Items are kept in that
 * same order, so one index names the same tab in all three; ResetItems rebuilds Items from the
 * bars after each change. Bars are built from Items when the control loads, or one at a time
 * through Add. Selecting a tab runs SetLayer to fix z-order and mark it active, then ArrangeBars
 * to scroll the strip so it shows, then raises ItemClick with the tab's TitleData. RefreshFace
 * shows or hides the two buttons depending on whether any tab exists and whether one is current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Design;
using System.Web;

using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.TitleBars
{
    public partial class TitleControl : UserControl
    {
        // Fields
        private TitleDataCollection m_items = new TitleDataCollection();
        private int m_defaultIndex = 0;

        /// <summary>
        /// The TitleBar controls from left to right; positions here match contextMenuBars.Items
        /// positions because both lists are appended together in Add and shrunk together in
        /// Remove(TitleBar).
        /// </summary>
        private List<TitleBar> m_controls = new List<TitleBar>();

        /// <summary>
        /// Passed to every bar, and kept free after the last visible tab when ArrangeBars decides
        /// which tabs fit.
        /// </summary>
        private int m_closeButtonWidth = 15;
        /// <summary>
        /// Pixels by which neighbouring tabs overlap: each tab starts Width - m_indent after the
        /// previous one, so tabs 80 wide sit at 0, 65 and 130.
        /// </summary>
        private int m_indent = 15;
        /// <summary>
        /// Index of the current bar as SetLayer last saw it, or the sentinel -100 when there is
        /// none; Remove and RefreshFace reset it because indices shift or vanish.
        /// </summary>
        private int m_lastIndex = -100;

        /// <summary>
        /// The bar at the front and marked active; null when no tab is current, which makes
        /// RefreshFace hide the close button.
        /// </summary>
        private TitleBar m_curBar = null;

        // Constructors
        public TitleControl()
        {
            this.InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// The foreground colour of the control.
        /// </summary>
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


        [Description("Custom")]
        public int DefaultIndex
        {
            get { return m_defaultIndex; }
            set { m_defaultIndex = value; }
        }

        /// <summary>
        /// Bars are created from this list only by Create, which runs on Load; after that
        /// ResetItems refills it from the bars, so it follows the tab order.
        /// </summary>
        [NotifyParentProperty(true)]
        [Description("Tab 子项集合")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TitleDataCollection Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        /// <summary>
        /// Hides Control.Height: the getter always reports 20 and any assignment sets the base
        /// height to 20, matching the 20-pixel bar height used in Add and the menu offset in
        /// btnDownDrop_Click.
        /// </summary>
        public new int Height
        {
            get
            {
                return 20;
            }
            set
            {
                base.Height = 20;
            }
        }

        /// <summary>
        /// Number of bars built, which is 0 until Create runs even when Items already holds data.
        /// </summary>
        public int Count
        {
            get { return m_controls.Count; }
        }

        /// <summary>
        /// Colour of the one-pixel line that the three Paint handlers draw along the bottom edge.
        /// </summary>
        Color m_bottomLineColor = SystemColors.Control;
        /// <summary>
        /// bottom line color
        /// </summary>
        [Category("Custom")]
        [Description("bottom line color")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color BottomLineColor
        {
            get { return m_bottomLineColor; }
            set { m_bottomLineColor = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised with the selected tab's TitleData as sender; the EventArgs are null when the
        /// selection comes from Add or SelectBar.
        /// </summary>
        public event EventHandler ItemClick;

        /// <summary>
        /// Handlers can set Cancel to keep the tab open; the sender is the TitleBar being closed,
        /// not its TitleData.
        /// </summary>
        public event FormClosingEventHandler ItemClosing;

        /// <summary>
        /// Raised after a tab is removed, with this control as sender and null EventArgs.
        /// </summary>
        public event EventHandler ItemClosed;
        #endregion

        /// <summary>
        /// Bars are built at load time rather than in the constructor, so every entry put into
        /// Items before the control loads gets a tab.
        /// </summary>
        private void TitleControl_Load(object sender, EventArgs e)
        {
            Create();

            RefreshFace();
        }

        /// <summary>
        /// The sender is the TitleBar itself, wired in Add; it is made current, focused and
        /// scrolled into view before ItemClick fires, so handlers see the final layout.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            TitleBar itembar = sender as TitleBar;

            this.SetLayer(itembar, true);
            itembar.Focus();

            this.ArrangeBars(itembar, true);

            if (ItemClick != null)
            {
                this.ItemClick(itembar.Data, e);
            }
        }

        /// <summary>
        /// Close button on the tab itself: the args are set to Cancel false before ItemClosing
        /// runs, so the tab is removed unless a handler sets Cancel.
        /// </summary>
        private void itemClose_Click(object sender, EventArgs e)
        {
            FormClosingEventArgs arg = new FormClosingEventArgs(CloseReason.None, true);

            arg.Cancel = false;
            if (this.ItemClosing != null)
            {
                ItemClosing(sender, arg);
            }

            if (arg.Cancel)
            {
                return;
            }
            this.Remove(sender as TitleBar);
        }

        /// <summary>
        /// Dropping one tab onto another reorders them through MoveBar.
        /// </summary>
        private void item_DragDroped(TitleBar _srcBar, TitleBar _targetBar)
        {
            this.MoveBar(_srcBar, _targetBar);
        }


        /// <summary>
        /// Opens the tab list just below the buttons panel: the panel's top-left in control
        /// coordinates, moved down by the fixed 20-pixel Height, converted to screen coordinates
        /// for ContextMenuStrip.Show.
        /// </summary>
        private void btnDownDrop_Click(object sender, EventArgs e)
        {
            int x = pnlButtonsContainer.Location.X;
            int y = pnlButtonsContainer.Location.Y + this.Height;
            Point point = this.PointToScreen(new Point(x, y));

            contextMenuBars.Show(point);
        }

        /// <summary>
        /// Hover draws a single border around the drop-down button and clears any border left on
        /// the close button.
        /// </summary>
        private void btnDownDrop_MouseEnter(object sender, EventArgs e)
        {
            this.btnDownDrop.BorderStyle = BorderStyle.FixedSingle;
            this.btnClose_MouseLeave(null, null);
        }

        private void btnDownDrop_MouseMove(object sender, MouseEventArgs e)
        {
            this.btnDownDrop.BorderStyle = BorderStyle.FixedSingle;
        }

        private void btnDownDrop_MouseLeave(object sender, EventArgs e)
        {
            // Application.DoEvents processes queued messages between the two resets, so a
            // MouseMove already in the queue, which would set the border again, runs first and the
            // border still ends as None.
            this.btnDownDrop.BorderStyle = BorderStyle.None;
            Application.DoEvents();
            this.btnDownDrop.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Closes the current tab from the buttons panel; a current tab whose TitleData.IsCanClose
        /// is false stays open and ItemClosing is not raised.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            TitleBar curTb = m_curBar;
            if ((curTb != null)&&(!curTb.Data.IsCanClose))
                return;

            // With no tabs there is nothing to close, so the button is disabled and the
            // current-bar reference cleared.
            if (m_controls.Count == 0)
            {
                m_curBar = null;
                this.btnClose.Enabled = false;
            }
            else if (m_curBar != null)
            {
                if (this.ItemClosing != null)
                {
                     // Here the sender is the current bar and Cancel starts false.
                     FormClosingEventArgs arg = new FormClosingEventArgs(CloseReason.None,false);

                    ItemClosing(m_curBar,arg);
                    if (arg.Cancel)
                    {
                        return;
                    }               
                }

                // Checked again because ItemClosing handlers run in between and can call public
                // members such as Remove, which sets m_curBar to null once the last tab is gone.
                if (m_curBar != null)
                {
                    this.Remove(m_curBar);
                }
            }
        }

        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            this.btnClose.BorderStyle = BorderStyle.FixedSingle;
            this.btnClose_MouseLeave(null, null);
        }

        private void btnClose_MouseMove(object sender, MouseEventArgs e)
        {
            this.btnClose.BorderStyle = BorderStyle.FixedSingle;
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            this.btnClose.BorderStyle = BorderStyle.None;
            Application.DoEvents();
            this.btnClose.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Tag holds the TitleBar set in Add, so choosing a tab from the list selects it the same
        /// way a tab click does, except that keyboard focus is not moved.
        /// </summary>
        private void menuItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsMenu = sender as ToolStripMenuItem;
            TitleBar itemBar = tsMenu.Tag as TitleBar;
            this.SetLayer(tsMenu.Tag as TitleBar, true);

            this.ArrangeBars(itemBar, true);

            if (ItemClick != null)
            {
                ItemClick(itemBar.Data, e);
            }
        }

        /// <summary>
        /// Resizing only updates button visibility; the tabs are laid out again on the next
        /// selection, add or removal.
        /// </summary>
        private void pnlContainer_SizeChanged(object sender, EventArgs e)
        {
            RefreshFace();
        }

        #region Functions
        /// <summary>
        /// Builds a bar and menu entry for each entry already in Items without adding to Items,
        /// unlike the public Add. No bar is made current here, so the close button stays hidden
        /// until a tab is selected.
        /// </summary>
        public void Create()
        {
            Graphics g = this.CreateGraphics();
            foreach (TitleData item in this.Items)
            {
                Add(item, g);
            }

            RefreshFace();
        }

        /// <summary>
        /// Adds a tab at the end. When _isAsCurrentItem is false but no tab is current yet, the new
        /// bar is still brought to the front as the current layer, just not marked active. Passing
        /// false to ArrangeBars makes it ignore the new bar when finding the last visible one, so
        /// the strip scrolls toward the new tab.
        /// </summary>
        public void Add(TitleData _titleData, bool _isAsCurrentItem)
        {
            Items.Add(_titleData);
            TitleBar itemBar = Add(_titleData, this.CreateGraphics());
            if (_isAsCurrentItem || m_curBar == null)
                SetLayer(itemBar, _isAsCurrentItem);
            ArrangeBars(itemBar, false);
            // Rebuilding after Items.Add leaves Items in bar order.
            ResetItems();
            // The event is passed the TitleData here, as in the other ItemClick raises.
            if (_isAsCurrentItem && ItemClick != null)
                ItemClick(_titleData, null);
        }

        /// <summary>
        /// Matches by reference, since TitleData does not overload ==, and removes only the first
        /// bar found. The break also matters because Remove(TitleBar) changes m_controls, which
        /// would make the foreach throw if it continued. When no bar holds the data, only
        /// ResetItems runs.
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
        /// Finds the bar holding _curData by reference and selects it; does nothing when none
        /// matches.
        /// </summary>
        public void SelectBar(TitleData _curData)
        {
            int length = m_controls.Count;
            for (int i = 0; i < length; i++)
            {
                if (m_controls[i].Data == _curData)
                {
                    this.SelectBar(i);
                    break;
                }
            }
        }

        /// <summary>
        /// _index must be a valid position in m_controls, otherwise List indexing throws
        /// ArgumentOutOfRangeException. ItemClick is raised with null EventArgs.
        /// </summary>
        public void SelectBar(int _index)
        {
            this.SetLayer(m_controls[_index], true);

            this.ArrangeBars(m_controls[_index], true);

            if (ItemClick != null)
            {
                this.ItemClick(m_controls[_index].Data, null);
            }
        }

        /// <summary>
        /// Creates a bar and its menu entry and appends both; callers handle layering and layout.
        /// Bars overlap by m_indent, so the new left edge is the sum of the widths minus m_indent
        /// for each existing bar: bars 80 and 100 wide give 180 - 30 = 150, which is 15 pixels
        /// before the second bar's right edge at 165.
        /// </summary>
        private TitleBar Add(TitleData _titleData, Graphics _g)
        {

            int m_Left = 0;
            foreach (TitleBar item in m_controls)
            {
                m_Left += item.Width;
            }
            m_Left -= m_controls.Count * m_indent;

            // An empty name becomes "header" plus the current bar count, e.g. "header2" for the
            // third bar, and is written back into the TitleData.
            _titleData.Name = String.IsNullOrEmpty(_titleData.Name) ? "header" + m_controls.Count : _titleData.Name;

            TitleBar titleBar = new TitleBar();

            titleBar.Name = _titleData.Name;
            titleBar.Left = m_Left;
            if(m_curBar!=null)
            {
                titleBar.OldLeft = m_Left - m_closeButtonWidth - 8;
            }
            else
            {
                titleBar.OldLeft = m_Left;
            }
            
            // Measured text width in this control's Font, truncated, plus 28: text measuring 52.6
            // pixels gives a bar 80 wide.
            titleBar.Width = (int)_g.MeasureString(_titleData.Text, this.Font).Width + 28;
            titleBar.OldWidth = titleBar.Width;
            titleBar.Height = 20;
            titleBar.Text = _titleData.Text;
            titleBar.ForeColor = this.ForeColor;
            titleBar.AllowDrop = true;
            titleBar.Data = _titleData;
            titleBar.CloseButtonWidth = m_closeButtonWidth;
            titleBar.ItemMouseClick += item_Click;
            titleBar.CloseButtonClick += itemClose_Click;
            titleBar.DragDroped += item_DragDroped;

            pnlContainer.Controls.Add(titleBar);
            m_controls.Add(titleBar);
            // Starts inactive; SetLayer marks the current bar active.
            titleBar.SetStatus(false);
            if (m_curBar != null)
            {
                titleBar.Left = m_Left;
            }


            ToolStripItem tsMenu = new ToolStripMenuItem();
            // " ".PadLeft(3) is three spaces, appended after the tab text in the menu.
            tsMenu.Text = _titleData.Text + " ".PadLeft(3);
            tsMenu.Image = _titleData.Icon;
            tsMenu.Click += new EventHandler(menuItemToolStripMenuItem_Click);
            // Tag links the menu item back to its bar for menuItemToolStripMenuItem_Click, and
            // MenuItem lets Remove(TitleBar) find the entry again.
            tsMenu.Tag = titleBar;
            contextMenuBars.Items.Add(tsMenu);
            titleBar.MenuItem = tsMenu;

            return titleBar;
        }

        /// <summary>
        /// Removes a bar, then makes current the bar that slides into its position, or the previous
        /// bar when the last one went; with three bars, removing index 0 makes the former index 1
        /// current and removing index 2 makes index 1 current. ItemClick is not raised for that
        /// bar. The close button is disabled while this runs.
        /// </summary>
        private void Remove(TitleBar _curBar)
        {
            this.btnClose.Enabled = false;
            // Index taken before removal, so once the list shrinks it points at the following bar.
            int barIndex = this.GetBarIndex(_curBar);
            this.pnlContainer.Controls.Remove(_curBar);
            this.m_controls.Remove(_curBar);
            this.Items.Remove(_curBar.Data);
            this.contextMenuBars.Items.Remove(_curBar.MenuItem);
            // The sentinel makes the following SetLayer skip its restacking loop, because the
            // stored index no longer matches the shifted list.
            this.m_lastIndex = -100;
            if (barIndex == m_controls.Count)
            {
                barIndex--;
            }
            if (barIndex < m_controls.Count - 1)
            {
                // The bar after the new current one is made visible so that ArrangeBars counts it
                // when finding the last visible bar.
                m_controls[barIndex + 1].Visible = true;
            }
            // barIndex is -1 once the last tab is removed; no bar is made current and RefreshFace
            // hides the close button.
            if (barIndex >= 0)
            {
                this.SetLayer(m_controls[barIndex], true);
                this.ArrangeBars(m_controls[barIndex], true);
            }
            this.RefreshFace();
            this.btnClose.Enabled = true;
            if (ItemClosed != null)
            {
                ItemClosed(this, null);
            }
            ResetItems();
        }

        /// <summary>
        /// Brings _curBar to the front and, when _isAsCurrentItem, marks it active. Bars between
        /// the old and new current index are deactivated and restacked: moving right sends each
        /// passed bar to the back, moving left brings each passed bar to the front. E.g. moving
        /// from 1 to 3 sends bars 1 then 2 to the back before bar 3 comes forward.
        /// </summary>
        private void SetLayer(TitleBar _curBar, bool _isAsCurrentItem)
        {
            int barIndex = this.GetBarIndex(_curBar);
            int bar_lastIndex = this.m_lastIndex;
            // With no current bar (-100) the restacking is skipped and only the new bar is brought
            // forward.
            if (bar_lastIndex != -100)
            {
                int i;
                TitleBar TitleBar;
                if (barIndex > bar_lastIndex)
                {

                    for (i = bar_lastIndex; i < barIndex; i++)
                    {
                        TitleBar = m_controls[i];
                        TitleBar.SetStatus(false);
                        TitleBar.SendToBack();
                    }
                }
                else if (barIndex < bar_lastIndex)
                {
                    for (i = bar_lastIndex; i > barIndex; i--)
                    {
                        TitleBar = m_controls[i];
                        TitleBar.SetStatus(false);
                        TitleBar.BringToFront();
                    }
                }
                else if (this.m_lastIndex == barIndex)
                {
                    // Selecting the current bar again returns here without re-marking it or
                    // calling RefreshFace.
                    return;
                }
            }

            _curBar.BringToFront();
            if (_isAsCurrentItem)
                _curBar.SetStatus(true);

            m_lastIndex = barIndex;
            m_curBar = _curBar;

            this.RefreshFace();
        }

        /// <summary>
        /// Picks the first visible bar so that _curBar fits, hides the bars before it and lays out
        /// the rest from left to right. The room is pnlContainer's width minus the buttons panel's
        /// width, each bar takes Width - m_indent, and m_closeButtonWidth is kept spare at the end.
        /// </summary>
        private void ArrangeBars(TitleBar _curBar, bool _isIncludeSelf)
        {
            int barIndex = this.GetBarIndex(_curBar);
            int m_controlsCount = m_controls.Count;
            int m_firstVIsibleIndex = 0;

            int i = 0;
            TitleBar tb;
            // Index of the first bar now visible; stays 0 when none is visible.
            for (i = 0; i < m_controlsCount; i++)
            {
                tb = m_controls[i];
                if (tb.Visible)
                {
                    m_firstVIsibleIndex = i;
                    break;
                }
            }

            // Last visible bar; with _isIncludeSelf false the given bar is skipped, so a
            // just-added bar, visible by default, still counts as lying past the shown range.
            int m_endvisibleIndex = 0;
            i = m_controlsCount - 1;
            for (; i >= 0; i--)
            {
                tb = m_controls[i];
                if (_isIncludeSelf)
                {
                    if (tb.Visible)
                    {
                        m_endvisibleIndex = i;
                        break;
                    }
                }
                else
                {
                    if (tb.Visible && tb != _curBar)
                    {
                        m_endvisibleIndex = i;
                        break;
                    }
                }
            }

            int m_VisibleWidth = 0;
            // The bar lies right of the shown range: walk left from it adding each bar's step
            // until the next would overflow, and start after that point. With room 200 and steps
            // of 65, barIndex, barIndex - 1 and barIndex - 2 sum to 195, a fourth would reach 260,
            // so the first visible bar is barIndex - 2.
            if (barIndex > m_endvisibleIndex)
            {
                i = barIndex;
                for (; i >= 0; i--)
                {
                    tb = m_controls[i];
                    if (m_VisibleWidth + tb.Width - m_indent > pnlContainer.Width - pnlButtonsContainer.Width)
                    {
                        m_firstVIsibleIndex = i + 1;
                        break;
                    }
                    m_VisibleWidth += tb.Width - m_indent;
                }
            }
            else if (barIndex < m_firstVIsibleIndex)
            {
                // The bar lies left of the shown range, so the strip starts at it.
                m_firstVIsibleIndex = barIndex;
            }
            else
            {
                // The bar is already in range: if every bar from the first visible one to the end
                // fits with the close-button margin, hidden bars on the left are brought back into
                // the spare room.
                bool isCanMoveLeft = true;
                i = m_firstVIsibleIndex;
                for (; i < m_controlsCount; i++)
                {
                    tb = m_controls[i];
                    if (m_VisibleWidth + tb.Width - m_indent + m_closeButtonWidth > pnlContainer.Width - pnlButtonsContainer.Width)
                    {
                        isCanMoveLeft = false;
                        break;
                    }
                    m_VisibleWidth += tb.Width - m_indent;
                }
                if ((isCanMoveLeft) && (m_firstVIsibleIndex > 0))
                {
                    m_VisibleWidth += m_closeButtonWidth - m_indent;
                    // Free width left after those bars; bars left of the first visible one are
                    // added back while their running width stays under it, and reaching index 0
                    // makes index 0 the first visible bar.
                    int indent = pnlContainer.Width - m_VisibleWidth - pnlButtonsContainer.Width;
                    m_VisibleWidth = 0;
                    i = m_firstVIsibleIndex - 1;
                    for (; i >= 0; i--)
                    {
                        tb = m_controls[i];
                        if (m_VisibleWidth + tb.Width >= indent || i == 0)
                        {
                            m_firstVIsibleIndex = i == 0 ? i : i + 1;
                            break;
                        }
                        m_VisibleWidth += tb.Width - m_indent;
                    }
                }
            }
            // Everything before the first visible bar is hidden.
            for (i = 0; i < m_firstVIsibleIndex; i++)
            {
                tb = m_controls[i];
                tb.Visible = false;
            }
            int left = 0;
            m_VisibleWidth = 0;

            // A bar is shown at the running left edge only while its end plus the close-button
            // margin stays under the room. The running width counts hidden bars too, and widths
            // from Add are at least 28, so once one bar is hidden all later ones are as well. With
            // room 200 and bars 80 wide: left 0 (ends at 80), left 65 (145), the third would reach
            // 210 and is hidden.
            for (i = m_firstVIsibleIndex; i < m_controlsCount; i++)
            {
                tb = m_controls[i];
                if (m_VisibleWidth + tb.Width - m_indent + m_closeButtonWidth < pnlContainer.Width - pnlButtonsContainer.Width)
                {
                    tb.Visible = true;
                    tb.Left = left;
                    left += tb.Width - m_indent;
                }
                else
                {
                    tb.Visible = false;
                }
                m_VisibleWidth += tb.Width - m_indent;
            }
        }

        /// <summary>
        /// Reorders by moving content instead of controls: each bar between source and target takes
        /// its neighbour's Data, Text and widths, the source content lands in the target slot, and
        /// the menu texts follow the same shift. Dropping A onto C in [A,B,C,D] gives [B,C,A,D];
        /// the target slot is then selected and Items rebuilt.
        /// </summary>
        private void MoveBar(TitleBar _srcBar, TitleBar _targetBar)
        {
            int srcBarIndex = this.GetBarIndex(_srcBar);
            int targetBarIndex = this.GetBarIndex(_targetBar);

            m_controls[srcBarIndex].SetStatus(false);

            int width = m_controls[srcBarIndex].OldWidth;
            TitleData srcData = _srcBar.Data;
            TitleData targetData = _targetBar.Data;

            if (srcBarIndex < targetBarIndex)
            {
                for (int i = srcBarIndex; i < targetBarIndex; i++)
                {
                    m_controls[i].Data = m_controls[i + 1].Data;
                    m_controls[i].Text = m_controls[i + 1].Text;
                    m_controls[i].Width = m_controls[i + 1].Width;
                    m_controls[i].OldWidth = m_controls[i + 1].OldWidth;
                    contextMenuBars.Items[i].Text = m_controls[i + 1].Text;
                }
            }
            else
            {
                for (int i = srcBarIndex; i > targetBarIndex; i--)
                {
                    m_controls[i].Data = m_controls[i - 1].Data;
                    m_controls[i].Text = m_controls[i - 1].Text;
                    m_controls[i].Width = m_controls[i - 1].Width;
                    m_controls[i].OldWidth = m_controls[i - 1].OldWidth;
                    contextMenuBars.Items[i].Text = m_controls[i - 1].Text;
                }
            }
            m_controls[targetBarIndex].Data = srcData;
            m_controls[targetBarIndex].Text = srcData.Text;
            m_controls[targetBarIndex].Width = width;
            m_controls[targetBarIndex].OldWidth = width;
            contextMenuBars.Items[targetBarIndex].Text = srcData.Text;
            this.SelectBar(targetBarIndex);
            ResetItems();
        }

        /// <summary>
        /// Returns m_controls.Count when the bar is not in the list.
        /// </summary>
        private int GetBarIndex(TitleBar _curBar)
        {
            int i = 0;
            foreach (TitleBar tb in m_controls)
            {
                if (tb == _curBar)
                {
                    break;
                }
                i++;
            }
            return i;
        }

        /// <summary>
        /// Refills Items from the bars so that it follows display order after adds, removals and
        /// moves.
        /// </summary>
        private void ResetItems()
        {
            m_items.Clear();
            foreach (TitleBar bar in m_controls)
            {
                m_items.Add(bar.Data);
            }
        }

        /// <summary>
        /// 重设一些外观
        /// </summary>
        private void RefreshFace()
        {
            // The close button shows only while a current bar exists; otherwise the current bar
            // and its index are reset to null and -100. The drop-down shows whenever any tab
            // exists.
            if (m_controls.Count > 0 && m_curBar!=null)
            {
                this.btnClose.Visible = true;
            }
            else
            {
                this.btnClose.Visible = false;
                m_curBar = null;
                m_lastIndex = -100;
            }

            if (m_controls.Count == 0)
            {
                this.btnDownDrop.Visible = false;
            }
            else
            {
                this.btnDownDrop.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// Draws a one-pixel line in BottomLineColor along the bottom row of the tab panel, across
        /// its full width.
        /// </summary>
        private void pnlContainer_Paint(object sender, PaintEventArgs e)
        {
            int x = 0;
            int y = this.pnlContainer.Height - 1;
            int width = this.pnlContainer.Width;
            int height = this.pnlContainer.Height - 1;
            Graphics g = e.Graphics;
            g.DrawLine(new Pen(BottomLineColor), x, y, width, height);
                       
        }

        /// <summary>
        /// Draws the same line under the buttons panel, so it runs on beneath the buttons.
        /// </summary>
        private void pnlButtonsContainer_Paint(object sender, PaintEventArgs e)
        {
            int x = 0;
            int y = this.pnlButtonsContainer.Height - 1;
            int width = this.pnlButtonsContainer.Width;
            int height = this.pnlButtonsContainer.Height - 1;
            Graphics g = e.Graphics;
            g.DrawLine(new Pen(BottomLineColor), x, y, width, height);
        }

        /// <summary>
        /// Draws the same line on the control itself, sized from the tab panel.
        /// </summary>
        private void TitleControl_Paint(object sender, PaintEventArgs e)
        {
            int x = 0;
            int y = this.pnlContainer.Height - 1;
            int width = this.pnlContainer.Width;
            int height = this.pnlContainer.Height - 1;
            Graphics g = e.Graphics;
            g.DrawLine(new Pen(BottomLineColor), x, y, width, height);
        }


    }

	/// <summary>
	/// Data carried by one tab: Text is shown on the tab and its menu entry, Icon on the menu
	/// entry, Name on the bar, and IsCanClose gates the panel close button. The form, tree-node,
	/// control, Data and Tag links are stored but not read by TitleControl, which compares
	/// instances by reference.
	/// </summary>
	public class TitleData
	{
        private string m_name;
        private object m_data;
        private object m_tag;

		private Form m_form = null;
		private TreeNode m_linkParentNode = null;
        private TreeNode m_linkNode = null;
		private UserControl m_linkCtrl = null;
		private string m_text = "<noSet>";
		private Image m_icon = null;
        /// <summary>
        /// Read only by btnClose_Click.
        /// </summary>
        private bool m_isCanClose = true;

		public TitleData()
		{
		}

        public Form Form
        {
            get { return m_form; }
            set { m_form = value; }
        }

		public TreeNode LinkParentNode
		{
			get { return m_linkParentNode; }
			set { m_linkParentNode = value; }
        }

        public TreeNode LinkNode
        {
            get { return m_linkNode; }
            set { m_linkNode = value; }
        }

		public UserControl LinkCtrl
		{
			get { return m_linkCtrl; }
			set { m_linkCtrl = value; }
		}

		public string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

		public Image Icon
		{
			get { return m_icon; }
			set { m_icon = value; }
		}

        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

        public bool IsCanClose
        {
            get { return m_isCanClose; }
            set { m_isCanClose = value; }
        }
	}
}
