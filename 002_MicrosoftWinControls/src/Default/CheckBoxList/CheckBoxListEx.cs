/*
 * Builds a flow panel of CheckBoxEx items from a DataTable or an object list and tracks which are
 * checked, optionally writing each item's state back to its bound data through StatusMember.
 * Create clears the panel, reads DisplayMember and StatusMember for each row and calls
 * CreateCheckBox, which copies the list's style properties onto the new item via SetItemFace and
 * wires chk_checked and chk_click. The shared IsProcessing flag makes chk_checked return at once
 * while the list changes states itself, so programmatic updates raise no AfterChecked. GetText and
 * GetValue join the checked items with commas, and a prompt label fills the panel when there are
 * no items.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;

using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Default.CheckBoxList
{
    [System.ComponentModel.Designer(typeof(CheckBoxListExDesigner))]
    public partial class CheckBoxListEx : FlowLayoutPanel//UserControl
    {
        #region 自定语
        /// <summary>
        /// When set, the empty prompt takes this grid's disabled fore and back colours instead of
        /// silver text.
        /// </summary>
        private DataGridViewEx GridView { get; set; }

        /// <summary>
        /// Resolved through UIAssistor on every access, so it follows the control if it is moved to
        /// another form.
        /// </summary>
        protected Form ParentForm { get { return UIAssistor.GetTopForm(this); } }

        /// <summary>
        /// Lets a mouse drag on the panel's own surface, not on an item, move ParentForm; see
        /// OnMouseMove.
        /// </summary>
        public bool IsCanMoveParent { get; set; }
        /// <summary>
        /// 如果是流动面板请设为true，显示的内容面板为其他容线请设置DisplayContainer为true
        /// </summary>
        private bool m_isFullBounds = true;
        public bool IsFullBounds { get { return m_isFullBounds; } set { m_isFullBounds = value; } }
        /// <summary>
        /// 需设置的容器
        /// </summary>
        internal Control DisplayContainer { get; set; }
        /// <summary>
        /// 样式
        /// </summary>
        private CheckBoxCustomStyle m_itemStyle = CheckBoxCustomStyle.System;
        /// <summary>
        /// This and the style properties below are copied onto each item only when Create builds
        /// it, so changing one afterwards has no effect until Create runs again; RefreshFace
        /// re-applies only the width.
        /// </summary>
        public CheckBoxCustomStyle ItemStyle { get { return m_itemStyle; } set { m_itemStyle = value; } }
        /// <summary>
        /// 对齐方式
        /// </summary>
        private HorizontalAlignment m_align = HorizontalAlignment.Left;
        public HorizontalAlignment Align { get { return m_align; } set { m_align = value; } }
        /// <summary>
        /// 文字偏移
        /// </summary>
        public int TextOffsetY { get; set; }
        /// <summary>
        /// 文本抗锯齿类型
        /// </summary>
        private System.Drawing.Text.TextRenderingHint m_textQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
        public System.Drawing.Text.TextRenderingHint TextQuality { get { return m_textQuality; } set { m_textQuality = value; } }
        /// <summary>
        /// 自定义宽度
        /// </summary>
        private int m_itemWidth = 0;
        /// <summary>
        /// Zero means the item sizes itself: when both ItemWidth and ItemHeight are zero, items use
        /// AutoSize, otherwise a zero dimension is taken from the item's GetAutoWidth or
        /// GetAutoHeight.
        /// </summary>
        public int ItemWidth { get { return m_itemWidth; } set { m_itemWidth = value; } }
        private int m_itemHeight = 0;
        public int ItemHeight { get { return m_itemHeight; } set { m_itemHeight = value; } }
        /// <summary>
        /// 自定义偏移宽度
        /// </summary>
        private int m_itemOffsetWidth = 0;
        public int ItemOffsetWidth { get { return m_itemOffsetWidth; } set { m_itemOffsetWidth = value; } }
        /// <summary>
        /// 圆角锚定
        /// </summary>
        private AnchorStyles m_itemArcAnchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
        public AnchorStyles ItemArcAnchor { get { return m_itemArcAnchor; } set { m_itemArcAnchor = value; } }
        /// <summary>
        /// 设置圆角半径
        /// </summary>
        private int m_itemRadius = 8;
        public int ItemRadius { get { return m_itemRadius; } set { m_itemRadius = value; } }
        /// <summary>
        /// 设置外边框
        /// </summary>
        private Padding m_itemMargin = new Padding(1);
        public Padding ItemMargin { get { return m_itemMargin; } set { m_itemMargin = value; } }
        /// <summary>
        /// 设置内边距
        /// </summary>
        private Padding m_itemPadding = new Padding(0);
        public Padding ItemPadding { get { return m_itemPadding; } set { m_itemPadding = value; } }
        /// <summary>
        /// 子项边框颜色
        /// </summary>
        private Color m_itemBorderColor = Color.Empty;
        public Color ItemBorderColor { get { return m_itemBorderColor; } set { m_itemBorderColor = value; } }
        /// <summary>
        /// 子项内容颜色
        /// </summary>
        private Color m_itemForeColor = SystemColors.ControlText;
        public Color ItemForeColor { get { return m_itemForeColor; } set { m_itemForeColor = value; } }
        /// <summary>
        /// 子项背景颜色
        /// </summary>
        private Color m_itemBackColor = SystemColors.Control;
        public Color ItemBackColor { get { return m_itemBackColor; } set { m_itemBackColor = value; } }
        /// <summary>
        /// 子项复选框背景色绑定属性
        /// </summary>
        public string ItemCheckBoxBackColorMember { get; set; }
        /// <summary>
        /// 控件光标
        /// </summary>
        private Cursor m_itemCursor = Cursors.Default;
        public Cursor ItemCursor { get { return m_itemCursor; } set { m_itemCursor = value; } }
        /// <summary>
        /// 选中样式
        /// </summary>
        private SelectedStyle m_selectedStyle;
        public SelectedStyle SelectedStyle { get { return m_selectedStyle; } set { m_selectedStyle = value; } }
        /// <summary>
        /// 选中后，底线的宽度
        /// </summary>
        private int m_selectedBottomLineWidth = 3;
        public int SelectedBottomLineWidth { get { return m_selectedBottomLineWidth; } set { m_selectedBottomLineWidth = value; } }
        /// <summary>
        /// 选中后底线下移的位置
        /// </summary>
        private int m_selectedBottomLineOffsetY = 0;
        public int SelectedBottomLineOffsetY { get { return m_selectedBottomLineOffsetY; } set { m_selectedBottomLineOffsetY = value; } }
        /// <summary>
        /// 选中后的字体
        /// </summary>

        public Font SelectedFont { get; set; }
        /// <summary>
        /// 选中后边框的颜色
        /// </summary>
        private Color m_selectedBorderColor = Color.Empty;
        public Color SelectedBorderColor { get { return m_selectedBorderColor; } set { m_selectedBorderColor = value; } }
        /// <summary>
        /// 选中后内容颜色
        /// </summary>
        private Color m_selectedForeColor = SystemColors.ControlText;
        public Color SelectedForeColor { get { return m_selectedForeColor; } set { m_selectedForeColor = value; } }
        /// <summary>
        /// 选中后背景颜色
        /// </summary>
        private Color m_selectedBackColor = SystemColors.Control;
        public Color SelectedBackColor { get { return m_selectedBackColor; } set { m_selectedBackColor = value; } }
        /// <summary>
        /// 鼠标移过时内容颜色
        /// </summary>
        private Color m_mouseOverForeColor = SystemColors.ControlText;
        public Color MouseOverForeColor { get { return m_mouseOverForeColor; } set { m_mouseOverForeColor = value; } }
        /// <summary>
        /// 鼠标移过时背景颜色
        /// </summary>
        private Color m_mouseOverBackColor = SystemColors.Control;
        public Color MouseOverBackColor { get { return m_mouseOverBackColor; } set { m_mouseOverBackColor = value; } }
        /// <summary>
        /// 实例对象绑定文本属性
        /// </summary>
        public string DisplayMember { get; set; }
        /// <summary>
        /// 实力对象绑定的值属性
        /// </summary>
        public string ValueMember { get; set; }
        /// <summary>
        /// 选中状态绑定属性
        /// </summary>
        public string StatusMember { get; set; }
        /// <summary>
        /// 控件选中后状态绑定时设置给数据对象的值，状态属性为true时的值
        /// </summary>
        public string StatusTrueValue { get; set; }
        /// <summary>
        /// 状态属性为false时的值
        /// </summary>
        public string StatusFalseValue { get; set; }
        /// <summary>
        /// 绑定是否禁用
        /// </summary>
        public string DisabledMember { get; set; }
        /// <summary>
        /// 禁用时绑定属性的值
        /// </summary>
        public string DisabledValue { get; set; }
        /// <summary>
        /// 数据源
        /// </summary>
        [Browsable(false)]
        public object DataSource { get; set; }
        /// <summary>
        /// 排版方式 默认水平
        /// </summary>
        public ArrangeMode ArrangeMode { get; set; }
        /// <summary>
        /// 只可以单项选择
        /// </summary>
        private bool m_isOnlySelectOne = false;
        public bool IsOnlySelectOne { get { return m_isOnlySelectOne; } set { m_isOnlySelectOne = value; } }
        /// <summary>
        /// 是否忽略checked值，如果忽略checked就只能通过datasource来指定反回值
        /// </summary>
        public bool IsIgnoreChecked { get; set; }
        /// <summary>
        /// Only read in single-select mode: when false, clicking the checked item leaves it
        /// checked, so one item always stays selected.
        /// </summary>
        public bool IsAllowEmpty { get; set; }
        /// <summary>
        /// 富文本项
        /// </summary>
        private List<RichLabelItem> m_richItems = new List<RichLabelItem>();
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<RichLabelItem> RichItems { get { if (m_richItems == null) { m_richItems = new List<RichLabelItem>(); } return m_richItems; } set { m_richItems = value; } }

        /// <summary>
        /// 已生成的子项
        /// </summary>
        private List<CheckBoxEx> m_items = new List<CheckBoxEx>();
        [Browsable(false)]
        public List<CheckBoxEx> Items { get { return m_items; } }

        /// <summary>
        /// Re-entrancy guard shared by chk_checked and every method that changes item states; while
        /// true, chk_checked returns without writing data or raising AfterChecked.
        /// </summary>
        private bool m_isProcessing = false;
        [Browsable(false)]
        public bool IsProcessing { get { return m_isProcessing; } set { m_isProcessing = value; } }
        /// <summary>
        /// 每行子项数
        /// </summary>
        private int m_lineItemCount;
        /// <summary>
        /// 表格模式下的数据量
        /// </summary>
        [Browsable(false)]
        public GridParameterData GridParameter { get; set; }

        /// <summary>
        /// 初始坐标，用于窗体左右移动
        /// </summary>
        private Point m_initPoint;

        /// <summary>
        /// 选中状态改变后触发
        /// </summary>
        public EventHandler AfterChecked;
        /// <summary>
        /// Raised from chk_click with the clicked CheckBoxEx as sender; it fires on any click,
        /// whether or not the state changed.
        /// </summary>
        public EventHandler ItemClick;
        /// <summary>
        /// Passed by reference to each item as it is created; assigning it later does not reach
        /// existing items.
        /// </summary>
        public HotAreaClickHandler AreaClick;
        public GetRichItemContentHandler GetItemContentHandler { get; set; }
        #endregion
        public CheckBoxListEx()
        {
            // CreateEmptyPromptText runs here with no items yet, so a new, unbound list shows the
            // prompt label until Create fills it.
            InitializeComponent();
            CreateEmptyPromptText();
        }
        #region Checkbox 事件
        private void chk_checked(object sender, EventArgs e)
        {
            // Setting chk.Checked below raises CheckedChanged again; this early return stops that
            // nested call from recursing.
            if (IsProcessing) { return; }
            IsProcessing = true;
            CheckBoxEx chk = sender as CheckBoxEx;
            if (IsOnlySelectOne)
            {
                // Saved before ClearAllChecked, which resets the other items and writes
                // StatusFalseValue into every item's data, this one included.
                bool checkedStatus = chk.Checked;
                ClearAllChecked(chk, false);
                if (!IsAllowEmpty)
                {
                    // Clicking the checked item to uncheck it arrives here with Checked false, and
                    // it is forced back to true, so single-select without IsAllowEmpty never ends
                    // with nothing checked.
                    chk.Checked = true;
                }
                else
                {
                    chk.Checked = checkedStatus;
                }
                // Rewritten after ClearAllChecked because that call set this item's data to
                // StatusFalseValue as well; e.g. with "1"/"0" a checked item is written back as
                // "1".
                if (!string.IsNullOrEmpty(StatusMember)) { chk.Data.SetComplexProperty(StatusMember, chk.Checked ? StatusTrueValue : StatusFalseValue); }
            }
            else
            {
                if (!string.IsNullOrEmpty(StatusMember)) { chk.Data.SetComplexProperty(StatusMember, chk.Checked ? StatusTrueValue : StatusFalseValue); }
            }
            chk.Refresh();
            // Raised only for user-driven or unguarded changes, with the item as sender;
            // IsProcessing is still true during the handler, so state changes made inside it do
            // not run chk_checked.
            if (AfterChecked != null) { AfterChecked(chk, e); }
            IsProcessing = false;
        }

        /// <summary>
        /// 单击子项触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_click(object sender, EventArgs e)
        {
            CheckBoxEx chk = sender as CheckBoxEx;
            ///在控件上单击响应事件
            if (ItemClick != null) { ItemClick(chk, e); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Drag start point in the panel's client coordinates; a press exactly at (0,0) equals
            // Point.Empty and is read as no drag.
            m_initPoint = new Point(e.X, e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_initPoint = Point.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_initPoint != Point.Empty && IsCanMoveParent)
            {
                // The form moves by the offset from the press point; since the panel moves with
                // the form, the press point stays under the cursor and the next move yields only
                // the new delta, e.g. press at (10,10), move to (15,12) shifts the form 5 right
                // and 2 down.
                int offsetX = e.X - m_initPoint.X;
                int offsetY = e.Y - m_initPoint.Y;
                ParentForm.Top += offsetY;
                ParentForm.Left += offsetX;
            }
        }
        #endregion
        #region CheckBoxList 公共方法

        /// <summary>
        /// Captured on the first Create and restored when items exist, undoing the grid colours the
        /// empty prompt may have applied.
        /// </summary>
        private Color m_normalBackColor = Color.Empty;

        /// <summary>
        /// 生成实体
        /// </summary>
        public void Create()
        {
            // Only the first call records BackColor, so a background set later by the empty prompt
            // is not taken as the normal colour.
            if (m_normalBackColor == Color.Empty) { m_normalBackColor = BackColor; }
            IsProcessing = true;
            // Hidden while rebuilding so the panel is not shown half filled; Controls.Clear also
            // removes any prompt label.
            this.Visible = false;
            this.Controls.Clear();
            m_items = new List<CheckBoxEx>();
            // Defaults are filled only when null, so an empty string set by the caller is kept as
            // a real status value.
            if (StatusTrueValue == null) { StatusTrueValue = "1"; }
            if (StatusFalseValue == null) { StatusFalseValue = "0"; }
            if (DataSource == null || string.IsNullOrEmpty(DisplayMember))
            {
                // On an early return the control is shown again with the empty prompt.
                CreateEmptyPromptText();
                IsProcessing = false;
                this.Visible = true;
                return;
            }
            object d = DataSource;
            int idx = 0;
            // Matched by type name; anything else goes through Entity.ConvertObjectToList and
            // per-object GetValue reads.
            if (d.GetType().Name == "DataTable")
            {
                DataTable table = d as DataTable;
                foreach (DataRow row in table.Rows)
                {
                    string text = "";
                    string statusValue = "";
                    if (table.Columns.Contains(DisplayMember)) { text = row[DisplayMember].ToString(); }
                    // A column missing from the table leaves the text or status as "", so the item
                    // gets no text or starts unchecked.
                    if (table.Columns.Contains(StatusMember)) { statusValue = row[StatusMember].ToString(); }
                    CreateCheckBox(row, text, statusValue, idx);
                    idx++;
                }
            }
            else
            {
                foreach (object data in Entity.ConvertObjectToList<object>(d))
                {
                    string text = data.GetValue<string>(DisplayMember);
                    string statusValue = "";
                    if (!string.IsNullOrEmpty(StatusMember)) { statusValue = data.GetValue<string>(StatusMember); }
                    CreateCheckBox(data, text, statusValue, idx);
                    idx++;
                }
            }
            // Called again so the prompt appears when the source held no rows and the normal
            // background returns when it did.
            CreateEmptyPromptText();
            IsProcessing = false;
            this.Visible = true;
        }
        /// <summary>
        /// 设定选中的项
        /// </summary>
        /// <param name="_values">设定值</param>
        /// <param name="_status">要设定的值</param>
        public void SetStauts(string _values, bool _status)
        {
            // Set before unchecking so none of these changes runs chk_checked or raises
            // AfterChecked.
            IsProcessing = true;
            foreach (CheckBoxEx chk in m_items)
            {
                chk.Checked = false;
            }
            // All items end unchecked here when ValueMember is unset or no values are given.
            if (string.IsNullOrEmpty(ValueMember) || _values == null) { IsProcessing = false; return; }
            // _values is a comma list compared to each item's ValueMember value, e.g. "2,5" with
            // true checks the items whose value is 2 or 5; with false every item ends unchecked.
            string[] vals = _values.Split(',');
            foreach (CheckBoxEx chk in Items)
            {
                string val = chk.Data.GetComplexValue<string>(ValueMember);
                if (vals.ArrayExistValue(val, false)) { chk.Checked = _status; }
            }
            IsProcessing = false;
        }
        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="_index">要设置的索引</param>
        /// <param name="_status">状态值</param>
        public void SetStauts(int _index, bool _status, bool _isTriggerChecked = true)
        {
            // With the default true, the change goes through chk_checked and raises AfterChecked;
            // IsProcessing is cleared afterwards in both cases, even if it was set before this
            // call.
            if (!_isTriggerChecked) m_isProcessing = true;
            m_items[_index].Checked = _status;
            m_isProcessing = false;
        }
        /// <summary>
        /// 通过实体对象设置值如果ValueMember为空则取值对象失败
        /// </summary>
        /// <param name="_data">从数据库或其他方式取出的实体对象</param>
        public void SetStauts(object _data)
        {
            IsProcessing = true;
            if (string.IsNullOrEmpty(ValueMember) || _data == null) { IsProcessing = false; return; }
            foreach (CheckBoxEx chk in Items)
            {
                // Each item's ValueMember value names a property on _data, e.g. item value
                // "CanEdit" checks the item when _data.CanEdit reads as StatusTrueValue; items
                // with an empty value are left as they are.
                string val = chk.Data.GetValue<string>(ValueMember);
                if (!string.IsNullOrEmpty(val))
                {
                    string st = _data.GetValue<string>(val);
                    chk.Checked = st == StatusTrueValue;
                }
            }
            IsProcessing = false;
        }
        /// <summary>
        /// 通过指定的实体对象来保存状态值
        /// </summary>
        /// <param name="_data">实体对象</param>
        public void SaveStatus(object _data)
        {
            // Reverse of SetStauts(object): each item's ValueMember value names the property on
            // _data that receives StatusTrueValue or StatusFalseValue.
            if (string.IsNullOrEmpty(ValueMember) || _data == null) { return; }
            foreach (CheckBoxEx chk in Items)
            {
                string val = chk.Data.GetValue<string>(ValueMember);
                if (!string.IsNullOrEmpty(val))
                {
                    _data.SetComplexProperty(val, chk.Checked ? StatusTrueValue : StatusFalseValue);
                }
            }
        }
        /// <summary>
        /// 清除已经选中的项
        /// </summary>
        /// <param name="_chk">已经选中的项</param>
        public void ClearAllChecked(CheckBoxEx _chk = null, bool _isClearProcessing = true)
        {
            // Leaves IsProcessing true when _isClearProcessing is false, so chk_checked can go on
            // changing states without its own re-entrancy.
            IsProcessing = true;
            foreach (CheckBoxEx chk in m_items)
            {
                // The passed item keeps its check box state, but the loop below still writes
                // StatusFalseValue into its data.
                if (_chk != chk) { chk.ClearCheckedStatus(); }
            }
            if (!string.IsNullOrEmpty(StatusMember))
            {
                foreach (CheckBoxEx chk in Items)
                {
                    chk.Data.SetComplexProperty(StatusMember, StatusFalseValue);
                }
            }
            if (_isClearProcessing) { IsProcessing = false; }
        }
        /// <summary>
        /// 获取选定的项的文本
        /// </summary>
        /// <returns>已选择的文本</returns>
        public string GetText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (CheckBox ctrl in m_items)
            {
                // Each checked text gets a leading comma and the first one is cut off below, e.g.
                // "A" and "C" give "A,C"; no checked item gives "".
                if (ctrl.Checked) { sb.Append("," + ctrl.Text); }
            }
            string val = sb.ToString();
            if (!string.IsNullOrEmpty(val)) { val = val.Substring(1); }
            return val;
        }

        /// <summary>
        /// 获取选中的ID
        /// </summary>
        /// <returns></returns>
        public string GetValue()
        {
            StringBuilder sb = new StringBuilder();
            foreach (CheckBoxEx ctrl in m_items)
            {
                // Nothing is added when ValueMember is unset, so the result is then always "".
                if (ctrl.Checked && !string.IsNullOrEmpty(ValueMember))
                {
                    object data = ctrl.Data;
                    if (data.GetType().Name == "DataRow")
                    {
                        DataRow row = data as DataRow;
                        if (row.Table.Columns.Contains(ValueMember))
                        {
                            sb.Append("," + row[ValueMember].ToString());
                        }
                    }
                    else
                    {
                        string val = data.GetComplexValue<string>(ValueMember);
                        sb.Append("," + val);
                    }
                }
            }
            string _val = sb.ToString();
            if (!string.IsNullOrEmpty(_val)) { _val = _val.Substring(1); }
            return _val;
        }
        /// <summary>
        /// 
        /// 获取int值
        /// </summary>
        /// <returns></returns>
        public int GetIntValue()
        {
            // Parses the whole GetValue string, so it returns 0 when nothing is checked and
            // expects a single value otherwise.
            string val = GetValue();
            if (string.IsNullOrEmpty(val)) { return 0; }
            return int.Parse(val);
        }
        /// <summary>
        /// 获取long值
        /// </summary>
        /// <returns></returns>
        public long GetLongValue()
        {
            string val = GetValue();
            if (string.IsNullOrEmpty(val)) { return 0; }
            return long.Parse(val);
        }
        /// <summary>
        /// 获取被选中项绑定的数据
        /// </summary>
        /// <returns>数据</returns>
        public List<T> GetCheckedItems<T>() where T : class
        {
            List<T> list = new List<T>();
            if (Items == null) { return list; }
            foreach (CheckBoxEx chk in m_items)
            {
                // Data that is not a T is added as null through the as cast, so the list count
                // still matches the checked count.
                if (chk.GetCheckedStatus()){ list.Add(chk.Data as T); }
            }
            return list;
        }

        /// <summary>
        /// Returns the first checked item's data in item order, or null when none is checked.
        /// </summary>
        public T GetCurrentData<T>() where T : class
        {
            List<T> list = GetCheckedItems<T>();
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取被选中的数量
        /// </summary>
        /// <returns></returns>
        public int GetCheckCount()
        {
            int val = 0;
            foreach (CheckBoxEx chk in m_items)
            {
                // Counts items whose Checked property, read through GetValue, is true.
                if (chk.GetValue<bool>("Checked")) { val++; }
            }
            return val;
        }

        /// <summary>
        /// 设置全部选中
        /// </summary>
        public void CheckAll()
        {
            // Not guarded by IsProcessing, so each change runs chk_checked, writing StatusMember
            // and raising AfterChecked once per item.
            foreach (CheckBoxEx chk in m_items)
            {
                chk.Checked = true;
            }
        }
        /// <summary>
        /// //设置该控件所有成员为可选/禁用状态
        /// </summary>
        /// <param name="_isEnabled">是否可用</param>
        public void SetEnabled(bool _isEnabled)
        {
            // OnEnabledChanged calls this, so enabling or disabling the list carries over to every
            // item.
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].Enabled = _isEnabled;
            }
        }
        /// <summary>
        /// 设置在明细项中的是否可选
        /// </summary>
        /// <param name="_itemId">ValueMember中设置的值</param>
        /// <param name="_value">设置为true或为false true为可用 false为不可用</param>
        public void SetItemEnabled(string _itemId, bool _value)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                CheckBoxEx checkbox = Items[i] as CheckBoxEx;
                object data = checkbox.Data;
                // Matches on the item data's ValueMember value; items with null data are skipped.
                if (data != null && data.GetValue<string>(ValueMember).Equals(_itemId))
                {
                    checkbox.Enabled = _value;
                }
            }
        }
        /// <summary>
        /// 通过下标来设置单项的状态
        /// </summary>
        /// <param name="_index">下标 从0开始</param>
        /// <param name="_value">设置的状态</param>
        public void SetItemEnabled(int _index, bool _value)
        {
            m_items[_index].Enabled = _value;
        }
        /// <summary>
        /// 设置显示项
        /// </summary>
        /// <param name="_value">ValueMember属性中值</param>
        /// <param name="_status">设置为true或为false true为可见 false为不可见</param>
        public void SetVisibleByValues(string _value, bool _status)
        {
        }
        /// <summary>
        /// 获取当前总的高度
        /// </summary>
        /// <returns></returns>
        public int GetContentHeight()
        {
            int height = 0;
            foreach (CheckBoxEx ctrl in m_items)
            {
                height += ctrl.Height;
            }
            return height;
        }

        public void SetItemText(int _index, string _text)
        {
            // An index past the end is ignored rather than failing.
            if (_index >= Items.Count) 
            { 
                return; 
            }
            CheckBoxEx chk = Items[_index];
            chk.Text = _text;
            // AutoSize items resize themselves; fixed-size items are re-measured here, using the
            // text's auto size for a zero ItemWidth or ItemHeight.
            if (!chk.AutoSize)
            {
                chk.Width = ItemWidth == 0 ? chk.GetAutoWidth() : ItemWidth;
                chk.Height = ItemHeight == 0 ? chk.GetAutoHeight() : ItemHeight;
            }
        }

        /// <summary>
        /// 获取自动撑开高度
        /// </summary>
        /// <returns></returns>
        public int GetAutoHeight()
        {
            if (Controls.Count == 0) { return 0; }
            Control ctrl = this.Controls[this.Controls.Count - 1];
            // Treats the last control as the bottom-most, e.g. Top 40, Height 21 and
            // Padding.Bottom 3 give 64; an empty panel gives 0.
            return ctrl.Top + ctrl.Height + Padding.Bottom;
        }

        /// <summary>
        /// 重新计算子项宽度并刷新
        /// </summary>
        public void RefreshFace()
        {
            if (m_items != null)
            {
                foreach (CheckBoxEx item in m_items)
                {
                    // Only the width is recalculated; item heights stay as they are.
                    item.Width = ItemWidth == 0 ? item.GetAutoWidth() : ItemWidth;
                    item.Refresh();
                }
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Refresh();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            SetEnabled(this.Enabled);
            this.Refresh();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Only changes item widths in vertical mode; flow-mode items keep their sizes and the
            // panel rewraps them.
            ResetItemsWidth();
            this.Refresh();
        }
        #endregion
        #region 内部方法

        /// <summary>
        /// 创建CheckBoxEx
        /// </summary>
        /// <param name="_data">绑定的数据项</param>
        /// <param name="_text">绑定的文本(DisplayMember)</param>
        /// <param name="_statusValue">选中属性的值(StatusMember)</param>
        /// <param name="_idx">索引</param>
        private void CreateCheckBox(object _data, string _text, string _statusValue, int _idx)
        {
            // The item starts checked only when its status text equals StatusTrueValue exactly,
            // e.g. "1" with the default; an empty status leaves it unchecked.
            string staus = StatusTrueValue != null ? StatusTrueValue.ToString() : "";
            bool disabled = false;
            if (!string.IsNullOrEmpty(DisabledMember) && !string.IsNullOrEmpty(DisabledValue))
            {
                string isDisabled = _data.GetValue<string>(DisabledMember);
                // A missing or null DisabledMember value reads as "", so the item stays enabled.
                if (isDisabled.Equals(DisabledValue))
                {
                    disabled = true;
                } 
            }
            CheckBoxEx chk = new CheckBoxEx();
            // Runs before the common properties below, so Margin and Padding set there are the
            // ones the item keeps.
            SetItemFace(chk, _text, _idx,_data);
            #region  公共属性
            chk.GetItemContentHandler = GetItemContentHandler;
            chk.TextOffsetY = TextOffsetY;
            chk.TextQuality = TextQuality;
            chk.IsFullBounds = IsFullBounds;
            chk.DisplayContainer = DisplayContainer;
            chk.BackColor = ItemBackColor;
            chk.IsIgnoreChecked = IsIgnoreChecked;
            chk.MouseOverForeColor = MouseOverForeColor;
            chk.MouseOverBackColor = MouseOverBackColor;
            chk.Padding = ItemPadding;
            chk.Margin = ItemMargin;
            chk.OffsetWidth = ItemOffsetWidth;
            // Set before CheckedChanged is subscribed below, so the initial state does not run
            // chk_checked or write back to the data.
            chk.Checked = _statusValue == staus ? true : false;
            chk.Enabled = !disabled;
            chk.Cursor = ItemCursor;
            chk.Data = _data;
            #endregion
            chk.CheckedChanged += new EventHandler(chk_checked);
            chk.AreaClick = AreaClick;
            chk.Click += new EventHandler(chk_click);
            #region  面板布局
            if (ArrangeMode == ArrangeMode.Vertical)
            {
                ///垂直布局分标头与项 
                Panel panel = new Panel();
                panel.BorderStyle = BorderStyle.None;
                panel.Margin = new Padding(0);
                panel.Dock = DockStyle.Top;
                // In vertical mode each item is wrapped in a panel that sets the row height, and
                // the item fills that panel.
                panel.Height = ItemHeight == 0 ? chk.GetAutoHeight() : ItemHeight;
                panel.Controls.Add(chk);
                this.Controls.Add(panel);
                chk.Dock = DockStyle.Fill;
                // Width is copied from the host panel after it has been added, so the item starts
                // as wide as its row.
                chk.Width = chk.Parent.Width;
            }
            else if (!chk.AutoSize)
            {
                ///处理自动大小后的间距
                chk.Width = ItemWidth == 0 ? chk.GetAutoWidth() : ItemWidth;
                chk.Height = ItemHeight == 0 ? chk.GetAutoHeight() : ItemHeight;
                this.Controls.Add(chk);
            }
            else
            {
                /////处理自动大小后的布局
                this.Controls.Add(chk);
            }
            #endregion

            // Added to m_items only after the control is placed, so indexes in m_items follow the
            // creation order.
            m_items.Add(chk);
        }
        /// <summary>
        /// 设置被加到复选框列表里的项样式
        /// </summary>
        /// <param name="_chk">要加入的项</param>
        private void SetItemFace(CheckBoxEx _chk, string _text, int _idx, object _data)
        {
            _chk.CheckBoxStyle = ItemStyle;
            // AutoSize is only used when neither ItemWidth nor ItemHeight is set.
            _chk.AutoSize = ItemWidth == 0 && ItemHeight == 0 ? true : false;
            _chk.Text = _text;
            _chk.Font = this.Font;
            _chk.Align = Align;
            _chk.TextAlign = ContentAlignment.MiddleCenter;
            _chk.ItemBorderColor = ItemBorderColor;
            _chk.ItemForeColor = ItemForeColor;
            _chk.ItemBackColor = ItemBackColor;
            // Per-item colour: the named property of the bound data, when present and not null, is
            // written into the item's ItemBoxBackColor.
            if (!string.IsNullOrEmpty(ItemCheckBoxBackColorMember) && _data != null)
            {
                var colorValue = _data.GetProperty(ItemCheckBoxBackColorMember);
                if (colorValue != null)
                {
                    _chk.SetComplexProperty("ItemBoxBackColor", colorValue);
                }
            }
            _chk.SelectedStyle = SelectedStyle;
            _chk.SelectedBottomLineWidth = SelectedBottomLineWidth;
            _chk.SelectedBottomLineOffsetY = SelectedBottomLineOffsetY;
            _chk.SelectedBorderColor = SelectedBorderColor;
            _chk.SelectedForeColor = SelectedForeColor;
            _chk.SelectedBackColor = SelectedBackColor;
            _chk.SelectedFont = SelectedFont;
            _chk.MouseOverForeColor = MouseOverForeColor;
            _chk.MouseOverBackColor = MouseOverBackColor;
            // Every item gets the same RichItems list instance, so adding to it later is seen by
            // all of them.
            _chk.Items = RichItems;

            //每行数量大于0时改变顶级间距
            if (m_lineItemCount > 1 && _idx > 0 && (_idx + 1) % m_lineItemCount == 0) { _chk.Margin = new Padding(ItemMargin.Left, ItemMargin.Top, 0, ItemMargin.Bottom); }
            else { _chk.Margin = ItemMargin; }

            _chk.Padding = ItemPadding;

            _chk.ArcAnchor = ItemArcAnchor;
            _chk.Radius = ItemRadius;
            _chk.ParentObject = this;
        }
        /// <summary>
        /// 设置控件右下角的空数据描述,如果父控件为DataGridView则禁用样式依附父容器
        /// </summary>
        private void CreateEmptyPromptText()
        {
            // With items present only the normal background is restored and no label is added.
            if (m_items.Count > 0) { BackColor = m_normalBackColor; return; }
            Label lb = new Label();
            lb.AutoSize = false;
            lb.Dock = DockStyle.Fill;
            lb.TextAlign = ContentAlignment.MiddleLeft;
            //如果在表格表格的编辑控件影响外观文字改为silver
            if (GridView != null)
            {
                // Inside a grid the prompt takes the grid's disabled colours so it matches the
                // surrounding cells.
                lb.ForeColor = GridView.DisableForeColor;
                BackColor = GridView.DisableBackColor;

            }
            else
            {
                lb.ForeColor = Color.Silver;
                BackColor = m_normalBackColor;
            }
            lb.Text = "没有可选的项";
            this.Controls.Add(lb);
        }
        /// <summary>
        /// 当子项以垂直方式排列的时候各子项的宽度与控件的宽度一致
        /// </summary>
        private void ResetItemsWidth()
        {
            if (ArrangeMode == ArrangeMode.Vertical)
            {
                foreach (CheckBoxEx item in m_items)
                {
                    // In vertical mode every item is stretched to the full panel width whenever
                    // the panel resizes.
                    item.Width = this.Width;
                }
            }
        }
        #endregion
    }
}
