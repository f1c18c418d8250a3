/*
 * Builds a horizontal strip of selectable items from a DataTable or an object list, and pages
 * through it when the items are wider than the panel icc. Create turns each row into a
 * ScrollItemFlat docked left inside icc and keeps it in m_items, with Index equal to its list
 * position. The items' Visible flags are the scroll state: GetFirstDisplayItem and
 * GetFirstVisibleIndex read them, and the SetVisible_* methods rewrite them. In Arrow display
 * style the previous and next labels drive ScrollPage. Otherwise the drop-down button opens a
 * ScrollNavigatorChildForm that is created when first needed, and a selection in that form scrolls
 * the strip to the item with the same ValueMember value. Create must run before the drop-down
 * button responds, because Create installs the button's click handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;

namespace Microsoft.WinControls.Default.ScrollNavigate
{
    /// <summary>
    /// 区域导航
    /// </summary>
    public partial class ScrollNavigatorEx : UserControl
    {
        #region Variables

        private Color m_borderColor = Color.FromArgb(108,139,211);//导航区域的边框色
        private NavigateScrollStyle m_faceStyle;//面板导航的样式
        private NavigateScrollArrowStyle m_arrowStyle;//箭头的样式
        private Color m_itemForeColor = Color.Black;
        private Color m_itemBackColor = Color.White;
        private Color m_selectedItemForeColor = Color.FromArgb(108, 139, 211);
        private Color m_selectedItemBackColor = Color.White;
        /// <summary>
        /// Used only by SetFace in LargeArrow style. Color.Empty selects the GetDisableImage
        /// overload that takes a number instead of a color.
        /// </summary>
        private Color m_disabledImageColor = Color.Empty;//当显示左右箭头(大)导航样式时会用到
        private int m_itemPaddingSpace = 10;
        /// <summary>
        /// 文字打印效果
        /// </summary>
        private TextRenderingHint m_textRenderingHint;
        private int m_arrowWidth = 35;
        private DisplayStyle m_diplayStyle;//显示样式
        /// <summary>
        /// Set only by item_click. SetPopupFormAttributes reads it once, when the popup is first
        /// created.
        /// </summary>
        private ScrollItemBase m_curItem;//当前项
        private NumericTipData m_tipData = new NumericTipData();//选项中的数字化提示数据
        /// <summary>
        /// Replaced with a fresh list on every Create. Each item's Index equals its position here,
        /// so Index and list position can be used interchangeably.
        /// </summary>
        private List<ScrollItemBase> m_items = new List<ScrollItemBase>();//设项集
        private ScrollNavigatorChildForm m_popupForm;//选单窗
        private FormFaceExtensionData m_chidProperties = new FormFaceExtensionData();//子级窗的属性
        /// <summary>
        /// Toggled by btnDropdown_click and reset to false by popupForm_afterHide, so the next
        /// click after the popup hides itself shows it again.
        /// </summary>
        private bool m_popupVisible;//popupForm是否可见
        /// <summary>
        /// Never reset, so ShowDoropDownForm fills the popup only on its first call, and data
        /// passed in later calls is not shown.
        /// </summary>
        private bool m_dropdownIsLoaded;//popupForm上的列表是否加载数据了,只有第一次显示时才加载数据
        #endregion

        #region Constructors
        public ScrollNavigatorEx()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it reads the buttons. Before that point its
            // null guard makes it a no-op.
            SetDisplayStyle();
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true); 
            this.UpdateStyles();
        }
        #endregion

        #region Get/Set

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        public NavigateScrollStyle FaceStyle
        {
            get { return m_faceStyle; }
            set
            {
                // Only affects items built by the next Create. Existing items are not rebuilt.
                m_faceStyle = value;
            }
        }

        public NavigateScrollArrowStyle ArrowStyle
        {
            get { return m_arrowStyle; }
            set
            {
                // SetFace is rerun here so the arrow text or images change immediately.
                m_arrowStyle = value;
                SetFace();
            }
        }

        public int ArrowWidth
        {
            get { return m_arrowWidth; }
            set
            {
                // SetFace applies the new width to the previous, next and drop-down buttons
                // together.
                m_arrowWidth = value;
                SetFace();
            }
        }

        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set
            {
                m_itemForeColor = value;
                // Only the fore color is pushed to the arrow labels here. The other item colors
                // take effect at the next Create.
                this.btnPrevious.ForeColor = this.btnNext.ForeColor = ItemForeColor;
            }
        }

        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            set { m_itemBackColor = value; }
        }

        public Color SelectedItemForeColor
        {
            get { return m_selectedItemForeColor; }
            set { m_selectedItemForeColor = value; }
        }

        public Color SelectedItemBackColor
        {
            get { return m_selectedItemBackColor; }
            set { m_selectedItemBackColor = value; }
        }

        public Color DisabledImageColor
        {
            get { return m_disabledImageColor; }
            set { m_disabledImageColor = value; }
        }

        public int ItemPaddingSpace
        {
            get { return m_itemPaddingSpace; }
            set { m_itemPaddingSpace = value; }
        }

        public TextRenderingHint TextRenderingHint
        {
            get { return m_textRenderingHint; }
            set { m_textRenderingHint = value; }
        }

        public DisplayStyle DisplayStyle
        {
            get { return m_diplayStyle; }
            set
            {
                m_diplayStyle = value;
                SetDisplayStyle();
            }
        }

        public Default.DropDownIcon.SelectButtonStyle ButtonStyle
        {
            get { return btnDropDown.ButtonStyle; }
            set { btnDropDown.ButtonStyle = value; }
        }

        public NumericTipData TipData
        {
            get { return m_tipData; }
            set { m_tipData = value; }
        }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }
        public object DataSource { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormFaceExtensionData ChildProperties
        {
            get { return m_chidProperties; }
            set { m_chidProperties = value; }
        }
        #endregion

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetFace();
            // Both are reapplied on load so property values set after construction are reflected
            // in the buttons.
            SetDisplayStyle();
        }


        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);          
            Graphics g = e.Graphics;
            // Width - 1 and Height - 1 keep the right and bottom border lines inside the client
            // area. For example, a 418 by 36 control gets a rectangle ending at 417, 35.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            g.DrawRectangle(new Pen(this.BorderColor), rect);
        }
        #endregion

        #region 事件方法

        
        /// <summary>
        /// Create :根据数据源创建
        /// _isLayout ,是否布局。默认为否。_isLayout=true，但icc上并不会显示选项，_isLayout=false时，如果选项集合的宽度值比面板宽，那么只会显示部分，其它部分则会被隐藏
        /// </summary>
        public void Create(bool _isLayout = false)
        {
            // The panel is hidden while its child items are rebuilt, and shown again at the end,
            // so the partial rebuild is not displayed.
            this.icc.Visible = false;
            this.icc.Controls.Clear();
            this.m_items = new List<ScrollItemBase>();
            // The drop-down button gets its click handler only here, so it does nothing until
            // Create has been called at least once.
            btnDropDown.CustomClick = btnDropdown_click;
            // With no source or no DisplayMember, the strip is left empty but the handler above is
            // still installed.
            if (DataSource == null || string.IsNullOrEmpty(DisplayMember))
            {
                return;
            }

            //构建
            Graphics g = this.CreateGraphics();
            object dataSource = DataSource;
            // A DataTable is detected by type name. Any other source goes through
            // Entity.ConvertObjectToList, and its display text is read from the property named by
            // DisplayMember.
            if (dataSource.GetType().Name == "DataTable")
            {
                DataTable dt = dataSource as DataTable;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    string txt = "";
                    // If the DisplayMember column is missing, the row is still added, with empty
                    // text.
                    if (dt.Columns.Contains(DisplayMember))
                    {
                        txt = dr[DisplayMember].ToString();
                    }
                    CreateItem(g, dr, i, txt);
                }
            }
            else
            {
                List<object> allObj = Entity.ConvertObjectToList<object>(dataSource);
                for (int i = 0; i < allObj.Count; i++)
                {
                    object obj = allObj[i];
                    string txt = Entity.GetValue<string>(obj, DisplayMember);
                    CreateItem(g, obj, i, txt);
                }
            }
            // This can only hide the drop-down button when the items fit. It never shows it.
            this.SetBtnDropdownVisible();
            if(_isLayout)
                ScrollPage("init");
            this.icc.Visible = true;
        }


        /// <summary>
        /// ShowChildLevelForm
        /// </summary>
        /// <param name="_dataSource"></param>
        /// <param name="_binder"></param>
        public void ShowChildLevelForm(object _dataSource, BindConfig _binder = null)
        {

        }

        /// <summary>
        /// ShowDoropDownForm
        /// </summary>
        /// <param name="_dataSource"></param>
        /// <param name="_binder"></param>
        public void ShowDoropDownForm(object _dataSource, BindConfig _binder = null)
        {
            // Any DataTable with no rows, any other source whose Count is 0, and a null source all
            // hide an existing popup and return.
            int sourceCount = GetSourceCount(_dataSource);
            if (sourceCount == 0)
            {
                if (m_popupForm != null)
                {
                    m_popupForm.Visible = false;
                }
                return;
            }

            // When no binder is given, one is built from this control's DisplayMember and
            // ValueMember.
            if (_binder == null)
            {
                _binder = new BindConfig();
                _binder.DisplayMember = DisplayMember;
                _binder.ValueMemeber = ValueMember;
            }


            if (m_popupForm == null)
            {
                // Creates the popup hidden the first time. It is then shown explicitly below.
                SetPopupVisible(false);
            }
            ScrollNavigatorChildForm popupForm = m_popupForm;
            popupForm.Show();
            popupForm.BringToFront();

            if (!m_dropdownIsLoaded)
            {
                popupForm.ShowData(_dataSource, _binder);
                m_dropdownIsLoaded = true;
            }
        }


        /// <summary>
        /// GetCurrentItem:获取选择的项
        /// </summary>
        /// <returns></returns>
        public ScrollItemBase GetCurrentItem()
        {
            // Returns the first item whose Checked flag is set, or null when none is checked or
            // the list is empty.
            foreach (ScrollItemBase item in m_items)
            {
                if (item.Checked)
                {
                    return item;
                }
            }
            return null;
        }


        public void SetCurrentItem(int _index,bool _isTriggerClick = false)
        {
            // Indexes at or beyond Count are ignored. The index is expected to be non-negative.
            if (_index < this.m_items.Count)
            {
                ScrollItemBase item = this.m_items[_index];
                // With one argument this resolves to the private overload that only updates each
                // item's status, so it does not recurse back here.
                SetCurrentItem(item);
                if (_isTriggerClick && AfterSelect != null)
                {
                    // AfterSelect receives the item as sender and null event args.
                    AfterSelect(item, null);
                }
            }
        }


        public void SetCurrentItem(ScrollItemBase _item, bool _isTriggerClick = false)
        {
            for (int i = 0; i < this.m_items.Count; i++)
            {
                // Matches by reference. An item that is not in m_items selects nothing.
                if (m_items[i] == _item)
                {
                    SetCurrentItem(i,_isTriggerClick);
                }
            }
        }


        public void SetCurrentItem(string _value,bool _isTriggerClick = false)
        {
            for (int i = 0; i < this.m_items.Count; i++)
            {
                // Compares the ValueMember value of each item's data with _value. Every matching
                // item is selected in turn, so the last match wins. When triggering is requested,
                // AfterSelect fires once for each match.
                if (Entity.GetValue<string>(m_items[i].Data, this.ValueMember).Equals(_value.ToString()))
                {
                    SetCurrentItem(i, _isTriggerClick);
                }
            }
        }


        private void SetBtnDropdownVisible()
        {
            // Sums every item width, whether visible or not. For example, three 100 px items
            // against a 321 px panel give 300, so the button is hidden.
            int wd = 0;
            foreach (ScrollItemBase si in this.m_items)
            {
                wd += si.Width;
            }
            if (wd < this.icc.Width)
            {
                this.btnDropDown.Visible = false;
            }
        }


        private void scrollNavigator_sizeChanged(object sender, EventArgs e)
        {
            // Resizes before Create, or with an empty strip, are ignored.
            if (DataSource == null || m_items.Count == 0)
            {
                return;
            }
            // "resize" keeps the first visible item as the anchor and then fills the panel
            // forward, shifting back if items run out.
            ScrollPage("resize");
            SetBtnDropdownVisible();
        }
private void icc_SizeChanged(object sender, EventArgs e)
        {
            // Recomputes visibility from item 0. Items that no longer fit become hidden, and the
            // border is repainted.
            SetVisible_Next(0);
            this.Refresh();
        }
        /// <summary>
        /// 翻页事件
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            // Only the name "btnPrevious" pages back. Any other sender pages forward.
            ScrollPage((sender as Control).Name == "btnPrevious" ? "previous" : "next");
        }


        private void buttons_mouseEnter(object sender, EventArgs e)
        {
            (sender as Control).ForeColor = Color.White;
            (sender as Control).BackColor = Color.FromArgb(255, 200, 200, 200);
        }


        /// <summary>
        /// Applies the same hover colors as mouseEnter, again on every move. mouseLeave restores
        /// ItemForeColor and ItemBackColor.
        /// </summary>
        private void buttons_mouseMove(object sender, MouseEventArgs e)
        {
            (sender as Control).ForeColor = Color.White;
            (sender as Control).BackColor = Color.FromArgb(255, 200, 200, 200);
        }


        private void buttons_mouseLeave(object sender, EventArgs e)
        {
            (sender as Control).ForeColor = ItemForeColor;
            (sender as Control).BackColor = ItemBackColor;
        }

        /// <summary>
        /// item_click.
        /// </summary>
        private void item_click(object sender, EventArgs e)
        {
            // The item is stored before selecting so the popup can later link to it in Arrow
            // style.
            this.m_curItem = sender as ScrollItemBase;
            this.SetCurrentItem(this.m_curItem);
            // Raised after the selection states have been updated, with the clicked item as
            // sender.
            if (this.AfterSelect != null)
            {
                AfterSelect(sender, e);
            }
        }


        /// <summary>
        /// 显示下方的下拉菜单窗口
        /// </summary>
        private void btnDropdown_click(object sender, EventArgs e)
        {
            // The flag flips even when the popup was hidden by other means. popupForm_afterHide
            // keeps it in step.
            m_popupVisible = !m_popupVisible;
            SetPopupVisible(m_popupVisible);
            if (AfterDropDownButtonClick != null)
            {
                // After SetPopupVisible the form always exists, so this fires only when the toggle
                // left the popup visible.
                if (m_popupForm == null || m_popupForm.Visible)
                {
                    AfterDropDownButtonClick(sender, e);
                }
            }
        }

        /// <summary>
        /// 当选择popupform:ScrollNavigatorChildForm中的项时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popupForm_afterSelect(object sender, EventArgs e)
        {
            // The popup control's Tag carries the data object, which ScrollToItem matches against
            // items by ValueMember.
            object itemData = (sender as Control).Tag;
            ScrollToItem(itemData);
            if (AfterPopupFormSelect != null)
            {
                AfterPopupFormSelect(sender, e);
            }
        }

        /// <summary>
        /// 选单窗隐藏时
        /// </summary>
        private void popupForm_afterHide(object sender, EventArgs e)
        {
            m_popupVisible = false;
        }

        /// <summary>
        /// 创建一个选项并加入导航区域
        /// </summary>
        private void CreateItem(Graphics _g, object _data, int _index, string _text)
        {
            ScrollItemBase item = null;
            // Only the Flat style builds an item. Colors, text hint, tip data and the click
            // handler are copied onto it before InitFace.
            switch (FaceStyle)
            {
                case NavigateScrollStyle.Flat:
                    item = new ScrollItemFlat();
                    item.ItemForeColor = ItemForeColor;
                    item.ItemBackColor = ItemBackColor;
                    item.SelectedItemForeColor = m_selectedItemForeColor;
                    item.SelectedItemBackColor = m_selectedItemBackColor;
                    item.Visible = false;
                    item.ItemClick = item_click;
                    item.TextRenderingHint = TextRenderingHint;
                    item.TipData = TipData;
                    item.InitFace(_g, this, _data, _text);
                    break;
            }
            // Items are docked left in the order added. SetVisible_Next later reorders their
            // z-order.
            item.Dock = DockStyle.Left;
            item.Index = _index;
            this.icc.Controls.Add(item);
            m_items.Add(item);
        }

        /// <summary>
        /// 设置选中状态
        /// </summary>
        private void SetCurrentItem(ScrollItemBase _curItem)
        {
            foreach (ScrollItemBase item in m_items)
            {
                // Exactly the item equal to _curItem gets status true. If it is not in the list,
                // every item is cleared.
                item.SetStatus(item == _curItem);
            }
        }


        /// <summary>
        /// 当选中时，导航条要有所反映
        /// </summary>
        /// <param name="itemData"></param>
        private void ScrollToItem(object itemData)
        {
            ScrollItemBase curScrollItem = GetItemByData(itemData);
            if (curScrollItem == null)
            {
                return;
            }
            // An item that is already visible is neither scrolled to nor selected here.
            if (curScrollItem.Visible == false)
            {
                //向上还是向下移动
                int firstVisibleIndex = GetFirstVisibleIndex();
                // A hidden item after the first visible one gets a page that ends at it. Otherwise
                // it gets a page that starts at it. With nothing visible, firstVisibleIndex is -1,
                // so the first branch is taken.
                if (curScrollItem.Index > firstVisibleIndex)
                {
                    ScrollItem_Next(curScrollItem);
                }
                else
                {
                    ScrollItem_Previous(curScrollItem);
                }
                // The public overload is used with triggering, so AfterSelect fires for the item
                // that was scrolled to.
                SetCurrentItem(curScrollItem, true);
            }
        }


        /// <summary>
        /// 上一页，使可见的index不变
        /// </summary>
        private void ScrollItem_Next(ScrollItemBase _scrollItem)
        {
            // Uses SetVisible_Previous, which lays out a page that ends at the item (or later, if
            // room remains) and reaches backward.
            SetVisible_Previous(_scrollItem.Index);
        }

        /// <summary>
        /// 下一页，使可见的放到最大的index
        /// </summary>
        private void ScrollItem_Previous(ScrollItemBase _scrollItem)
        {
            // Uses SetVisible_Next, which shows items from this index forward until the panel is
            // full.
            SetVisible_Next(_scrollItem.Index);
        }



        /// <summary>
        /// ScrollPage
        /// </summary>
        /// <param name="_action"></param>
        private void ScrollPage(string _action)
        {
            // For "next" this is the last visible index, for "previous" and "resize" the first
            // visible index, and for "init" or when nothing is visible it is 0.
            int curIndex = GetFirstDisplayItem(_action);
            if (_action == "previous")
            {
                // Example: ten 100 px items in a 321 px panel, with items 3 to 5 visible. Previous
                // starts at 2, and SetVisible_Previous shows 0 to 2. Next would instead start at 6
                // and show 6 to 8.
                curIndex--;
                if (curIndex < 0)
                {
                    curIndex = 0;
                }
            }
            else if (_action == "next")
            {
                curIndex++;
                if (curIndex > m_items.Count - 1)
                {
                    curIndex = m_items.Count - 1;
                }
            }
            // Every item is hidden first, so only the page computed below is visible afterwards.
            this.icc.Visible = false;
            foreach (ScrollItemBase sb in m_items)
            {
                sb.Visible = false;
            }

            //显示下一页
            if (_action == "previous")
            {
                SetVisible_Previous(curIndex);
            }
            else if (_action == "resize")
            {
                SetVisible_Resize(curIndex);
            }
            else
            {
                SetVisible_Next(curIndex);
            }
            this.icc.Visible = true;
            // Updates the arrow enabled states from the new first and last item visibility.
            SetEnabled();
        }


        private void SetVisible_Next(int _six)
        {
            if (m_items.Count == 0)
            {
                return;
            }
            int tempWidth = 0;

            bool flag = false;
            // Items before _six keep their current Visible state.
            for (int i = _six; i < m_items.Count; i++)
            {
                ScrollItemBase si = m_items[i];
                tempWidth = tempWidth + si.Width;
                // Items are shown while the running width plus 3 fits. After the first overflow,
                // every later item is hidden. Example: 100 px items in a 321 px panel show 300 px
                // (303 fits) and hide the fourth (403).
                if (flag || tempWidth + 3 > icc.Width)
                {
                    si.Visible = false;
                    flag = true;
                }
                else
                {
                    si.Visible = true;
                }
                // Bringing each item to the front in ascending order puts later items in front of
                // earlier ones, which the left docking uses to lay them out in list order.
                si.BringToFront();
            }
        }


        private void SetVisible_Previous(int _six)
        {
            if (m_items.Count == 0)
            {
                return;
            }
            int tempWidth = 0;
            int ix = _six;
            bool flag = false;

            // Checks whether the items from _six back to 0 already overflow the panel plus 5 px.
            // If they do, the page ends at _six.
            for (int i = _six; i >= 0; i--)
            {
                ScrollItemBase si = m_items[i];
                tempWidth = tempWidth + si.Width;
                if (tempWidth > icc.Width + 5)
                {
                    flag = true;
                    break;
                }
            }

            // Example: 100 px items and a 321 px panel with _six = 1. The loop tries ix = 2, where
            // 300 still fits, then ix = 3, where 400 > 326 overflows, and steps back to ix = 2. If
            // the whole list fits, ix stops at the last item.
            while (!flag)
            {
                ix = ix + 1;
                if (ix > m_items.Count - 1)
                {
                    ix = m_items.Count - 1;
                    break;
                }
                tempWidth = 0;
                for (int i = ix; i >= 0; i--)
                {
                    ScrollItemBase si = m_items[i];
                    tempWidth = tempWidth + si.Width;
                    if (tempWidth > icc.Width + 5)
                    {
                        flag = true;
                        ix = ix - 1;
                        break;
                    }
                }
            }
            foreach (ScrollItemBase si in m_items)
            {
                si.Visible = false;
            }
            tempWidth = 0;
            // Walks back from ix, showing items while the running width is at most icc.Width + 5.
            // Since the width only grows, every item past the first overflow is hidden.
            for (int i = ix; i >= 0; i--)
            {
                ScrollItemBase si = m_items[i];
                tempWidth = tempWidth + si.Width;
                if (tempWidth <= icc.Width + 5)
                {
                    si.Visible = true;
                    continue;
                }
                else
                {
                    si.Visible = false;
                }
            }

        }


        private void SetVisible_Resize(int _six)
        {
            int tempWidth = 0;
            int ix = _six;
            bool flag = false;

            // Mirror of SetVisible_Previous: checks whether the items from _six forward overflow
            // the panel plus 5 px.
            for (int i = _six; i < m_items.Count; i++)
            {
                ScrollItemBase si = m_items[i];
                tempWidth = tempWidth + si.Width;
                if (tempWidth > icc.Width + 5)
                {
                    flag = true;
                    break;
                }
            }

            // Example: five 100 px items, a 321 px panel and _six = 3. Items 3 to 4 take 200 px,
            // so ix moves back to 2 (300 px fits), then to 1 (400 > 326), and steps forward to 2.
            // Items 2 to 4 are then shown.
            while (!flag)
            {
                ix = ix - 1;
                if (ix < 0)
                {
                    ix = 0;
                    break;
                }
                tempWidth = 0;
                for (int i = ix; i < m_items.Count; i++)
                {
                    ScrollItemBase si = m_items[i];
                    tempWidth = tempWidth + si.Width;
                    if (tempWidth > icc.Width + 5)
                    {
                        flag = true;
                        ix = ix + 1;
                        break;
                    }
                }
            }

            tempWidth = 0;
            // Only shows items. Hiding is left to ScrollPage, which hid every item before calling
            // this.
            for (int i = ix; i < m_items.Count; i++)
            {
                ScrollItemBase si = m_items[i];
                tempWidth = tempWidth + si.Width;
                if (tempWidth <= icc.Width + 5)
                {
                    si.Visible = true;
                    continue;
                }
            }
            // Unlike SetBtnDropdownVisible, this can also show the drop-down button again when the
            // items outgrow the panel.
            SetButtonVisible();
        }


        public void SetPopupVisible(bool _value)
        {
            // The popup is created once, and SetPopupFormAttributes runs only then, so later
            // changes to DisplayStyle or the current item do not move its anchor.
            if (m_popupForm == null)
            {
                m_popupForm = new ScrollNavigatorChildForm();
                m_popupForm.IsDelayLeave = true;
                m_popupForm.ShowInTaskbar = false;
                SetPopupFormAttributes();
                m_popupForm.AfterHide = popupForm_afterHide;
            }
            // Visibility and focus flag are always set together, and the form is raised above
            // other windows.
            m_popupForm.IsFocused = _value;
            m_popupForm.Visible = _value;
            m_popupForm.BringToFront();
        }


        private void SetPopupFormAttributes()
        {
            ScrollNavigatorChildForm popupForm = m_popupForm;
            ScrollItemBase curScrollItem = m_curItem;
            FormFaceExtensionData popupProperties;
            popupForm.FormBorderStyle = FormBorderStyle.None;
            popupForm.StartPosition = FormStartPosition.Manual;
            // The popup is borderless and manually positioned. Its look and link target come from
            // ChildProperties.
            popupForm.IsShowShadow = false;

            popupProperties = ChildProperties;
            popupForm.FaceExtensionData = popupProperties;
            popupForm.AfterSelect = popupForm_afterSelect;
            // Deactivation of the popup is forwarded to whoever subscribed to this control's
            // AfterDeactivate at creation time.
            popupForm.AfterDeactivate = this.AfterDeactivate;
            if (DisplayStyle == DisplayStyle.Arrow)
            {
                // In Arrow style the popup anchors to the item selected last. That is null until
                // an item has been clicked.
                popupProperties.LinkControl = curScrollItem;
            }
            else//按钮显示样式
            {
                // In other display styles the popup anchors to the drop-down button.
                popupProperties.LinkControl = this.btnDropDown;
            }
            // All four corner radii are set to 16 before InitDefaultFace applies the face.
            popupProperties.ArcArgsData = new ArcArgsData(16);
            popupForm.InitDefaultFace();
        }


        /// <summary>
        /// 取得数据源的数量
        /// </summary>
        private int GetSourceCount(object _source)
        {
            if (_source == null)
            {
                return 0;
            }

            int srcCount = 0;
            // A DataTable counts its rows. Any other source must expose a Count member, read
            // through Entity.GetValue.
            if (_source.GetType().Name == "DataTable")
            {
                srcCount = (_source as DataTable).Rows.Count;
            }
            else
            {
                srcCount = Entity.GetValue<int>(_source, "Count");
            }
            return srcCount;
        }


        /// <summary>
        /// GetFirstDisplayItem
        /// </summary>
        /// <param name="_action"></param>
        public int GetFirstDisplayItem(string _action)
        {
            if (_action == "init")
            {
                return 0;
            }
            int gotIndex = 0;
            for (int i = 0; i < m_items.Count; i++)
            {
                ScrollItemBase scrollItem = null;
                switch (_action)
                {
                    case "resize":
                    case "previous":
                        scrollItem = m_items[i];
                        break;
                    case "next":
                        // For "next" the scan runs from the last item backward, so the highest
                        // visible index is returned.
                        scrollItem = m_items[m_items.Count - i - 1];
                        break;
                }
                // Returns the item's Index, which equals its list position. If nothing is visible,
                // gotIndex stays 0.
                if (scrollItem.Visible)
                {
                    gotIndex = scrollItem.Index;
                    break;
                }
            }
            return gotIndex;
        }

        public int GetFirstVisibleIndex()
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                ScrollItemBase scrollItem = m_items[i];
                if (scrollItem.Visible)
                {
                    return i;
                }
            }
            // -1 means no item is visible, for example before any layout or with an empty list.
            return -1;
        }


        /// <summary>
        /// GetItemByData
        /// </summary>
        private ScrollItemBase GetItemByData(object _data)
        {
            // Reads the ValueMember value of the data and returns the first icc child whose Tag
            // has the same value, compared as strings.
            string valueMemberValue = Entity.GetValue<string>(_data, ValueMember);
            for (int i = 0; i < icc.Controls.Count; i++)
            {
                Control con = icc.Controls[i];
                if (con is ScrollItemBase && Entity.GetValue<string>(con.Tag, ValueMember) == valueMemberValue)
                {
                    return con as ScrollItemBase;
                }
            }
            return null;
        }

        /// <summary>
        /// SetEnabled
        /// </summary>
        private void SetEnabled()
        {
            if (this.m_items.Count >= 1)
            {
                // Previous is disabled when item 0 is already shown, and Next when the last item
                // is shown. Both are enabled only when the items at both ends are hidden.
                this.btnPrevious.Enabled = !this.m_items[0].Visible;//第一项不可见后，向前按钮失效
                this.btnNext.Enabled = !this.m_items[this.m_items.Count - 1].Visible;//最后一项不可见后，向后按钮失效
            }
            else
            {
                this.btnNext.Enabled = this.btnPrevious.Enabled = false;
            }
            SetFace();//当FaceStyle.FlatArrow样式里，如果按钮失效，FlatArrow按钮会显示出灰色
        }
       
        /// <summary>
        /// SetNextPrevious
        /// </summary>
        private void SetFace()
        {
            // Property setters can call this before InitializeComponent has created the buttons.
            if (this.btnPrevious == null)
                return;

            // The panel and all three buttons share the control's BackColor.
            this.icc.BackColor = this.btnNext.BackColor = this.btnPrevious.BackColor = this.btnDropDown.BackColor = BackColor;
            switch (ArrowStyle)
            {
                case NavigateScrollArrowStyle.LargeArrow://因这是用图象设置，需将文字先清空
                    btnPrevious.Text = "";
                    btnNext.Text = "";
                    // Enabled arrows use the transparent-background image. Disabled ones use a
                    // grayed image, tinted with DisabledImageColor when it is set.
                    var flag = DisabledImageColor == Color.Empty;
                    if (flag)
                    {
                        var imgSrc = WinControls.Properties.Resources.arrowLargeLeft;
                        btnPrevious.Image = btnPrevious.Enabled ? GraphicsTool.GetTransparentBackgroundImage(imgSrc) : GraphicsTool.GetDisableImage(imgSrc,true,60);
                        imgSrc = WinControls.Properties.Resources.arrowLargeRight;
                        btnNext.Image = btnNext.Enabled ? GraphicsTool.GetTransparentBackgroundImage(imgSrc) : GraphicsTool.GetDisableImage(imgSrc,true,60);
                    }
                    else
                    {
                        var imgSrc = WinControls.Properties.Resources.arrowLargeLeft;
                        btnPrevious.Image = btnPrevious.Enabled ? GraphicsTool.GetTransparentBackgroundImage(imgSrc) : GraphicsTool.GetDisableImage(imgSrc, true, DisabledImageColor);
                        imgSrc = WinControls.Properties.Resources.arrowLargeRight;
                        btnNext.Image = btnNext.Enabled ? GraphicsTool.GetTransparentBackgroundImage(imgSrc) : GraphicsTool.GetDisableImage(imgSrc, true, DisabledImageColor);
                    }
                    break;
                // Every other arrow style uses text arrows and clears any images left from
                // LargeArrow.
                default:
                    btnPrevious.Text = "<";
                    btnNext.Text = ">";
                    btnPrevious.Image = null;
                    btnNext.Image = null;
                    break;
            }
            this.btnPrevious.Width = this.btnNext.Width = this.btnDropDown.Width = this.ArrowWidth;
        }


        private void SetDisplayStyle()
        {
            if (this.btnNext == null)
            {
                return;
            }
            // Arrow style shows previous and next and hides the drop-down. Every other style does
            // the reverse.
            switch (m_diplayStyle)
            {
                case DisplayStyle.Arrow:
                    btnPrevious.Visible = true;
                    btnNext.Visible = true;
                    btnDropDown.Visible = false;
                    break;
                default:
                    btnPrevious.Visible = false;
                    btnNext.Visible = false;
                    btnDropDown.Visible = true;
                    break;
            }
            // Bringing the fill-docked panel to the front makes it lay out last, so it takes only
            // the space the visible side buttons leave.
            icc.BringToFront();
            this.Refresh();
        }

        private void SetButtonVisible()
        {
            int wd = 0;
            foreach (ScrollItemBase si in this.m_items)
            {
                wd += si.Width;
            }
            // Example: three 120 px items give 360, which is at least the 321 px panel, so the
            // drop-down button is shown.
            this.btnDropDown.Visible = wd >= this.icc.Width;
        }
        #endregion

    }
}
