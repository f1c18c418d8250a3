namespace Microsoft.WinControls.Designers.PrintPraser {
    /// <summary>
    /// 文档显示模式
    /// </summary>
    public enum DocumentDisplayMode {
        /// <summary>
        /// 标准浏览模式
        /// </summary>
        Design = 0,
        /// <summary>
        /// 打印预览模式
        /// </summary>
        Print = 1
    }
}
