namespace Microsoft.WinControls.Designers {

    /// <summary>
    /// 对其方向
    /// </summary>
    public enum AlignDirection {
        /// <summary>
        /// 顶部对其
        /// </summary>
        Top = 0,
        /// <summary>
        /// 底部对其
        /// </summary>
        Bottom = 1,
        /// <summary>
        /// 左侧对其
        /// </summary>
        Left = 2,
        /// <summary>
        /// 右侧对其
        /// </summary>
        Right = 3
    }
}
