/*
 * Stores one rectangular area with an owner, a config object, a flag for whether the pointer is
 * inside it, and an enable flag; it holds state only and computes nothing.
 */
using System;
using System.Drawing;

namespace Microsoft.WinControls.Common
{
    [Serializable]
    public class HotArea
    {
        internal string Action { get; set; }

        public object Owner { get; set; }
        /// <summary>
        /// otherdata
        /// </summary>
        public object Config { get; set; }
        /// <summary>
        /// 热区的位置
        /// </summary>
        public Rectangle Bounds { get; set; }
        /// <summary>
        /// 热区的鼠标指针状态
        /// </summary>
        public bool IsIn { get; set; }

        /// <summary>
        /// Starts true, so a new area is enabled until a caller sets it otherwise.
        /// </summary>
        private bool m_enable = true;
        /// <summary>
        /// enable
        /// </summary>
        public bool Enable
        {
            get { return m_enable; }
            set { m_enable = value; }
        }
    }
}
