namespace Microsoft.WinControls.Default.SplitArrow {
    /// <summary>
    /// 箭头方向枚举类型
    /// </summary>
    public enum ArrowDirection {
        /// <summary>
        /// 无箭头
        /// </summary>
        None = 0,
        /// <summary>
        /// 垂直方向的箭头
        /// </summary>
        Vertical = 1,
        /// <summary>
        /// 水平方向的箭头
        /// </summary>
        Horizontal = 2
    }
}
