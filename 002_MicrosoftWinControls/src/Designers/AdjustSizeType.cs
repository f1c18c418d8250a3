/*
 * Picks Width, Height or the whole Size to adjust; Width is 0 and so the default.
 */
namespace Microsoft.WinControls.Designers {
    /// <summary>
    /// 需要调整的尺寸类型
    /// </summary>
    public enum AdjustSizeType {
        Width = 0,
        Height = 1,
        Size = 2,
    }
}
