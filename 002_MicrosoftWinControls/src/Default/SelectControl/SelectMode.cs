/*
 * Selection is single at 0, which is the default, and multiple at 1.
 */
namespace Microsoft.WinControls.Default.SelectControl {
    /// <summary>
    /// 参数选择类型，单选/多选
    /// </summary>
    public enum SelectMode {
        One=0,
        Mutil= 1,
    }
}
