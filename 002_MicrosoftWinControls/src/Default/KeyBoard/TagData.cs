/*
 * Holds per-key state in each key container's Tag: the style or custom colours set by ResetKey,
 * the background image chosen by SetKeyStyle, and the click flag that KeyPaint reads to draw the
 * pressed look.
 */
using System;
using System.Drawing;

namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// 键盘按键附加数据
    /// </summary>
    public class TagData
    {
        private bool m_isClicking = false;
        /// <summary>
        /// Time of the last press; it starts far in the past and is updated only when the flag is
        /// set to true.
        /// </summary>
        private DateTime m_lastTime = DateTime.Parse("1900-01-01 00:00:00");

        /// <summary>
        /// 初始化键盘按键附加数据
        /// </summary>
        public TagData()
        {
        
        }
        /// <summary>
        /// 获取或设置样式
        /// </summary>
        public KeyBoardStyle Style { get; set; }
        /// <summary>
        /// 获取或设置前景色
        /// </summary>
        public Color ForeColor { get; set; }
        /// <summary>
        /// 获取或设置背景色
        /// </summary>
        public Color BackColor { get; set; }
        /// <summary>
        /// 获取或设置背景图片
        /// </summary>
        public Image BackgroundImage { get; set; }
        /// <summary>
        /// 获取或设置点击状态
        /// </summary>
        public bool IsClicking
        {
            get
            {
                if (this.m_isClicking)
                {
                    // A press counts for one second only, so an unreleased key reverts on its next
                    // repaint. For example, a key pressed at 0 ms reads true at 400 ms and false
                    // at 1200 ms.
                    return (DateTime.Now - this.m_lastTime).TotalMilliseconds < 1000;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.m_isClicking = value;
                if (value)
                {
                    this.m_lastTime = DateTime.Now;
                }
            }
        }
    }
}
