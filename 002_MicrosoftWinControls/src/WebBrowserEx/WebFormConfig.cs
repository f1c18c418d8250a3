namespace Microsoft.WinControls.WebBrowserEx
{
    /// <summary>
    /// 浏览器类内容区域网关
    /// </summary>
    public class WebFormConfig
    {
        /// <summary>
        /// 工作区域设置
        /// </summary>
        private WorkAreaConfig m_workArea = new WorkAreaConfig();
        /// <summary>
        /// 对话框区域设置
        /// </summary>
        private DialogConfig m_dialog = new DialogConfig();

        /// <summary>
        /// 构造函数
        /// </summary>
        public WebFormConfig()
        {
        }

        /// <summary>
        /// 工作区域设置
        /// </summary>
        public WorkAreaConfig WorkArea
        {
            // Both settings start as new instances, so these never return null unless a caller
            // assigns null.
            get { return m_workArea; }
            set { m_workArea = value; }
        }


        /// <summary>
        /// 对话框区域设置
        /// </summary>
        public DialogConfig Dialog
        {
            // Same as WorkArea: non-null until a caller assigns null.
            get { return m_dialog; }
            set { m_dialog = value; }
        }
    }
}
