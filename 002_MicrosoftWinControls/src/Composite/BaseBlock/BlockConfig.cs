/*
 * Extends the base block settings with the data-binding field names, item heights, selection mode
 * and tree root that OptionBlock and TreeBlock pass to their content controls. Every property is a
 * plain get and set over a field, with no validation.
 */
using System.Drawing.Design;
using System.Windows.Forms;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 块配置信息
    /// </summary>
    public class BlockConfig : BlockConfigBase
    {
        #region Field
        private BlockType m_blockType;
        private bool m_isCanSwitch;

        /// <summary>
        /// Names of fields in the bound data. They are copied as-is to the content control's
        /// PrimaryMember, DisplayMember, ValueMember and ParentMember.
        /// </summary>
        private string m_primaryMember;
        private string m_displayMember;
        private string m_valueMember;
        private string m_statusMember;
        private string m_parentMember;

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string m_code = "";

        //是否允许一次选择多个选项
        private bool m_isMutilSelect = true;

        /// <summary>
        /// OptionBlock copies this to each check box row's height.
        /// </summary>
        private int m_defaultItemHeight = 24;

        /// <summary>
        /// TreeBlock copies this to the tree's ItemHeight.
        /// </summary>
        private int m_treeItemHeight = 18;

        /// <summary>
        /// A boxed int 0 by default, passed unchanged to the tree's RootValue.
        /// </summary>
        private object m_rootValue = 0;
        #endregion

        #region Property

        /// <summary>
        /// 分类配置编码
        /// </summary>
        public string Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        /// <summary>
        /// 块数据结构类型
        /// </summary>
        public BlockType BlockType
        {
            get { return m_blockType; }
            set { m_blockType = value; }
        }

        /// <summary>
        /// OptionBlock CheckBoxList显示类型用
        /// </summary>
        public bool IsMutilSelect
        {
            get { return m_isMutilSelect; }
            set { m_isMutilSelect = value; }
        }

        /// <summary>
        /// 该块数据能否多选求交
        /// </summary>
        public bool IsCanSwitch
        {
            get { return m_isCanSwitch; }
            set { m_isCanSwitch = value; }
        }

        /// <summary>
        /// 默认的Item行高
        /// </summary>
        public int DefaultItemHeight
        {
            get { return m_defaultItemHeight; }
            set { m_defaultItemHeight = value; }
        }

        /// <summary>
        /// treeview item高度
        /// </summary>
        public int TreeItemHeight
        {
            get { return m_treeItemHeight; } 
            set { m_treeItemHeight = value; }
        }

        /// <summary>
        /// 块数据的主键
        /// </summary>
        public string PrimaryMember
        {
            get { return m_primaryMember; }
            set { m_primaryMember = value; }
        }

        /// <summary>
        /// 块数据对应的显示字段
        /// </summary>
        public string DisplayMember
        {
            get { return m_displayMember; }
            set { m_displayMember = value; }
        }

        /// <summary>
        /// 块数据对应的值的字段
        /// </summary>
        public string ValueMember
        {
            get { return m_valueMember; }
            set { m_valueMember = value; }
        }

        /// <summary>
        /// 数据状态字段（控制是否可用）
        /// </summary>
        public string StatusMember
        {
            get { return m_statusMember; }
            set { m_statusMember = value; }
        }

        /// <summary>
        /// TreeView使用的父子关系字段
        /// </summary>
        public string ParentMember
        {
            get { return m_parentMember; }
            set { m_parentMember = value; }
        }

        /// <summary>
        /// TreeView使用
        /// </summary>
        public object RootValue
        {
            get { return m_rootValue; }
            set { m_rootValue = value; }
        }
        #endregion
        public BlockConfig()
        {
        }
    }
}
