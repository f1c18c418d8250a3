/*
 * Holds the display settings for a button tip as plain properties: an integer count, text and
 * background colors, a font, a corner radius and X and Y offsets. Each property is backed by a
 * private field with a default value, and each setter stores the given value as it is, with no
 * range check. The Designer attribute ties the class to ButtonExExDesigner for design-time
 * editing.
 */
using System.Drawing;
using System.ComponentModel;
using Microsoft.WinControls.Base;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
namespace Microsoft.WinControls.Buttons
{
    /// <summary>
    /// 提醒配置
    /// </summary>
    [Designer(typeof(ButtonExExDesigner))]
    public class TipConfig : PropertyBase
    {
        public TipConfig()
            : base()
        { }

        /// <summary>
        /// 提示内容
        /// </summary>
        private int m_count = 0;

        /// <summary>
        /// 提示内容
        /// </summary>
        public int Count { get { return m_count; } set { m_count = value; } }

        /// <summary>
        /// 字体颜色
        /// </summary>
        private Color m_foreColor = Color.White;

        /// <summary>
        /// 提示样式颜色
        /// </summary>
        public Color ForeColor { get { return m_foreColor; } set { m_foreColor = value; } }

        /// <summary>
        /// 背景颜色
        /// </summary>
        private Color m_backColor = Color.FromArgb(203, 72, 72);

        /// <summary>
        /// 提示样式颜色
        /// </summary>
        public Color BackColor { get { return m_backColor; } set { m_backColor = value; } }

        /// <summary>
        /// Each TipConfig instance builds its own default Font object, 9 points in the named
        /// family.
        /// </summary>
        private Font m_font = new Font("微软雅黑", 9);

        /// <summary>
        /// 提示内容字体
        /// </summary>
        public Font Font { get { return m_font; } set { m_font = value; } }

        /// <summary>
        /// 圆角半径
        /// </summary>
        private int m_radius = 8;
        /// <summary>
        /// 圆角半径(1--10)
        /// </summary>
        public int Radius { get { return m_radius; } set { m_radius = value; } }

        /// <summary>
        /// Both offsets default to 0 and accept any integer, negative values included, because the
        /// setters store values directly.
        /// </summary>
        private int m_offseX = 0;
        /// <summary>
        /// X轴偏移
        /// </summary>
        public int OffseX { get { return m_offseX; } set { m_offseX = value; } }

        private int m_offsetY = 0;
        /// <summary>
        /// Y轴偏移
        /// </summary>
        public int OffsetY { get { return m_offsetY; } set { m_offsetY = value; } }
    }
}
