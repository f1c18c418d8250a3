using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 锚点配置.
    /// </summary>
    public class AnchorData
    {
        /// <summary>
        /// 方向.
        /// </summary>
        public string Dictrection { get; set; }

        /// <summary>
        /// x位置偏移.
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// y位置偏移.
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// 宽度.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 高度.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 指示符.
        /// </summary>
        public Cursor Cursor { get; set; }

    }
}
