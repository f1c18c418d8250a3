using System.Drawing;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 虚拟边框参数：标签文字后面画的圆角框
    /// </summary>
    public class BorderParameters
    {
        public BorderParameters()
        {
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        public bool Visible { get; set; }
        /// <summary>
        /// 宽度，0 取控件的宽度
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// 高度，0 取控件的高度
        /// </summary>
        public int Height { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        /// <summary>
        /// 圆角半径
        /// </summary>
        public int Radius { get; set; }
        /// <summary>
        /// 填充颜色
        /// </summary>
        public Color BackColor { get; set; }
        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color Color { get; set; }
    }
}
