/*
 * Bundles the two settings a select tree needs, its presentation options and the data source query
 * it loads from, as a serializable object. Both references start as null.
 */
using System;
namespace Microsoft.WinControls.SelectControl.Config
{
    /// <summary>
    /// Both fields are serialized with the object, so serialization succeeds only if their types
    /// are serializable too.
    /// </summary>
    [Serializable]
    public class SelectTreeConfigData
    {
        #region 字段
        SelectTreePresentConfigData m_presentConfig = null;

        Microsoft.Common.DataSource.DataSourceQuery m_queryConfig = null;
        #endregion
        #region 属性
        /// <summary>
        /// 表现属性配置信息
        /// </summary>
        public SelectTreePresentConfigData PresentConfig
        {
            get { return m_presentConfig; }
            set { m_presentConfig = value; }
        }
        /// <summary>
        /// 树控件加载数据的数据源查询信息配置
        /// </summary>
        public Microsoft.Common.DataSource.DataSourceQuery DataSourceQuery
        {
            get { return m_queryConfig; }
            set { m_queryConfig = value; }
        }
        #endregion
    }
}
