/*
 * Both enumerations share List at 0 and Tree at 1; only SearchDialogType adds TreeList.
 */
namespace Microsoft.WinControls.Default.SelectControl.Config {
    /// <summary>
    /// 查找弹框类型枚举
    /// </summary>
    public enum SearchDialogType {
        List = 0,
        Tree = 1,
        TreeList = 2,
    }

    public enum DropDownType {
        List =0,
        Tree = 1,
    }
}
