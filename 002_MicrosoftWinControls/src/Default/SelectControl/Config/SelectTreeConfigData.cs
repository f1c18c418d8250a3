namespace Microsoft.WinControls.Default.SelectControl.Config
{
    using System;

	using Microsoft.Common.DataSource;

	/// <summary>
	/// Pairs tree display settings with the query that loads the nodes. Both are null until
	/// assigned.
	/// </summary>
	[Serializable]
    public class SelectTreeConfigData
    {
        #region 成员
		/// <summary>
		/// 显示配置
		/// </summary>
		private SelectTreePresentConfigData m_presentConfig;

		/// <summary>
		/// 查询配置
		/// </summary>
		private DataSourceQuery m_queryConfig;
		#endregion

        #region 构造
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectTreeConfigData"/> class.
        /// </summary>
        public SelectTreeConfigData()
        {
        }
        #endregion 构造结束

        #region 属性
		/// <summary>
		/// 显示配置
		/// </summary>
		public SelectTreePresentConfigData PresentConfig
		{
			get { return this.m_presentConfig; }
			set { this.m_presentConfig = value; }
		}

        /// <summary>
        /// 查询配置
        /// </summary>
		public DataSourceQuery DataSourceQuery
        {
            get { return this.m_queryConfig; }
            set { this.m_queryConfig = value; }
        }
        #endregion
    }
}
