/*
 * Shows one selectable group as a header column on the left, made of a title label and a tail
 * label, beside a check-box list of the group's items; it is built from one GroupConfig and one
 * group data object. The constructor only stores the config and the data. Nothing is styled or
 * bound until Create runs, which styles the header first and then configures and builds the list.
 * Create needs the control to already sit inside a parent, because content setup reads
 * Parent.Parent as the list's display container, and the paging helpers need the same two levels
 * to map item positions. Checked-item queries and clearing pass straight through to the inner
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Microsoft.WinControls.Default.GroupSelect
{
    public partial class Group : UserControl
    {
        /// <summary>
        /// These handlers are plain public fields that are copied onto the inner list in
        /// CreateGroupContent, so they must be assigned before Create; assigning them later does
        /// not reach the list.
        /// </summary>
        public HotAreaClickHandler AreaClick;
        /// <summary>
        /// Called with this group after the config styling and title text are applied, so it can
        /// override either of them.
        /// </summary>
        public SetControlPropertiesHandler SetGroupTitleHandler;
        public EventHandler AfterItemClick;

        /// <summary>
        /// Copied to the list's TextQuality only in CreateGroupContent, so changing it after Create
        /// does not affect the list.
        /// </summary>
        private TextRenderingHint m_textQuality = TextRenderingHint.SystemDefault;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Group(GroupConfig _cfg, object _dataSource)
        {
            InitializeComponent();

            Config = _cfg;
            DataSource = _dataSource;
        }

        public GroupConfig Config { get; set; }

        public object DataSource { get; set; }

        /// <summary>
        /// Header, Title and Tail are exposed so that GroupSelectEx can give every group the same
        /// header column widths after all groups are built.
        /// </summary>
        public Control Header
        {
            get { return header; }
        }

        public Label Title
        {
            get { return lblTitle; }
        }

        public Label Tail
        {
            get { return lblTail; }
        }

        /// <summary>
        /// 图形质量
        /// </summary>
        public TextRenderingHint TextQuality
        {
            get { return m_textQuality; }
            set { m_textQuality = value; }
        }

        public GetRichItemContentHandler GetItemContentHandler { get; set; }

        /// <summary>
        /// Title comes first, then content; both steps read the same stored DataSource and Config.
        /// </summary>
        public void Create()
        {
            CreateGroupTitle(DataSource, Config);
            CreateGroupContent(DataSource, Config);
        }

        public int ResetHeight()
        {
            // Example: a list auto height of 120 with Padding.Top 5 and Padding.Bottom 5 gives
            // 130, which becomes Height and is returned so the caller can sum the heights.
            int _height = ckList.GetAutoHeight() + Padding.Top + Padding.Bottom;
            Height = _height;
            return _height;
        }

        /// <summary>
        /// 获取选中项
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetCheckedItems<T>() where T : class
        {
            return ckList.GetCheckedItems<T>();
        }

        public void ClearCheckedItems()
        {
            ckList.ClearAllChecked(null, true);
        }

        /// <summary>
        /// Returns the first list item, in ckList.Controls order, whose top edge lies strictly
        /// below the top of the grandparent viewport, with both measured in the parent's client
        /// coordinates. An item sitting exactly on the viewport top is skipped, and null means no
        /// item of this group qualifies.
        /// </summary>
        public Control GetFirstFullItem()
        {
            // The grandparent's origin is mapped to the screen and then into the parent's
            // coordinates, which gives the viewport top as a y value of the parent.
            Point _gPoint = Parent.Parent.PointToScreen(new Point(0, 0));
            int _top = Parent.PointToClient(_gPoint).Y;

            foreach (Control _item in ckList.Controls)
            {
                _gPoint = _item.Parent.PointToScreen(_item.Location);
                if (Parent.PointToClient(_gPoint).Y > _top)
                {
                    return _item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first item whose bottom edge, its top plus its height, reaches past the
        /// bottom of the grandparent viewport, meaning the first item that is cut off or hidden
        /// below. Returns null if every item in this group ends above that line.
        /// </summary>
        public Control GetFirstHalfItem()
        {
            Control _parentContainer = Parent.Parent;

            Point _gPoint = _parentContainer.PointToScreen(
                new Point(0, _parentContainer.Height));
            int _top = Parent.PointToClient(_gPoint).Y;

            foreach (Control _item in ckList.Controls)
            {
                _gPoint = _item.Parent.PointToScreen(_item.Location);
                if (Parent.PointToClient(_gPoint).Y + _item.Height > _top)
                {
                    return _item;
                }
            }
            return null;
        }

        /// <summary>
        /// Applies the header style from the config, and sets the title text only when a
        /// DisplayMember is configured; otherwise the title keeps its current text.
        /// </summary>
        private void CreateGroupTitle(object _groupData, GroupConfig _cfg)
        {
            header.Width = _cfg.HeaderStyle.Width;
            header.BackColor = _cfg.HeaderStyle.TitleBackColor;

            lblTitle.Font = _cfg.HeaderStyle.TitleFont;
            lblTitle.ForeColor = _cfg.HeaderStyle.TitleForeColor;
            lblTitle.Width = _cfg.HeaderStyle.TitleWidth;
            lblTitle.Padding = _cfg.HeaderStyle.TitlePadding;
            lblTitle.Format = _cfg.HeaderStyle.TitleFormat;
            lblTitle.BorderParameters = _cfg.HeaderStyle.TitleBorder;

            lblTail.Font = _cfg.HeaderStyle.TailFont;
            lblTail.ForeColor = _cfg.HeaderStyle.TailForeColor;
            lblTail.Padding = _cfg.HeaderStyle.TailPadding;

            if (!string.IsNullOrEmpty(_cfg.HeaderStyle.DisplayMember))
            {
                lblTitle.Text = Entity.GetValue<string>(_groupData, _cfg.HeaderStyle.DisplayMember);

            }

            // Runs after the config values and the title text are set, so the handler's changes
            // win.
            if (SetGroupTitleHandler != null)
            {
                SetGroupTitleHandler(this);
            }

            // Docking follows z-order. Bringing the tail to the front last makes the Left-docked
            // title lay out first, so the Fill-docked tail takes the space to its right.
            lblTitle.BringToFront();
            lblTail.BringToFront();
        }

        /// <summary>
        /// Copies the selection rules and item styling from the config onto the list, binds the
        /// item data, hands over the handlers and then builds the items.
        /// </summary>
        private void CreateGroupContent(object _group, GroupConfig _cfg)
        {
            CheckBoxListEx checkBoxListEx = this.ckList;

            // Parent itself is read without a check, so the group must already be added to a
            // container; the grandparent is used as the display container only when it exists.
            if (Parent.Parent != null)
            {
                checkBoxListEx.DisplayContainer = Parent.Parent;
            }

            checkBoxListEx.TextQuality = TextQuality;
            // IsFullBounds false and ItemStyle None replace the designer values of true and
            // Default on every Create.
            checkBoxListEx.IsFullBounds = false;
            checkBoxListEx.IsOnlySelectOne = _cfg.IsOnlySelectOne;
            checkBoxListEx.IsAllowEmpty = _cfg.IsAllowEmpty;
            checkBoxListEx.ItemStyle = CheckBoxCustomStyle.None;
            // Font and BackColor come from this group control, so anything SetGroupHandler sets on
            // the group before Create carries over to the list.
            checkBoxListEx.Font = Font;
            checkBoxListEx.BackColor = BackColor;
            checkBoxListEx.ItemArcAnchor = _cfg.ItemStyle.ArcAnchor;
            checkBoxListEx.ItemRadius = _cfg.ItemStyle.Radius;
            checkBoxListEx.ItemMargin = _cfg.ItemStyle.Margin;
            checkBoxListEx.ItemPadding = _cfg.ItemStyle.Padding;
            checkBoxListEx.ItemWidth = _cfg.ItemStyle.Width;
            checkBoxListEx.ItemHeight = _cfg.ItemStyle.Height;
            checkBoxListEx.ItemBorderColor = _cfg.ItemStyle.BorderColor;
            checkBoxListEx.ItemForeColor = _cfg.ItemStyle.ForeColor;
            checkBoxListEx.ItemBackColor = _cfg.ItemStyle.BackColor;
            checkBoxListEx.SelectedFont = _cfg.ItemStyle.SelectedFont;
            checkBoxListEx.SelectedBorderColor = _cfg.ItemStyle.SelectedBorderColor;
            checkBoxListEx.SelectedForeColor = _cfg.ItemStyle.SelectedForeColor;
            checkBoxListEx.SelectedBackColor = _cfg.ItemStyle.SelectedBackColor;
            checkBoxListEx.MouseOverForeColor = _cfg.ItemStyle.MouseOverForeColor;
            checkBoxListEx.MouseOverBackColor = _cfg.ItemStyle.MouseOverBackColor;
            checkBoxListEx.DisplayMember = _cfg.ItemStyle.DisabledMember;
            checkBoxListEx.ValueMember = _cfg.ItemStyle.ValueMember;
            checkBoxListEx.StatusMember = _cfg.ItemStyle.StatusMember;
            checkBoxListEx.StatusTrueValue = _cfg.ItemStyle.StatusTrueValue;
            checkBoxListEx.StatusFalseValue = _cfg.ItemStyle.StatusFalseValue;
            checkBoxListEx.DisabledMember = _cfg.ItemStyle.DisabledMember;
            checkBoxListEx.DisabledValue = _cfg.ItemStyle.DisabledValue;
            // Fixed child items from the config are passed as the list's RichItems next to any
            // bound data.
            checkBoxListEx.RichItems = _cfg.ChildItems;
            checkBoxListEx.GetItemContentHandler = GetItemContentHandler;

            // DataSource is assigned only when ItemDataSourceMember is non-empty; it is read from
            // the group data object by that member name. Otherwise the list keeps its existing
            // DataSource, which the designer sets to null.
            if (!string.IsNullOrEmpty(_cfg.ItemDataSourceMember))
            {
                checkBoxListEx.DataSource = Entity.GetProperty(_group, _cfg.ItemDataSourceMember);
            }

            // These member and status settings are assigned after DataSource, so they are the
            // values in effect when Create builds the items.
            checkBoxListEx.DisplayMember = _cfg.ItemStyle.DisplayMember;
            checkBoxListEx.ValueMember = _cfg.ItemStyle.ValueMember;
            checkBoxListEx.StatusMember = _cfg.ItemStyle.StatusMember;
            checkBoxListEx.StatusTrueValue = _cfg.ItemStyle.StatusTrueValue;
            checkBoxListEx.StatusFalseValue = _cfg.ItemStyle.StatusFalseValue;
            // The group's AfterItemClick becomes the list's AfterChecked callback.
            checkBoxListEx.AfterChecked = AfterItemClick;
            checkBoxListEx.AreaClick = AreaClick;
            // Building happens last, after every style, member and handler is set.
            checkBoxListEx.Create();
        }
    }
}
