/*
 * Holds the settings of the triangular badge that ButtonEx.DrawCornerTip draws in the button's
 * top-right corner. These are its size, colors, font and text offsets, the number it shows and the
 * threshold below which it is hidden. Changing Value repaints the parent button when one was
 * given.
 */
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.Common;

namespace Microsoft.WinControls.Default.Buttons
{
    #region+CornerTipConfig

    /// <summary>
    /// 角标的配置属性
    /// </summary>
    public class CornerTipConfig : PropertyBase
    {
        #region+构造函数

        /// <summary>
        /// _parent may be null; in that case Value changes store the number without repainting
        /// anything.
        /// </summary>
        public CornerTipConfig(ButtonEx _parent)
        {
            m_parent = _parent;
        }

        #endregion

        #region + 属性

        private ButtonEx m_parent;

        /// <summary>
        /// OffseX and OffsetY are added to the text position computed by DrawCornerTip, after its
        /// clamp at zero.
        /// </summary>
        private int m_offseX;
        public int OffseX
        {
            get { return m_offseX; }
            set { m_offseX = value; }
        }
        private int m_offsetY;
        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }

        /// <summary>
        /// In DrawCornerTip, ForeColor is the text brush and BackColor fills the triangle path.
        /// </summary>
        private Color m_foreColor = Color.White;
        /// <summary>
        /// 前景色
        /// </summary>
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }
        /// <summary>
        /// 背景色
        /// </summary>
       
        private Color m_backColor = Color.FromArgb(203, 72, 72);
        public Color BackColor
        {
            get { return m_backColor; } set { m_backColor = value; }
        }

        private Font m_font = new Font("微软雅黑", 9, FontStyle.Bold);

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }
      
        /// <summary>
        /// 宽度
        /// </summary>
        private int m_width = 25;

        /// <summary>
        /// Width and Height size the badge rectangle anchored at the button's top-right corner.
        /// Width also drives the text centering there.
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        private int m_height = 20;

        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        /// <summary>
        /// 最小显示
        /// </summary>
        private int m_minValue = 99;

        /// <summary>
        /// DrawCornerTip skips the badge while Value is below this, so the default of 99 shows it
        /// only from 99 up.
        /// </summary>
        public int MinValue
        {
            get { return m_minValue; }
            set { m_minValue = value; }
        }

        private int m_value;

        /// <summary>
        /// Unlike TipConfig.Count, every assignment repaints the parent, including zero and
        /// repeated values.
        /// </summary>
        public int Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                if (m_parent != null)
                {
                    m_parent.Refresh();
                }
                
            }
        }
        #endregion
       
    }

    #endregion
}
