/*
 * An item control derived from DefaultViewItem that paints across its full area. CreateIcc returns
 * the whole client rectangle, and DrawBorder first marks a checked item with a filled strip on its
 * left edge, then draws the border sides named by the item configuration's BorderAnchor. The
 * constructor turns on AllPaintingInWmPaint so background erasing happens in the paint pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.CheckedSet
{
    /// <summary>
    /// 为移动终端设计的控件项目
    /// </summary>
    public class CheckedItemDefault : DefaultViewItem
    {
        /// <summary>
        /// Designer component container; Dispose releases it when present.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CheckedItemDefault()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// 当在鼠标移动时，是否忽略选择的边框效果
        /// </summary>
        public bool IsIgnoreOverBorder { get; set; }

        /// <summary>
        /// Uses the full size from the origin, with no inset for padding.
        /// </summary>
        protected override Rectangle CreateIcc()
        {
            int x = 0;
            int y = 0;
            int w = Width;
            int h = Height;
            return new Rectangle(x, y, w, h);
        }

        protected override void DrawBorder(Graphics _g)
        {
            if (Checked == true)
            {
                // The checked marker is a strip 6 pixels wide and one pixel short of the full
                // height, drawn even when no border is configured.
                SolidBrush _s = new SolidBrush(Color.FromArgb(108, 139, 211));  
                _g.FillRectangle(_s, 0, 0, 6, Height - 1);
            }
            DefaultViewItemConfig item = ItemConfig;
            if (item.BorderLineStyle == CustomLineStyle.none) { return; }
            // Sides are found as substrings of the lowercased anchor text, so each of top, bottom,
            // left and right that appears in it gets a line.
            string borderArchor = item.BorderAnchor.ToString().ToLower();
            // Under the pointer the border turns to a 1-pixel orange pen, unless
            // IsIgnoreOverBorder is set.
            Pen _pen = IsIn && !IsIgnoreOverBorder ? new Pen(Color.Orange, 1.0f) : new Pen(ItemConfig.BorderLineColor);
            //设置边线的样式
            _pen.DashStyle = DashStyle.Solid;
            CustomLineStyle _lineStyle = item.BorderLineStyle;
            if (_lineStyle == CustomLineStyle.dot)
            {
                // The dot style draws 2 units on and 2 units off, scaled by the pen width.
                _pen.DashPattern = new float[] { 2, 2 };
            }

            if (IsBorderVisible == true)
            {
                // With BorderIsIndent true, lines run along the control edges; otherwise they are
                // inset by the item configuration's Padding.
                if (item.BorderIsIndent == true)
                {

                    if (borderArchor.IndexOf("top") >= 0)
                    {
                        _g.DrawLine(_pen, 0, 0, Width, 0);
                    }
                    if (borderArchor.IndexOf("bottom") >= 0)
                    {
                        _g.DrawLine(_pen, 0, Height - 1, Width, Height - 1);
                    }
                    if (borderArchor.IndexOf("left") >= 0)
                    {
                        _g.DrawLine(_pen, 0, 0, 0, Height);
                    }
                    if (borderArchor.IndexOf("right") >= 0)
                    {
                        _g.DrawLine(_pen, Width - 1, 0, Width - 1, Height);
                    }

                }
                else
                {
                    if (borderArchor.IndexOf("top") >= 0)
                    {
                        _g.DrawLine(_pen, item.Padding.Left, item.Padding.Top, Width - item.Padding.Right - 1, item.Padding.Top);
                    }
                    if (borderArchor.IndexOf("bottom") >= 0)
                    {
                        // For example, Height 46 and Padding.Bottom 5 put the bottom line at y 41.
                        _g.DrawLine(_pen, item.Padding.Left, Height - item.Padding.Bottom, Width - item.Padding.Right - 1, Height - item.Padding.Bottom);
                    }
                    if (borderArchor.IndexOf("left") >= 0)
                    {
                        _g.DrawLine(_pen, item.Padding.Left, item.Padding.Top, item.Padding.Left, Height - item.Padding.Bottom);
                    }
                    if (borderArchor.IndexOf("right") >= 0)
                    {
                        _g.DrawLine(_pen, Width - item.Padding.Right - 1, item.Padding.Top, Width - item.Padding.Right - 1, Height - item.Padding.Bottom);
                    }
                }
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default size of 130 by 46 and zero margin, with font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // CheckedItemDefault
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CheckedItemDefault";
            this.Size = new System.Drawing.Size(130, 46);
            this.ResumeLayout(false);
        }
    }
}
