using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 拖动元素时跟随鼠标的虚线框，超出纸张时显示提示文字
    /// </summary>
    public class MoveBox : Label
    {
        public MoveBox()
        {
            this.TextAlign = ContentAlignment.MiddleCenter;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen _pen = new Pen(Color.Black))
            {
                _pen.DashStyle = DashStyle.Dash;
                e.Graphics.DrawRectangle(_pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
    }
}
