namespace Microsoft.WinControls.Default.TabHeader {
    /// <summary>
    /// 状态枚举
    /// </summary>
    public enum TabHeaderBarStatus {
        /// <summary>
        /// Lower-case names are kept; normal is unpressed and click is pressed.
        /// </summary>
        normal = 0,
        click = 1,
    }

    /// <summary>
    /// Decides whether item content width sets the header width.
    /// </summary>
    public enum ItemFillMode {
        /// <summary>
        /// 固定模式,忽略子项内容宽度
        /// </summary>
        Fixed = 0,
        /// <summary>
        /// 填充模式,子项内容宽度将影响头部宽度
        /// </summary>
        Fill = 1,
    }

}
