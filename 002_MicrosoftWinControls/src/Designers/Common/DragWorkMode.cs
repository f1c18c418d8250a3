namespace Microsoft.WinControls.Designers.Common {
    /// <summary>
    /// Current drag operation in the designer; None means no drag in progress.
    /// </summary>
    public enum DragWorkMode {
        None = 0,//无操作
        CatchElements = 1,//集合元素
        MoveOne = 2,//移动一个
        MoveMutil = 3,//移动多个
        Resize = 4,//调整尺寸
    }
}
