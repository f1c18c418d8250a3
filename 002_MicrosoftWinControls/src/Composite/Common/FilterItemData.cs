using System;

namespace Microsoft.WinControls.Composite.Common
{
    /// <summary>
    /// One filter value returned by a block. Data holds the value in the form that matches the type
    /// of Config.
    /// </summary>
    public class FilterItemData
    {
        private Object m_config = null;
        /// <summary>
        /// 数据来源，无类型默认与string
        /// </summary>
        public Object Config
        {
            get { return m_config; }
            set { m_config = value; }
        }
        private Object m_data = null;
        /// <summary>
        /// 当前类型对应的对象
        /// if Config is of ListItem list, then return ListItem
        /// if Config is of Integer, then return integer
        /// if Config is of Double, then return double
        /// if Config is of string, then return string
        /// </summary>
        public Object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }
        public FilterItemData()
        {

        }
    }
    public class FilterFieldData
    {
        private string m_fieldName;
        public string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value; }
        }
        private string m_fieldType;
        public string FieldType
        {
            get { return m_fieldType; }
            set { m_fieldType = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private Object m_fieldValue = "";
        public Object FieldValue
        {
            get { return m_fieldValue; }
            set { m_fieldValue = value; }
        }
        public FilterFieldData()
        {

        }
    }
}
