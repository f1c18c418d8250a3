using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.ScrollNavigate
{
    /// <summary>
    /// 平坦样式的选项：居中的文字，右上角可带数字角标
    /// </summary>
    public class ScrollItemFlat : ScrollItemBase
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.TextRenderingHint = this.TextRenderingHint;
            TextRenderer.DrawText(g, this.Text, this.Font, this.ClientRectangle, this.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            DrawTip(g);
        }

        /// <summary>
        /// 画数字角标，值为空或等于 IgnoreValue 时不画
        /// </summary>
        private void DrawTip(Graphics _g)
        {
            NumericTipData tip = this.TipData;
            if (tip == null || string.IsNullOrEmpty(tip.DisplayMember) || this.Data == null)
            {
                return;
            }
            string value = Entity.GetValue<string>(this.Data, tip.DisplayMember);
            if (string.IsNullOrEmpty(value) || value == tip.IgnoreValue.ToString())
            {
                return;
            }
            Size size = TextRenderer.MeasureText(value, tip.Font);
            int w = System.Math.Max(size.Width, size.Height);
            Rectangle rect = new Rectangle(this.Width - w - 1 + tip.OffsetX, tip.OffsetY, w, size.Height);
            BorderTool.FillArcArea(_g, rect, tip.BackColor, this.BackColor, tip.Raduis);
            if (tip.BorderWidth > 0)
            {
                BorderTool.DrawArcBorder(_g, rect, tip.BorderColor, tip.Raduis, tip.BorderWidth);
            }
            TextRenderer.DrawText(_g, value, tip.Font, rect, tip.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
