namespace Microsoft.WinControls.Default.SelectControl.Config
{
    using System;
	using Microsoft.Common.DataSource;

    /// <summary>
    /// 数据配置
    /// </summary>
    [Serializable]
  public class SelectSourceData
  {
        #region 成员
		#region 业务相关

        /// <summary>
		/// 对象业务名
		/// </summary>
		private string m_objectBusinessName = "";
		#endregion

        #region 界面内容
		/// <summary>
        /// 输入提示
        /// </summary>
        private string m_enterNote;

		/// <summary>
		/// 图标编码
		/// </summary>
		private string m_iconCode = "";

        /// <summary>
        /// 管理基本配置
        /// </summary>
        private ManagerConfig m_managerConfig = null;

        /// <summary>
        /// 树型配置
        /// </summary>
        private SelectTreeConfigData m_treeConfig = null;

        /// <summary>
        /// 列表配置
        /// </summary>
        private ListConfig m_listConfig = null;

        /// <summary>
        /// 数据源
        /// </summary>
        private DataSourceData m_dataSource = null;

        /// <summary>
        /// 结果框体
        /// </summary>
        private FilterSearchConfig m_searchConfig = null;
        #endregion
        #endregion

        #region 构造

        /// <summary>
        /// 初始化 <see cref="SelectSourceData"/> 类的新实例。
        /// </summary>
        public SelectSourceData()
        {
        }
        #endregion 构造函数结束

        #region 属性

		/// <summary>
		/// 输入提示
		/// </summary>
		public string EnterNote
		{
			get { return this.m_enterNote; }
			set { this.m_enterNote = value; }
		}

		#region 属性
		/// <summary>
		/// 对象业务名
		/// </summary>
		public string ObjectBusinessName
		{
			get { return this.m_objectBusinessName; }
			set { this.m_objectBusinessName = value; }
		}

		/// <summary>
		/// 图标编码
		/// </summary>
		public string IconCode
		{
			get { return this.m_iconCode; }
			set { this.m_iconCode = value; }
		}

        /// <summary>
		/// 管理配置
		/// </summary>
        public ManagerConfig ManagerConfig
		{
			get { return this.m_managerConfig; }
			set { this.m_managerConfig = value; }
		}

        /// <summary>
        /// 树型配置
        /// </summary>
        public SelectTreeConfigData TreeConfig
        {
            get { return this.m_treeConfig; }
            set { this.m_treeConfig = value; }
        }

        /// <summary>
        /// 列表配置
        /// </summary>
        public ListConfig ListConfig
        {
            get { return this.m_listConfig; }
            set { this.m_listConfig = value; }
        }


        /// <summary>
        /// 数据源配置
        /// </summary>
		public DataSourceData DataSource
        {
            get { return this.m_dataSource; }
            set { this.m_dataSource = value; }
        }

        /// <summary>
        /// 检索结果窗体
        /// </summary>
        public FilterSearchConfig SearchConfig
        {
            get { return this.m_searchConfig; }
            set { this.m_searchConfig = value; }
        }
		#endregion
        #endregion
    }
}
