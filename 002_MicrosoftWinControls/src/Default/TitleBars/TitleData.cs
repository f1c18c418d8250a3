/*
 * Holds what one tab in TitleControl shows and what it links to: the text that is drawn and
 * measured for the bar's width, an optional name, the icon used on the tab's menu entry, and a
 * flag checked by the strip's outer close button. The form, tree nodes, control, Data and Tag are
 * only stored here for callers to read back.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Microsoft.WinControls.Default.TitleBars
{
    public class TitleData
    {
        private Form m_form = null;
        private TreeNode m_linkParentNode = null;
        private TreeNode m_linkNode = null;
        private UserControl m_linkCtrl = null;

        /// <summary>
        /// Starts as a placeholder, so a bar built before Text is set still has text to measure.
        /// </summary>
        private string m_text = "<noSet>";
        /// <summary>
        /// A null or empty name is replaced by TitleControl with "header" plus the bar's position.
        /// </summary>
        private string m_name = null;
        private Image m_icon = null;
        private object m_data = null;
        private object m_tag = null;
        /// <summary>
        /// True by default; when false, the strip's outer close button leaves the tab open.
        /// </summary>
        private bool m_isCanClose = true;
        
        public TitleData()
        {

        }

        public Form Form
        {
            get
            {
                return m_form;
            }
            set
            {
                m_form = value;
            }
        }

        public TreeNode LinkParentNode
        {
            get
            {
                return m_linkParentNode;
            }
            set
            {
                m_linkParentNode = value;
            }
        }

        public TreeNode LinkNode
        {
            get
            {
                return m_linkNode;
            }
            set
            {
                m_linkNode = value;
            }
        }

        public UserControl LinkCtrl
        {
            get
            {
                return m_linkCtrl;
            }
            set
            {
                m_linkCtrl = value;
            }
        }

        /// <summary>
        /// TitleControl copies this into the bar and menu item in Add and MoveBar, so a later
        /// change is not shown until then.
        /// </summary>
        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }
        
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        
        public Image Icon
        {
            get
            {
                return m_icon;
            }
            set
            {
                m_icon = value;
            }
        }
        
        public object Data
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
            }
        }

        public object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }

        public bool IsCanClose
        {
            get
            {
                return m_isCanClose;
            }
            set
            {
                m_isCanClose = value;
            }
        }

    }//end class TitleData
}
