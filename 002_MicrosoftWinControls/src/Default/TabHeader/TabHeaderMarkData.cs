/*
 * Holds the size, text offsets, colours and font of the corner mark a TabHeaderBar draws when its
 * MarkTip is not empty. A TabHeaderControl keeps one instance in MarkData, and all its bars read
 * it while painting.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.TabHeader
{
    public class TabHeaderMarkData
    {
        /// <summary>
        /// Width of the mark rectangle, and also its distance from the right edge of the bar's clip
        /// area.
        /// </summary>
        private int m_indentX = 30;                                     // x 轴缩进量
        /// <summary>
        /// Height of the mark rectangle, measured down from the top of the clip area.
        /// </summary>
        private int m_indentY = 30;                                     // y 轴缩进量

        /// <summary>
        /// Added to the mark rectangle's top-left corner to place the tip text; with the defaults
        /// the text starts 12 pixels right and 3 pixels down.
        /// </summary>
        private int m_textOffsetX = 12;
        private int m_textOffsetY = 3;

        private Color m_foreColor = Color.White;                        // 标记项前景色
        /// <summary>
        /// Used both to fill and to outline the mark, while the tip text is drawn in m_foreColor.
        /// </summary>
        private Color m_backColor = Color.Green;                        // 标记项背景色
        /// <summary>
        /// Each instance creates its own 9-point Arial font.
        /// </summary>
        private Font m_font = new Font("Arial", 9);                     // 标记字体


        public TabHeaderMarkData()
        {
        }


        /// <summary>
        /// 关联的 Bar 对象
        /// </summary>
        public TabHeaderBar LinkCtrl { get; set;}

        /// <summary>
        /// 获取/设置 x 轴缩进量
        /// </summary>
        public int IndentX
        {
            get
            {
                return this.m_indentX;
            }
            set
            {
                this.m_indentX = value;
            }
        }

        /// <summary>
        /// 获取/设置 y 轴缩进量
        /// </summary>
        public int IndentY
        {
            get
            {
                return this.m_indentY;
            }
            set
            {
                this.m_indentY = value;
            }
        }

        /// <summary>
        /// 获取/设置标记文本在 x 轴方向上的偏移量
        /// </summary>
        public int TextOffsetX
        {
            get
            {
                return m_textOffsetX;
            }
            set
            {
                m_textOffsetX = value;
            }
        }

        /// <summary>
        /// 获取/设置标记文本在 y 轴方向上的偏移量
        /// </summary>
        public int TextOffsetY
        {
            get
            {
                return m_textOffsetY;
            }
            set
            {
                m_textOffsetY = value;
            }
        }

        /// <summary>
        /// 获取/设置前景色
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return this.m_foreColor;
            }
            set
            {
                this.m_foreColor = value;
            }
        }

        /// <summary>
        /// 获取/设置背景色
        /// </summary>
        public Color BackColor
        {
            get
            {
                return this.m_backColor;
            }
            set
            {
                this.m_backColor = value;
            }
        }

        /// <summary>
        /// 获取/设置标记文本的字体
        /// </summary>
        public Font Font
        {
            get
            {
                return this.m_font;
            }
            set
            {
                this.m_font = value;
            }
        }
    }
}
