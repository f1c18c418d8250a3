/*
 * Holds the settings objects for blocks. BlockConfigBase carries the title, the header and body
 * style objects, and the auto-fill switch that BlockBase reads in RefreshFace and ResetHeight.
 * BlockConfig adds the member names and options used when content is built from data. Both classes
 * derive from PropertyBase, but their setters here only store values and never call NotifyParent,
 * so a new setting shows only once the block refreshes or resizes again.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 基本块样式
    /// </summary>
    public class BlockConfigBase : Base.PropertyBase
    {
        #region 属性

        /// <summary>
        /// An empty title makes BlockBase.RefreshFace leave the label text as it is.
        /// </summary>
        private string m_title = "";
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        /// <summary>
        /// Header and body objects are created up front, so a new config can be read without null
        /// checks unless a caller assigns null.
        /// </summary>
        private BlockHeaderConfig m_header = new BlockHeaderConfig();
        /// <summary>
        /// 标题头
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BlockHeaderConfig Header
        {
            get { return m_header; }
            set { m_header = value; }
        }

        private BlockBodyConfig m_body = new BlockBodyConfig();
        /// <summary>
        /// 区块主体
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BlockBodyConfig Body
        {
            get { return m_body; }
            set { m_body = value; }
        }

        /// <summary>
        /// Read by BlockBase.ResetHeight: when false the block is sized to its content; when true
        /// and content exists, the height is left as it is.
        /// </summary>
        private bool m_isAutoFill = false;
        /// <summary>
        /// 自动填充<para/>
        /// a、设置为true,自动适应父体大小<para/>
        /// b、设置为false,适应内容大小
        /// </summary>
        public bool IsAutoFill
        {
            get { return m_isAutoFill; }
            set { m_isAutoFill = value; }
        }

        #endregion
    }

    /// <summary>
    /// 块样式
    /// </summary>
    public class BlockConfig : BlockConfigBase
    {
        #region 属性

        /// <summary>
        /// A new config defaults to the Option type.
        /// </summary>
        private BlockType m_blockType = BlockType.Option;
        /// <summary>
        /// 块类型<para/>
        /// a、选项（默认）<para/>
        /// b、树<para/>
        /// c、自定义
        /// </summary>
        public BlockType BlockType
        {
            get { return m_blockType; }
            set { m_blockType = value; }
        }


        private string m_primaryMember;
        /// <summary>
        /// 主键
        /// </summary>
        public string PrimaryMember
        {
            get { return m_primaryMember; }
            set { m_primaryMember = value; }
        }

        /// <summary>
        /// Of the member names here, OptionBlock.CreateContent passes DisplayMember and ValueMember
        /// to its checkbox list.
        /// </summary>
        private string m_displayMember;
        /// <summary>
        /// 显示字段
        /// </summary>
        public string DisplayMember
        {
            get { return m_displayMember; }
            set { m_displayMember = value; }
        }

        private string m_valueMember;
        /// <summary>
        /// 值字段
        /// </summary>
        public string ValueMember
        {
            get { return m_valueMember; }
            set { m_valueMember = value; }
        }

        private string m_statusMember;
        /// <summary>
        /// 状态字段
        /// </summary>
        public string StatusMember
        {
            get { return m_statusMember; }
            set { m_statusMember = value; }
        }

        private string m_parentMember;
        /// <summary>
        /// 父字段
        /// </summary>
        public string ParentMember
        {
            get { return m_parentMember; }
            set { m_parentMember = value; }
        }

        /// <summary>
        /// Multiple selection is on by default.
        /// </summary>
        private bool m_isMutilSelect = true;
        /// <summary>
        /// 能否多选
        /// </summary>
        public bool IsMutilSelect
        {
            get { return m_isMutilSelect; }
            set { m_isMutilSelect = value; }
        }

        private bool m_isCanSwitch = false;
        /// <summary>
        /// 能否切换模式：点击其他分类项，切换至该分类数据
        /// </summary>
        public bool IsCanSwitch
        {
            get { return m_isCanSwitch; }
            set { m_isCanSwitch = value; }
        }

        /// <summary>
        /// Defaults to 20; OptionBlock sets its list's item height to 30 without reading this
        /// value.
        /// </summary>
        private int m_itemHeight = 20;
        /// <summary>
        /// 项高度
        /// </summary>
        public int ItemHeight
        {
            get { return m_itemHeight; }
            set { m_itemHeight = value; }
        }

        /// <summary>
        /// Stored as object, so the default is a boxed int 0.
        /// </summary>
        private object m_rootValue = 0;
        /// <summary>
        /// 根节点值
        /// </summary>
        public object RootValue
        {
            get { return m_rootValue; }
            set { m_rootValue = value; }
        }


        #endregion
    }
}
