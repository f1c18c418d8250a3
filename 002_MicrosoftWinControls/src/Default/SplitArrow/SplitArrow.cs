/*
 * Draws a filled triangular arrow against the right edge of a user control, sized and placed by
 * the arrow width, height, top offset and colour. Painting happens in OnPaintBackground, which
 * hands its Graphics to DrawArrow unless the arrow is hidden or its direction is None. Resizing,
 * moving and toggling ArrowVisible each force a repaint, while RefreshArrow draws at once on a
 * Graphics created from the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Microsoft.WinControls.Default.SplitArrow
{
    /// <summary>
    /// Panel 分隔线上的折叠箭头控件
    /// </summary>
    public class SplitArrow : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Defaults to Vertical, and the ArrowDirection property is private, so code outside the
        /// class cannot change which branch DrawArrow takes.
        /// </summary>
        private ArrowDirection m_arrowDirection = ArrowDirection.Vertical;		// 箭头方向
        /// <summary>
        /// Offset in pixels from the control's top to the arrow's first point; like the width,
        /// height and colour, changing it only stores the value, which shows after the next
        /// repaint.
        /// </summary>
        private int m_arrowY = 50;												// 箭头起始Y轴坐标
        private int m_arrowWidth = 13;											// 箭头宽
        private int m_arrowHeight = 28;											// 箭头高
        private Color m_arrowColor = Color.White;								// 箭头色
        private bool m_arrowVisible = true;										// 箭头显示状态

        #region	属性定义

        /// <summary>
        /// 获取/设置箭头方向
        /// </summary>
        private ArrowDirection ArrowDirection
        {
            get { return this.m_arrowDirection; }
            set { this.m_arrowDirection = value; }
        }

        /// <summary>
        /// 获取/设置箭头起始Y轴坐标
        /// </summary>
        public int ArrowY
        {
            get { return this.m_arrowY; }
            set { this.m_arrowY = value; }
        }

        /// <summary>
        /// 获取/设置箭头宽
        /// </summary>
        public int ArrowWidth
        {
            get { return this.m_arrowWidth; }
            set { this.m_arrowWidth = value; }
        }

        /// <summary>
        /// 获取/设置箭头高
        /// </summary>
        public int ArrowHeight
        {
            get { return this.m_arrowHeight; }
            set { this.m_arrowHeight = value; }
        }

        /// <summary>
        /// 获取/设置箭头色
        /// </summary>
        public Color ArrowColor
        {
            get { return this.m_arrowColor; }
            set { this.m_arrowColor = value; }
        }

        /// <summary>
        /// 箭头显示状态
        /// </summary>
        public bool ArrowVisible
        {
            get { return this.m_arrowVisible; }
            set 
            {
                // Unlike the other arrow properties, this setter repaints at once, so hiding or
                // showing takes effect immediately.
                this.m_arrowVisible = value;
                this.Refresh();
            }
        }
        #endregion

        /// <summary>
        /// SplitArrow 构造函数
        /// </summary>
        public SplitArrow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 建立箭头
        /// </summary>
        public void RefreshArrow()
        {
            // Passing null makes DrawArrow create its own Graphics; this path does not apply the
            // ArrowVisible and None checks that OnPaintBackground applies.
            this.DrawArrow(null);
        }

        #region	事件触发

        /// <summary>
        /// 当大小发生改变时 
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // The arrow's x position is computed from Width, so a size change must repaint it.
            this.Refresh();
        }

        /// <summary>
        /// 当位置改变时
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            this.Refresh();
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The background is painted first so the arrow sits on top; a hidden arrow leaves only
            // the plain background.
            if (this.ArrowDirection == ArrowDirection.None || !this.ArrowVisible)
            {
                return;
            }
            this.DrawArrow(e.Graphics);
        }
        #endregion

        #region private method
        /// <summary>
        /// 绘制折叠箭头
        /// </summary>
        /// <param name="_g">Graphics 对象</param>
        private void DrawArrow(Graphics _g)
        {
            if (_g == null)
            {
                _g = this.CreateGraphics();
            }

            // High-quality smoothing anti-aliases the slanted edges of the triangle.
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;  


            // The arrow's box is anchored to the right edge, so its left side is Width -
            // ArrowWidth.
            int _left = this.Width - ArrowWidth;
            int _top = ArrowY;
            int _wagle = ArrowWidth;
            int _height = ArrowHeight;

            Point p1, p2, p3;
            // Vertical gives a left-pointing triangle whose flat side lies on the right edge. With
            // the defaults and a width of 109, _left is 96, so p1 is (109, 50), p2 is (96, 64) and
            // p3 is (109, 78).
            if (this.ArrowDirection == ArrowDirection.Vertical)
            {
                p1 = new Point(_left + _wagle, _top);
                p2 = new Point(_left, _top + _height / 2);
                p3 = new Point(_left + _wagle, _top + _height);
            }
            else
            {
                p1 = new Point(_left, _height);
                p2 = new Point(_left + _wagle / 2, 0);
                p3 = new Point(_left + _wagle, _top + _height);
            }

            // The three lines close the triangle from p1 to p2 to p3 and back to p1 before it is
            // filled.
            GraphicsPath _path = new GraphicsPath();
            _path.AddLine(p1, p2);
            _path.AddLine(p2, p3);
            _path.AddLine(p3, p1);

            SolidBrush _sb = new SolidBrush(this.ArrowColor);
            _g.FillPath(_sb, _path);
        }
        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SplitArrow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SplitArrow";
            this.Size = new System.Drawing.Size(109, 663);
            this.ResumeLayout(false);
        }
    }
}
