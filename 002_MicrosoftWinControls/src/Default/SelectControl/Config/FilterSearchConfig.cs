namespace Microsoft.WinControls.Default.SelectControl.Config
{
	using System;

	/// <summary>
	/// 检索对话框配置
	/// </summary>
	[Serializable]
	public class FilterSearchConfig
	{
		#region 成员

        /// <summary>
        /// Chooses which kind of search dialog shows the filter results.
        /// </summary>
        private SearchDialogType m_dialogType;

        /// <summary>
        /// Title of the search dialog. It is null until set, unlike SubjectText which starts as "".
        /// </summary>
        private string m_title;

        /// <summary>
		/// 用主界面的输入框的值
		/// </summary>
        private string m_subjectText = "";

        /// <summary>
        /// 宽度
        /// </summary>
        private int m_dialogWidth = 700;

        /// <summary>
        /// 高度
        /// </summary>
        private int m_dialogHeight = 400;

		/// <summary>
		/// 是否最大化
		/// </summary>
		private bool m_isMaximized;
		#endregion

		#region 构造

        /// <summary>
        /// 初始化 <see cref="FilterSearchConfig"/> 类的新实例。
        /// </summary>
        public FilterSearchConfig()
        {
        }
        #endregion
        #region 属性

		/// <summary>
		/// 检索对话框类型
		/// </summary>
		public SearchDialogType DialogType
		{
			get { return this.m_dialogType; }
			set { this.m_dialogType = value; }
		}

		/// <summary>
		/// 标题
		/// </summary>
		public string Title
		{
			get { return this.m_title; }
			set { this.m_title = value; }
		}

		/// <summary>
		/// 默认检索输入框值
		/// </summary>
		public string SubjectText
		{
			get { return this.m_subjectText; }
			set { this.m_subjectText = value; }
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
		/// 是否最大化
		/// </summary>
		public bool IsMaximized
		{
			get { return this.m_isMaximized; }
			set { this.m_isMaximized = value; }
		}
		#endregion
    }
}
