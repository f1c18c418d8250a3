/*
 * Serializable settings for one grid level: the parent name, the identifying property name, the
 * check property name, the entity type and the column list. Columns starts as an empty list, so
 * items can be added at once, but its setter stores whatever is assigned, null included.
 */
using System;
using System.Collections.Generic;

namespace Microsoft.WinControls.ComModel
{
    /// <summary>
    /// 网格控件行的配置数据
    /// </summary>
    [Serializable]
    public class GridPresentData
    {
        private string m_primaryName;
        private string m_checkName;
        private Type m_dataObjectType;
        /// <summary>
        /// Columns returns this very list, so edits made through the getter change this object.
        /// </summary>
        private List<GridColumnData> m_columns = new List<GridColumnData>();
        public GridPresentData() {
        }
        /// <summary>
        /// 父节点名称
        /// </summary>
        public string ParentName { get; set; }
        /// <summary>
        /// 节点唯一名称（通常是属性名称）
        /// </summary>
        public string PrimaryName { get { return m_primaryName; } set { m_primaryName = value; } }
        /// <summary>
        /// 节点数据正常的属性名称
        /// </summary>
        public string CheckName { get { return m_checkName; } set { m_checkName = value; } }
        /// <summary>
        /// 实体节点类型
        /// </summary>
        public Type DataObjectType { get { return m_dataObjectType; } set { m_dataObjectType = value; } }
        /// <summary>
        /// 列
        /// </summary>
        public List<GridColumnData> Columns { get { return m_columns; } set { m_columns = value; } }
    }
}
