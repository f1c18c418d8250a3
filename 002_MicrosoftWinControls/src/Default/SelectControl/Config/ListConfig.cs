/*
 * Serializable holder that pairs a ListPresentConfig with a DataSourceQuery for a list-style
 * selection. Both fields stay null after construction until assigned, and nothing here checks or
 * links the two. The query is exposed under the name DataSoureQuery.
 */
namespace Microsoft.WinControls.Default.SelectControl.Config
{
    using System;

	using Microsoft.Common.DataSource;

	/// <summary>
    /// 列表配置
    /// </summary>
    [Serializable]
    public class ListConfig
    {
		#region 成员

        private ListPresentConfig m_presentConfig;

        private DataSourceQuery m_queryConfig;
        #endregion

        #region 构造
        /// <summary>
        /// 初始化 <see cref="ListConfig"/> 类的新实例。
        /// </summary>
        public ListConfig()
        {
        }
        #endregion

        #region 属性

        public ListPresentConfig PresentConfig
        {
            get { return this.m_presentConfig; }
            set { this.m_presentConfig = value; }
        }

        /// <summary>
        /// 查询配置
        /// </summary>
		public DataSourceQuery DataSoureQuery
        {
            get { return this.m_queryConfig; }
            set { this.m_queryConfig = value; }
        }
        #endregion
    }
}
