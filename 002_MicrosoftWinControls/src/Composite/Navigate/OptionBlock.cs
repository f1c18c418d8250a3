/*
 * Specializes BlockBase with a vertical check box list as the body content. CreateContent builds
 * the list from the config and data, adds it to bannerBody, then calls ResetHeight, which sizes
 * the block from the list's content height. Checking an item raises AfterSelectChanged. GetFilter
 * and ClearFilter use the list created there, so CreateContent must run before them.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Composite.Common;
using Microsoft.WinControls.Composite.BaseBlock;
using System.Drawing;

namespace Microsoft.WinControls.Composite.Navigate
{
    /// <summary>
    /// CheckBoxList类型选项块
    /// </summary>
    public partial class OptionBlock : BlockBase
    {
        #region Field
        /// <summary>
        /// Null until CreateContent runs; each call replaces it with a new list.
        /// </summary>
        private CheckBoxListEx ckList;
        #endregion

        #region Constructor and Destructor
        public OptionBlock()
        {
            InitializeComponent();
            // Turns off both the standard and the custom border. With None, ResetPadding also
            // leaves the padding exactly as it is set.
            this.BorderStyle = BorderStyle.None;
            CustomBorderStyle = Microsoft.WinControls.Default.CustomBorderStyle.None;
        }
        #endregion

        #region Event
        void chkList_afterChecked(object sender, EventArgs e)
        {
            if (AfterSelectChanged != null)
            {
                AfterSelectChanged(sender, e);
            }
        }
        #endregion

        #region Method
        public override Control CreateContent(BlockConfig _cfg, object _data)
        {
            ckList = new CheckBoxListEx();
            ckList.ItemBorderColor = Color.White;
            ckList.Dock = DockStyle.Fill;
            ckList.AutoScroll = true;
            ckList.Align = HorizontalAlignment.Left;
            ckList.ArrangeMode = ArrangeMode.Vertical;
            ckList.IsAllowEmpty = true;
            ckList.ForeColor = _cfg.Body.ForeColor;
            ckList.BackColor = Color.White;
            ckList.SelectedBackColor = Color.Transparent;
            // Hover color is the system highlight color at alpha 200.
            ckList.MouseOverBackColor =Color.FromArgb(200, SystemColors.Highlight.R, SystemColors.Highlight.G, SystemColors.Highlight.B);
            
            ckList.Font = _cfg.Body.Font;

            ckList.DisplayMember = _cfg.DisplayMember;
            ckList.ValueMember = _cfg.ValueMember;
            ckList.DataSource = _data;

            ckList.ItemMargin = new Padding(0);
            ckList.ItemPadding = new Padding(8, 0, 0, 2);
            ckList.ItemHeight = _cfg.DefaultItemHeight;
            ckList.ItemBackColor = Color.White;
            ckList.ItemRadius = 0;
            ckList.ItemStyle = CheckBoxCustomStyle.Default;

            // Added before ResetHeight, which measures bannerBody.Controls[0] and recognises this
            // list type by name to ask for its content height.
            this.bannerBody.Controls.Add(ckList);
            ckList.Create();
            // Assigned rather than added, so this handler replaces any earlier one on the list.
            ckList.AfterChecked = new EventHandler(chkList_afterChecked);
            this.ResetHeight();

            return ckList;
        }

        /// <summary>
        /// 获取当前选中的条件
        /// </summary>
        /// <returns></returns>
        public override FilterItemData GetFilter()
        {
            FilterItemData item = new FilterItemData();
            // The as cast gives null when Config is only a BlockConfigBase.
            item.Config = Config as BlockConfig;
            item.Data = this.ckList.GetCheckedItems<object>();
            return item;
        }

        /// <summary>
        /// 清空
        /// </summary>
        public override void ClearFilter()
        {
            ckList.ClearAllChecked(null, true);
        }

        /// <summary>
        /// 获取简化字符串
        /// </summary>
        /// <returns></returns>
        public override string GetFilterSummary()
        {
            // An empty string lets callers skip a block that has no list or no checked items.
            if (ckList == null || ckList.GetCheckCount() == 0)
            {
                return "";
            }
            string title = Config != null ? Config.Title : "";
            // Commas in the list text become full-width semicolons. For example, if the title is
            // "Color" and GetText returns "Red,Blue", the result is "Color（Red；Blue）".
            string selText = ckList.GetText().Replace(",", "；");

            return string.Format("{0}（{1}）", title, selText);
        }
        #endregion

    }
}
