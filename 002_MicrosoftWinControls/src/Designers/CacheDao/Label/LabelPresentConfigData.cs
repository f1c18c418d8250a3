/*
 * Describes how a list of labels is shown in a grid. ListStyle holds the column definitions, and
 * PrimaryName and DisplayName name the value and display properties. DataType gives the row type.
 * LabelDao.GetPresent fills it with LabelId, LabelName and typeof(LabelData).
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.ComModel;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// 标签,表参照呈现实体
    /// </summary>
    [Serializable]
    public class LabelPresentConfigData
    {
        /// <summary>
        /// 参照的grid表显示定义
        /// </summary>
        private GridPresentData m_listStyle;

        /// <summary>
        /// 参照的grid表显示定义
        /// </summary>
        public GridPresentData ListStyle
        {
            get { return m_listStyle; }
            set { m_listStyle = value; }
        }

        /// <summary>
        /// 值属性名称
        /// </summary>
        private string m_primaryName;

        /// <summary>
        /// 值属性名称
        /// </summary>
        public string PrimaryName
        {
            get { return m_primaryName; }
            set { m_primaryName = value; }
        }

        /// <summary>
        /// 显示属性名称
        /// </summary>
        private string m_displayName;

        /// <summary>
        /// 显示属性名称
        /// </summary>
        public string DisplayName
        {
            get { return m_displayName; }
            set { m_displayName = value; }
        }

        /// <summary>
        /// 参照值类型定义
        /// </summary>
        private Type m_dataType;

        /// <summary>
        /// 参照值类型定义
        /// </summary>
        public Type DataType
        {
            // Holds a Type object such as typeof(LabelData), so users of this config can work with
            // the row type of the listed items.
            get { return m_dataType; }
            set { m_dataType = value; }
        }
    }
}
