using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.WinControls.ListView
{
    /// <summary>
    /// 绘制事件类
    /// </summary>
    public class DrawEventArgs
    {
        /// <summary>
        /// 绘制的内容类型
        /// </summary>
        public ContentType Type { get; set; }

        /// <summary>
        /// 是否取消内部绘制
        /// </summary>
        public bool IsCancel { get; set; }

        /// <summary>
        /// 绘制边界
        /// </summary>
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// 绘制的文本字体
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// 绘制的画刷
        /// </summary>
        public Brush Brush { get; set; }

        /// <summary>
        /// 文本格式
        /// </summary>
        public StringFormat TextFomrat { get; set; }

        /// <summary>
        /// 绘制内容
        /// </summary>
        public object Content { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        public ContentItemConfig Config { get; set; }
    }
}
