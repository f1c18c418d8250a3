/*
 * Gathers the settings ListTreeViewTool reads when it flattens a tree of items. These are the
 * names of the properties that hold each item's status, parent and child list, plus the status
 * value that marks an item as collapsed. The remaining members are plain stored values with
 * defaults.
 */
namespace Microsoft.WinControls.Common
{
    public class ListTreeViewConfig
    {
        private string m_ecIconPropertyName;
        public string EcIconPropertyName
        {
            get { return m_ecIconPropertyName; }
            set { m_ecIconPropertyName = value; }
        }
        private string m_rowSpanPropertyName;
        public string RowSpanPropertyName
        {
            get { return m_rowSpanPropertyName; }
            set { m_rowSpanPropertyName = value; }
        }
        /// <summary>
        /// ListTreeViewTool reads this property from each item as a string and compares it with
        /// CollapsedValue; when the two differ, the walk descends into that item's children.
        /// </summary>
        private string m_statusPropertyName;
        /// <summary>
        /// show status proerpty name
        /// </summary>
        public string StatusPropertyName
        {
            get { return m_statusPropertyName; }
            set { m_statusPropertyName = value; }
        }
        /// <summary>
        /// Compared through ToString, and a null value is compared as the empty string.
        /// </summary>
        private object m_collapsedValue;
        /// <summary>
        /// collapsed value
        /// </summary>
        public object CollapsedValue
        {
            get { return m_collapsedValue; }
            set { m_collapsedValue = value; }
        }
        private object m_expandedValue;
        public object ExpandedValue
        {
            get { return m_expandedValue; }
            set { m_expandedValue = value; }
        }
        /// <summary>
        /// The tool writes each item's parent into this property, and null for top-level items;
        /// SetChildItemsOwner does nothing while this name is empty.
        /// </summary>
        private string m_parentPropertyName;
        public string ParentPropertyName
        {
            get { return m_parentPropertyName; }
            set { m_parentPropertyName = value; }
        }
        private string m_childListName;
        public string ChildListName
        {
            get { return m_childListName; }
            set { m_childListName = value; }
        }

        private int m_indent = 12;
        /// <summary>
        /// indent
        /// </summary>
        public int Indent
        {
            get { return m_indent; }
            set { m_indent = value; }
        }

        /// <summary>
        /// Each config creates its own MarkSign, so two configs share one only if the setter
        /// assigns the same object to both.
        /// </summary>
        private MarkSign m_markSign = new MarkSign();
        /// <summary>
        /// markSign
        /// </summary>
        public MarkSign MarkSign
        {
            get { return m_markSign; }
            set { m_markSign = value; }
        }

    }
}
