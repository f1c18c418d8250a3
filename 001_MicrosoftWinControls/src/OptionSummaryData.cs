/*
 * Holds the text/value pair for one list item, as produced by ComboBoxEx.GetOptionSummary. Both
 * parts are strings, so values are compared as text.
 */
namespace Microsoft.WinControls
{
    /// <summary>
    /// 选项实体类
    /// </summary>
    public class OptionSummaryData
    {
        private string m_text;
        /// <summary>
        /// 显示
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        private string m_value;
        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }
}
