/*
 * Static GDI+ helpers that stroke borders, fill shapes and draw fading shadows on a Graphics
 * supplied by the caller. Shapes come from path builders: a rounded rectangle with per-corner
 * sizes from ArcArgsData, the same outline with a top arrow from ArrowArgsData, an octagon with
 * diagonally cut corners, and a fixed stepped-corner polygon. Most draw and fill methods first
 * switch the caller's Graphics to high-quality smoothing and leave it that way. They then build a
 * path and stroke it or fill its region. Shadow methods repeat an outline one pixel further per
 * step, with alpha 100 / 1.5^i, so each ring is fainter.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace Microsoft.WinControls.Common
{
    public class BorderTool
    {
        #region DrawLine

        /// <summary>
        /// Returns a new bitmap of the given size that the caller owns. Only a one-pixel line along
        /// its bottom row is drawn; the rest is left untouched.
        /// </summary>
        public static Image DrawBackGroupLine(int _width, int _height, Color _color)
        {
            Bitmap image = new Bitmap(_width, _height);
            Graphics gp = Graphics.FromImage(image);
            Pen pen = new Pen(new SolidBrush(_color), 1);
            // The line sits at _height - 1 because that is the last pixel row; at _height it would
            // fall outside the bitmap.
            gp.DrawLine(pen, 0, _height - 1, _width, _height - 1);//x,y,x+width,y
            gp.Dispose();
            return image;
        }
        #endregion

        #region DrawPoly

        /// <summary>
        /// Only _pointNum 5 strokes an outline, using the stepped corners. Any other value fills
        /// the cut-corner octagon as a solid region, with _pointNum as the corner cut length.
        /// </summary>
        public static void DrawPolyBorder(Graphics _g, Rectangle _rect, Color _color, int _pointNum = 0)
        {
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            Pen pen = new Pen(_color);
            if (_pointNum == 5)
            {
                // PathPoints flattens the stepped polygon into the point array that DrawPolygon
                // expects.
                PointF[] points = GetPolyBorderPath5(_rect, _pointNum).PathPoints;
                _g.DrawPolygon(pen, points);
            }
            else
            {
                Region region = new Region(GetPolyBorderPath(_rect, _pointNum));
                _g.FillRegion(new SolidBrush(_color), region);
            }
        }


        /// <summary>
        /// Fills the same two shapes that DrawPolyBorder uses and chooses between them by the same
        /// _pointNum == 5 test.
        /// </summary>
        public static void FillPolyArea(Graphics _g, Rectangle _rect, Color _color, int _pointNum = 0)
        {
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            Region region;
            if (_pointNum == 5)
            {
                region = new Region(GetPolyBorderPath5(_rect, _pointNum));
                _g.FillRegion(new SolidBrush(_color), region);
            }
            else
            {
                region = new Region(GetPolyBorderPath(_rect, _pointNum));
                _g.FillRegion(new SolidBrush(_color), region);
            }
        }


        /// <summary>
        /// Paints the whole rectangle in _parentColor before the shape is filled. The cut corners
        /// outside the shape therefore show the parent colour and not whatever was there before.
        /// </summary>
        public static void FillPolyArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, int _pointNum = 0)
        {
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            _g.FillRectangle(new SolidBrush(_parentColor), _rect);
            Region region;
            if (_pointNum == 5)
            {
                region = new Region(GetPolyBorderPath5(_rect, _pointNum));
                _g.FillRegion(new SolidBrush(_color), region);
            }
            else
            {
                region = new Region(GetPolyBorderPath(_rect, _pointNum));
                _g.FillRegion(new SolidBrush(_color), region);
            }
        }

        #endregion

        #region DrawArc

        /// <summary>
        /// Strokes a rounded outline with the same size on every corner, by wrapping _radius in
        /// ArcArgsData.
        /// </summary>
        public static void DrawArcBorder(Graphics _g, Rectangle _rect, Color _color, int _radius = 16)
        {
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            ArcArgsData args = new ArcArgsData(_radius);

            // Width and height shrink by 1 because Rectangle.Right and Bottom are one past the
            // last pixel. For a 0,0,100,50 rect the path's right edge lands at x 99 and stays
            // inside the rect.
            Rectangle rect = new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1);
            GraphicsPath gps = GetArcBorderPath(rect, args);
            Pen pen = new Pen(_color, 1);
            _g.DrawPath(pen, gps);
        }


        /// <summary>
        /// Works like the single-radius overload but takes a separate size for each corner. It uses
        /// the pen's default width of 1.
        /// </summary>
        public static void DrawArcBorder(Graphics _g, Rectangle _rect, Color _color, ArcArgsData _args)
        {
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            Rectangle rect = new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1);
            GraphicsPath gps = GetArcBorderPath(rect, _args);
            Pen pen = new Pen(_color);
            _g.DrawPath(pen, gps);
        }


        /// <summary>
        /// Fills the rectangle in _parentColor and then fills the rounded region in _color, so the
        /// corners outside the arcs keep the parent colour. Unlike DrawArcBorder, the rect is not
        /// shrunk by a pixel.
        /// </summary>
        public static void FillArcArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, int _radius)
        {
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            _g.FillRegion(new SolidBrush(_parentColor), new Region(_rect));
            ArcArgsData args = new ArcArgsData(_radius);
            GraphicsPath gps = GetArcBorderPath(_rect, args);
            Region region = new Region(gps);
            _g.FillRegion(new SolidBrush(_color), region);
        }


        /// <summary>
        /// Works like the single-radius fill but takes a separate size for each corner from _args.
        /// </summary>
        public static void FillArcArea(Graphics _g, Rectangle _rect, Color _color, Color _parentColor, ArcArgsData _args)
        {
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            _g.FillRegion(new SolidBrush(_parentColor), new Region(_rect));
            GraphicsPath gps = GetArcBorderPath(_rect, _args);
            Region region = new Region(gps);
            _g.FillRegion(new SolidBrush(_color), region);
        }

        #endregion

        /// <summary>
        /// 圆角
        /// </summary>
        public static void ClipBorder(Graphics _g, Rectangle _rect, Color _clipColor, int _radius)
        {
            //note : _clipColor ，在圆角对框体进行裁剪时，这个地方就要进行颜色调整
            Color colorRedress = Color.FromArgb(200, _clipColor.R, _clipColor.G, _clipColor.B);  //调整颜色，人眼视觉效果好点
            // Draws two concentric rounded outlines, the second inset by one pixel on every side.
            // For a 10,10,100,50 rect this gives 10,10,100,50 and then 11,11,98,48, and
            // DrawArcBorder shrinks each by one more pixel.
            for (int i = 0; i < 2; i++)
            {
                Rectangle reeect = new Rectangle(_rect.X + i, _rect.Y + i, _rect.Width - 2 * i, _rect.Height - 2 * i);
                DrawArcBorder(_g, reeect, colorRedress, _radius);
            }
        }


        #region Shadow

        /// <summary>
        /// 阴影矩形绘制样式
        /// </summary>
        public static void DrawShadowRectangle(Graphics _g, Rectangle _rect, Color _shadowColor, int _shadowPixel)
        {
            // Ring i grows the rectangle by i pixels on every side. Ring 0 is the rectangle's own
            // outline, and _shadowPixel 0 draws nothing.
            for (int i = 0; i < _shadowPixel; i++)
            {
                int x = _rect.X - i;
                int y = _rect.Y - i;
                int width = _rect.Width + 2 * i;
                int height = _rect.Height + 2 * i;
                // Alpha falls off geometrically and is truncated to an int: i = 0, 1, 2, 3 gives
                // 100, 66, 44, 29.
                Color color = Color.FromArgb((int)(100 / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B);
                Pen p = new Pen(color);
                _g.DrawRectangle(p, x, y, width, height);
            }
        }


        /// <summary>
        /// 阴影线
        /// </summary>
        public static void DrawShadowLine(Graphics _g, Point _p1, Point _p2, Color _shadowColor, int _shadowPiexl, SplitShadowType _shadowType)
        {
            //去除分界
            if (_shadowType == SplitShadowType.None) return;

            // Orientation is decided only by equal X values. Any other pair, including a diagonal,
            // is treated as horizontal.
            string lineType = (_p1.X == _p2.X) ? "Vertical" : "Horizontal";

            // Both points move one pixel before each draw, so the first shadow line is already
            // offset from the given line. Shadow_Line moves up or left, and every other non-None
            // type moves down or right. The Points are value copies, so the caller's points are
            // unchanged.
            for (int i = 0; i < _shadowPiexl; i++)
            {
                switch (lineType)
                {
                    case "Horizontal":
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
                Color color = Color.FromArgb((int)(100 / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B);
                Pen p = new Pen(color);
                _g.DrawLine(p, _p1, _p2);
            }

        }


        /// <summary>
        /// Fills the triangle, then draws fading copies of edges p1-p2 and p2-p3; the edge p3-p1
        /// gets no shadow. Only ArrowDock.Left moves the points between passes. For any other dock,
        /// every pass redraws the same two lines in the same place.
        /// </summary>
        public static void DrawShadowTriangle(Graphics _g, Color _arrowColor, Color _shadowColor, int _shadowHeight, Point _p1, Point _p2, Point _p3, ArrowDock _dock, Color _clearColor)
        {
            //画箭头
            Point[] arrowPoints = new Point[] { _p1, _p2, _p3 };
            SolidBrush sb = new SolidBrush(_arrowColor);
            _g.FillPolygon(sb, arrowPoints);

            //左侧的阴影要向左偏移
            _p1.X -= 1;
            // The whole triangle is shifted left by one pixel through p1 and p3, and p2 moves left
            // on each pass that follows.
            _p3.X -= 1;

            for (int i = 0; i < _shadowHeight; i++)
            {
                switch (_dock)
                {
                    case ArrowDock.Left:
                        // For a left dock each pass moves p1 up, p2 left and p3 down, so every
                        // ring is a slightly larger outline one pixel further out.
                        _p1.Y -= 1;
                        _p2.X -= 1;
                        _p3.Y += 1;
                        break;
                    default:
                        break;
                }

                // Color.Empty means no clearing. Otherwise each line is first drawn opaque in the
                // clear colour, so the semi-transparent shadow blends over that colour and not
                // over earlier passes.
                if (_clearColor != Color.Empty)
                {
                    Pen pClear = new Pen(_clearColor);
                    _g.DrawLine(pClear, _p1, _p2);
                    _g.DrawLine(pClear, _p2, _p3);
                }
                Color color = Color.FromArgb((int)(100 / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B);
                Pen p = new Pen(color);
                _g.DrawLine(p, _p1, _p2);
                _g.DrawLine(p, _p2, _p3);
            }
        }

        #region DrawArcShadowArea

        /// <summary>
        /// Draws the shadow inside _rect, from the strongest ring at the deepest inset out to the
        /// faintest near the edge. With _shadowHeight 3 and rect 0,0,100,50, i = 0 gives 3,3,94,44
        /// at alpha 100 and i = 2 gives 1,1,98,48 at alpha 44.
        /// </summary>
        public static void DrawArcShadowArea(Graphics _g, int _shadowHeight, Rectangle _rect, Color _shadowColor, ArcArgsData _args)
        {
            for (int i = 0; i < _shadowHeight; i++)
            {
                int x = _rect.X + _shadowHeight - i;
                int y = _rect.Y + _shadowHeight - i;
                int width = _rect.Width - 2 * _shadowHeight + 2 * i;
                int height = _rect.Height - 2 * _shadowHeight + 2 * i;
                Rectangle rect1 = new Rectangle(x, y, width, height);
                Color color = Color.FromArgb((int)(100 / Math.Pow(1.5, i)), _shadowColor.R, _shadowColor.G, _shadowColor.B);
                DrawArcBorder(_g, rect1, color, _args);
            }
        }

        #endregion

        #region Private GraphicsPath

        /// <summary>
        /// Builds a closed figure clockwise from the top-left corner. Each corner adds an arc only
        /// when its size is above zero, followed by a straight edge. A zero width or height returns
        /// an empty path, so callers still get a usable GraphicsPath.
        /// </summary>
        public static GraphicsPath GetArcBorderPath(Rectangle _rect, ArcArgsData _args)
        {
            GraphicsPath gp = new GraphicsPath();
            if (_rect.Width == 0 || _rect.Height == 0) return gp;

            if (_args.LeftTop > 0)
            {
                // The start angle of 180 with a 90-degree sweep runs the top-left arc from the
                // left side up to the top.
                gp.AddArc(_rect.Left, _rect.Top, _args.LeftTop, _args.LeftTop, 180, 90);
            }
            gp.AddLine(new Point(_rect.Left + _args.LeftTop, _rect.Top), new Point(_rect.Right - _args.RightTop, _rect.Top));

            if (_args.RightTop > 0)
            {
                gp.AddArc(_rect.Right - _args.RightTop, _rect.Top, _args.RightTop, _args.RightTop, -90, 90);
            }
            gp.AddLine(new Point(_rect.Right, _rect.Top + _args.RightTop), new Point(_rect.Right, _rect.Bottom - _args.RightBottom));

            if (_args.RightBottom > 0)
            {
                gp.AddArc(_rect.Right - _args.RightBottom, _rect.Bottom - _args.RightBottom, _args.RightBottom, _args.RightBottom, 0, 90);
            }
            gp.AddLine(new Point(_rect.Right - _args.RightBottom, _rect.Bottom), new Point(_rect.Left + _args.LeftBottom, _rect.Bottom));

            if (_args.LeftBottom > 0)
            {
                gp.AddArc(_rect.Left, _rect.Bottom - _args.LeftBottom, _args.LeftBottom, _args.LeftBottom, 90, 90);
            }
            gp.AddLine(new Point(_rect.Left, _rect.Bottom - _args.LeftBottom), new Point(_rect.Left, _rect.Top + _args.LeftTop));
            gp.CloseFigure();
            return gp;
        }


        /// <summary>
        /// Builds the same outline as GetArcBorderPath, but in Top mode the top edge is split
        /// around an arrow. In other modes no top edge is added explicitly; GraphicsPath joins the
        /// next arc to the previous point with a line.
        /// </summary>
        public static GraphicsPath GetArcArrowBorderPath(Rectangle _rect, ArrowArgsData _arrowArgs, ArcArgsData _arcArgs)
        {
            GraphicsPath gp = new GraphicsPath();

            if (_rect.Width == 0 || _rect.Height == 0) return gp;

            if (_arcArgs.LeftTop > 0)
            {
                gp.AddArc(_rect.Left, _rect.Top, _arcArgs.LeftTop, _arcArgs.LeftTop, 180, 90);
            }

            #region Arrow

            if (_arrowArgs.PostionMode == ArrowPosition.Top)
            {
                Point leftPoint = new Point(_rect.Left + _arcArgs.LeftTop, _rect.Top);
                Point p2 = new Point(_arrowArgs.X, _rect.Top);
                gp.AddLine(leftPoint, p2);
                // With rect top 20, X 40, Width 20 and Height 13, the points are p2 (40,20), p3
                // (50,7) and p4 (60,20).
                Point p3 = new Point(p2.X + _arrowArgs.Width / 2, p2.Y - _arrowArgs.Height);
                gp.AddLine(p2, p3);
                Point p4 = new Point(p2.X + _arrowArgs.Width, p2.Y);
                gp.AddLine(p3, p4);
                Point rightPoint = new Point(_rect.Right - _arcArgs.RightTop, _rect.Top);
                gp.AddLine(p4, rightPoint);
            }
            #endregion

            if (_arcArgs.RightTop > 0)
            {
                gp.AddArc(_rect.Right - _arcArgs.RightTop, _rect.Top, _arcArgs.RightTop, _arcArgs.RightTop, -90, 90);
            }
            gp.AddLine(new Point(_rect.Right, _rect.Top + _arcArgs.RightTop), new Point(_rect.Right, _rect.Bottom - _arcArgs.RightBottom));

            if (_arcArgs.RightBottom > 0)
            {
                gp.AddArc(_rect.Right - _arcArgs.RightBottom, _rect.Bottom - _arcArgs.RightBottom, _arcArgs.RightBottom, _arcArgs.RightBottom, 0, 90);
            }
            gp.AddLine(new Point(_rect.Right - _arcArgs.RightBottom, _rect.Bottom), new Point(_rect.Left + _arcArgs.LeftBottom, _rect.Bottom));

            if (_arcArgs.LeftBottom > 0)
            {
                gp.AddArc(_rect.Left, _rect.Bottom - _arcArgs.LeftBottom, _arcArgs.LeftBottom, _arcArgs.LeftBottom, 90, 90);
            }
            gp.AddLine(new Point(_rect.Left, _rect.Bottom - _arcArgs.LeftBottom), new Point(_rect.Left, _rect.Top + _arcArgs.LeftTop));
            gp.CloseFigure();
            return gp;
        }

        /// <summary>
        /// Returns an eight-point polygon that cuts each corner diagonally. The top corners use
        /// _pointNum - 1 and the bottom corners use _pointNum. With rect 0,0,100,50 and 3, the
        /// points run (0,2), (2,0), (98,0), (100,2), (100,47), (97,50), (3,50), (0,47).
        /// </summary>
        private static GraphicsPath GetPolyBorderPath(Rectangle _rect, int _pointNum)
        {
            List<Point> points = new List<Point>();
            Point p1 = new Point() { X = _rect.Left, Y = _rect.Top + _pointNum - 1 };
            points.Add(p1);
            Point p2 = new Point() { X = _rect.Left + _pointNum - 1, Y = _rect.Top };
            points.Add(p2);
            Point p3 = new Point() { X = _rect.Right - _pointNum + 1, Y = _rect.Top };
            points.Add(p3);
            Point p4 = new Point() { X = _rect.Right, Y = _rect.Top + _pointNum - 1 };
            points.Add(p4);
            Point p5 = new Point() { X = _rect.Right, Y = _rect.Bottom - _pointNum };
            points.Add(p5);
            Point p6 = new Point() { X = _rect.Right - _pointNum, Y = _rect.Bottom };
            points.Add(p6);
            Point p7 = new Point() { X = _rect.Left + _pointNum, Y = _rect.Bottom };
            points.Add(p7);
            Point p8 = new Point() { X = _rect.Left, Y = _rect.Bottom - _pointNum };
            points.Add(p8);
            Point[] pts = points.ToArray();
            GraphicsPath gp = new GraphicsPath();
            gp.AddPolygon(pts);
            return gp;
        }

        /// <summary>
        /// Ignores _pointNum and builds 36 points that form staircase corners five pixels deep on
        /// each side. Width and height are reduced by 1 so the outline sits on the last pixel row
        /// and column.
        /// </summary>
        private static GraphicsPath GetPolyBorderPath5(Rectangle _rect, int _pointNum)
        {
            List<Point> points = new List<Point>();
            int x = _rect.Left;
            int y = _rect.Top;
            int width = _rect.Width - 1;
            int height = _rect.Height - 1;
            // Each corner steps outward in pixel runs of 1, 1, 1 and 2 from the side edge toward
            // the top or bottom edge, and the pattern is mirrored on all four corners.
            points.Add(new Point(x, y + 5));
            points.Add(new Point(x + 1, y + 5));
            points.Add(new Point(x + 1, y + 3));
            points.Add(new Point(x + 2, y + 3));
            points.Add(new Point(x + 2, y + 2));
            points.Add(new Point(x + 3, y + 2));
            points.Add(new Point(x + 3, y + 1));
            points.Add(new Point(x + 5, y + 1));
            points.Add(new Point(x + 5, y));
            points.Add(new Point(x + width - 5, y));
            points.Add(new Point(x + width - 5, y + 1));
            points.Add(new Point(x + width - 3, y + 1));
            points.Add(new Point(x + width - 3, y + 2));
            points.Add(new Point(x + width - 2, y + 2));
            points.Add(new Point(x + width - 2, y + 3));
            points.Add(new Point(x + width - 1, y + 3));
            points.Add(new Point(x + width - 1, y + 5));
            points.Add(new Point(x + width, y + 5));
            points.Add(new Point(x + width, y + height - 5));
            points.Add(new Point(x + width - 1, y + height - 5));
            points.Add(new Point(x + width - 1, y + height - 3));
            points.Add(new Point(x + width - 2, y + height - 3));
            points.Add(new Point(x + width - 2, y + height - 2));
            points.Add(new Point(x + width - 3, y + height - 2));
            points.Add(new Point(x + width - 3, y + height - 1));
            points.Add(new Point(x + width - 5, y + height - 1));
            points.Add(new Point(x + width - 5, y + height));
            points.Add(new Point(x + 5, y + height));
            points.Add(new Point(x + 5, y + height - 1));
            points.Add(new Point(x + 3, y + height - 1));
            points.Add(new Point(x + 3, y + height - 2));
            points.Add(new Point(x + 2, y + height - 2));
            points.Add(new Point(x + 2, y + height - 3));
            points.Add(new Point(x + 1, y + height - 3));
            points.Add(new Point(x + 1, y + height - 5));
            points.Add(new Point(x, y + height - 5));
            Point[] pts = points.ToArray();
            GraphicsPath gp = new GraphicsPath();
            gp.AddPolygon(pts);
            return gp;
        }

        #endregion

        #endregion



    }
}
