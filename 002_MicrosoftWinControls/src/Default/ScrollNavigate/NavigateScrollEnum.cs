using System;

namespace Microsoft.WinControls.Default.ScrollNavigate {
    /// <summary>
    /// 滚动条样式
    /// </summary>
    public enum NavigateScrollStyle {
        /// <summary>
        /// 平坦
        /// </summary>
        Flat = 0,
    }

    /// <summary>
    /// 显示方向
    /// </summary>
    public enum DisplayStyle {
        /// <summary>
        /// Whether the scroll navigator shows arrows or a "more" marker.
        /// </summary>
        Arrow = 0,
        More = 1,
    }

    /// <summary>
    /// Arrows drawn as a character or as a large arrow.
    /// </summary>
    public enum NavigateScrollArrowStyle {
        Char = 0,
        LargeArrow = 1,
    }
}
