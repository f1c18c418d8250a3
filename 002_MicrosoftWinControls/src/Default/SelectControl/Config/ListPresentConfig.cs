namespace Microsoft.WinControls.Default.SelectControl.Config
{
	using System;

	/// <summary>
    /// 展示配置
    /// </summary>
    [Serializable]
	public class ListPresentConfig
    {
		#region 成员

        /// <summary>
        /// 模块
        /// </summary>
        private string m_moduleCode;

        /// <summary>
        /// 功能
        /// </summary>
        private string m_functionCode;

        /// <summary>
        /// 标题
        /// </summary>
        private string m_title;

        /// <summary>
        /// 选择模式
        /// </summary>
        private string m_selectMode;

        /// <summary>
        /// 选择范围
        /// </summary>
        private string m_selectRnage;

        /// <summary>
        /// 移除值
        /// </summary>
        private string m_removeValue;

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
        /// 父值
        /// </summary>
        private string m_rootValue;

		/// <summary>
		/// Type of the list items. System.Type is serializable, so this field does not stop the
		/// class from being binary-serialized.
		/// </summary>
		private Type m_itemDataType;
        #endregion

        #region 构造

        /// <summary>
        /// 初始化 <see cref="ListPresentConfig"/> 类的新实例。
        /// </summary>
        public ListPresentConfig()
        {
        }
        #endregion

        #region 属性

		#region 业务相关

        /// <summary>
        /// 模块
        /// </summary>
        public string ModuleCode
        {
            get { return this.m_moduleCode; }
            set { this.m_moduleCode = value; }
        }

        /// <summary>
        /// 功能
        /// </summary>
        public string FunctionCode
        {
            get { return this.m_functionCode; }
            set { this.m_functionCode = value; }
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
        public string SelectRnage
        {
            get { return this.m_selectRnage; }
            set { this.m_selectRnage = value; }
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
        /// 尾随属性名
        /// </summary>
        public string TailPropertyName
        {
            get { return this.m_tailPropertyName; }
            set { this.m_tailPropertyName = value; }
        }

        /// <summary>
        /// 父值
        /// </summary>
        public string RootValue
        {
            get { return this.m_rootValue; }
            set { this.m_rootValue = value; }
        }
		#endregion

		/// <summary>
		/// 数据类型
		/// </summary>
		public Type ItemDataType
		{
			get { return this.m_itemDataType; }
			set { this.m_itemDataType = value; }
		}
        #endregion
    }
}
