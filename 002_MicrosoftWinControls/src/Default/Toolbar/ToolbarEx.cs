/*
 * ToolStrip that can paint over its right-hand tail with the back colour and draw a bottom border
 * line after the normal rendering.
 */
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.Toolbar
{
    public class ToolbarEx : ToolStrip
    {
        private bool m_isClearTail = true;
        private Color m_bottomBorderColor = Color.Silver;
        public bool IsDrawBottomLine { get; set; }
        public Color BottomBorderColor { get { return m_bottomBorderColor; } set { m_bottomBorderColor = value; } }
        public bool IsClearTail { get { return m_isClearTail; } set { m_isClearTail = value; } }
        #region 私有方法
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (IsClearTail)
            {
                SolidBrush sb = new SolidBrush(BackColor);
                // A strip starting 5 pixels from the right edge is filled with BackColor, covering
                // what the base renderer drew there.
                Rectangle rec = new Rectangle(Width - 5, Top, Width, e.ClipRectangle.Height);
                e.Graphics.FillRectangle(sb, rec);
            }
            if (IsDrawBottomLine)
            {
                Pen p = new Pen(BottomBorderColor);
                // Drawn 2 pixels above the bottom edge, e.g. a height of 25 puts the line at y 23.
                PointF st = new PointF(0, Height -2);
                PointF et = new PointF(Width, Height -2);
                e.Graphics.DrawLine(p, st, et);
            }
        }
        #endregion
    }
}
