/*
 * Lays out and paints an ordered list of rich label items (text, list, numeric spinner, image, tip
 * badges, spinner buttons, clear button, bottom line) inside one rectangle of a Graphics surface,
 * and records clickable hot areas for them. DrawRichLabel walks the items and keeps a running pen
 * position and line height. It passes each item to DrawText, DrawImage, DrawTip or an IconProvider
 * call, and those place the element through GetRichElementBounts according to its dock style. Text
 * and images come from the data object or from a content handler chosen by the caller's type in
 * CallCustomHandler. Each hot area is stored back on its item, so the hit tests that set IsIn
 * drive mouse-over colors on the next paint.
 */
using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 绘图工具类
    /// </summary>
    public class RichItemTool
    {
        /// <summary>
        /// 构建 LabelItem 节点
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_items"></param>
        /// <param name="_data"></param>
        /// <param name="_args"></param>
        /// <param name="_checked"></param>
        /// <returns></returns>
        public static RichItemsDrawResult DrawRichLabel(Graphics _g, Rectangle _rect, List<RichLabelItem> _items, object _data, RichItemGetContentHandlerConfig _args, bool _checked = false)
        {
            // The surface's text hint and smoothing mode are saved here and restored before
            // returning, because each item sets its own hint while drawing.
            System.Drawing.Text.TextRenderingHint oldHint = _g.TextRenderingHint;
            System.Drawing.Drawing2D.SmoothingMode oldtng = _g.SmoothingMode;

            List<HotArea> hotAreas = new List<HotArea>();

            // sx/sy stay fixed at the rectangle's origin, ox/oy are the running offsets of the
            // current flow position, and lineOffsetY holds the tallest element on the current
            // line; irect is not reset per item, so a case that draws nothing leaves the previous
            // item's bounds in it.
            Rectangle icc = _rect;
            int sx = icc.X;
            int sy = icc.Y;
            int ox = 0;
            int oy = 0;
            int lineOffsetY = 0;
            Rectangle irect = icc;
            foreach (RichLabelItem item in _items)
            {
                // Hidden items are skipped entirely: they draw nothing, create no hot area and do
                // not move the flow position.
                if (!item.Visible)
                {
                    continue;
                }
                _g.TextRenderingHint = item.Quality;
                if (item.BottomMargin != -9999)
                {
                    int hm = item.BottomMargin;
                }
                // -9999 marks an unset margin; rightMargin is used only by BottomLine, e.g.
                // RightMargin 5 on a rectangle whose Right is 200 ends the line at x 205.
                int rightMargin = item.RightMargin == -9999 ? 0 : item.RightMargin;
                string action = "";
                bool bHotArea = false;
                switch (item.LabelType)
                {
                    // DrawText returns Rectangle.Empty when no text is drawn, so the extra empty
                    // check keeps blank labels from getting a hot area.
                    case RichLabelType.Text:
                    case RichLabelType.List:
                    case RichLabelType.NumericSpinner:
                        irect = RichItemTool.DrawText(_g, icc, sx, sy, ox, oy, item, _data, _args, _checked);
                        if (RichItemTool.IsCreateHotArea(item) && irect != Rectangle.Empty)
                        {
                            bHotArea = true;
                            action = item.Action;
                        }
                        break;

                    // DrawImage always returns a real rectangle (it falls back to a blank bitmap),
                    // so no empty check is needed here.
                    case RichLabelType.Image:
                        irect = RichItemTool.DrawImage(_g, icc, sx, sy, ox, oy, item, _data, _args, _checked);
                        if (RichItemTool.IsCreateHotArea(item))
                        {
                            bHotArea = true;
                            action = item.Action;
                        }
                        break;
                    case RichLabelType.NumericTip:
                    case RichLabelType.TextTip:
                        irect = RichItemTool.DrawTip(_g, icc, sx, sy, ox, oy, item, _data, _args, _checked);
                        if (RichItemTool.IsCreateHotArea(item))
                        {
                            bHotArea = true;
                            action = item.Action;
                        }
                        break;
                    // Spinner-style buttons are drawn only when the row is checked; when
                    // unchecked, irect keeps its earlier value.
                    case RichLabelType.CircleAdd:
                        if (_checked)
                        {
                            string key = item.LabelType == RichLabelType.CircleAdd ? "+" : "-";
                            irect = RichItemTool.GetRichElementBounts(icc, item, sx + ox + item.OffsetX, sy + oy + item.OffsetY, item.Width, item.Height, 0, item.Width);
                            NumericSpinnerData aconfig = CreateNumericSpinnerConfig(item);
                            IconProvider.DrawSpinnerChar(_g, irect, aconfig, key, Color.Empty);
                            // The action string becomes the hot area's action: "add" for the plus
                            // glyph and "sub" for the minus glyph.
                            action = key == "+" ? "add" : "sub";
                            bHotArea = true;
                        }
                        break;
                    case RichLabelType.CircleSubtract:
                        if (_checked)
                        {
                            string key = item.LabelType == RichLabelType.CircleAdd ? "+" : "-";
                            irect = RichItemTool.GetRichElementBounts(icc, item, sx + ox + item.OffsetX, sy + oy + item.OffsetY, item.Width, item.Height, 0, item.Width);
                            NumericSpinnerData aconfig = CreateNumericSpinnerConfig(item);
                            IconProvider.DrawSpinnerChar(_g, irect, aconfig, key, Color.Empty);
                            action = key == "+" ? "add" : "sub";
                            bHotArea = true;
                        }
                        break;
                    // The arrow button is placed at the plain flow position without the item
                    // offsets added in this call, and its action is always "sub".
                    case RichLabelType.ArrowSubtract:
                        if (_checked)
                        {
                            string key = item.LabelType == RichLabelType.ArrowSubtract ? "-" : "+";
                            irect = RichItemTool.GetRichElementBounts(icc, item, sx + ox, sy + oy, item.Width, item.Height, 0, item.Width);
                            NumericSpinnerData aconfig = CreateNumericSpinnerConfig(item);
                            IconProvider.DrawSpinnerArrow(_g, irect, aconfig, key);
                            action = "sub";
                            bHotArea = true;
                        }
                        break;
                    // The clear button paints its own text box via IconProvider.DrawRectText and
                    // reports the action "clear".
                    case RichLabelType.ButtonClear:
                        if (_checked)
                        {
                            irect = RichItemTool.GetRichElementBounts(icc, item, sx + ox, sy + oy, item.Width, item.Height, 0, item.Width);
                            NumericSpinnerData aconfig = CreateNumericSpinnerConfig(item);
                            IconProvider.DrawRectText(_g, irect, aconfig);
                            action = "clear";
                            bHotArea = true;
                        }
                        break;
                    // The bottom line is drawn along the bottom edge of the whole rectangle,
                    // ignoring the flow offsets ox/oy, using BorderColor and BorderWidth for the
                    // pen; irect is not changed by this case.
                    case RichLabelType.BottomLine:
                        Point sp = new Point(icc.Left + item.OffsetX, icc.Bottom + item.OffsetY);
                        Point ep = new Point(icc.Right + rightMargin, sp.Y);
                        _g.DrawLine(new Pen(item.BorderColor, (float)item.BorderWidth), sp, ep);
                        break;
                }
                // A hot area needs three things at once: the item flag, the case having enabled
                // it, and non-empty bounds.
                if (item.IsHotArea & bHotArea && irect != Rectangle.Empty)
                {
                    RichItemTool.CreateHotArea(item, icc, irect, _args, hotAreas, action);
                }
                // Only the tallest element on a line is remembered, so a line break advances by
                // the height of that element.
                if (irect != Rectangle.Empty && irect.Height > lineOffsetY)
                {
                    lineOffsetY = irect.Height;
                }
                // Top-docked or fill-line items end the current line: ox returns to 0 and oy grows
                // by the line height; an item that is fill-line but docked Bottom does not break
                // the line.
                if (item.Dock == ContentItemDockStyle.Top || item.IsFillLine)
                {
                    if (item.Dock != ContentItemDockStyle.Bottom)
                    {
                        ox = 0;
                        oy += lineOffsetY;
                        lineOffsetY = 0;
                    }
                }
                else if (item.Dock == ContentItemDockStyle.Float_Left)
                {
                    // Float_Left items flow to the right: with widths 40 and 30, the second item
                    // starts at ox 40 and the third at ox 70.
                    ox += irect.Width;
                }
            }
            _g.TextRenderingHint = oldHint;
            _g.SmoothingMode = oldtng;
            // OffsetY counts only completed lines, so the height of a trailing line that no Top or
            // fill-line item closed is not included.
            return new RichItemsDrawResult()
            {
                OffsetY = oy,
                HotAreas = hotAreas
            };
        }

        /// <summary>
        /// Copies the item's style into the data used by the IconProvider calls; the fore color
        /// switches to MouseOverForeColor only when the item's stored hot area was marked IsIn by a
        /// hit test and that color is set.
        /// </summary>
        private static NumericSpinnerData CreateNumericSpinnerConfig(RichLabelItem _item)
        {
            return new NumericSpinnerData()
            {
                BorderWidth = _item.BorderWidth,
                BorderColor = _item.BorderColor,
                ForeColor = _item.HotArea != null && _item.HotArea.IsIn && _item.MouseOverForeColor != Color.Empty ? _item.MouseOverForeColor : _item.ForeColor,
                BackColor = _item.BackColor,
                ParentColor = _item.ParentColor,
                Font = _item.Font,
                Text = _item.Text
            };
        }

        /// <summary>
        /// For DataGridView callers, the padded area is moved from surface coordinates to
        /// coordinates relative to the drawing rectangle plus the caller's HotAreaOffsetX/Y, e.g. a
        /// padded area at (110,52) in a rectangle at (100,50) with zero offsets becomes (10,2);
        /// other callers keep surface coordinates.
        /// </summary>
        private static void CreateHotArea(RichLabelItem _item, Rectangle _srect, Rectangle _irect, RichItemGetContentHandlerConfig _args, List<HotArea> _hotAreas, string _action)
        {
            HotArea area;
            if (_args.Caller is DataGridView)
            {
                area = RichItemTool.GetHotArea(_item, _irect);
                area.Bounds = new Rectangle(area.Bounds.Left - _srect.Left + _args.HotAreaOffsetX, area.Bounds.Top - _srect.Top + _args.HotAreaOffsetY, area.Bounds.Width, area.Bounds.Height);
            }
            else
            {
                area = RichItemTool.GetHotArea(_item, _irect);
            }
            switch (_item.LabelType)
            {
                // A spinner is split into three areas: for width 100 and ButtonWidth 20, left
                // button 0–20, text box 20–80, right button 80–100. The buttons take the exact
                // rectangles without click padding, while the middle area keeps GetHotArea's
                // padding. Each GetHotArea call overwrites item.HotArea, so afterwards it points
                // to the right button. The outer area is not added to the list in this case.
                case RichLabelType.NumericSpinner:
                    RichSpinnerData sdata = _item.NumericSpinner;
                    Rectangle rect = new Rectangle(area.Bounds.Left, area.Bounds.Top, sdata.ButtonWidth, area.Bounds.Height);
                    HotArea area1 = GetHotArea(_item, rect);
                    area1.Bounds = rect;
                    area1.Action = sdata.LetButtonName;
                    _hotAreas.Add(area1);

                    rect = new Rectangle(area.Bounds.Left + sdata.ButtonWidth, area.Bounds.Top, area.Bounds.Width - 2 * sdata.ButtonWidth, area.Bounds.Height);
                    HotArea area2 = GetHotArea(_item, rect);
                    area2.Action = sdata.TextBoxName;
                    _hotAreas.Add(area2);

                    rect = new Rectangle(area.Bounds.Right - sdata.ButtonWidth, area.Bounds.Top, sdata.ButtonWidth, area.Bounds.Height);
                    HotArea area3 = GetHotArea(_item, rect);
                    area3.Bounds = rect;
                    area3.Action = sdata.RightButtonName;
                    _hotAreas.Add(area3);
                    break;
                // Every other type registers the single padded area, with the action supplied by
                // DrawRichLabel.
                default:
                    area.Config = _item;
                    area.Action = _action;
                    _hotAreas.Add(area);
                    break;
            }
            // Only the outer area gets the item's Enabled flag; the spinner sub-areas added above
            // are not touched here.
            if (area.Config != null && area.Config is RichLabelItem)
            {
                area.Enable = _item.Enabled;
            }
        }
        /// <summary>
        /// 获取区域
        /// </summary>
        /// <param name="_hotAreas"></param>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        public static HotArea GetHotArea(List<HotArea> _hotAreas, int _x, int _y)
        {
            // Returns the first area containing the point, testing strictly inside so edges miss:
            // for bounds (10,10,20,20), point (11,15) hits but (10,15) and (30,15) miss. IsIn is
            // cleared on each area tested before the hit, while areas after the hit keep their old
            // flag. A null list returns null.
            if (_hotAreas == null)
            {
                return null;
            }
            foreach (HotArea area in _hotAreas)
            {
                area.IsIn = false;
                Rectangle rect = area.Bounds;
                if (_x > rect.X && _x < rect.X + rect.Width && _y > rect.Y && _y < rect.Y + rect.Height)
                {
                    area.IsIn = true;
                    return area;
                }
            }
            return null;
        }
        /// <summary>
        /// 是否位置区域
        /// </summary>
        /// <param name="_area"></param>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        public static bool IsHotArea(HotArea _area, int _x, int _y)
        {
            // Same strict-interior test for a single area; IsIn is reset on every call and set
            // again only on a hit, which is what the mouse-over colors read.
            if (_area == null)
            {
                return false;
            }
            _area.IsIn = false;
            Rectangle rect = _area.Bounds;
            if (_x > rect.X && _x < rect.X + rect.Width && _y > rect.Y && _y < rect.Y + rect.Height)
            {
                _area.IsIn = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 绘制 Text
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_icc"></param>
        /// <param name="_sx"></param>
        /// <param name="_sy"></param>
        /// <param name="_ox"></param>
        /// <param name="_oy"></param>
        /// <param name="_item"></param>
        /// <param name="_data"></param>
        /// <param name="_args"></param>
        /// <param name="_checked"></param>
        /// <returns></returns>
        private static Rectangle DrawText(Graphics _g, Rectangle _icc, int _sx, int _sy, int _ox, int _oy, RichLabelItem _item, object _data, RichItemGetContentHandlerConfig _args, bool _checked)
        {
            // Smoothing and hint are saved here and restored after the string is drawn.
            System.Drawing.Drawing2D.SmoothingMode oldsm = _g.SmoothingMode;
            System.Drawing.Text.TextRenderingHint oldth = _g.TextRenderingHint;
            // A missing font is replaced with a default and written back onto the item, so later
            // measurements of this item reuse it.
            if (_item.Font == null)
            {
                _item.Font = new Font("宋体", 9, FontStyle.Italic);
            }
            string defaultText = "";
            // The default text is read from the data object by the DisplayMember property path.
            if (!string.IsNullOrEmpty(_item.DisplayMember))
            {
                defaultText = Entity.GetComplexProperty<string>(_data, _item.DisplayMember);
            }
            // The estimated line count is only passed on to custom content handlers.
            int defaultLineCount = RichItemTool.GetDefaultLineCount(_g, _icc, _item, _data, defaultText);
            _g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // When static Text is set, its measured bounds go into _args.Bounds with Y made
            // relative to the start row; this must happen before GetText, because the grid handler
            // receives _args.Bounds.
            if (!string.IsNullOrEmpty(_item.Text))
            {
                SizeF itemTextSize = _g.MeasureString(_item.Text, _item.Font, _icc.Width);
                Rectangle itemTextRect = RichItemTool.GetRichElementBounts(_icc, _item, _sx + _ox, _sy + _oy, (int)itemTextSize.Width, (int)itemTextSize.Height, 2, (int)itemTextSize.Width);
                _args.Bounds = new Rectangle(itemTextRect.X, itemTextRect.Y - _sy, itemTextRect.Width, itemTextRect.Height);
            }
            string text = RichItemTool.GetText(_g, _item, _data, defaultText, defaultLineCount, _args);
            // Measured with wrapping at the container width, so long text grows in height rather
            // than width.
            SizeF size = _g.MeasureString(text, _item.Font, _icc.Width);
            int sx = _sx + _ox;
            int sy = _sy + _oy;
            int width = (int)size.Width;
            int height = (int)size.Height;
            // TextWidth acts as a minimum width: measured 40 with TextWidth 60 gives 60.
            if (_item.TextWidth > width)
            {
                width = _item.TextWidth;
            }
            // The 2 passed as _ow adds 2 pixels of width to the element unless the item's own
            // Width overrides it.
            Rectangle rect = RichItemTool.GetRichElementBounts(_icc, _item, sx, sy, width, height, 2, width);
            // Empty text is skipped unless IsDrawWhenEmpty is set; returning Empty means no hot
            // area and no line height for this item.
            if (!_item.IsDrawWhenEmpty && string.IsNullOrEmpty(text))
            {
                rect = Rectangle.Empty;
                return rect;
            }
            // Color priority: normal or selected colors by checked state, then mouse-over back
            // color when hovered, then disabled colors override both.
            Color borderColor = !_checked ? _item.BorderColor : _item.SelectedBorderColor;
            Color backColor = !_checked ? _item.BackColor : _item.SelectedBackColor;

            backColor = _item.HotArea != null && _item.HotArea.IsIn && _item.MouseOverBackColor != Color.Empty ? _item.MouseOverBackColor : backColor;


            if (!_item.Enabled)
            {
                borderColor = _item.DisabledBorderColor;
                backColor = _item.DisabledBackColor;
            }
            // With square corners, the border is painted as a full fill and the background is
            // inset by BorderWidth on every side, leaving a frame, e.g. a 100x20 rect with border
            // 1 gets a 98x18 background at (+1,+1).
            if (_item.Radius == 0 && _item.ArcArgs == null)
            {
                if (_item.BorderWidth > 0 && borderColor != Color.Empty)
                {
                    _g.FillRectangle(new SolidBrush(borderColor), rect);
                }
                if (backColor != Color.Empty)
                {
                    Rectangle rect2 = new Rectangle(rect.Left + _item.BorderWidth, rect.Top + _item.BorderWidth, rect.Width - 2 * _item.BorderWidth, rect.Height - 2 * _item.BorderWidth);
                    _g.FillRectangle(new SolidBrush(backColor), rect2);
                }
            }
            else
            {
                // Rounded shapes are filled with ParentColor painted outside the corners, then
                // bordered over a rectangle grown by one pixel; ArcArgs takes precedence over
                // Radius whenever it is set.
                Rectangle rect3 = new Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);
                if (_item.ArcArgs == null)
                {
                    BorderTool.FillArcArea(_g, rect3, backColor, _item.ParentColor, _item.Radius);
                }
                else
                {
                    BorderTool.FillArcArea(_g, rect3, backColor, _item.ParentColor, _item.ArcArgs);
                }
                rect3 = new Rectangle(rect3.Left, rect3.Top, rect3.Width + 1, rect3.Height + 1);
                if (_item.ArcArgs == null)
                {
                    BorderTool.DrawArcBorder(_g, rect3, borderColor, _item.Radius, 1);
                }
                else
                {
                    BorderTool.DrawArcBorder(_g, rect3, borderColor, _item.ArcArgs);
                }
            }
            // Spinner chrome is drawn over the background and before the text, so the value text
            // ends up on top.
            if (_item.LabelType == RichLabelType.NumericSpinner && !string.IsNullOrEmpty(text))
            {
                RichItemTool.DrawNumericSpinner(_g, _item, rect);
            }
            // Fore color priority: mouse-over color when hovered and set, else selected or normal
            // by checked state; disabled items always use Silver.
            Color foreColor = _item.HotArea != null && _item.HotArea.IsIn && _item.MouseOverForeColor != Color.Empty ? _item.MouseOverForeColor : !_checked ? _item.ForeColor : _item.SelectedForeColor;
            if (!_item.Enabled)
            {
                foreColor = Color.Silver;
            }
            SolidBrush textBrush = new SolidBrush(foreColor);
            sx = 0;
            sy = 0;
            // Re-measured at the final element width because wrapping can change once the bounds
            // are known.
            size = _g.MeasureString(text, _item.Font, rect.Width);
            StringAlignment halign = StringAlignment.Near;
            // Every horizontal mode starts at rect.Left; centering and right alignment come from
            // the StringFormat applied inside the layout rectangle.
            switch (_item.TextHorizontalAlign)
            {
                case Default.ListView.TextHorizontalAlign.Center:
                    sx = rect.Left;
                    halign = StringAlignment.Center;
                    break;
                case Default.ListView.TextHorizontalAlign.Right:
                    sx = rect.Left;
                    halign = StringAlignment.Far;
                    break;
                default:
                    sx = rect.Left;
                    break;
            }
            switch (_item.TextVerticalAlign)
            {
                // Middle centers vertically, e.g. rect height 24 and text height 14 give an offset
                // of 5.
                case Default.ListView.TextVerticalAlign.Middle:
                    int oy = (int)(rect.Height - size.Height) / 2;
                    sy = rect.Top + oy;
                    break;
                default:
                    sy = rect.Top;
                    break;
            }
            // The text never starts above the container's top edge, even when it is taller than
            // its rectangle.
            if (sy < _icc.Top)
            {
                sy = _icc.Top;
            }
            _g.TextRenderingHint = _item.Quality;
            // The layout width is the item's Width when set, otherwise TextWidth when positive,
            // otherwise the element width.
            if (_item.Width == 0)
            {
                width = _item.TextWidth > 0 ? _item.TextWidth : rect.Width;
            }
            else
            {
                width = _item.Width;
            }
            StringFormat sf = new StringFormat() { Alignment = halign };
            Rectangle trect = new Rectangle(sx + _item.TextOffsetX, sy + _item.TextOffsetY, width, rect.Height);
            _g.DrawString(text, _item.Font, textBrush, trect, sf);
            _g.SmoothingMode = oldsm;
            _g.TextRenderingHint = oldth;
            // Text drawn only because IsDrawWhenEmpty is set still returns Empty, so it gets no
            // hot area and adds no line height.
            if (!string.IsNullOrEmpty(text))
            {
                return rect;
            }
            return Rectangle.Empty;
        }
        /// <summary>
        /// 绘制 NumericSpinner
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_item"></param>
        /// <param name="_irect"></param>
        private static void DrawNumericSpinner(Graphics _g, RichLabelItem _item, Rectangle _irect)
        {
            // The text box sits between the two buttons: for a 100-wide element with 20-wide
            // buttons it is 58 wide, starts 20 from the left and is inset one pixel top and
            // bottom.
            Rectangle txtRect = Rectangle.Empty;
            RichSpinnerData spinnerData = _item.NumericSpinner;
            SolidBrush txtBrush = new SolidBrush(_item.Enabled ? spinnerData.TextBoxBackColor : spinnerData.DisabledTextBoxBackColor);
            int width = _irect.Width - 2 * spinnerData.ButtonWidth - 2;
            txtRect = new Rectangle(_irect.Left + spinnerData.ButtonWidth, _irect.Top + 1, width, _irect.Height - 2);
            _g.FillRectangle(txtBrush, txtRect);

            // One vertical line at each side of the text box separates it from the buttons, in a
            // light gray when the item is disabled.
            Pen txtBorderPen = new Pen(_item.Enabled ? _item.BorderColor : Color.FromArgb(210, 210, 210), 1);
            _g.DrawLine(txtBorderPen, txtRect.Left, txtRect.Top, txtRect.Left, txtRect.Top + _irect.Height - 1);
            _g.DrawLine(txtBorderPen, txtRect.Right, txtRect.Top, txtRect.Right, txtRect.Top + _irect.Height - 1);

            SolidBrush btnBrush = new SolidBrush(_item.Enabled ? spinnerData.ButtonForeColor : Color.Silver);
            // Each button label is centered in its ButtonWidth column horizontally and in the full
            // element height vertically; an empty label draws nothing.
            if (!string.IsNullOrEmpty(spinnerData.LeftButtonText))
            {
                Rectangle leftBtnRect = new Rectangle(_irect.Left, _irect.Top, spinnerData.ButtonWidth, txtRect.Height);
                SizeF lsf = _g.MeasureString(spinnerData.LeftButtonText, spinnerData.ButtonFont);
                float lx = leftBtnRect.Left + (spinnerData.ButtonWidth - lsf.Width) / 2;
                float ly = leftBtnRect.Top + (_irect.Height - lsf.Height) / 2;
                _g.DrawString(spinnerData.LeftButtonText, spinnerData.ButtonFont, btnBrush, lx, ly);
            }
            if (!string.IsNullOrEmpty(spinnerData.RightButtonText))
            {
                Rectangle rightBtnRect = new Rectangle(_irect.Right - spinnerData.ButtonWidth, _irect.Top, spinnerData.ButtonWidth, txtRect.Height);
                SizeF rsf = _g.MeasureString(spinnerData.RightButtonText, spinnerData.ButtonFont);
                float rx = rightBtnRect.Left + (spinnerData.ButtonWidth - rsf.Width) / 2;
                float ry = rightBtnRect.Top + (_irect.Height - rsf.Height) / 2;
                _g.DrawString(spinnerData.RightButtonText, spinnerData.ButtonFont, btnBrush, rx, ry);
            }
        }
        /// <summary>
        /// 绘制 Image
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_srect"></param>
        /// <param name="_sx"></param>
        /// <param name="_sy"></param>
        /// <param name="_ox"></param>
        /// <param name="_oy"></param>
        /// <param name="_item"></param>
        /// <param name="_data"></param>
        /// <param name="_args"></param>
        /// <param name="_checked"></param>
        /// <returns></returns>
        private static Rectangle DrawImage(Graphics _g, Rectangle _srect, int _sx, int _sy, int _ox, int _oy, RichLabelItem _item, object _data, RichItemGetContentHandlerConfig _args, bool _checked)
        {
            // The unset -9999 margin becomes 0; the margin only shortens Top-docked images.
            int m = _item.BottomMargin == -9999 ? 0 : _item.BottomMargin;
            // The image is looked up from the data, then passed through the default-or-handler
            // step, and passed to the custom handler once more when GetContentHandler is set.
            Image defaultImage = GraphicsTool.GetImageByData(_data, _item.DisplayMember, null);
            Image image = RichItemTool.GetImage_Default(_g, _item, _data, defaultImage, _args) as Image;
            if (_args.GetContentHandler != null)
            {
                image = RichItemTool.CallCustomHandler(_g, _item, image, 0, _args) as Image;
            }
            // A blank bitmap, 16x16 unless the item gives a size, keeps the element's space and
            // hot area when no image is found.
            if (image == null)
            {
                image = new Bitmap(_item.Width == 0 ? 16 : _item.Width, _item.Height == 0 ? 16 : _item.Height);
            }
            // Top-docked images stretch to the container width and its height minus the margin;
            // other docks use the image's own size, plus one pixel of width.
            int iwidth = _item.Dock == ContentItemDockStyle.Top ? _srect.Width : image.Width;
            int iheight = _item.Dock == ContentItemDockStyle.Top ? _srect.Height - m : image.Height;
            Rectangle rect = RichItemTool.GetRichElementBounts(_srect, _item, _sx + _ox, _sy + _oy, iwidth + 1, iheight, 0, iwidth + 1);
            _g.DrawImage(image, rect);
            // The drawn bounds are stored in the image's Tag.
            image.Tag = rect;
            return rect;
        }

        private static Rectangle DrawTip(Graphics _g, Rectangle _srect, int _sx, int _sy, int _ox, int _oy, RichLabelItem _item, object _data, RichItemGetContentHandlerConfig _args, bool _checked)
        {
            // Tip text always goes through GetText with a line count of 1, and its size comes only
            // from the item's Width and Height.
            string text = Entity.GetValue<string>(_data, _item.DisplayMember);
            text = RichItemTool.GetText(_g, _item, _data, text, 1, _args);
            Rectangle rect = RichItemTool.GetRichElementBounts(_srect, _item, _sx + _ox, _sy + _oy, _item.Width, _item.Height, 0, _item.Width);
            bool bDefault = false;
            switch (_item.LabelType)
            {
                case RichLabelType.NumericTip:
                    // A numeric tip is shown only for non-empty text that is either not numeric or
                    // greater than zero: "0" is hidden while "3" and "new" are drawn.
                    bDefault = !string.IsNullOrEmpty(text) && (!Microsoft.Common.NumericTool.IsNumeric(text, true) || decimal.Parse(text) > decimal.Zero);
                    break;
                case RichLabelType.TextTip:
                    bDefault = !string.IsNullOrEmpty(text);
                    break;
            }
            if (bDefault)
            {
                IconProvider.DrawCircleTip(_g, rect, _item.BorderWidth, _item.BorderColor, _item.ForeColor, _item.BackColor, _item.Font, text, _item.TextOffsetX, _item.TextOffsetY);
            }
            // The bounds are returned even when nothing was drawn, so a hidden tip still counts
            // toward hot areas and line height.
            return rect;
        }


        /// <summary>
        /// 获取图形显示坐标
        /// </summary>
        /// <param name="_icc"></param>
        /// <param name="_item"></param>
        /// <param name="_ox"></param>
        /// <param name="_oy"></param>
        /// <param name="_width"></param>
        /// <param name="_height"></param>
        /// <param name="_ow"></param>
        /// <param name="_tw"></param>
        /// <returns></returns>
        private static Rectangle GetRichElementBounts(Rectangle _icc, RichLabelItem _item, int _ox, int _oy, int _width, int _height, int _ow, int _tw = 0)
        {
            //根据position计算左上角坐标
            Rectangle retV = new Rectangle();

            // _ox/_oy, the flow position, are used only by Float_Left and Top; every other dock
            // anchors to the container's edges plus the item offsets, and _ow is extra width added
            // to most docks.
            switch (_item.Dock)
            {
                case ContentItemDockStyle.Float_Left:
                    // Fill-height floats reach from their offset down to the container's bottom.
                    if (_item.IsFillHeight)
                    {
                        _height = _icc.Height - _item.OffsetY;
                    }
                    retV = new Rectangle(_ox + _item.OffsetX, _oy + _item.OffsetY, _width + _ow, _height);
                    break;
                case ContentItemDockStyle.Top:
                    retV = new Rectangle(_ox + _item.OffsetX, _oy + _item.OffsetY, _width + _ow, _height);
                    break;
                case ContentItemDockStyle.Top_Left:
                    int tlx = _icc.Left + _item.OffsetX;
                    int tly = _icc.Top + _item.OffsetY;
                    retV = new Rectangle(tlx, tly, _width + _ow, _height);
                    break;
                case ContentItemDockStyle.Top_Center:
                    // An element wider than the container is clamped to its left edge, e.g.
                    // container 100 and width 40 give tx 30, while width 120 gives 0.
                    int tx = (_icc.Width - _width) / 2;
                    if (tx < 0)
                    {
                        tx = 0;
                    }
                    int x = _icc.Left + tx + _item.OffsetX;
                    int y = _icc.Top + _item.OffsetY;
                    retV = new Rectangle(x, y, _width + _ow, _height);
                    break;
                case ContentItemDockStyle.Top_Right:
                    // The right edge aligns with the container's right edge; OffsetX shifts it
                    // left or right.
                    int trx = _icc.Right - _width + _item.OffsetX;
                    int trw = _icc.Top + _item.OffsetY;
                    retV = new Rectangle(trx, trw, _width + _ow, _height);
                    break;
                case ContentItemDockStyle.Center:
                    int cx = _icc.Left + (_icc.Width - _width) / 2 + _item.OffsetX;
                    int cy = _icc.Top + (_icc.Height - _height) / 2 + _item.OffsetY;
                    retV = new Rectangle(cx, cy, _width + _ow, _height);
                    break;
                // Bottom spans the full container width plus OffsetWidth and ignores the measured
                // width.
                case ContentItemDockStyle.Bottom:
                    int bcx = _icc.Left + _item.OffsetX;
                    int bcy = _icc.Bottom - _height + _item.OffsetY;
                    retV = new Rectangle(bcx, bcy, _icc.Width + _item.OffsetWidth, _height + _item.OffsetHeight);
                    break;
                case ContentItemDockStyle.Bottom_Left:
                    int blx = _icc.Left + _item.OffsetX;
                    int bly = _icc.Bottom - _height + _item.OffsetY;
                    retV = new Rectangle(blx, bly, _width + _ow, _height);
                    break;
                case ContentItemDockStyle.Bottom_Center:
                    // Bottom_Center centers on _tw, not on _width; each caller passes the element's
                    // width as _tw.
                    int bx = (_icc.Width - _tw) / 2;
                    if (bx < 0)
                    {
                        bx = 0;
                    }
                    x = _icc.Left + bx + _item.OffsetX;
                    y = _icc.Bottom - _height + _item.OffsetY;
                    retV = new Rectangle(x, y, _width + _ow, _height);
                    break;
                case ContentItemDockStyle.Bottom_Right:
                    int brx = _icc.Right - _width + _item.OffsetX;
                    int bry = _icc.Bottom - _height + _item.OffsetY;
                    retV = new Rectangle(brx, bry, _width + _ow, _height);
                    break;
                case ContentItemDockStyle.Middle_Left:
                    int mlx = _icc.Left + _item.OffsetX;
                    int mly = _icc.Top + (_icc.Height - _height) / 2 + _item.OffsetY;
                    retV = new Rectangle(mlx, mly, _width + _ow, _height);
                    break;
                case ContentItemDockStyle.Middle_Right:
                    int mrx = _icc.Right - _width + _item.OffsetX;
                    int mry = _icc.Top + (_icc.Height - _height) / 2 + _item.OffsetY;
                    retV = new Rectangle(mrx, mry, _width + _ow, _height);
                    break;
            }
            // The final width is the item's Width when positive, otherwise the computed width,
            // plus OffsetWidth: measured 50, _ow 2, Width 0 and OffsetWidth 4 give 56.
            int fw = retV.Width;
            if (_item.Width > 0)
            {
                fw = _item.Width;
            }
            fw += _item.OffsetWidth;

            int fh = retV.Height;
            // A fixed item height wins; a Bottom-docked item is then moved so that fixed height
            // ends at the container bottom.
            if (_item.Height > 0)
            {
                fh = _item.Height;
                if (_item.Dock == ContentItemDockStyle.Bottom)
                {
                    retV = new Rectangle(retV.Left, _icc.Bottom - fh + _item.OffsetY, retV.Width + _item.OffsetWidth, retV.Height + _item.OffsetHeight);
                }
            }
            else if (_item.BottomMargin != -9999)
            {
                fh = _icc.Height - _item.BottomMargin;
            }
            fh += _item.OffsetHeight;

            retV = new Rectangle(retV.Left, retV.Top, fw, fh);
            return retV;
        }

        private static string GetText(Graphics _g, RichLabelItem _item, object _data, string _defaultText, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
        {
            string text = "";
            // Text and NumericTip use the plain path; List, NumericSpinner and TextTip use the
            // list path, which can resolve a nested member.
            if (_item.LabelType == RichLabelType.Text || _item.LabelType == RichLabelType.NumericTip)
            {
                text = GetText_Default(_g, _item, _data, _defaultText, _defaultLineCount, _args);
            }
            else
            {
                text = GetText_List(_g, _item, _data, _defaultText, _defaultLineCount, _args);
            }
            // Truncation adds an ellipsis, e.g. MaxLength 5 turns "HelloWorld" into "Hello…".
            if (_item.MaxLength > 0 && text.Length > _item.MaxLength)
            {
                text = text.Substring(0, _item.MaxLength) + "…";
            }
            return text;
        }

        private static string GetText_Default(Graphics _g, RichLabelItem _item, object _data, string _defaultText, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
        {
            string retV = "";
            // IsDefaultContent uses the data text directly; otherwise the caller's handler
            // decides, and a null result leaves the text empty.
            if (_item.IsDefaultContent)
            {
                retV = _defaultText;
            }
            else if (_args != null && _args.Caller != null)
            {
                object obj = RichItemTool.CallCustomHandler(_g, _item, _defaultText, _defaultLineCount, _args);
                if (obj != null)
                {
                    retV = obj.ToString();
                }
            }
            // Format replaces "{0}" with the value, e.g. "{0} pcs" with "12" gives "12 pcs"; empty
            // values are never formatted.
            if (!string.IsNullOrEmpty(retV) && !string.IsNullOrEmpty(_item.Format))
            {
                retV = _item.Format.Replace("{0}", retV);
            }
            return retV;
        }
        private static string GetText_List(Graphics _g, RichLabelItem _item, object _data, string _defaultText, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
        {
            string retV = "";
            // With both members set, the default text becomes the ChildDisplayMember of the object
            // found at DisplayMember.
            if (!string.IsNullOrEmpty(_item.DisplayMember) && !string.IsNullOrEmpty(_item.ChildDisplayMember))
            {
                object oValue1 = Entity.GetValue<object>(_data, _item.DisplayMember);
                _defaultText = Entity.GetValueString(oValue1, _item.ChildDisplayMember);
            }
            if (_item.IsDefaultContent)
            {
                retV = _defaultText;
            }
            else if (_args != null && _args.Caller != null)
            {
                object obj = RichItemTool.CallCustomHandler(_g, _item, _defaultText, _defaultLineCount, _args);
                if (obj != null)
                {
                    retV = obj.ToString();
                }
            }
            if (!string.IsNullOrEmpty(retV) && !string.IsNullOrEmpty(_item.Format))
            {
                retV = _item.Format.Replace("{0}", retV);
            }
            return retV;
        }

        /// <summary>
        /// 获取Image默认
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_item"></param>
        /// <param name="_data"></param>
        /// <param name="_defaultValue"></param>
        /// <param name="_args"></param>
        /// <returns></returns>
        private static object GetImage_Default(Graphics _g, RichLabelItem _item, object _data, object _defaultValue, RichItemGetContentHandlerConfig _args)
        {
            // The handler is asked only when the caller and its Parameters are present; otherwise
            // the data image passes through unchanged.
            if (_item.IsDefaultContent)
            {
                return _defaultValue;
            }
            else
            {
                object retV = _defaultValue;
                if (_args != null && _args.Caller != null && _args.Parameters != null)
                {
                    retV = RichItemTool.CallCustomHandler(_g, _item, _defaultValue, 0, _args);
                }
                return retV;
            }
        }

        private static bool IsCreateHotArea(RichLabelItem _item)
        {
            // A hot area needs the item to be flagged, enabled and visible.
            return _item.IsHotArea && _item.Enabled && _item.Visible;
        }

        private static object CallCustomHandler(Graphics _g, RichLabelItem _item, object _defaultValue, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
        {
            object retV = null;
            // Dispatch is by the caller's simple runtime type name, so only types named exactly
            // DataGridViewEx or CheckBoxEx reach a handler; any other caller gets null.
            string cname = _args.Caller.GetType().Name;
            switch (cname)
            {
                case "DataGridViewEx":
                    Default.DataGrid.DataGridViewEx grid = _args.Caller as Default.DataGrid.DataGridViewEx;
                    if (grid.GetCellItemContentHandler != null)
                    {
                        // The grid handler expects the column in Parameters[0] and the cell in
                        // Parameters[1].
                        DataGridViewColumn column = _args.Parameters[0] as DataGridViewColumn;
                        DataGridViewCell cell = _args.Parameters[1] as DataGridViewCell;
                        retV = grid.GetCellItemContentHandler(_g, column, cell, _item, _args.Data, _args.Value, _defaultValue, _defaultLineCount, _args.Bounds);
                    }
                    break;
                case "CheckBoxEx":
                    Default.CheckBoxList.CheckBoxEx cbll = _args.Caller as Default.CheckBoxList.CheckBoxEx;
                    if (cbll.GetItemContentHandler != null)
                    {
                        // The check box handler gets the check box's own Data rather than
                        // _args.Data.
                        retV = cbll.GetItemContentHandler(_g, cbll, _item, cbll.Data, _defaultValue, _defaultLineCount);
                    }
                    break;
            }
            return retV;
        }
        private static HotArea GetHotArea(RichLabelItem _item, Rectangle _rect)
        {
            // Per-axis click offsets take precedence when positive; otherwise ClickOffset pads
            // both axes.
            int ox = _item.ClickOffsetX > 0 ? _item.ClickOffsetX : _item.ClickOffset;
            int oy = _item.ClickOffsetY > 0 ? _item.ClickOffsetY : _item.ClickOffset;
            // Padding grows the area on every side, but X and Y are clamped at 0 while the size
            // still grows, e.g. rect (3,10,20,10) with offset 5 gives (0,5,30,20).
            int x = _rect.X - ox;
            if (x < 0)
            {
                x = 0;
            }
            int y = _rect.Y - oy;
            if (y < 0)
            {
                y = 0;
            }
            Rectangle rect = new Rectangle(x, y, _rect.Width + 2 * ox, _rect.Height + 2 * oy);
            HotArea area = new HotArea()
            {
                Action = _item.Name,
                Config = _item,
                Bounds = rect,
            };
            // Storing the area on the item links later hit tests to this item's mouse-over colors
            // on the next paint.
            _item.HotArea = area;
            return area;
        }
        /// <summary>
        /// 获取选择几行
        /// </summary>
        /// <param name="_icc"></param>
        /// <param name="_data"></param>
        /// <param name="_item"></param>
        /// <returns></returns>
        private static int GetDefaultLineCount(Graphics _g, Rectangle _icc, RichLabelItem _item, object _data, string _defaultText)
        {
            // Without a font, one line is assumed.
            if (_item.Font == null)
            {
                return 1;
            }
            // Line count is the wrapped text height divided by the height of one sample line,
            // rounded up: 40/15 ≈ 2.67 gives 3, while 30/15 gives exactly 2.
            SizeF size = _g.MeasureString(_defaultText, _item.Font, _icc.Width);
            SizeF _lineSize = _g.MeasureString("P高", _item.Font, _icc.Width);
            float v = size.Height / _lineSize.Height;
            if (((int)v) != v)
            {
                return ((int)v) + 1;
            }
            return ((int)v);
        }

    }
    /// <summary>
    /// 绘制图形结果
    /// </summary>
    [Serializable]
    public class RichItemsDrawResult
    {
        /// <summary>
        /// 偏移行数
        /// </summary>
        public int OffsetY { get; set; }
        /// <summary>
        /// 区域集合
        /// </summary>
        public List<HotArea> HotAreas { get; set; }
    }
}
