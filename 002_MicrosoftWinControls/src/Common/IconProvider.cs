/*
 * Renders small GDI+ glyphs for the controls. Some methods return a new bitmap: the radio circle,
 * check box, mark dot, circle badge, rich-text tip and expand/collapse icon. The others draw
 * straight onto a Graphics the caller passes in: the spinner plus/minus, arrow, delete cross,
 * boxed text and circle tip. Those drawing methods save the caller's SmoothingMode and restore it
 * before returning, so the shared Graphics keeps its state. Sizes come either from measuring a
 * glyph at the caller's font size or from a configuration object such as MarkSign,
 * NumericSpinnerData or RichLabelItem. Rounded shapes are handed to BorderTool.FillArcArea and
 * DrawArcBorder.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO;
using Microsoft.WinControls.Properties;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;


using System.Drawing;
using System.Drawing.Imaging;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 自定义图片
    /// </summary>
    public class IconProvider
    {
        /// <summary>
        /// 获取选择组件的图片
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_font"></param>
        /// <param name="_color"></param>
        /// <param name="_val"></param>
        /// <returns></returns>
        public static Bitmap GetOptionRadio(Graphics _g, Font _font, Color _color, bool _val)
        {
             // Only the size is taken from the caller's font; the family is replaced, so the
             // measured height, and with it the circle size, depends on that fixed family.
             _font = new Font("宋体", _font.Size);
            SizeF size = _g.MeasureString("O", _font);

            // The radius is half of the measured height minus one, truncated. A height of 17.4
            // gives (17-1)/2 = 8, a 17x17 bitmap and a 16x16 circle, which leaves one pixel at the
            // right and bottom so the 1-pixel stroke stays inside the bitmap.
            int r = ((int)size.Height - 1) / 2;

            Bitmap bm = new Bitmap(2 * r + 1, 2 * r + 1);
            Graphics g = Graphics.FromImage(bm);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            Rectangle rect = new Rectangle(0, 0, 2 * r, 2 * r);
            Pen p = new Pen(_color, 1);
            g.DrawEllipse(p, rect); //过渡蒙皮

            if (_val)
            {
                // The inner dot has half the radius and is centred on (r, r). With r = 8, r2 = 4
                // and x2 = 4, so the dot spans 4..12 and sits concentric with the ring.
                int r2 = r / 2;
                int x2 = (r - r2);
                rect = new Rectangle(x2, x2, 2 * r2, 2 * r2);
                // Alpha 150 makes the dot partly transparent, whatever alpha the passed color had.
                _color = Color.FromArgb(150, _color.R, _color.G, _color.B);

                SolidBrush s = new SolidBrush(_color);



                g.FillEllipse(s, rect); //过渡蒙皮
            }



            MemoryStream ms = new MemoryStream();
            bm.Save(ms, ImageFormat.Png);

            return bm;
        }
        /// <summary>
        /// 复选框
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_font"></param>
        /// <param name="_color"></param>
        /// <param name="_val"></param>
        /// <returns></returns>
        public static Bitmap GetOptionCheckBox(Graphics _g, Font _font, Color _color, Color _backColor, bool _val)
        {
            _font = new Font("微软雅黑", _font.Size);
            // The check-mark character is measured so the box matches the glyph drawn below.
            SizeF size = _g.MeasureString("\u221A", _font);
            float preW = size.Width;
            float preH = size.Height;
            // The box is square, taking the smaller of the measured width and height plus one. A
            // 12.7 x 20.3 measurement gives 12, then a 13x13 bitmap.
            int preWH = (int)(preW < preH ? preW : preH);
            size = new Size(preWH + 1, preWH + 1);
            int w = Convert.ToInt32(size.Width);
            int h = Convert.ToInt32(size.Height);

            Bitmap bm = new Bitmap(w, h);
            Graphics g = Graphics.FromImage(bm);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            // Color.Empty selects the outline style. With a background color the box is filled and
            // no border is drawn; without one, only a translucent border is drawn.
            if (_backColor != Color.Empty)
                g.FillRectangle(new SolidBrush(_backColor), 0, 0, size.Width - 1, size.Height - 1);

            if (_val)
            {
                SolidBrush _s = new SolidBrush(_color);
                // The glyph is drawn from (0, -2), shifted two pixels up from the box's top edge.
                g.DrawString("√", _font, _s, 0, -2);
            }
            if (_backColor == Color.Empty)
            {
                // The check mark was already drawn with the original color, so only the border
                // gets alpha 100.
                _color = Color.FromArgb(100, _color.R, _color.G, _color.B);
                Pen _p = new Pen(_color);
                g.DrawRectangle(_p, 0, 0, size.Width - 1, size.Height - 1);
            }

            MemoryStream ms = new MemoryStream();
            bm.Save(ms, ImageFormat.Png);
            return bm;


        }
        /// <summary>
        /// 获取二级分类的展开图标
        /// </summary>
        /// <returns></returns>
        public static Bitmap GetEcIcon(bool _isCollapse)
        {
            // Picks one of two embedded resource images by the flag and passes it through
            // GraphicsTool.GetTransparentBackgroundImage; true selects the collapse image.
            return GraphicsTool.GetTransparentBackgroundImage(_isCollapse ? Properties.Resources.ec_collapse : Properties.Resources.ec_expand);
        }

        /// <summary>
        /// 获取标志的图片
        /// </summary>
        /// <param name="_cfg"></param>
        /// <returns></returns>
        public static Bitmap GetMarkIcon(MarkSign _cfg)
        {
            // MarkSignType.none yields null, so callers must handle a missing image.
            if (_cfg.Type == MarkSignType.none) return null;

            // The bitmap takes the configured size exactly, so a zero or negative dimension makes
            // the Bitmap constructor throw.
            Bitmap bm = new Bitmap(_cfg.Size.Width, _cfg.Size.Height);
            Graphics g = Graphics.FromImage(bm);
            g.SmoothingMode = SmoothingMode.HighQuality;

            // Only dot has drawing code; any other type returns a blank, fully transparent bitmap
            // of the configured size.
            switch (_cfg.Type)
            {
                case MarkSignType.dot:

                    SolidBrush sb = new SolidBrush(_cfg.FillColor);
                    // Width and height minus one keep the antialiased edge inside the bitmap.
                    g.FillEllipse(sb, 0, 0, bm.Width - 1, bm.Height - 1);

                    break;
            }

            return bm;
        }
        /// <summary>
        /// 绘制数字选择器的符号
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_bounds"></param>
        /// <param name="_cfg"></param>
        /// <param name="_char"></param>
        /// <param name="_foreColor"></param>
        public static void DrawSpinnerChar(Graphics _g, Rectangle _bounds, NumericSpinnerData _cfg, string _char, Color _foreColor)
        {
            // The caller's smoothing mode is saved here and restored at the end so the
            // high-quality setting does not carry into later drawing.
            SmoothingMode oldMode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;

            //绘制背景
            _g.FillEllipse(new SolidBrush(_cfg.BackColor), _bounds);
            _g.DrawEllipse(new Pen(_cfg.BorderColor, _cfg.BorderWidth), _bounds);

            //绘制文字
            int offest = (_char == "+") ? (int)(_bounds.Height / 3.3) : (int)(_bounds.Height / 3.3) + 1;
            // The horizontal bar is inset on each side by offest, about 30% of the height, and
            // minus gets one pixel more than plus. With a 20-pixel height, plus uses 6 and minus
            // uses 7, so the bar spans width - 12 or width - 14.
            int x, y, w, h;
            x = _bounds.X + offest;
            // The bar is CharWidth thick and centred vertically in the bounds.
            y = _bounds.Y + (_bounds.Height - _cfg.CharWidth) / 2;
            w = _bounds.Width - 2 * offest;
            h = _cfg.CharWidth;
            Rectangle r = new Rectangle(x, y, w, h);
            // An empty foreground color falls back to the configuration's ForeColor.
            SolidBrush sb = new SolidBrush((!_foreColor.IsEmpty) ? _foreColor : _cfg.ForeColor);
            _g.FillRectangle(sb, r);

            // Plus adds a vertical bar of the same thickness, centred horizontally and inset top
            // and bottom by the same offset, so the bars cross at the centre of square bounds. Any
            // other string leaves only the horizontal bar.
            if (_char == "+")
            {
                x = _bounds.X + (_bounds.Width - _cfg.CharWidth) / 2;
                y = _bounds.Y + offest;
                w = _cfg.CharWidth;
                h = _bounds.Height - 2 * offest;
                r = new Rectangle(x, y, w, h);
                _g.FillRectangle(sb, r);
            }

            _g.SmoothingMode = oldMode;
        }
        /// <summary>
        /// 绘制“x”
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_bounds"></param>
        /// <param name="_size"></param>
        /// <param name="_foreColor"></param>
        /// <param name="_lineWidth"></param>
        public static void DrawDeleteChar(Graphics _g, Rectangle _bounds, int _size, Color _foreColor, int _lineWidth, int _offsetX = 0, int _offsetY = 0)
        {
            SmoothingMode oldMode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;

            // The cross is a _size square placed against the right edge of the bounds, centred
            // vertically, then shifted by the optional offsets. Bounds (10,10,40,20) with size 8
            // give x 42..50 and y 16..24.
            int x1 = _bounds.Right - _size + _offsetX;
            int y1 = _bounds.Top + (_bounds.Height - _size) / 2 + _offsetY;
            int x2 = x1 + _size;
            int y2 = y1 + _size;

            Pen p = new Pen(_foreColor, _lineWidth);
            // The two diagonals, top-left to bottom-right and bottom-left to top-right, form the
            // cross.
            _g.DrawLine(p, x1, y1, x2, y2);
            _g.DrawLine(p, x1, y2, x2, y1);

            _g.SmoothingMode = oldMode;

        }
        /// <summary>
        /// 绘制数字选择器的上下箭头符号
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_bounds"></param>
        /// <param name="_cfg"></param>
        /// <param name="_char"></param>
        public static void DrawSpinnerArrow(Graphics _g, Rectangle _bounds, NumericSpinnerData _cfg, string _char)
        {
            SmoothingMode oldMode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;

            int x = _bounds.Left;
            int y = _bounds.Top;
            int w = _bounds.Width;
            int h = _bounds.Height;
            GraphicsPath path = new GraphicsPath();

            // The shaft is inset by a third of the width on each side, and the head takes two
            // fifths of the height. With 18x20 bounds, dw = 6 and dh = 8.
            int dw = 3 * _bounds.Width / 9;
            int dh = 2 * _bounds.Height / 5;

            // The rounded background extends 4 pixels left of and 5 above the bounds. The border
            // rectangle is one pixel wider and taller than the fill.
            Rectangle r = new Rectangle(x - 4, y - 5, w + 8, h + 9);
            BorderTool.FillArcArea(_g, r, _cfg.BackColor, _cfg.ParentColor, 8);
            r = new Rectangle(x - 4, y - 5, w + 9, h + 10);

            BorderTool.DrawArcBorder(_g, r, _cfg.BorderColor, 8, 1);

            // Only "-" builds the path, a downward arrow: a shaft from the top edge down to h -
            // dh, then a head spanning the full width to a point at the bottom centre. For any
            // other value the path stays empty and the fill draws nothing.
            if (_char == "-")
            {
                path.AddLine(x + dw, y, x + w - dw, y);
                path.AddLine(x + w - dw, y, x + w - dw, y + h - dh);

                path.AddLine(x + w - dw, y + h - dh, x + w, y + h - dh);
                path.AddLine(x + w, y + h - dh, x + w / 2, y + h);
                path.AddLine(x + w / 2, y + h, x, y + h - dh);
                path.AddLine(x, y + h - dh, x + dw, y + h - dh);
                path.AddLine(x + dw, y + h - dh, x + dw, y);
                path.CloseFigure();
            }

            _g.FillPath(new SolidBrush(_cfg.ForeColor), path);
            // A fixed character is drawn in red in a 9-point font at the top-left of the bounds,
            // whatever _char is.
            _g.DrawString("清", new Font("宋体", 9f), new SolidBrush(Color.Red), x, y);
            _g.SmoothingMode = oldMode;
        }

        /// <summary>
        /// 绘制矩形中的文字
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_bounds"></param>
        /// <param name="_cfg"></param>
        public static void DrawRectText(Graphics _g, Rectangle _bounds, NumericSpinnerData _cfg)
        {
            SmoothingMode oldMode = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;

            int x = _bounds.Left;
            int y = _bounds.Top;
            int w = _bounds.Width;
            int h = _bounds.Height;

            // Uses the same rounded background and border geometry as DrawSpinnerArrow.
            Rectangle r = new Rectangle(x - 4, y - 5, w + 8, h + 9);
            BorderTool.FillArcArea(_g, r, _cfg.BackColor, _cfg.ParentColor, 8);
            r = new Rectangle(x - 4, y - 5, w + 9, h + 10);
            BorderTool.DrawArcBorder(_g, r, _cfg.BorderColor, 8, 1);

            // The text is centred on the border rectangle r, not on _bounds. That centre lies half
            // a pixel right of the bounds' centre and level with it vertically.
            SizeF charSize = _g.MeasureString(_cfg.Text, _cfg.Font);

            float ox = (r.Width - charSize.Width) / 2;
            float oy = (r.Height - charSize.Height) / 2;

            _g.DrawString(_cfg.Text, _cfg.Font, new SolidBrush(_cfg.ForeColor), r.Left + ox, r.Top + oy);

            _g.SmoothingMode = oldMode;
        }



        /// <summary>
        /// 绘制带文字的圆形图标
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_bounds"></param>
        /// <param name="_borderWidth"></param>
        /// <param name="_borderColor"></param>
        /// <param name="_foreColor"></param>
        /// <param name="_backColor"></param>
        /// <param name="_font"></param>
        /// <param name="_value"></param>
        public static void DrawCircleTip(Graphics _g, Rectangle _bounds, int _borderWidth, Color _borderColor, Color _foreColor, Color _backColor, Font _font, string _value, int _ox = 0, int _oy = 0)
        {
            SmoothingMode oldMode = _g.SmoothingMode;
            System.Drawing.Text.TextRenderingHint oldHint = _g.TextRenderingHint;
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // Filling the whole ellipse with the border color, then the inner ellipse (inset by
            // _borderWidth on every side) with the back color, leaves a ring of that width.
            _g.FillEllipse(new SolidBrush(_borderColor), _bounds);
            Rectangle r = new Rectangle(_bounds.Left + _borderWidth, _bounds.Top + _borderWidth, _bounds.Width - 2 * _borderWidth, _bounds.Height - 2 * _borderWidth);
            _g.FillEllipse(new SolidBrush(_backColor), r);

            SizeF charSize = _g.MeasureString(_value.ToString(), _font);
            // The text is centred in the inner ellipse, then shifted by the optional offsets.
            float x = r.X + (r.Width - charSize.Width) / 2;
            float y = r.Y + (r.Height - charSize.Height) / 2;

            _g.DrawString(_value.ToString(), _font, new SolidBrush(_foreColor), x + _ox, y + _oy);

            // Both rendering settings are restored to the caller's values.
            _g.SmoothingMode = oldMode;
            _g.TextRenderingHint = oldHint;
        }

        /// <summary>
        /// 获取带文字的角章
        /// </summary>
        /// <param name="_r">半径</param>
        /// <param name="_borderWidth"></param>
        /// <param name="_borderColor"></param>
        /// <param name="_foreColor"></param>
        /// <param name="_backColor"></param>
        /// <param name="_font"></param>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static Image GetCircleTip(float _r, int _borderWidth, Color _borderColor, Color _foreColor, Color _backColor, Font _font, string _value, bool _isFillBorder = false, int _ox = 0, int _oy = 0)
        {
            // The image is a square with side 2 * _r rounded to an integer, so _r = 7.5 gives
            // 15x15.
            int wh = Convert.ToInt32(2 * _r);
            Bitmap bm = new Bitmap(wh, wh);
            Graphics g = Graphics.FromImage(bm);

            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            float x = 0;
            float y = 0;
            // Shapes use side - 1 so the outline stays inside the bitmap.
            float w = wh - 1;
            float h = wh - 1;

            g.FillRectangle(new SolidBrush(Color.Transparent), x, y, w, h);

            //绘制边界，一般是过度区域
            SolidBrush _sb = new SolidBrush(_borderColor);

            // With _isFillBorder, the whole circle is filled with the border color before the
            // outline is drawn.
            if (_isFillBorder)
            {
                g.FillEllipse(_sb, x, y, w, h);
            }
            Pen _p = new Pen(_sb, _borderWidth);
            g.DrawEllipse(_p, x, y, w, h);

            //绘制选中的区域
            _sb = new SolidBrush(_backColor);
            // The pen stroke is centred on the outer ellipse, so it reaches only about half of
            // _borderWidth inward. The inner fill starts at _borderWidth, and the band between the
            // two stays transparent unless _isFillBorder filled it.
            g.FillEllipse(_sb, x + _borderWidth, y + _borderWidth, w - 2 * _borderWidth, h - 2 * _borderWidth);


            //绘制文字数量

            SizeF charSize = g.MeasureString(_value.ToString(), _font);
            // The text is centred on the full 2 * _r square rather than on the inner circle, then
            // shifted by the offsets.
            float cx = 2 * _r - charSize.Width;
            float cy = 2 * _r - charSize.Height;
            cx = cx / 2;
            cy = cy / 2;
            g.DrawString(_value.ToString(), _font, new SolidBrush(_foreColor), cx + _ox, cy + _oy);

            // The drawing surface is disposed before returning; the bitmap itself goes to the
            // caller.
            g.Dispose();

            MemoryStream ms = new MemoryStream();
            bm.Save(ms, ImageFormat.Png);

            return bm;
        }

        /// <summary>
        /// 获取以富文本的提示框小图片
        /// </summary>
        /// <param name="_item"></param>
        /// <returns></returns>
        public static Image GetRichTip(RichLabelItem _item, bool _isSelected = false)
        {
            string val = _item.Text;
            // Null or empty text returns null before any bitmap is created.
            if (string.IsNullOrEmpty(val)) return null;

            Bitmap bm = new Bitmap(_item.Width, _item.Height);
            Graphics g = Graphics.FromImage(bm);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            // A missing font is assigned to the item itself, not just used locally, so the item
            // keeps this italic 9-point default afterwards.
            if (_item.Font == null) _item.Font = new Font("宋体", 9f, FontStyle.Italic);
            SizeF charSize = g.MeasureString(val, _item.Font, bm.Width);

            Rectangle _bounds = new Rectangle(0, 0, _item.Width, _item.Height);

            //----------背景色 BEGIN---------
            Color bkColor = (!_isSelected) ? _item.BorderColor : _item.SelectedBorderColor;
            // bkColor takes the item's border colors and boderColor its back colors. A disabled
            // item overrides both, whatever _isSelected is.
            Color boderColor = (!_isSelected) ? _item.BackColor : _item.SelectedBackColor;
            if (!_item.Enabled)
            {
                bkColor = _item.DisabledBorderColor;
                boderColor = _item.DisabledBackColor;
            }
           
            // With no radius and no ArcArgs, plain rectangles are drawn. The border color fills
            // the whole area (only when BorderWidth > 0), then the back color fills the area inset
            // by BorderWidth, leaving a border band of that width.
            if (_item.Radius == 0 && _item.ArcArgs == null)
            {
                //绘制与设置背景颜色
                if (_item.BorderWidth > 0 && bkColor != Color.Empty)
                {
                    g.FillRectangle(new SolidBrush(bkColor), _bounds);
                }
                if (boderColor != Color.Empty)
                {
                    Rectangle r1 = new Rectangle(_bounds.Left + _item.BorderWidth, _bounds.Top + _item.BorderWidth, _bounds.Width - (2 * _item.BorderWidth), _bounds.Height - (2 * _item.BorderWidth));

                    g.FillRectangle(new SolidBrush(boderColor), r1);
                }
            }
            else
            {

                // Otherwise a rounded shape one pixel smaller than the bitmap is drawn. When
                // ArcArgs is set, it takes precedence over Radius for both the fill and the
                // border.
                Rectangle r3 = new Rectangle(_bounds.Left, _bounds.Top, _bounds.Width - 1, _bounds.Height - 1);
                if (_item.ArcArgs == null)
                {
                    BorderTool.FillArcArea(g, r3, boderColor, _item.ParentColor, _item.Radius);
                }
                else
                {
                    BorderTool.FillArcArea(g, r3, boderColor, _item.ParentColor, _item.ArcArgs, true);
                }

                Rectangle r4 = new Rectangle(r3.Left, r3.Top, r3.Width, r3.Height);
                if (_item.ArcArgs == null)
                {
                    BorderTool.DrawArcBorder(g, r4, bkColor, _item.Radius);
                }
                else
                {
                    BorderTool.DrawArcBorder(g, r4, bkColor, _item.ArcArgs);
                }
            }





            //----------背景色 END---------

            Color textColor = (!_isSelected) ? _item.ForeColor : _item.SelectedForeColor;

            if (!_item.Enabled)
            {
                // Disabled text is always silver, ignoring the item's colors.
                textColor = Color.Silver;
            }
            SolidBrush solidBrush = new SolidBrush(textColor);


            //计算方格的位置
            int xpos = 0;
            int ypos = 0;
            // Measuring with the bounds width as the layout width lets long text wrap, so the
            // measured height counts the wrapped lines.
            charSize = g.MeasureString(val, _item.Font, _bounds.Width);

            TextHorizontalAlign hAlign = _item.TextHorizontalAlign;
            if (hAlign == TextHorizontalAlign.Center)
            {
                // With 100-pixel-wide bounds and 60-pixel-wide text, centring gives xpos 20; any
                // other alignment keeps the left edge.
                xpos = _bounds.Left + (int)(_bounds.Width - charSize.Width) / 2;

            }
            else
            {
                xpos = _bounds.Left;
            };

            TextVerticalAlign vAlign = _item.TextVerticalAlign;
            if (vAlign == TextVerticalAlign.Middle)
            {
                int offsetY = (int)(_bounds.Height - charSize.Height) / 2;
                ypos = _bounds.Top + offsetY;

            }
            else
            {
                ypos = _bounds.Top;
            }
            // Text taller than the bounds gives a negative middle offset, which is clamped to the
            // top.
            if (ypos < 0) ypos = 0;//开始位置不能小于列表顶部

            // The item's Quality replaces the rendering hint set earlier and applies only to the
            // text.
            g.TextRenderingHint = _item.Quality;//绘制文字的质量，愈高的话会提高绘制的时间
            // The layout rectangle keeps the full bounds size after the offsets, so shifted text
            // can run past the right or bottom edge and be clipped by the bitmap.
            Rectangle drawRect = new Rectangle(xpos + _item.TextOffsetX, ypos + _item.TextOffsetY, _bounds.Width, _bounds.Height);

            g.DrawString(val, _item.Font, solidBrush, drawRect);



            //释放资源
            g.Dispose();

            MemoryStream ms = new MemoryStream();

            bm.Save(ms, ImageFormat.Png);

            return bm;
        }
    }


}
