/*
 * A designer element that paints its text, showing a gray placeholder when no text is set. When
 * AutoSize is on and it has a parent, it resizes itself to fit the measured text. ResetAutoSize
 * runs on load and on each text change. Painting centres the text vertically and draws a dotted
 * border, black when focused and white otherwise.
 */
using System;
using Microsoft.WinControls.Designers.Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Element
{
    /// <summary>
    /// 标签
    /// </summary>
    public class LabelElement : DesignerElementBase
    {
        public LabelElement(LabelDesigner _designer) : base(_designer)
        {
            BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// 未设置
        /// </summary>
        public override string Text
        {
            get
            {
                // The placeholder returned here is one of the strings that FaceElementBase.Text
                // reads back as empty. Painting tests base.Text rather than Text, so the
                // placeholder is drawn gray.
                if(string.IsNullOrEmpty(base.Text))
                {
                    return "未设置";
                }
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        public override object GetContent()
        {
            return "";
        }

        /// <summary>
        /// 自动调整大小时，计算
        /// </summary>
        public override void ResetAutoSize()
        {
            //防止不可见
            if (Width < 10)
            {
                Width = 10;
            }
            if (Height < 10)
            {
                Height = 10;
            }

            //如果尺寸不自动，则不处理
            if (Parent == null || !base.AutoSize)
            {
                return;
            }

            // The new size is the measured size, truncated, plus 4 for the 2-pixel padding on each
            // side. Text measuring 37.6 by 17.2 gives a control of 41 by 21.
            SizeF sf = CreateGraphics().MeasureString(this.Text, Font);
            //设置边距
            Padding = new Padding(2);
            //重设自已大小
            Width = (int)sf.Width + 4;
            Height = (int)sf.Height + 4;

            //重设锚定
            RefreshAnchors();
            Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //自动调整
            ResetAutoSize();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            //文本框改变时，自动调整大小
            ResetAutoSize();
        }

        //重绘
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            SolidBrush fontBrush = new SolidBrush(string.IsNullOrEmpty(base.Text) ? Color.Gray : ForeColor);
            int availableTop = Padding.Top + 1;
            SizeF textSzie = g.MeasureString(Text, Font);
            float height = Height - textSzie.Height;
            if (height > 0)
            {
                // For a 30-pixel control and 17-pixel text, 13 / 2 = 6.5 rounds to even 6, and the
                // text is drawn at 7. Text taller than the control keeps the Padding.Top + 1 start
                // instead.
                availableTop = (int)Math.Round(height / 2, 0);
            }
            g.DrawString(Text, Font, fontBrush, Padding.Left, availableTop + 1);
            //边框
            Color bc = Color.White;
            if (IsFocused)
            {
                bc = Color.Black;
            }
            //计算大小
            Rectangle rect = new Rectangle(0,
                0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            Pen pen = new Pen(bc);
            pen.DashPattern = new float[] { 1, 1 };
            e.Graphics.DrawRectangle(pen, rect);
        }

    }
}
