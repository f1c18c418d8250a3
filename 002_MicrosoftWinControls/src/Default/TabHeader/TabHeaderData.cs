/*
 * Holds the data behind one tab header: the form, user control and tree nodes it is tied to, its
 * text, name, icon, tag and a bound model object. All fields are plain get/set pairs with no
 * checks or side effects, so another part of the program reads and writes them freely.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Default.TabHeader
{
    /// <summary>
    /// 用于标签控件的公共数据
    /// </summary>
    public class TabHeaderData
    {
        public TabHeaderData()
        {
        }
        #region 属性成员
        private Form m_form;
        /// <summary>
        /// 窗体
        /// </summary>
        /// <remarks>
        /// 访问它的窗体实例
        /// </remarks>
        public Form Form
        {
            get { return m_form; }
            set { m_form = value; }
        }
        /// <summary>
        /// Kept apart from LinkNode so that closing this tab can switch back to the node it was
        /// opened from.
        /// </summary>
        private TreeNode m_linkParentNode;
        /// <summary>
        /// 所属的上一节点，用于特定情况下关闭标签后切换回上一级的标签
        /// </summary>
        public TreeNode LinkParentNode
        {
            get { return m_linkParentNode; }
            set { m_linkParentNode = value; }
        }
        private TreeNode m_linkNode;
        /// <summary>
        /// 所属的节点
        /// </summary>
        /// <remarks>
        /// 可以访问关联节点的其它属性
        /// </remarks>
        public TreeNode LinkNode
        {
            get { return m_linkNode; }
            set { m_linkNode = value; }
        }
        private UserControl m_linkCtrl;
        /// <summary>
        /// 关联用户控件
        /// </summary>
        public UserControl LinkCtrl
        {
            get { return m_linkCtrl; }
            set { m_linkCtrl = value; }
        }
        /// <summary>
        /// Starts as "&lt;noSet&gt;" instead of null, so a header whose text was never assigned
        /// still shows a visible placeholder.
        /// </summary>
        private string m_text = "<noSet>";
        /// <summary>
        /// 文字
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
        /// <summary>
        /// 控件名称
        /// </summary>
        private string m_name;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        private Image m_icon;
        /// <summary>
        /// 图标
        /// </summary>
        public Image Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }

        /// <summary>
        /// Holds any model object; no type is enforced, so readers must cast it to the type they
        /// stored.
        /// </summary>
        private object m_data;
        /// <summary>
        /// 关联的model
        /// </summary>
        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }
        private object m_tag;
        /// <summary>
        /// 自定义Tag
        /// </summary>
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
        /// <summary>
        /// 是否可关闭
        /// </summary>
        private bool m_isCanClose = true;
        /// <summary>
        /// Defaults to true, so a tab can be closed unless this is set to false.
        /// </summary>
        public bool IsCanClose { get { return m_isCanClose; } set { m_isCanClose = value; } }
        #endregion
    }
}
