namespace Microsoft.WinControls.Default.SelectControl.Config
{
    using System;

    /// <summary>
	/// 管理配置
	/// </summary>
	[Serializable]
	public class ManagerConfig
	{
		#region 成员

		/// <summary>
		/// Path used to reach the management screen.
		/// </summary>
		private string m_managePath;

        /// <summary>
        /// Name of the management form, given as a string rather than a type.
        /// </summary>
        private string m_manageForm;

        /// <summary>
        /// Name of the component shell that hosts the management form.
        /// </summary>
        private string m_manageComponent;

        /// <summary>
        /// 对话框尺寸
        /// </summary>
        private string m_dialogSizeMode;

        /// <summary>
        /// 宽度
        /// </summary>
        private int m_dialogWidth = 900;

        /// <summary>
        /// 高度
        /// </summary>
        private int m_dialogHeight = 600;

        /// <summary>
        /// 是否最大化
        /// </summary>
        private bool m_isMaximized;

        /// <summary>
        /// 默认当前ID
        /// </summary>
        private int m_defaultCurrentId;

        /// <summary>
        /// 默认当前父级ID
        /// </summary>
        private int m_defaultCurrentParentId;
		#endregion

		#region 构造
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerConfig"/> class.
        /// </summary>
        public ManagerConfig()
        {
        }
        #endregion 构造结束

		#region 属性
		/// <summary>
		/// 访问路径
		/// </summary>
		public string ManagePath
		{
			get { return this.m_managePath; }
			set { this.m_managePath = value; }
		}

		/// <summary>
		/// 管理窗口
		/// </summary>
		public string ManageForm
		{
			get { return this.m_manageForm; }
			set { this.m_manageForm = value; }
		}

        /// <summary>
        /// 管理组件(继承自Component的外壳)
        /// </summary>
        public string ManageComponent
        {
            get { return this.m_manageComponent; }
            set { this.m_manageComponent = value; }
        }

        /// <summary>
        /// 对话框尺寸模式
        /// </summary>
        public string DialogSizeMode
        {
            get { return this.m_dialogSizeMode; }
            set { this.m_dialogSizeMode = value; }
        }
      
		/// <summary>
		/// 对话框宽度
		/// </summary>
        public int DialogWidth
        {
            get { return this.m_dialogWidth; }
            set { this.m_dialogWidth = value; }
        }

        /// <summary>
        /// 对话框高度
        /// </summary>
        public int DialogHeight
        {
            get { return this.m_dialogHeight; }
            set { this.m_dialogHeight = value; }
        }

        /// <summary>
        /// 对话框是否最大化
        /// </summary>
        public bool IsMaximized
        {
            get { return this.m_isMaximized; }
            set { this.m_isMaximized = value; }
        }

        /// <summary>
        /// 默认当前ID
        /// </summary>
        public int DefaultCurrentId
        {
            get { return this.m_defaultCurrentId; }
            set { this.m_defaultCurrentId = value; }
        }

        /// <summary>
        /// 默认当前父级ID
        /// </summary>
        public int DefaultCurrentParentId
        {
            get { return this.m_defaultCurrentParentId; }
            set { this.m_defaultCurrentParentId = value; }
        }
		#endregion
	}
}
