/*
 * Holds one selectable entry as plain string fields plus an attached object of any type, each
 * exposed through a get/set pair with no validation or change notification.
 */
namespace Microsoft.WinControls.Common
{
    public class SelectItemData
    {
        private string text;
        /// <summary>
        /// 名称
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private string value;
        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        private string dataType;
        /// <summary>
        /// 类型，树节点的INT类型还是字符串类型
        /// </summary>
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        /// <summary>
        /// Kept as a string rather than a bool, so callers compare text to decide whether the entry
        /// counts as selected.
        /// </summary>
        private string _checked;
        /// <summary>
        /// 是否已被选择
        /// </summary>
        public string Checked
        { 
            get { return _checked; }
            set { _checked = value; }
        }

        /// <summary>
        /// Untyped, so readers must cast it back to whatever type the creator stored.
        /// </summary>
        private object m_tag;
        /// <summary>
        /// 附加对象
        /// </summary>
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
    }
}
