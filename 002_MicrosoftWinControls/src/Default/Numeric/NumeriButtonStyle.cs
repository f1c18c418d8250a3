namespace Microsoft.WinControls.Default.Numeric {
    /// <summary>
    /// 按钮样式
    /// </summary>
    public enum NumeriButtonStyle {
        /// <summary>
        /// 空
        /// </summary>
        None = 0,
        /// <summary>
        /// 常规
        /// </summary>
        Default = 1,
        /// <summary>
        /// 圆形
        /// </summary>
        Circle = 2,
    }
}
