namespace Microsoft.WinControls.Default.SelectControl.Config
{
	using System;

	/// <summary>
    /// 树型结构配置
    /// </summary>
    [Serializable]
	public class SelectTreePresentConfigData
    {
        #region 成员



        /// <summary>
        /// 格式化
        /// </summary>
        private string m_format = "{prefix-substring}({tail}) {text}";



        /// <summary>
        /// 是否显示图标
        /// </summary>
        private bool m_isShowIcon = true;

        /// <summary>
        /// 是否显示线条
        /// </summary>
        private bool m_isShowLine = true;

        /// <summary>
        /// 是否自动应用子节点
        /// </summary>
        private bool m_isAutoCheckChildNodes = true;

		#region 业务属性
		/// <summary>
		/// 标题
		/// </summary>
		private string m_title;

		/// <summary>
		/// 脚标
		/// </summary>
		private string m_footer;

        /// <summary>
        /// 选择模式
        /// </summary>
        private string m_selectMode;

        /// <summary>
        /// 选择范围
        /// </summary>
        private string m_selectRange;

		/// <summary>
		/// 展开模式
		/// </summary>
		private string m_expandMode;

		/// <summary>
		/// 是否只能选择相同父节点的子节点
		/// </summary>
		private bool m_isOnlyCanSelectOnSameParent;

        /// <summary>
		/// 是否展开选中项
		/// </summary>
		private bool m_isExpandCurrentNode;

        /// <summary>
        /// 默认当前项查询方式
        /// </summary>
        private string m_defaultCurrentValue;

		/// <summary>
		/// 是否将当前节点传送到父级
		/// </summary>
		private bool m_isTransferCurrentNodeToParent;

        /// <summary>
        /// 移除类型属性名
        /// </summary>
        private string m_removeTypePropertyName;

        /// <summary>
        /// 移除类型值
        /// </summary>
        private string m_removeTypeValues;

        /// <summary>
        /// 移除值
        /// </summary>
        private string m_removeValue;

        /// <summary>
        /// 是否只移除子节点
        /// </summary>
        private bool m_isOnlyRemoveChild;

        /// <summary>
        /// 文本属性名
        /// </summary>
        private string m_textPropertyName;

        /// <summary>
        /// 值属性名
        /// </summary>
        private string m_valuePropertyName;

        /// <summary>
        /// 父级关系属性名
        /// </summary>
        private string m_parentPropertyName;

        /// <summary>
        /// 尾随属性名
        /// </summary>
        private string m_tailPropertyName;

        /// <summary>
        /// 前缀属性名
        /// </summary>
        private string m_prefixPropertyName;

        /// <summary>
        /// 父级显示文本
        /// </summary>
        private string m_rootText;

        /// <summary>
		/// 父值
		/// </summary>
		private string m_rootValue;

        /// <summary>
        /// 展开图标
        /// </summary>
        private string m_iconExpanded;

        /// <summary>
        /// 未展开图标
        /// </summary>
        private string m_iconCollapsed;

        /// <summary>
        /// 表达式图标
        /// </summary>
        private string m_iconExpression;

        /// <summary>
        /// 自动选择路径
        /// </summary>
        private bool m_isAutoCheckPath;

        /// <summary>
        /// 当空节点时，改变当前项
        /// </summary>
        private bool m_isChangedCurrentNodeWhenEcNode;

        /// <summary>
        /// 空项提示
        /// </summary>
        private string m_emptyPrompt;

        /// <summary>
        /// 管理页面默认当前项值
        /// </summary>
        private int m_manageFormDefaultCurrentId;
		#endregion

		#endregion

		#region 构造函数

		/// <summary>
		/// 初始化 <see cref="SelectTreePresentConfigData"/> 类的新实例。
		/// </summary>
		public SelectTreePresentConfigData()
        {
        }
        #endregion 构造函数结束

		#region 属性

		#region 业务属性
		/// <summary>
		/// 标题
		/// </summary>
		public string Title
		{
			get { return this.m_title; }
			set { this.m_title = value; }
		}

		/// <summary>
		/// 脚标
		/// </summary>
		public string Footer
		{
			get { return this.m_footer; }
			set { this.m_footer = value; }
		}

        /// <summary>
        /// 选择模式
        /// </summary>
        public string SelectMode
        {
            get { return this.m_selectMode; }
            set { this.m_selectMode = value; }
        }

        /// <summary>
        /// 选择范围
        /// </summary>
        public string SelectRange
        {
            get { return this.m_selectRange; }
            set { this.m_selectRange = value; }
        }

        /// <summary>
        /// 是否只能选择相同父节点的子节点
        /// </summary>
        public bool IsOnlyCanSelectOnSameParent
        {
            get { return this.m_isOnlyCanSelectOnSameParent; }
            set { this.m_isOnlyCanSelectOnSameParent = value; }
        }

		/// <summary>
		/// 展开模式
		/// </summary>
		public string ExpandMode
		{
			get { return this.m_expandMode; }
			set { this.m_expandMode = value; }
		}


        /// <summary>
        /// 默认当前项值
        /// </summary>
        public string DefaultCurrentValue
        {
            get { return this.m_defaultCurrentValue; }
            set { this.m_defaultCurrentValue = value; }
        }


		/// <summary>
		/// 是否展开选中项
		/// </summary>
		public bool IsExpandCurrentNode
		{
			get { return this.m_isExpandCurrentNode; }
			set { this.m_isExpandCurrentNode = value; }
		}

		/// <summary>
		/// 是否将当前节点传送到父级
		/// </summary>
		public bool IsTransferCurrentNodeToParent
		{
			get { return this.m_isTransferCurrentNodeToParent; }
			set { this.m_isTransferCurrentNodeToParent = value; }
		}

        /// <summary>
        /// 移除类型属性名
        /// </summary>
        public string RemoveTypePropertyName
        {
            get { return this.m_removeTypePropertyName; }
            set { this.m_removeTypePropertyName = value; }
        }

        /// <summary>
        /// 移除类型值
        /// </summary>
        public string RemoveTypeValues
        {
            get { return this.m_removeTypeValues; }
            set { this.m_removeTypeValues = value; }
        }

        /// <summary>
		/// 移除值
		/// </summary>
		public string RemoveValue
		{
			get { return this.m_removeValue; }
			set { this.m_removeValue = value; }
		}

		/// <summary>
		/// 文本属性名
		/// </summary>
		public string TextPropertyName
		{
			get { return this.m_textPropertyName; }
			set { this.m_textPropertyName = value; }
		}

		/// <summary>
		/// 值属性名
		/// </summary>
		public string ValuePropertyName
		{
			get { return this.m_valuePropertyName; }
			set { this.m_valuePropertyName = value; }
		}

		/// <summary>
		/// 父级关系属性名
		/// </summary>
		public string ParentPropertyName
		{
			get { return this.m_parentPropertyName; }
			set { this.m_parentPropertyName = value; }
		}


        /// <summary>
        /// 格式化
        /// </summary>
        public string Format
        {
            get { return this.m_format; }
            set { this.m_format = value; }
        }

        /// <summary>
        /// 前缀属性名
        /// </summary>
        public string PrefixPropertyName
        {
            get { return this.m_prefixPropertyName; }
            set { this.m_prefixPropertyName = value; }
        }

        /// <summary>
        /// 尾随属性名
        /// </summary>
        public string TailPropertyName
        {
            get { return this.m_tailPropertyName; }
            set { this.m_tailPropertyName = value; }
        }


        /// <summary>
        /// 父级显示文本
        /// </summary>
        public string RootText
        {
            get { return this.m_rootText; }
            set { this.m_rootText = value; }
        }

        /// <summary>
        /// 父值
        /// </summary>
        public string RootValue
        {
            get { return this.m_rootValue; }
            set { this.m_rootValue = value; }
        }

        /// <summary>
        /// 是否显示图标
        /// </summary>
        public bool IsShowIcon
        {
            get { return this.m_isShowIcon; }
            set { this.m_isShowIcon = value; }
        }

        /// <summary>
        /// 是否显示线条
        /// </summary>
        public bool IsShowLine
        {
            get { return this.m_isShowLine; }
            set { this.m_isShowLine = value; }
        }

        /// <summary>
        /// 展开图标
        /// </summary>
        public string IconExpanded
        {
            get { return this.m_iconExpanded; }
            set { this.m_iconExpanded = value; }
        }

        /// <summary>
        /// 未展开图标
        /// </summary>
        public string IconCollapsed
        {
            get { return this.m_iconCollapsed; }
            set { this.m_iconCollapsed = value; }
        }

        /// <summary>
        /// 表达式图标
        /// </summary>
        public string IconExpression
        {
            get { return this.m_iconExpression; }
            set { this.m_iconExpression = value; }
        }

		/// <summary>
		/// 子节点是否自动选中
		/// </summary>
		public bool IsAutoCheckChildNodes
		{
			get { return this.m_isAutoCheckChildNodes; }
			set { this.m_isAutoCheckChildNodes = value; }
		}

        /// <summary>
        /// 自动勾选路径
        /// </summary>
        public bool IsAutoCheckPath
        {
            get { return this.m_isAutoCheckPath; }
            set { this.m_isAutoCheckPath = value; }
        }

        /// <summary>
        /// 是否只移除子节点
        /// </summary>
        public bool IsOnlyRemoveChild
        {
            get { return this.m_isOnlyRemoveChild; }
            set { this.m_isOnlyRemoveChild = value; }
        }

        /// <summary>
        /// 当空节点时，改变当前项
        /// </summary>
        public bool IsChangedCurrentNodeWhenEcNode
        {
            get { return this.m_isChangedCurrentNodeWhenEcNode; }
            set { this.m_isChangedCurrentNodeWhenEcNode = value; }
        }

        /// <summary>
        /// 空项提示
        /// </summary>
        public string EmptyPrompt
        {
            get { return this.m_emptyPrompt; }
            set { this.m_emptyPrompt = value; }
        }

        /// <summary>
        /// 管理页面默认当前项值
        /// </summary>
        public int ManageFormDefaultCurrentId
        {
            get { return this.m_manageFormDefaultCurrentId; }
            set { this.m_manageFormDefaultCurrentId = value; }
        }
		#endregion

		#endregion
    }
}
