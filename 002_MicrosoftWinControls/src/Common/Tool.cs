/*
 * Draws rounded, shadowed and arrow-bearing borders with GDI+, and holds the parameter objects
 * that shape them. GetArcBorderPath and GetArcArrowBorderPath build closed GraphicsPath outlines
 * from the per-corner sizes in ArcArgsData. For the arrow path they also use the docked side,
 * offset and size in ArrowArgsData. The draw and fill helpers turn those outlines into strokes or
 * filled regions, and the ones that change SmoothingMode read it first and put it back after
 * drawing. Shadow helpers draw a series of one-pixel steps whose alpha falls off as 100 / 1.5^i.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 边框操作类
    /// </summary>
    public class BorderTool
    {
        /// <summary>
        /// 绘制带背景色的线
        /// </summary>
        /// <param name="_width">Width size</param>
        /// <param name="_height">height size</param>
        /// <param name="_color">color</param>
        public static Image DrawBackGroupLine(int _width, int _height, Color _color)
        {
            // Only the bottom pixel row, y = _height - 1, is drawn on, spanning x from 0 to
            // _width; the rest of the bitmap is left as created.
            var area = new Bitmap(_width, _height);
            var g = Graphics.FromImage(area);
            var p = new Pen(new SolidBrush(_color), 1);
            g.DrawLine(p, 0, _height - 1, _width, _height - 1);
            g.Dispose();
            return area;
        }

        /// <summary>
        /// 绘制圆角边框
        /// </summary>
        /// <param name="_g">graphics</param>
        /// <param name="_rect">rectagle</param>
        /// <param name="_color">color</param>
        /// <param name="_radius">radius</param>
        /// <param name="_width">width</param>
        /// <param name="_isDashBorder">is dash border</param>
        public static void DrawArcBorder(Graphics _g, Rectangle _rect, Color _color, int _radius = 16, int _width = 1, bool _isDashBorder = false)
        {
            //备份原始绘图质量
            var mode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;
            // The single radius is copied to all four corners. The rectangle is shrunk by one
            // pixel in width and height so the outline's Right and Bottom land on the last column
            // and row inside _rect: Left 0 and Width 100 give Right 99.
            var args = new ArcArgsData(_radius);
            var path = GetArcBorderPath(new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1), args);
            var pen = new Pen(_color, _width);
            if (_isDashBorder)
            {
                // Dash lengths are in units of pen width, so a one-pixel pen alternates one drawn
                // and one skipped pixel, and a width of 2 gives 2-pixel dashes and gaps.
                pen.DashPattern = new[] { 1f, 1f };
            }
            _g.DrawPath(pen, path);
            //还原原始绘图质量
            _g.SmoothingMode = mode;
        }

        /// <summary>
        /// 绘制圆角边框
        /// </summary>
        /// <param name="_g">graphics</param>
        /// <param name="_rect">rectagle</param>
        /// <param name="_color">color</param>
        /// <param name="_args">arc args</param>
        /// <param name="_isHightQulity"></param>
        public static void DrawArcBorder(Graphics _g, Rectangle _rect, Color _color, ArcArgsData _args, bool _isHightQulity = true)
        {
            //备份原始绘图质量
            var mode = _g.SmoothingMode;
            // Smoothing is only changed when _isHightQulity is true, but the saved mode is written
            // back in both cases.
            if (_isHightQulity)
            {
                _g.SmoothingMode = SmoothingMode.HighQuality;
                _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
            var path = GetArcBorderPath(new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1), _args);
            Pen pen = new Pen(_color);
            _g.DrawPath(pen, path);
            //还原原始绘图质量
            _g.SmoothingMode = mode;
        }

        /// <summary>
        /// 获取毛坯路径
        /// </summary>
        /// <param name="_rect"></param>
        /// <param name="_radius"></param>
        /// <returns></returns>
        public static GraphicsPath GetArcBorderPath(Rectangle _rect, int _radius = 16)
        {
            // The rectangle is shrunk by one pixel here before the ArcArgsData overload is called,
            // and that overload uses the rectangle exactly as given: a 100x50 input yields a path
            // inside 99x49.
            var args = new ArcArgsData(_radius);
            return GetArcBorderPath(new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1), args);
        }

        /// <summary>
        /// 获取毛坯路径
        /// </summary>
        /// <param name="_rect"></param>
        /// <param name="_args">arc args</param>
        /// <returns></returns>
        public static GraphicsPath GetArcBorderPath(Rectangle _rect, ArcArgsData _args)
        {
            // Corners are added clockwise from the top-left. Each corner value is used as the
            // width and height of the arc's bounding box, so a value of 16 draws a quarter ellipse
            // of radius 8. A value of 0 adds no arc and leaves a square corner. Within one figure,
            // GraphicsPath joins the end of each segment to the start of the next.
            var path = new GraphicsPath();
            // A zero width or height gives back an empty path instead of a degenerate figure.
            if (_rect.Width == 0 || _rect.Height == 0)
            {
                return path;
            }

            if (_args.LeftTop > 0)
            {
                // Start angle 180 with a sweep of 90 traces the top-left quarter from the left
                // side up to the top.
                path.AddArc(_rect.Left, _rect.Top, _args.LeftTop, _args.LeftTop, 180, 90);
            }
            path.AddLine(new Point(_rect.Left + _args.LeftTop, _rect.Top), new Point(_rect.Right - _args.RightTop, _rect.Top));
            if (_args.RightTop > 0)
            {
                path.AddArc(_rect.Right - _args.RightTop, _rect.Top, _args.RightTop, _args.RightTop, 270, 90);
            }
            // Any Shape other than "triangle", including the null left by the constructors, keeps
            // the bottom-right corner and the bottom edge.
            if (_args.Shape != "triangle")
            {
                if (_args.RightBottom > 0)
                {
                    // The box moves up and left by one pixel and grows by one, so it still ends
                    // exactly at Right and Bottom: with Right 99 and RightBottom 16 it spans x 82
                    // to 99.
                    path.AddArc(_rect.Right - _args.RightBottom - 1, _rect.Bottom - _args.RightBottom - 1, _args.RightBottom + 1, _args.RightBottom + 1, 0, 90);
                }
                path.AddLine(new Point(_rect.Right - _args.RightBottom, _rect.Bottom), new Point(_rect.Left + _args.LeftBottom, _rect.Bottom));
            }
            else
            {
                // For "triangle" both bottom corners are skipped. A diagonal runs from the right
                // edge, RightBottom above the bottom, back to the top-left point.
                path.AddLine(new Point(_rect.Right, _rect.Bottom - _args.RightBottom), new Point(_rect.Left, _rect.Top));
            }
            if (_args.Shape != "triangle")
            {
                if (_args.LeftBottom > 0)
                {
                    path.AddArc(_rect.Left, _rect.Bottom - _args.LeftBottom, _args.LeftBottom, _args.LeftBottom, 90, 90);
                }
            }
            // CloseFigure joins the last point back to the start of the first arc, which also
            // draws the left edge.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// 填充圆角区域
        /// </summary>
        /// <param name="_g">graphics</param>
        /// <param name="_rect">rectagle</param>
        /// <param name="_color">color</param>
        /// <param name="_parentColor">parent color</param>
        /// <param name="_radius">radius</param>
        public static void FillArcArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, int _radius)
        {
            //备份原始绘图质量
            var mode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;
            // Painting the whole rectangle in the parent color first leaves that color in the four
            // corners outside the curves; the rounded region is then painted over it in _color.
            _g.FillRegion(new SolidBrush(_parentColor), new Region(_rect));
            var args = new ArcArgsData(_radius);
            var region = new Region(GetArcBorderPath(_rect, args));
            _g.FillRegion(new SolidBrush(_color), region);
            //还原原始绘图质量
            _g.SmoothingMode = mode;
        }

        /// <summary>
        /// 填充圆角区域
        /// </summary>
        /// <param name="_g">graphics</param>
        /// <param name="_rect">rectagle</param>
        /// <param name="_color">color</param>
        /// <param name="_parentColor">parent color</param>
        /// <param name="_args">arc args</param>
        /// <param name="_isHightQulity">is hight qulity</param>
        public static void FillArcArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, ArcArgsData _args, bool _isHightQulity = true)
        {
            //备份原始绘图质量
            var mode = _g.SmoothingMode;
            if (_isHightQulity)
            {
                _g.SmoothingMode = SmoothingMode.HighQuality;
                _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
            // As in the radius overload, the parent color covers the full rectangle before the
            // rounded region is filled on top.
            var brush = new SolidBrush(_parentColor);
            _g.FillRectangle(brush, _rect);
            _g.FillRegion(brush, new Region(_rect));
            var region = new Region(GetArcBorderPath(_rect, _args));
            _g.FillRegion(new SolidBrush(_color), region);
            //还原原始绘图质量
            _g.SmoothingMode = mode;
        }

        /// <summary>
        /// 剪裁边框
        /// </summary>
        /// <param name="_g">graphics</param>
        /// <param name="_rect">rect</param>
        /// <param name="_clipColor">color</param>
        /// <param name="_radius">radius</param>
        public static void ClipBorder(Graphics _g, Rectangle _rect, Color _clipColor, int _radius)
        {
            // The given RGB is kept, but alpha is always 200.
            var clipColor = Color.FromArgb(200, _clipColor.R, _clipColor.G, _clipColor.B);
            // Two passes draw nested rounded outlines. At i = 1 the rectangle moves in one pixel
            // on each side, so 100x40 becomes 98x38 at X+1, Y+1, and the two strokes together
            // cover a two-pixel band along the curve.
            for (int i = 0; i < 2; i++)
            {
                var rClip = new Rectangle(_rect.X + i, _rect.Y + i, _rect.Width - 2 * i, _rect.Height - 2 * i);
                // Each pass goes through the radius overload of DrawArcBorder, so it is also
                // shrunk by one pixel and stroked at high quality.
                DrawArcBorder(_g, rClip, clipColor, _radius);
            }
        }

        /// <summary>
        /// 绘制阴影矩形
        /// </summary>
        /// <param name="_g">graphics</param>
        /// <param name="_rect">rectagle</param>
        /// <param name="_shadowColor">shadow color</param>
        /// <param name="_shadowPixel">shadow pixel</param>
        public static void DrawShadowRectangle(Graphics _g, Rectangle _rect, Color _shadowColor, int _shadowPixel)
        {
            // Each pass draws one rectangle one pixel further out on all sides: at i = 2, a 100x40
            // rectangle at (10,10) becomes 104x44 at (8,8). Alpha is 100 / 1.5^i truncated, giving
            // 100, 66, 44, 29 and 19 for i = 0 to 4. A _shadowPixel of 0 or less draws nothing.
            for (int i = 0; i < _shadowPixel; i++)
            {
                int nX = _rect.X - i;
                int nY = _rect.Y - i;
                int nWdRes = _rect.Width + 2 * i;
                int nHiRes = _rect.Height + 2 * i;

                Pen recPen = new Pen(Color.FromArgb((int)(100 / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B));
                _g.DrawRectangle(recPen, nX, nY, nWdRes, nHiRes);
            }
        }

        /// <summary>
        /// 绘制阴影线
        /// </summary>
        /// <param name="_g">Graphics</param>
        /// <param name="_p1">开始位置</param>
        /// <param name="_p2">结束位置</param>
        /// <param name="_bgColor">背景色（线条颜色）</param>
        /// <param name="_shadowColor">阴影颜色</param>
        /// <param name="_shadowPiexl">高度</param>
        /// <param name="_shadowType">阴影类型</param>
        /// <param name="_increasePixel">增加偏移量</param>
        public static void DrawShadowLine(Graphics _g, Point _p1, Point _p2, Color _bgColor, Color _shadowColor, int _shadowPiexl,
            SplitShadowType _shadowType, int _increasePixel = 0)
        {
            if (_shadowType == SplitShadowType.None)
            {
                return;
            }
            // The line counts as vertical only when both X values match; any other line, a
            // diagonal included, is shifted as a horizontal one.
            string direction = "Horizontal";//水平线
            if (_p1.X == _p2.X)
            {
                direction = "Vertical";//垂直线
            }
            // _p1 and _p2 are Point structs passed by value, so the shifting changes local copies
            // only. The points move before the first draw, so the first line lands one pixel away
            // from the given line.
            for (int i = 0; i < _shadowPiexl; i++)
            {
                switch (direction)
                {
                    case "Horizontal":

                        // From the second pass on, the end point is pushed out by _increasePixel
                        // on each pass: with 2, the third line is 4 pixels longer than the first.
                        if (i > 0)
                        {
                            _p2.X = _p2.X + _increasePixel;
                        }

                        // Shadow_Line steps up one pixel per pass; any other type that is not None
                        // steps down.
                        if (_shadowType == SplitShadowType.Shadow_Line)
                        {
                            _p1.Y -= 1;
                            _p2.Y -= 1;
                        }
                        else
                        {
                            _p1.Y += 1;
                            _p2.Y += 1;
                        }

                        break;
                    case "Vertical":
                        if (i > 0)
                        {
                            _p2.Y = _p2.Y + _increasePixel;
                        }

                        // This is the horizontal rule applied to X: Shadow_Line steps left, and
                        // other types step right.
                        if (_shadowType == SplitShadowType.Shadow_Line)
                        {
                            _p1.X -= 1;
                            _p2.X -= 1;
                        }
                        else
                        {
                            _p1.X += 1;
                            _p2.X += 1;
                        }
                        break;
                }
                Pen penBg = new Pen(_bgColor);
                // A non-empty _bgColor is painted first at the same position, so the translucent
                // shadow pen below blends over that color.
                if (_bgColor != Color.Empty)
                {
                    _g.DrawLine(penBg, _p1, _p2);
                }

                Pen pen = new Pen(Color.FromArgb((int)(100 / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B));
                _g.DrawLine(pen, _p1, _p2);
            }
        }

        /// <summary>
        /// 绘制箭头阴影
        /// </summary>
        /// <param name="_g">graphics</param>
        /// <param name="_arrowColor">arrow color</param>
        /// <param name="_shadowColor">shadow color</param>
        /// <param name="_shadowHeight">shadow pixel</param>
        /// <param name="_p1">p1</param>
        /// <param name="_p2">p2</param>
        /// <param name="_p3">p3</param>
        /// <param name="_dock">箭头方位</param>
        /// <param name="_clearColor">清除颜色</param>
        public static void DrawShadowTriangle(Graphics _g, Color _arrowColor, Color _shadowColor, int _shadowHeight,
            Point _p1, Point _p2, Point _p3, ArrowDockStyle _dock, Color _clearColor)
        {
            // The triangle is filled once in the arrow color before any shadow edge is drawn.
            Point[] poins = new Point[3] { _p1, _p2, _p3 };

            SolidBrush sdrush = new SolidBrush(_arrowColor);
            _g.FillPolygon(sdrush, poins);

            // The first and last points shift one pixel left before the loop, so the shadow edges
            // start just beside the filled triangle's outer points.
            _p1.X -= 1;
            _p3.X -= 1;

            for (int i = 0; i < _shadowHeight; i++)
            {
                // Only ArrowDockStyle.Left moves the points on each pass: the first point moves
                // up, the apex left and the last point down. For other dock values, each pass
                // redraws the same two edges with lower alpha.
                if (_dock == ArrowDockStyle.Left)
                {
                    _p1.Y -= 1;
                    _p2.X -= 1;
                    _p3.Y += 1;
                }

                // A non-empty _clearColor is drawn along the edges first, and the translucent
                // shadow line is then blended onto it.
                if (_clearColor != Color.Empty)
                {
                    Pen penTriangle = new Pen(_clearColor);
                    _g.DrawLine(penTriangle, _p1, _p2);
                    _g.DrawLine(penTriangle, _p2, _p3);
                }

                Pen pen = new Pen(Color.FromArgb((int)(100 / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B));
                {
                    _g.DrawLine(pen, _p1, _p2);
                    _g.DrawLine(pen, _p2, _p3);
                }
            }
        }

        public static void DrawArcShadowArea(Graphics _g, int _shadowHeight, Rectangle _rect, Color _shadowColor, ArcArgsData _args)
        {
            // Rings run from the inside out: i = 0 is inset by _shadowHeight with alpha 100, and
            // each later ring is one pixel larger and fainter. With _shadowHeight 3 on a 100-wide
            // rect at X 0, the rings are X 3 width 94, X 2 width 96 and X 1 width 98, so the
            // darkest ring is the innermost.
            for (int i = 0; i < _shadowHeight; i++)
            {
                int nX = _rect.X + _shadowHeight - i;
                int nY = _rect.Y + _shadowHeight - i;
                int nWdRes = _rect.Width - 2 * _shadowHeight + 2 * i;
                int nHiRes = _rect.Height - 2 * _shadowHeight + 2 * i;
                var rect = new Rectangle(nX, nY, nWdRes, nHiRes);
                var color = Color.FromArgb((int)(100 / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B);
                // The ArcArgsData overload strokes each ring with high-quality smoothing and
                // shrinks it by one more pixel in width and height.
                DrawArcBorder(_g, rect, color, _args);
            }
        }

        /// <summary>
        /// 获取带箭头样式的路径
        /// </summary>
        /// <param name="_rect"></param>
        /// <param name="_arcArgs">arc</param>
        /// <param name="_arrowArgs">箭头</param>
        /// <returns></returns>
        public static GraphicsPath GetArcArrowBorderPath(Rectangle _rect, ArcArgsData _arcArgs, ArrowArgsData _arrowArgs)
        {
            // The outline is built clockwise from the top-left, with the arrow inserted into the
            // edge on its docked side. Without _arrowArgs, only the corner arcs are added, and
            // GraphicsPath joins them with straight segments and closes the figure.
            var path = new GraphicsPath();
            if (_rect.Width == 0 || _rect.Height == 0)
            {
                return path;
            }

            //首先缩减区域
            if (_arrowArgs != null)
            {
                // Space for the arrow is taken from the docked side so that the arrow tip ends up
                // inside the original rectangle. Every case subtracts Height.
                switch (_arrowArgs.DockStyle)
                {
                    // For example, top 0, height 100 and arrow Height 13 give a body starting at
                    // top 13 with height 87, and the apex at 13 - 13 = 0 meets the original top.
                    case ArrowDockStyle.Top:
                        _rect = new Rectangle(_rect.Left, _rect.Top + _arrowArgs.Height, _rect.Width, _rect.Height - _arrowArgs.Height);
                        break;
                    // Only the height shrinks, so the apex at the new Bottom plus Height lands on
                    // the original Bottom.
                    case ArrowDockStyle.Bottom:
                        _rect = new Rectangle(_rect.Left, _rect.Top, _rect.Width, _rect.Height - _arrowArgs.Height);
                        break;
                    // The left edge moves right by Height, so the apex at the new Left minus
                    // Height is the original Left.
                    case ArrowDockStyle.Left:
                        _rect = new Rectangle(_rect.Left + _arrowArgs.Height, _rect.Top, _rect.Width - _arrowArgs.Height, _rect.Height);
                        break;
                    // Only the width shrinks, which leaves Height pixels on the right for the
                    // apex.
                    case ArrowDockStyle.Right:
                        _rect = new Rectangle(_rect.Left, _rect.Top, _rect.Width - _arrowArgs.Height, _rect.Height);
                        break;
                }
            }

            //绘制左上角
            if (_arcArgs.LeftTop > 0)
            {
                path.AddArc(_rect.Left, _rect.Top, _arcArgs.LeftTop, _arcArgs.LeftTop, 180, 90);
            }

            //上方箭头
            if (_arrowArgs != null)
            {
                if (_arrowArgs.DockStyle == ArrowDockStyle.Top)
                {
                    //箭头所在位置
                    var p1 = new Point(_rect.Left + _arcArgs.LeftTop, _rect.Top);
                    // Offset is measured from the body's Left to the start of the arrow base. The
                    // base spans Width pixels with the apex at its middle: Left 0, Offset 30 and
                    // Width 20 give a base from 30 to 50 and the apex at x 40. Width / 2 is
                    // integer division, so an odd width puts the apex half a pixel left of center.
                    var p2 = new Point(_rect.Left + _arrowArgs.Offset, _rect.Top);
                    path.AddLine(p1, p2);
                    var p3 = new Point(p2.X + _arrowArgs.Width / 2, p2.Y - _arrowArgs.Height);
                    path.AddLine(p2, p3);
                    var p4 = new Point(p2.X + _arrowArgs.Width, p2.Y);
                    path.AddLine(p3, p4);
                    var p5 = new Point(_rect.Right - _arcArgs.RightTop, _rect.Top);
                    path.AddLine(p4, p5);
                }
                else
                {
                    path.AddLine(new Point(_rect.Left + _arcArgs.LeftTop, _rect.Top), new Point(_rect.Right - _arcArgs.RightTop, _rect.Top));
                }
            }

            if (_arcArgs.RightTop > 0)
            {
                path.AddArc(_rect.Right - _arcArgs.RightTop, _rect.Top, _arcArgs.RightTop, _arcArgs.RightTop, 270, 90);
            }

            //右边
            if (_arrowArgs != null)
            {
                if (_arrowArgs.DockStyle == ArrowDockStyle.Right)
                {
                    // The right arrow follows the same rule vertically: Offset is measured down
                    // from the body's Top, and the apex points right by Height.
                    var p1 = new Point(_rect.Right, _rect.Top + _arcArgs.RightTop);
                    var p2 = new Point(_rect.Right, _rect.Top + _arrowArgs.Offset);
                    path.AddLine(p1, p2);
                    var p3 = new Point(p2.X + _arrowArgs.Height, p2.Y + _arrowArgs.Width / 2);
                    path.AddLine(p2, p3);
                    var p4 = new Point(p2.X, p2.Y + _arrowArgs.Width);
                    path.AddLine(p3, p4);
                    var p5 = new Point(_rect.Right, _rect.Bottom - _arcArgs.RightBottom);
                    path.AddLine(p4, p5);
                }
            }

            if (_arcArgs.RightBottom > 0)
            {
                path.AddArc(_rect.Right - _arcArgs.RightBottom, _rect.Bottom - _arcArgs.RightBottom, _arcArgs.RightBottom, _arcArgs.RightBottom, 0, 90);
            }

            //下方箭头
            if (_arrowArgs != null)
            {
                if (_arrowArgs.DockStyle == ArrowDockStyle.Bottom)
                {
                    var p1 = new Point(_rect.Right - _arcArgs.RightBottom, _rect.Bottom);
                    // The path runs right to left along the bottom, so the base starts at Offset +
                    // Width and ends at Offset; Offset is still measured from Left, as on the top
                    // edge.
                    var p2 = new Point(_rect.Left + _arrowArgs.Offset + _arrowArgs.Width, _rect.Bottom);
                    path.AddLine(p1, p2);
                    var p3 = new Point(p2.X - _arrowArgs.Width / 2, p2.Y + _arrowArgs.Height);
                    path.AddLine(p2, p3);
                    var p4 = new Point(p2.X - _arrowArgs.Width, p2.Y);
                    path.AddLine(p3, p4);
                    var p5 = new Point(_rect.Left + _arcArgs.LeftBottom, _rect.Bottom);
                    path.AddLine(p4, p5);
                }
                else
                {
                    path.AddLine(new Point(_rect.Right - _arcArgs.RightBottom, _rect.Bottom), new Point(_rect.Left + _arcArgs.LeftBottom, _rect.Bottom));
                }
            }

            if (_arcArgs.LeftBottom > 0)
            {
                path.AddArc(_rect.Left, _rect.Bottom - _arcArgs.LeftBottom, _arcArgs.LeftBottom, _arcArgs.LeftBottom, 90, 90);
            }

            //左边
            if (_arrowArgs != null)
            {
                if (_arrowArgs.DockStyle == ArrowDockStyle.Left)
                {
                    var p1 = new Point(_rect.Left, _rect.Bottom - _arcArgs.LeftBottom);
                    // Running bottom to top, the base starts at Top + Offset + Width and ends at
                    // Top + Offset, so Offset is still measured from Top, as for the right arrow.
                    var p2 = new Point(_rect.Left, _rect.Top + _arrowArgs.Offset + _arrowArgs.Width);
                    path.AddLine(p1, p2);
                    var p3 = new Point(p2.X - _arrowArgs.Height, p2.Y - _arrowArgs.Width / 2);
                    path.AddLine(p2, p3);
                    var p4 = new Point(p2.X, p2.Y - _arrowArgs.Width);
                    path.AddLine(p3, p4);
                    var p5 = new Point(_rect.Left, _rect.Top + _arcArgs.LeftTop);
                    path.AddLine(p4, p5);
                }
            }
            // When no left arrow was added, CloseFigure supplies the left edge.
            path.CloseFigure();
            return path;
        }
    }

    /// <summary>
    /// 圆角参数
    /// </summary>
    public class ArcArgsData : PropertyBase
    {
        /// <summary>
        /// All corners start at 0 and Shape at null, which the path builders draw as a plain
        /// rectangle with square corners.
        /// </summary>
        public ArcArgsData() { }

        public ArcArgsData(int _raduis)
        {
            // The same value sets all four corners; the path builders use it as the arc's
            // bounding-box size, not as a true radius.
            RightTop = RightBottom = LeftBottom = LeftTop = _raduis;
        }

        /// <summary>
        /// 右下角椭圆圆弧半径
        /// </summary>
        public int RightBottom { get; set; }

        /// <summary>
        /// 右上角椭圆圆弧半径
        /// </summary>
        public int RightTop { get; set; }

        /// <summary>
        /// 左下角椭圆圆弧半径
        /// </summary>
        public int LeftBottom { get; set; }

        /// <summary>
        /// 左上角椭圆圆弧半径
        /// </summary>
        public int LeftTop { get; set; }

        /// <summary>
        /// Only the value "triangle" is checked, and only by GetArcBorderPath;
        /// GetArcArrowBorderPath does not read it.
        /// </summary>
        public string Shape { get; set; }
    }


    /// <summary>
    /// 箭头参数
    /// </summary>
    public class ArrowArgsData
    {
        public ArrowArgsData()
        {
            // The defaults put the arrow on the top edge, 20 wide and 13 tall, with Offset 0, so
            // the base starts at the body's left edge.
            DockStyle = ArrowDockStyle.Top;
            Width = 20;
            Height = 13;
        }

        /// <summary>
        /// 箭头参数
        /// </summary>
        /// <param name="_x">x</param>
        /// <param name="_y">y</param>
        /// <param name="_width">width</param>
        /// <param name="_height">height</param>
        public ArrowArgsData(int _x, int _y, int _width, int _height)
        {
            DockStyle = ArrowDockStyle.Top;
            // Offset takes _x. The arrow starts docked to the top edge, so DockStyle has to be set
            // afterward to use any other side.
            Offset = _x;
            Width = _width;
            Height = _height;
        }

        /// <summary>
        /// 箭头方位
        /// </summary>
        public ArrowDockStyle DockStyle { get; set; }

        /// <summary>
        /// 偏移量
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height { get; set; }
    }   
}
