namespace Microsoft.WinControls.Default.SelectControl {
    /// <summary>
    ///  SearchDialog展现模式
    /// </summary>
    public enum SearchDialogPresentMode {
        /// <summary>
        /// None sets neither static nor dynamic refresh behaviour.
        /// </summary>
        None = 0,
        /// <summary>
        /// 静态，即，数据发送变化不会触发自动刷新
        /// </summary>
        Static = 1,
        /// <summary>
        /// 动态，即，数据发送变化会自动刷新
        /// </summary>
        Dynamic = 2
    }

    /// <summary>
    /// 弹框显示位置
    /// </summary>
    public enum DialogPresentPosition {
        /// <summary>
        /// Where the dialog opens: under the control as a drop-down, or centred on the screen.
        /// </summary>
        DropdownList = 0,
        ScreenCetner = 1,
    }

    /// <summary>
    /// 返回值类型
    /// </summary>
    public enum ReturnValueType {
        /// <summary>
        /// What a selection returns: one field, the source data item, or the source list.
        /// </summary>
        Field=0,
        SourceData=1,
        SourceList=2,
    }
}
