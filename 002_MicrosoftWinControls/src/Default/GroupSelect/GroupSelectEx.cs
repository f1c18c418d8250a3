/*
 * Stacks one Group per data object vertically and pages through them by moving itself inside its
 * parent viewport. ShowData throws away any previous groups, asks GetGroupConfigHandler for each
 * object's config, measures header text so every group gets the same title and tail widths, sizes
 * each group to its items and sets its own height to the sum. Paging changes this control's Top:
 * PageDown brings the first item cut off at the viewport bottom to the top, and PageUp moves back
 * by up to one viewport height. Positions are converted through screen coordinates, so the control
 * must have a parent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.GroupSelect
{

    public partial class GroupSelectEx : UserControl
    {
        private TextRenderingHint m_textQuality = TextRenderingHint.SystemDefault;
        private int m_lastPageTop;
        /// <summary>
        /// Groups in creation order, which is also their top-to-bottom order; paging, checked-item
        /// collection and GetAllItems all walk this list.
        /// </summary>
        private List<Group> m_groupList = new List<Group>();
        /// <summary>
        /// A null result for a data object skips that object; with no handler set, no groups are
        /// created at all.
        /// </summary>
        public GetGroupSelectConfigHandler GetGroupConfigHandler;
        public SetControlPropertiesHandler SetGroupHandler;
        public SetControlPropertiesHandler SetGroupTitleHandler;
        public EventHandler AfterItemClick;
        public HotAreaClickHandler AreaClick;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GroupSelectEx()
        {
            InitializeComponent();
        }

        #region TextQuality
        /// <summary>
        /// 图形质量
        /// </summary>
        public TextRenderingHint TextQuality
        {
            get { return m_textQuality; }
            set { m_textQuality = value; }
        }
        #endregion

        private object DataSource { get; set; }

        public GetRichItemContentHandler GetItemContentHandler { get; set; }

        /// <summary>
        /// Rebuilds the whole control from _groupList. It stays hidden during the rebuild, and Top
        /// is reset to 0 so the first page is shown.
        /// </summary>
        public void ShowData<T>(List<T> _groupList) where T : class
        {
            Visible = false;

            foreach (Group _oldGroup in m_groupList)
            {
                _oldGroup.Dispose();
            }
            Controls.Clear();
            m_groupList.Clear();
            Top = 0;

            // A single HeaderParameters instance is shared by every CreateGroup call, so it ends
            // up holding the widest title and tail across all groups.
            var _headerPara = new HeaderParameters();

            foreach (T _groupObj in _groupList)
            {
                CreateGroup(_groupObj, _headerPara);
            }

            int _totalHeight = 0;

            // Heights are taken only after all groups are built. Example: two groups of 130 and 90
            // with zero Padding give a Height of 220.
            foreach (Group _group in m_groupList)
            {
                _group.ResetHeight();
                _totalHeight += _group.Height;
            }
            Height = _totalHeight + Padding.Top + Padding.Bottom;
            
            // The shared widths are applied only after every group was measured, so the header
            // columns line up; the header width is the title width plus the tail width.
            foreach (Group _group in m_groupList)
            {
                _group.Header.Width = _headerPara.TitleWidth + _headerPara.TailWidth;
                _group.Title.Width = _headerPara.TitleWidth;
                _group.Tail.Width = _headerPara.TailWidth;
            }

            Visible = true;
            GC.Collect();
        }

        /// <summary>
        /// Concatenates the checked items of every group in group order.
        /// </summary>
        public List<T> GetCheckedItems<T>() where T : class
        {
            var _tList = new List<T>();

            if (m_groupList == null)
            {
                return _tList;
            }

            foreach (Group _group in m_groupList)
            {
                foreach (T _item in _group.GetCheckedItems<T>())
                {
                    _tList.Add(_item);
                }
            }
            return _tList;
        }

        public void ClearCheckedItems()
        {
            foreach (Group _group in m_groupList)
            {
                _group.ClearCheckedItems();
            }
            Refresh();
        }

        /// <summary>
        /// Removes the groups like ShowData does, but leaves Top, Height and visibility unchanged.
        /// </summary>
        public void ClearData()
        {
            foreach (Group _oldGroup in m_groupList)
            {
                _oldGroup.Dispose();
            }
            Controls.Clear();
            m_groupList.Clear();
            GC.Collect();
        }

        /// <summary>
        /// 向上翻页
        /// </summary>
        public void PageUp()
        {
            // Only a zero or negative top is applied, so the start of the content never moves
            // below the viewport top.
            int _pageTop = GetPreviousPageTop();
            if (_pageTop <= 0)
            {
                Top = _pageTop;
            }
            Application.DoEvents();
            Refresh();
        }

        /// <summary>
        /// 向下翻页
        /// </summary>
        public void PageDown()
        {
            // A negative value (the -99 sentinel) means no item is cut off at the bottom, so there
            // is nothing to page to.
            int _pageTop = GetNextPageTop();
            if (_pageTop < 0)
            {
                return;
            }

            m_lastPageTop = Top;
            // Example: if the cut-off item's top is at 600 in this control's coordinates, Top
            // becomes -600 and that item starts at the viewport top.
            Top = 0 - _pageTop;
            Refresh();
        }

        public bool IsCanPageUp()
        {
            return Top < 0;
        }

        public bool IsCanPageDown()
        {
            // A result of 0 also counts as no next page, so an item already at y 0 does not enable
            // paging.
            return GetNextPageTop() > 0;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Order matters here: the group is added to Controls before Create, because Group's
        /// content setup reads its Parent and Parent.Parent. It is added to m_groupList only once
        /// fully built.
        /// </summary>
        private void CreateGroup(object _groupData, HeaderParameters _paras)
        {
            GroupConfig _cfg = null;
            if (GetGroupConfigHandler != null)
            {
                _cfg = GetGroupConfigHandler(_groupData);
            }

            if (_cfg == null)
            {
                return;
            }

            Graphics _graphics = CreateGraphics();
            CalculateGroupHeaderParameters(_graphics, _groupData, _cfg, _paras);

            var _group = new Group(_cfg, _groupData);
            // Combined with BringToFront, each newly docked group is placed below the earlier
            // ones, so the screen order matches the list order.
            _group.Dock = DockStyle.Top;
            _group.Padding = _cfg.Padding;
            _group.TextQuality = TextQuality;

            _group.SetGroupTitleHandler = SetGroupTitleHandler;
            _group.AfterItemClick = AfterItemClick;
            _group.AreaClick = AreaClick;
            _group.GetItemContentHandler = GetItemContentHandler;

            if (SetGroupHandler != null)
            {
                SetGroupHandler(_group);
            }

            // Padding is read before Controls.Add and assigned again afterwards, so the value from
            // the config or SetGroupHandler is the one that remains.
            var _padding = _group.Padding;
            Controls.Add(_group);
            _group.Padding = _padding;

            _group.BringToFront();
            _group.Create();

            m_groupList.Add(_group);
        }

        /// <summary>
        /// Measures this group's header text and raises the shared widths when needed. If the group
        /// has an owner with display text, the owner's text sets the title width and the group's
        /// own text, measured in the tail font, sets the tail width. Otherwise the group's text
        /// sets the title width and the tail contributes only its padding.
        /// </summary>
        private void CalculateGroupHeaderParameters(Graphics _g, object _groupData, GroupConfig _cfg, HeaderParameters _para)
        {
            int _titleMaxWidth = 0;
            int _tailMaxWidth = 0;

            string _title = Entity.GetValue<string>(_groupData, _cfg.HeaderStyle.DisplayMember);
            object _owner = Entity.GetValue<object>(_groupData, _cfg.HeaderStyle.OwnerMember);
            string _owerTitle = "";

            if (_owner != null)
            {
                _owerTitle = Entity.GetValue<string>(_owner, _cfg.HeaderStyle.DisplayMember);
            }

            if (string.IsNullOrEmpty(_owerTitle))
            {
                var _size = _g.MeasureString(_title, _cfg.HeaderStyle.TitleFont);
                if (_size.Width > _titleMaxWidth)
                {
                    _titleMaxWidth = (int)_size.Width;
                }
            }
            else
            {
                var _size = _g.MeasureString(_owerTitle, _cfg.HeaderStyle.TitleFont);
                if (_size.Width > _titleMaxWidth)
                {
                    _titleMaxWidth = (int)_size.Width;
                }

                _size = _g.MeasureString(_title, _cfg.HeaderStyle.TailFont);
                if (_size.Width > _tailMaxWidth)
                {
                    _tailMaxWidth = (int)_size.Width;
                }
            }

            // Each width is the measured text, truncated to int, plus left and right padding plus
            // 6. Example: text 40.7 wide with padding 4 and 4 gives 54, which replaces a shared
            // width only if that is smaller.
            if (_titleMaxWidth + _cfg.HeaderStyle.TitlePadding.Left +
                _cfg.HeaderStyle.TitlePadding.Right + 6 > _para.TitleWidth)
            {
                _para.TitleWidth = _titleMaxWidth + 
                    _cfg.HeaderStyle.TitlePadding.Left +
                    _cfg.HeaderStyle.TitlePadding.Right + 6;
            }

            if (_tailMaxWidth + _cfg.HeaderStyle.TailPadding.Left +
                _cfg.HeaderStyle.TailPadding.Right + 6 > _para.TailWidth)
            {
                _para.TailWidth = _tailMaxWidth +
                    _cfg.HeaderStyle.TailPadding.Left +
                    _cfg.HeaderStyle.TailPadding.Right + 6;
            }
        }

        /// <summary>
        /// Finds the first fully visible item and walks backwards through all items while they stay
        /// within one viewport height above the current visible top. It returns the negated
        /// position of the earliest such item, or 0 when there is nothing earlier.
        /// </summary>
        private int GetPreviousPageTop()
        {
            Control _firstItem = null;
            //查找完全显示的第一项
            foreach (Group _group in m_groupList)
            {
                _firstItem = _group.GetFirstFullItem();
                if (_firstItem != null)
                {
                    break;
                }
            }

            //如果没找到，被当作第一项
            if (_firstItem == null)
            {
                return 0;
            }

            List<Control> _itemList = GetAllItems();

            // -99 marks "not found". The search runs from the end of the list, and index 0 means
            // the first item is already fully visible.
            int _firstIndex = -99;
            for (int i = 0; i < _itemList.Count; i++)
            {
                if (_itemList[_itemList.Count - i - 1] == _firstItem)
                {
                    _firstIndex = _itemList.Count - i - 1;
                    break;
                }
            }

            if (_firstIndex == 0 || _firstIndex == -99)
            {
                return 0;
            }

            //计算选择的位置
            Point _gPoint = Parent.PointToScreen(new Point(0, 0));
            // The parent's origin in this control's coordinates, which is the y value of the
            // current visible top.
            int _top = PointToClient(_gPoint).Y;

            Control _targetControl = null;
            // Example: with the visible top at 450, a viewport height of 300 and items every 100,
            // starting above the item at 500, the items at 400, 300 and 200 pass (200+300 is not
            // below 450) and the item at 100 stops the walk, so the method returns -200.
            for (int i = _firstIndex - 1; i >= 0; i--)
            {
                Control _nowItem = _itemList[i];
                if (PointToClient(_nowItem.Parent.PointToScreen(_nowItem.Location)).Y +
                    Parent.Height < _top)
                {
                    break;
                }
                _targetControl = _nowItem;
            }
            
            if(_targetControl != null)
            {
                _gPoint = PointToClient(
                    _targetControl.Parent.PointToScreen(_targetControl.Location));
                return 0 - _gPoint.Y;
            }

            return 0;
        }

        /// <summary>
        /// Returns the y value, in this control's coordinates, of the first item cut off at the
        /// viewport bottom, checking groups in order, or -99 when every item fits.
        /// </summary>
        private int GetNextPageTop()
        {
            Control _halfItem = null;
            //查找半见项
            foreach (Group _group in m_groupList)
            {
                _halfItem = _group.GetFirstHalfItem();
                if (_halfItem != null)
                {
                    break;
                }
            }

            //如果没找到，被当作最后
            if (_halfItem == null)
            {
                return -99;
            }

            return PointToClient(
                _halfItem.Parent.PointToScreen(_halfItem.Location)).Y;
        }

        /// <summary>
        /// Flattens the items into group order, and within each group into its list's Controls
        /// order; GetPreviousPageTop indexes into this list.
        /// </summary>
        private List<Control> GetAllItems()
        {
            List<Control> _itemList = new List<Control>();

            foreach (Group _group in m_groupList)
            {
                foreach (Control _item in _group.ckList.Controls)
                {
                    _itemList.Add(_item);
                }
            }
            return _itemList;
        }
    }
}
