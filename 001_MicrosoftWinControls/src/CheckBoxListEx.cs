/*
 * A flow panel that builds one CheckBoxEx per row or object of a data source and maps check states
 * to and from data. Create rebuilds every item, storing each source row or object in the item's
 * Tag and setting its checked state from StatusMember; an empty source shows a prompt label
 * instead. Checking an item runs chk_checked, which enforces single selection, writes status
 * values into the item's data and raises AfterChecked. GetText and GetValue join the checked items
 * with commas, while SetStauts and SaveStatus move states between the items and a data object.
 * IsProcessing is raised around code-driven check changes so chk_checked skips them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.WinControls.CheckBoxList;
using Microsoft.Common;
using System.Text;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

namespace Microsoft.WinControls
{
    /// <summary>
    /// The style and member properties below only store values; SetItemFace and CreateCheckBox copy
    /// them onto each item when Create runs, so changing them afterwards does not alter items
    /// already built.
    /// </summary>
    [Designer(typeof(CheckBoxListExDesigner))]
    public class CheckBoxListEx : FlowLayoutPanel
    {
        /// <summary>
        /// Read only by CreateEmptyPromptText, to colour the empty prompt.
        /// </summary>
        private DataGridViewEx m_gridView = null;
        /// <summary>
        /// Raised after chk_checked has handled a check change, with this list as sender and while
        /// IsProcessing is still true.
        /// </summary>
        public EventHandler AfterChecked;

        public CheckBoxListEx()
        {
            InitializeComponent();

            // Shows the empty prompt until Create is called.
            CreateEmptyPromptText();
        }
        /// <summary>
        /// 用于输入参数导航
        /// </summary>
        private DataGridViewEx GridView
        {
            get { return m_gridView; }
            set { m_gridView = value; }
        }

        /// <summary>
        /// Item风格
        /// </summary>
        private CheckBoxCustomStyle m_itemStyle = CheckBoxCustomStyle.System;
        /// <summary>
        /// Item风格
        /// </summary>
        public CheckBoxCustomStyle ItemStyle
        {
            get { return m_itemStyle; }
            set { m_itemStyle = value; }
        }

        /// <summary>
        /// Item对齐方式
        /// </summary>
        private HorizontalAlignment m_align = HorizontalAlignment.Left;
        /// <summary>
        /// Item对齐方式
        /// </summary>
        public HorizontalAlignment Align
        {
            get { return m_align; }
            set { m_align = value; }
        }

        /// <summary>
        /// Item圆角位置
        /// </summary>
        private AnchorStyles m_itemArcAnchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Top;
        /// <summary>
        /// Item圆角位置
        /// </summary>
        public AnchorStyles ItemArcAnchor
        {
            get { return m_itemArcAnchor; }
            set { m_itemArcAnchor = value; }
        }

        /// <summary>
        /// Item圆角半径
        /// </summary>
        private int m_itemRadius = 8;
        /// <summary>
        /// Item圆角半径
        /// </summary>
        public int ItemRadius
        {
            get { return m_itemRadius; }
            set { m_itemRadius = value; }
        }

        

        /// <summary>
        /// Item边距
        /// </summary>
        private Padding m_itemMargin = new Padding(1);
        /// <summary>
        /// Item边距
        /// </summary>
        public Padding ItemMagin
        {
            get { return m_itemMargin; }
            set { m_itemMargin = value; }
        }

        /// <summary>
        /// Item的内补丁
        /// </summary>
        private Padding m_itemPadding = new Padding(0);
        /// <summary>
        /// Item的内补丁
        /// </summary>
        public Padding ItemPadding
        {
            get { return m_itemPadding; }
            set { m_itemPadding = value; }
        }

        /// <summary>
        /// Item的宽度
        /// </summary>
        private int m_itemWidth = 0;
        /// <summary>
        /// Item的宽度
        /// </summary>
        public int ItemWidth
        {
            // Zero means each item's width is measured with GetAutoWidth; when ItemWidth and
            // ItemHeight are both zero the items auto-size instead.
            get { return m_itemWidth; }
            set { m_itemWidth = value; }
        }

        /// <summary>
        /// Item的高度
        /// </summary>
        private int m_itemHeight = 0;
        /// <summary>
        /// Item的高度
        /// </summary>
        public int ItemHeight
        {
            // Zero means each item's height is measured with GetAutoHeight; in the vertical
            // arrangement this also sets the height of each item's row panel.
            get { return m_itemHeight; }
            set { m_itemHeight = value; }
        }

        /// <summary>
        /// 每行的Item个数
        /// </summary>
        private int m_lineItemCount = 0;
        /// <summary>
        /// 每行的Item个数
        /// </summary>
        public int LineItemCount
        {
            // Used only by SetItemFace to drop the right margin of every LineItemCount-th item;
            // values of 0 or 1 leave all margins equal.
            get { return m_lineItemCount; }
            set { m_lineItemCount = value; }
        }

        /// <summary>
        /// Item边缘颜色
        /// </summary>
        private Color m_itemBorderColor = Color.Empty;
        /// <summary>
        /// Item边缘颜色
        /// </summary>
        public Color ItemBorderColor
        {
            get { return m_itemBorderColor; }
            set { m_itemBorderColor = value; }
        }

        /// <summary>
        /// Item正常前景色
        /// </summary>
        private Color m_itemForeColor = SystemColors.ControlText;
        /// <summary>
        /// Item正常前景色
        /// </summary>
        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set { m_itemForeColor = value; }
        }

        /// <summary>
        /// Item正常背景色
        /// </summary>
        private Color m_itemBackColor = SystemColors.Control;
        /// <summary>
        /// Item正常背景色
        /// </summary>
        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            set { m_itemBackColor = value; }
        }

        /// <summary>
        /// Item选择的前景色
        /// </summary>
        private Color m_selectedForeColor = SystemColors.ControlText;
        /// <summary>
        /// Item选择的前景色
        /// </summary>
        public Color SelectedForeColor
        {
            get { return m_selectedForeColor; }
            set { m_selectedForeColor = value; }
        }

        /// <summary>
        /// Item选择的背影色
        /// </summary>
        private Color m_selectedBackColor = SystemColors.Control;
        /// <summary>
        /// Item选择的背影色
        /// </summary>
        public Color SelectedBackColor
        {
            get { return m_selectedBackColor; }
            set { m_selectedBackColor = value; }
        }

        /// <summary>
        /// Item移动时的前景色
        /// </summary>
        private Color m_mouseOverForeColor = SystemColors.ControlText;
        /// <summary>
        /// Item移动时的前景色
        /// </summary>
        public Color MouseOverForeColor
        {
            get { return m_mouseOverForeColor; }
            set { m_mouseOverForeColor = value; }
        }

        /// <summary>
        /// Item移动时的背影色
        /// </summary>
        private Color m_mouseOverBackColor = SystemColors.Control;
        /// <summary>
        /// Item移动时的背影色
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        /// <summary>
        /// 选择后的字体
        /// </summary>
        private Font m_selectedFont = null;
        /// <summary>
        /// 选择后的字体
        /// </summary>
        public Font SelectedFont
        {
            get { return m_selectedFont; }
            set { m_selectedFont = value; }
        }

        /// <summary>
        /// 列表显示的字段
        /// </summary>
        private string m_displayMember = null;
        /// <summary>
        /// 列表显示的字段
        /// </summary>
        public string DisplayMember
        {
            get { return m_displayMember; }
            set { m_displayMember = value; }
        }

        /// <summary>
        /// 列表值的字段
        /// </summary>
        private string m_valueMember = null;
        /// <summary>
        /// 列表值的字段
        /// </summary>
        public string ValueMember
        {
            get { return m_valueMember; }
            set { m_valueMember = value; }
        }

        /// <summary>
        /// 是否选择的标志字段
        /// </summary>
        private string m_statusMember = null;
        /// <summary>
        /// 是否选择的标志字段
        /// </summary>
        public string StatusMember
        {
            get { return m_statusMember; }
            set { m_statusMember = value; }
        }

        /// <summary>
        /// 选择时的值标志
        /// </summary>
        private string m_statusTrueValue = null;
        /// <summary>
        /// 选择时的值标志
        /// </summary>
        public string StatusTrueValue
        {
            get { return m_statusTrueValue; }
            set { m_statusTrueValue = value; }
        }

        /// <summary>
        /// 未选择时的值标志
        /// </summary>
        private string m_statusFalseValue = null;
        /// <summary>
        /// 未选择时的值标志
        /// </summary>
        public string StatusFalseValue
        {
            get { return m_statusFalseValue; }
            set { m_statusFalseValue = value; }
        }

        /// <summary>
        /// 是否禁用的字段
        /// </summary>
        private string m_disabledMember = null;
        /// <summary>
        /// 是否禁用的字段
        /// </summary>
        public string DisabledMember
        {
            get { return m_disabledMember; }
            set { m_disabledMember = value; }
        }

        /// <summary>
        /// 禁用的值
        /// </summary>
        private string m_disabledValue = null;
        /// <summary>
        /// 禁用的值
        /// </summary>
        public string DisabledValue
        {
            get { return m_disabledValue; }
            set { m_disabledValue = value; }
        }

        /// <summary>
        /// 列表数据源
        /// </summary>
        private object m_dataSource = null;
        /// <summary>
        /// 列表数据源
        /// </summary>
        [Browsable(false)]
        public object DataSource
        {
            // Either a DataTable, matched by its exact type name, or any value
            // Entity.ConvertObjectToList turns into a list; it is only read when Create runs.
            get { return m_dataSource; }
            set { m_dataSource = value; }
        }

        /// <summary>
        /// Item的排列方式
        /// </summary>
        private ArrangeMode m_arrangeMode;
        /// <summary>
        /// Item的排列方式
        /// </summary>
        public ArrangeMode ArrangeMode
        {
            get { return m_arrangeMode; }
            set { m_arrangeMode = value; }
        }

        /// <summary>
        /// 是否只允许选择一项
        /// </summary>
        private bool m_isOnlySelectOne = false;
        /// <summary>
        /// 是否只允许选择一项
        /// </summary>
        public bool IsOnlySelectOne
        {
            // When true, checking an item clears all others in chk_checked.
            get { return m_isOnlySelectOne; }
            set { m_isOnlySelectOne = value; }
        }

        /// <summary>
        /// 是否允许为空
        /// </summary>
        private bool m_isAllowEmpty = false;
        /// <summary>
        /// 是否允许为空
        /// </summary>
        public bool IsAllowEmpty
        {
            // Only used with IsOnlySelectOne: when false, clicking the checked item leaves it
            // checked, so a click cannot leave the list with nothing checked.
            get { return m_isAllowEmpty; }
            set { m_isAllowEmpty = value; }
        }

        /// <summary>
        /// 当前创建的所有项
        /// </summary>
        private List<CheckBoxEx> m_items = new List<CheckBoxEx>();
        /// <summary>
        /// 当前创建的所有项
        /// </summary>
        [Browsable(false)]
        public List<CheckBoxEx> Items
        {
            // Replaced by a new list on every Create, so a reference taken earlier no longer
            // tracks the shown items; it never holds the prompt label or the vertical panels.
            get { return m_items; }
        }

        /// <summary>
        /// 标记方便跳过不必要的程序
        /// </summary>
        private bool m_isProcessing = false;

        [Browsable(false)]
        public bool IsProcessing
        {
            // Set while Create, both SetStauts overloads and chk_checked change check states, so
            // the CheckedChanged events those changes raise return early in chk_checked.
            get
            {
                return m_isProcessing;
            }
            set
            {
                m_isProcessing = value;
            }
        }

        private GridParameterData m_gridParameter;
        [Browsable(false)]
        public GridParameterData GridParameter
        {
            // Only stored here; the grid cell fills it and reads its row, column and IsProcessing
            // flag in its AfterChecked handler.
            get { return m_gridParameter; }
            set { m_gridParameter = value; }
        }

        private void chk_checked(object sender, EventArgs e)
        {
            // Also stops recursion: ClearAllChecked and the Checked assignments below raise
            // CheckedChanged again while this flag is set.
            if (IsProcessing)
                return;
            IsProcessing = true;
            CheckBox _chk = sender as CheckBox;
            //只能选择一项时清除其他的选择项
            if (IsOnlySelectOne)
            {
                bool _oldStatus = _chk.Checked;
                ClearAllChecked(_chk as CheckBoxEx);
                // Without IsAllowEmpty the clicked item is forced back to checked, so clicking the
                // only checked item does not uncheck it; with it, the item keeps the state the
                // click gave it.
                if (!IsAllowEmpty)
                {
                    _chk.Checked = true;
                }
                else
                {
                    _chk.Checked = _oldStatus;
                }
                // Every item's status is written, since clearing may have unchecked other items.
                // Example: with the default values, checking B after A writes "1" to B's data and
                // "0" to A's and to every other item's.
                if (!String.IsNullOrEmpty(StatusMember))
                {
                    foreach (CheckBoxEx _ctl in m_items)
                        Entity.SetComplexProperty(_ctl.Tag, StatusMember, _ctl.Checked ? StatusTrueValue : StatusFalseValue);
                }
            }
            else
            {
                // Only the clicked item changed, so only its data is updated.
                if (!String.IsNullOrEmpty(StatusMember))
                {
                    Entity.SetComplexProperty(_chk.Tag, StatusMember, _chk.Checked ? StatusTrueValue : StatusFalseValue);
                }
            }
            _chk.Refresh();
            // Raised while IsProcessing is still true, so check changes made by handlers are not
            // processed by chk_checked.
            if (AfterChecked != null)
            {
                AfterChecked(this, e);
            }
            IsProcessing = false;
        }

        /// <summary>
        /// 显示项
        /// </summary>
        public void Create()
        {
            // The panel's first background colour is kept so CreateEmptyPromptText can restore it
            // after it has shown the grid's disabled colour.
            if (m_normalBackColor == Color.Empty)
            {
                m_normalBackColor = this.BackColor;
            }
            IsProcessing = true;
            // Hidden during the rebuild and shown again once all items are added.
            this.Visible = false;
            // Removes the previous items and any prompt label.
            this.Controls.Clear();
            m_items = new List<CheckBoxEx>();

            // The status values default to "1" and "0", so an unchecked item reloads unchecked.
            if (StatusTrueValue == null)
                StatusTrueValue = "1";
            if (StatusFalseValue == null)
                StatusFalseValue = "0";

            // Without a data source or DisplayMember only the prompt is shown.
            if (DataSource == null || String.IsNullOrEmpty(DisplayMember))
            {
                CreateEmptyPromptText();
                IsProcessing = false;
                this.Visible = true;
            }
            else
            {
                object _ds = DataSource;
                int _idx = 0;

                // Only an exact DataTable type name takes this path; other sources, including
                // DataTable subclasses with a different type name, are read as a list of objects.
                if (_ds.GetType().Name == "DataTable")
                {
                    DataTable _table = _ds as DataTable;

                    foreach (DataRow _data in _table.Rows)
                    {
                        string _text = "";
                        string _status = "";
                        // A missing display or status column leaves the text or status empty, and
                        // an empty status starts the item unchecked unless StatusTrueValue is
                        // itself empty.
                        if (_table.Columns.Contains(DisplayMember))
                            _text = _data[DisplayMember].ToString();

                        if (_table.Columns.Contains(StatusMember))
                            _status = _data[StatusMember].ToString();

                        CreateCheckBox(_data, _text, _status, _idx);
                        _idx++;
                    }
                }
                else
                {
                    // Each object supplies its text from DisplayMember and, when StatusMember is
                    // set, its status from that member.
                    List<Object> _lists = Entity.ConvertObjectToList<object>(_ds);
                    foreach (Object _data in _lists)
                    {
                        string _text = Entity.GetValue<string>(_data, DisplayMember);
                        string _status = "";
                        if (!String.IsNullOrEmpty(StatusMember))
                            _status = Entity.GetValue<string>(_data, StatusMember);

                        CreateCheckBox(_data, _text, _status, _idx);
                        _idx++;
                    }
                }

                // With at least one item this only restores the normal background; with none, e.g.
                // an empty table, the prompt is shown.
                CreateEmptyPromptText();

                IsProcessing = false;
                this.Visible = true;
            }
        }

        /// <summary>
        /// 获取当前显示的文字列表
        /// </summary>
        public string GetText()
        {
            // Joins the texts of checked items in list order, prefixing each with a comma and then
            // dropping the first. Example: A and C checked gives ",A,C" and then "A,C"; nothing
            // checked gives an empty string.
            StringBuilder _sb = new StringBuilder();
            foreach (System.Windows.Forms.CheckBox chk in m_items)
            {
                if (chk.Checked)
                    _sb.Append("," + chk.Text);
            }
            string _text = _sb.ToString();
            if (!String.IsNullOrEmpty(_text))
                _text = _text.Substring(1);
            return _text;
        }

        /// <summary>
        /// Like GetText but joins each checked item's ValueMember value: a DataRow item reads that
        /// column when present, any other item reads the member through Entity.GetComplexValue.
        /// Returns an empty string when ValueMember is unset.
        /// </summary>
        public string GetValue()
        {
            StringBuilder _sb = new StringBuilder();
            foreach (System.Windows.Forms.CheckBox chk in m_items)
            {
                if (chk.Checked && !String.IsNullOrEmpty(ValueMember))
                {
                    object _currentData = chk.Tag;
                    if (_currentData.GetType().Name == "DataRow")
                    {
                        DataRow _data = _currentData as DataRow;
                        if (_data.Table.Columns.Contains(ValueMember))
                            _sb.Append("," + _data[ValueMember].ToString());
                    }
                    else
                    {
                        string _text = Entity.GetComplexValue<string>(_currentData, ValueMember);
                        _sb.Append("," + _text);
                    }

                }
            }
            string _value = _sb.ToString();
            if (!String.IsNullOrEmpty(_value))
                _value = _value.Substring(1);
            return _value;
        }

        /// <summary>
        /// 获取所有选择项
        /// </summary>
        public List<T> GetCheckItems<T>() where T : class
        {
            // Returns each checked item's Tag cast with "as", so a checked item whose data is not
            // a T adds a null entry.
            List<T> _items = new List<T>();
            if (Items == null) return _items;
            bool _chk;

            foreach (Control _ctl in this.m_items)
            {
                _chk = Entity.GetValue<bool>(_ctl, "Checked");
                if (_chk)
                {
                    _items.Add(_ctl.Tag as T);
                }
            }
            return _items;
        }

        /// <summary>
        /// 获取被选择的项目个数
        /// </summary>
        public int GetCheckCount()
        {
            // Counts checked items only; the prompt label is never counted.
            int _count = 0;
            bool _chk;

            foreach (CheckBoxEx _ctl in this.m_items)
            {
                _chk = Entity.GetValue<bool>(_ctl, "Checked");
                if (_chk)
                {
                    _count++;
                }
            }
            return _count;
        }

        /// <summary>
        /// 设置CheckBox状态
        /// </summary>
        public void SetStauts(string _values, bool _status)
        {
            // Unchecks every item, then sets the items whose ValueMember value appears in the
            // comma-separated list to _status. Example: "2,5" with true leaves only the items
            // valued 2 and 5 checked; with false every item ends unchecked. Runs under
            // IsProcessing, so neither StatusMember data nor AfterChecked is updated.
            CheckBoxEx _chk;
            IsProcessing = true;

            foreach (CheckBoxEx _ctl in this.m_items)
            {
                _chk = _ctl as CheckBoxEx;
                _chk.Checked = false;
            }

            // Without ValueMember or values the list is left fully unchecked.
            if (String.IsNullOrEmpty(ValueMember) || _values == null)
            {
                IsProcessing = false;
                return;
            }

            string[] _valueList = _values.Split(',');
            foreach (CheckBoxEx _ctl in Items)
            {
                _chk = _ctl as CheckBoxEx;
                string va = Entity.GetComplexValue<string>(_chk.Tag, ValueMember);
                if (Tool.ArrayExistValue(_valueList, va, false))
                {
                    _chk.Checked = _status;
                }
            }
            IsProcessing = false;
        }

        /// <summary>
        /// 设置CheckBox状态
        /// </summary>
        public void SetStauts(object _data)
        {
            // Each item's ValueMember value names a member of _data, and the item is checked when
            // that member equals StatusTrueValue. Example: an item valued "CanEdit" is checked
            // when _data.CanEdit is "1" under the default true value.
            if (String.IsNullOrEmpty(ValueMember) || _data == null) return;
            IsProcessing = true;

            foreach (CheckBoxEx _chk in Items)
            {
                string _value = Entity.GetValue<string>(_chk.Tag, ValueMember);
                // Items with no value keep their current state.
                if (String.IsNullOrEmpty(_value)) continue;

                string _colValue = Entity.GetValue<string>(_data, _value);
                _chk.Checked = _colValue == StatusTrueValue;
            }
            IsProcessing = false;
        }

        /// <summary>
        /// 保存当前选择状态到数据
        /// </summary>
        public void SaveStatus(object _data)
        {
            // The reverse of SetStauts(object): writes StatusTrueValue or StatusFalseValue into
            // the member of _data named by each item's value, skipping items with no value.
            if (String.IsNullOrEmpty(ValueMember) || _data == null) return;
            foreach (CheckBoxEx _chk in Items)
            {
                string _value = Entity.GetValue<string>(_chk.Tag, ValueMember);
                if (String.IsNullOrEmpty(_value)) continue;

                Entity.SetComplexProperty(_data, _value, _chk.Checked ? StatusTrueValue : StatusFalseValue);
            }
        }

        /// <summary>
        /// 清除当前所有选择
        /// </summary>
        public void ClearAllChecked(CheckBoxEx _chk = null)
        {
            // Not wrapped in IsProcessing, so when called from outside chk_checked each item it
            // unchecks runs chk_checked and raises AfterChecked.
            foreach (CheckBoxEx _ctl in m_items)
            {
                if (_chk != _ctl)
                    _ctl.Checked = false;
            }
        }

        /// <summary>
        /// 全部Check
        /// </summary>
        public void CheckAll()
        {
            // Each check runs chk_checked; with IsOnlySelectOne set each one clears the item
            // before it, so only the last item stays checked.
            foreach (CheckBoxEx _ctl in m_items)
            {
                _ctl.Checked = true;
            }
        }

        /// <summary>
        /// 设置Item是否可以使用
        /// </summary>
        public void SetItemEnabled(String _itemId, bool _value)
        {
            // Compares _itemId with each item's ValueMember value as an exact, case-sensitive
            // string; items without data are skipped.
            for (int i = 0; i < Items.Count; i++)
            {
                CheckBoxEx _chk = Items[i];
                object _item = _chk.Tag;
                if (_item != null)
                {
                    String _value2 = Entity.GetValue<String>(_item, ValueMember);
                    if (_value2.Equals(_itemId))
                        _chk.Enabled = _value;
                }
            }
        }

        public void SetVisibleByValues(string _value, bool _status)
        {

        }

        public int GetContentHeight()
        {
            // Sums the item heights only, without margins or the panels used in the vertical
            // arrangement.
            int _height = 0;
            foreach (CheckBoxEx _chk in m_items)
            {
                _height += _chk.Height;
            }
            return _height;
        }

        /// <summary>
        /// 设置具体某项的文字(复选列表生成控件的时候,为此项赋值,避免只能通过生成控件赋值)
        /// </summary>
        public void SetItemText(int _index, string _text)
        {
            // An index past the end is ignored.
            if (_index >= Items.Count) return;

            CheckBoxEx _chk = Items[_index];
            _chk.Text = _text;

            // Auto-sized items resize themselves; fixed items are re-measured, keeping a set
            // ItemWidth or ItemHeight.
            if (!_chk.AutoSize)
            {
                _chk.Width = ItemWidth == 0 ? _chk.GetAutoWidth() : ItemWidth;
                _chk.Height = ItemHeight == 0 ? _chk.GetAutoHeight() : ItemHeight;
            }
        }

        public void SetItemStatus()
        {
        }

        #region 事件
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.Refresh();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Refresh();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Refresh();
        }


        #endregion


        #region 私有方法
        /// <summary>
        /// 创建一个CheckBox
        /// </summary>
        private void CreateCheckBox(object _data, String _text, String _statusValue, int _idx)
        {
            // An item starts checked only when its status text equals StatusTrueValue exactly.
            String _checkedValue = StatusTrueValue != null ? StatusTrueValue.ToString() : "";
            bool _isDisabled = false;

            // An item is disabled when its DisabledMember value equals DisabledValue; both must be
            // set for the check to run.
            if (!String.IsNullOrEmpty(DisabledMember) && !String.IsNullOrEmpty(DisabledValue))
            {
                string _dValue = Entity.GetValue<String>(_data, DisabledMember);
                if (_dValue.Equals(DisabledValue))
                    _isDisabled = true;
            }

            CheckBoxEx _chk = new CheckBoxEx();
            SetItemFace(_chk, _text, _idx);

            //绑定数据源,状态等于StatusTrueValue时为选中状态
            _chk.Checked = _statusValue == _checkedValue ? true : false;
            _chk.Enabled = !_isDisabled;
            _chk.Tag = _data;
            // The handler is attached after Checked is set, so the initial state does not run
            // chk_checked.
            _chk.CheckedChanged += new EventHandler(chk_checked);
            // In the vertical arrangement each item fills its own full-width panel, whose height
            // is ItemHeight or the item's measured height.
            if (ArrangeMode == ArrangeMode.Vertical)
            {
                Panel _p = new Panel();
                _p.BorderStyle = System.Windows.Forms.BorderStyle.None;
                _p.Margin = new Padding(0);
                _p.Dock = DockStyle.Top;
                _p.Width = this.Width;
                _p.Height = ItemHeight == 0 ? _chk.GetAutoHeight() : ItemHeight;
                this.Controls.Add(_p);
                _p.BringToFront();
                _p.Controls.Add(_chk);
                _chk.Dock = DockStyle.Fill;
                _chk.Width = _chk.Parent.Width;
            }
            else if (!_chk.AutoSize)
            {
                // Fixed-size items take ItemWidth and ItemHeight, measuring whichever of them is
                // zero. Example: ItemWidth 80 and ItemHeight 0 give width 80 and the measured
                // height.
                _chk.Width = ItemWidth == 0 ? _chk.GetAutoWidth() : ItemWidth;
                _chk.Height = ItemHeight == 0 ? _chk.GetAutoHeight() : ItemHeight;
                this.Controls.Add(_chk);
            }
            else
            {
                this.Controls.Add(_chk);
            }
            // Only check boxes are tracked, never the vertical panels.
            m_items.Add(_chk);
        }

        /// <summary>
        /// 设置Item外观
        /// </summary>
        private void SetItemFace(CheckBoxEx _chk, string _text, int _idx)
        {
            _chk.CheckBoxStyle = ItemStyle;
            // Auto-sizing is used only when neither ItemWidth nor ItemHeight is set.
            _chk.AutoSize = (ItemWidth == 0 && ItemHeight == 0);
            _chk.Text = _text;
            _chk.Font = this.Font;
            _chk.Align = Align;
            _chk.TextAlign = ContentAlignment.MiddleCenter;
            _chk.ItemBorderColor = ItemBorderColor;
            _chk.ItemForeColor = ItemForeColor;
            _chk.ItemBackColor = ItemBackColor;
            _chk.SelectedForeColor = SelectedForeColor;
            _chk.SelectedBackColor = SelectedBackColor;
            _chk.SelectedFont = SelectedFont;
            _chk.MouseOverForeColor = m_mouseOverForeColor;
            _chk.MouseOverBackColor = m_mouseOverBackColor;

            //控制一行显示的Item个数
            if (m_lineItemCount > 1 && _idx > 0 && (_idx + 1) % m_lineItemCount == 0)
            {
                // Example: with a LineItemCount of 3, the items at indexes 2, 5 and 8 satisfy (idx
                // + 1) % 3 == 0 and lose their right margin.
                _chk.Margin = new Padding(ItemMagin.Left, ItemMagin.Top, 0, ItemMagin.Bottom);
            }
            else
            {
                _chk.Margin = ItemMagin;
            }

            _chk.Padding = ItemPadding;
            _chk.ArcAnchor = ItemArcAnchor;
            _chk.Radius = ItemRadius;
            // Gives each item a reference back to this list.
            _chk.ParentObject = this;
        }

        /// <summary>
        /// 创建空数据提示文字
        /// </summary>
        private void CreateEmptyPromptText()
        {
            // The prompt label is only added while there are no items, and it is never added to
            // m_items.
            if (m_items.Count > 0)
            {
                this.BackColor = m_normalBackColor;
            }
            else
            {
                Label _lbl = new Label();
                _lbl.AutoSize = false;
                _lbl.Dock = DockStyle.Fill;
                _lbl.TextAlign = ContentAlignment.MiddleLeft;
                // Inside a grid the prompt uses the grid's disabled colours; otherwise silver text
                // on the saved normal background.
                if (GridView != null)
                {
                    _lbl.ForeColor = GridView.DisableForeColor;
                    this.BackColor = GridView.DisableBackColor;
                }
                else
                {
                    _lbl.ForeColor = Color.Silver;
                    this.BackColor = m_normalBackColor;
                }

                _lbl.Text = "没有可选的项";
                this.Controls.Add(_lbl);
            }
        }
        #endregion
        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 默认背影色
        /// </summary>
        private Color m_normalBackColor = Color.Empty;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only sets the control's name and a default size of 160 by 21.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // CheckBoxListEx
            // 
            this.SuspendLayout();
            this.Name = "CheckBoxListEx";
            this.Size = new Size(160, 21);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
