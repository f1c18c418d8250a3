/*
 * Holds the settings for one group: header style, item style, single or multiple selection,
 * whether an empty selection is allowed, the member that names the item collection on the group
 * data, fixed child items and the group padding. Group reads these while it creates its header and
 * list, and GroupSelectEx gets one config per group data object from its config handler.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.GroupSelect
{
    public class GroupConfig
    {
        /// <summary>
        /// IsOnlySelectOne and IsAllowEmpty are copied to the list flags of the same name in
        /// Group.CreateGroupContent.
        /// </summary>
        private bool m_isOnlySelectOne;
        private string m_itemDataSourceMember;
        /// <summary>
        /// The header style, the item style and the child list start out non-null, so a new config
        /// can be read without null checks unless a caller assigns null.
        /// </summary>
        private GroupHeaderConfig m_headerStyle = new GroupHeaderConfig();
        private GroupItemConfig m_itemStyle = new GroupItemConfig();
        private List<RichLabelItem> m_childItems = new List<RichLabelItem>();
        /// <summary>
        /// Defaults to zero on all sides and is copied to Group.Padding in
        /// GroupSelectEx.CreateGroup.
        /// </summary>
        private Padding m_padding;

        #region HeaderStyle
        /// <summary>
        /// 标题样式
        /// </summary>
        public GroupHeaderConfig HeaderStyle
        {
            get { return m_headerStyle; }
            set { m_headerStyle = value; }
        }
        #endregion

        #region ItemStyle
        /// <summary>
        /// 子项样式
        /// </summary>
        public GroupItemConfig ItemStyle
        {
            get { return m_itemStyle; }
            set { m_itemStyle = value; }
        } 
        #endregion

        #region IsOnlySelectOne

        /// <summary>
        /// 是否单选
        /// </summary>
        public bool IsOnlySelectOne
        {
            get { return m_isOnlySelectOne; }
            set { m_isOnlySelectOne = value; }
        }

        #endregion
        #region IsAllowEmpty

        /// <summary>
        /// 是否允许空值
        /// </summary>
        public bool IsAllowEmpty { get; set; }

        #endregion

        #region ItemDataSourceMember

        /// <summary>
        /// 子项数据源成员
        /// </summary>
        public string ItemDataSourceMember
        {
            get { return m_itemDataSourceMember; }
            set { m_itemDataSourceMember = value; }
        } 
        #endregion

        #region ChildItems
        /// <summary>
        /// 固定子项
        /// </summary>
        public List<RichLabelItem> ChildItems
        {
            get { return m_childItems; }
            set { m_childItems = value; }
        } 
        #endregion

        #region Padding

        /// <summary>
        /// 分组边距
        /// </summary>
        public Padding Padding
        {
            get { return m_padding; }
            set { m_padding = value; }
        }

        #endregion
    }
}
