/*
 * Draws a clickable title row that flips between collapsed and expanded on every click and shows
 * an arrow for the current state. Each paint builds the frame in an offscreen bitmap the size of
 * the control: background, an optional bottom split line, the title text and the arrow. It then
 * copies that bitmap to the screen in one call. GetLocation places the text from TextAlign and the
 * OffsetX/OffsetY values, and the arrow is centred on the same measured text height. A click
 * toggles IsCollapsed and, when an arrow type is set, reports the change through
 * AfterStatusChanged with ParentObject as the sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Base
{
    public class CollapseLabel : SysLabel
    {
        /// <summary>
        /// Exposed through TitleIcon, but GetTitleIcon returns null, so no title icon is drawn and
        /// the text starts at the location GetLocation computes.
        /// </summary>
        BlockTitleIconType m_titleIcon = new BlockTitleIconType();
        /// <summary>
        /// Added to the text position inside GetLocation; Draw adds OffsetY to the text's y a
        /// second time.
        /// </summary>
        int m_offsetX = 0, m_offsetY = 0;

        CollapseIconType m_collapseIcon = new CollapseIconType();
        CollapseIconPosition m_collapseIconPosition = new CollapseIconPosition();
        /// <summary>
        /// Added to the arrow's computed x; the default -5 moves the arrow 5 pixels left of its
        /// 2-pixel edge margin.
        /// </summary>
        Int32 m_collapseIconOffseX = -5;
        Int32 m_collapseIconOffseY = 0;

        bool m_isCollapsed = false;

        bool m_isShowSplitLine = false;

        Color m_splitLineColor = Color.FromArgb(230, 230, 230);

        /// <summary>
        /// Handed to AfterStatusChanged as the sender, so the handler receives this object rather
        /// than the label itself.
        /// </summary>
        private object m_parentObject;

        /// <summary>
        /// 状态切换后处理事件
        /// </summary>
        public EventHandler AfterStatusChanged;
            
        public CollapseLabel()
        {
            // ResizeRedraw is needed because a right-placed arrow's x depends on Width, so the
            // whole control must repaint on resize.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

        }
        public BlockTitleIconType TitleIcon
        {
            get { return m_titleIcon; }
            set { m_titleIcon = value; }
        }
        public int OffsetX
        {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }
        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }

        public bool IsShowSplitLine
        {
            get { return m_isShowSplitLine; }
            set { m_isShowSplitLine = value; }
        }

        public Color SplitLineColor
        {
            get { return m_splitLineColor; }
            set { m_splitLineColor = value; }
        }
        public CollapseIconType CollapseIcon
        {
            get { return m_collapseIcon; }
            set { m_collapseIcon = value; }
        }
        public CollapseIconPosition CollapseIconPosition
        {
            get { return m_collapseIconPosition; }
            set { m_collapseIconPosition = value; }
        }
        public Int32 CollapseIconOffsetX
        {
            get { return m_collapseIconOffseX; }
            set { m_collapseIconOffseX = value; }
        }
        public Int32 CollapseIconOffsetY
        {
            get { return m_collapseIconOffseY; }
            set { m_collapseIconOffseY = value; }
        }
        public bool IsCollapsed
        {
            get { return m_isCollapsed; }
            set { m_isCollapsed = value; }
        }

        public object ParentObject
        {
            get { return m_parentObject; }
            set { m_parentObject = value; }
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // The flag flips before the handler runs, so handlers read the new state. The toggle
            // always happens, but the handler is only called when CollapseIcon is not the enum's
            // zero value.
            IsCollapsed = !IsCollapsed;
            if (CollapseIcon != 0)
            {
                if (  AfterStatusChanged != null)
                {
                    AfterStatusChanged(ParentObject, e);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draw copies a full-size bitmap over the whole client area, covering whatever
            // base.OnPaint drew.
            Draw(e);
        }




        private void Draw(PaintEventArgs _esrc)
        {
            // The bitmap, its Graphics and the arrow bitmap are all disposed at the end of this
            // method, after the single copy to the screen.
            Bitmap imgBmp = new Bitmap(Width, Height);
            Graphics g = Graphics.FromImage(imgBmp);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            PaintEventArgs e = new PaintEventArgs(g, new Rectangle(0, 0, Width, Height));
            // The background is painted through a PaintEventArgs wrapping the bitmap's Graphics,
            // so the copied frame is opaque.
            base.OnPaintBackground(e);

            if (IsShowSplitLine)
            {
                Pen p = new Pen(SplitLineColor);
                // Height - 1 is the last visible pixel row, so the line sits on the bottom edge.
                g.DrawLine(p, 0, Height - 1, Width, Height - 1);
                p.Dispose();
            }

            System.Drawing.Bitmap titleIcon = GetTitleIcon();

            Point loc = GetLocation(g, titleIcon);
            // Measured once and reused below to centre the arrow vertically on the text.
            SizeF titleSize = g.MeasureString(this.Text, this.Font);


            if (titleIcon != null)
            {
                int imgX = loc.X;
                int imgY = loc.Y + (int)(titleSize.Height - titleIcon.Height) / 2; ;
                g.DrawImage(titleIcon, imgX, imgY);
            }
            



            int titleX = titleIcon != null ? loc.X + titleIcon.Width : loc.X;
            // OffsetY is already included in loc.Y, so OffsetY 3 moves the text 6 pixels down
            // while the arrow, based on loc.Y alone, moves 3.
            int titleY = loc.Y + this.OffsetY;

            SolidBrush leftBrush = new SolidBrush(this.ForeColor);
            g.DrawString(Text, Font, leftBrush, titleX, titleY);
            leftBrush.Dispose();


            Bitmap icon = GetCollapseIcon();
            if (icon != null)
            {
                // Right puts the arrow 2 pixels inside the right edge; any other position puts it
                // 2 pixels from the left. Example: Width 200, icon 16 wide, Right, default offset
                // -5 gives 200 - 16 - 2 - 5 = 177.
                int imgX = (this.CollapseIconPosition == CollapseIconPosition.Right) ? Width - icon.Width - 2 : 2;
                // Integer division truncates: text 17 high and an icon 16 high give (17 - 16) / 2
                // = 0, so the icon top aligns with loc.Y.
                int imgY = loc.Y + (int)(titleSize.Height - icon.Height) / 2;
                g.DrawImage(icon, imgX + this.CollapseIconOffsetX,imgY+ this.CollapseIconOffsetY);
                // Each bitmap returned by GetCollapseIcon is disposed here right after drawing.
                icon.Dispose();

            }

            _esrc.Graphics.DrawImage(imgBmp, 0, 0);
            g.Dispose();
            imgBmp.Dispose();
        }

        /// <summary>
        /// 根据 文字条件 和图片 获取 合理的文字坐标
        /// </summary>
        private Point GetLocation(Graphics _g, Image _img)
        {
            // Alignment is read from the enum name: "left" or "center" picks that column and
            // anything else means right; "top" or "middle" picks that row and anything else means
            // bottom.
            string sAlign = this.TextAlign.ToString().ToLower();
            SizeF labSize = _g.MeasureString(Text, this.Font);
            int x = 0;
            int imgW = _img == null ? 0 : _img.Width;

            if (sAlign.IndexOf("left") >= 0)
            {
                x = OffsetX;
            }
            else if (sAlign.IndexOf("center") >= 0)
            {
                // The cast truncates before halving. Example: Width 200, text 80.4 wide, no image:
                // (int)119.6 = 119, then 119 / 2 = 59, plus OffsetX.
                x = (int)(this.Width - labSize.Width - imgW) / 2 + OffsetX;
            }
            else
            {
                x = (int)(this.Width - labSize.Width - imgW) + OffsetX;
            }

            // An x beyond either edge, for example text wider than the control under center or
            // right alignment, falls back to 0 and drops OffsetX too.
            if (x < 0 || x > Width)
            {
                x = 0;
            }

            int y = 0;
            if (sAlign.IndexOf("top") >= 0)
            {
                y = OffsetY;
            }
            else if (sAlign.IndexOf("middle") >= 0)
            {
                y = (int)(this.Height - labSize.Height) / 2 + OffsetY;
            }
            else
            {
                y = (int)(this.Height - labSize.Height) + OffsetY;
            }


            // Only a negative y is clamped; a y past the bottom edge is kept.
            if (y < 0)
            {
                y = 0;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// 获取标题栏的图标
        /// </summary>
        private Bitmap GetTitleIcon()
        {
            return null;
        }

        /// <summary>
        /// 获取收缩状态按钮图标
        /// </summary>
        private Bitmap GetCollapseIcon()
        {
            Bitmap img = null;

            // Both arrow types map to the same pair of images: left when collapsed, down when
            // expanded. Any other type returns null, so no arrow is drawn.
            switch (CollapseIcon)
            {
                case CollapseIconType.CharArrow:
                    img = IsCollapsed ? Resources.arrow_s1_left : Resources.arrow_s1_down;
                    break;
                case CollapseIconType.DefaultArrow:
                    img = IsCollapsed ? Resources.arrow_s1_left : Resources.arrow_s1_down;
                    break;
                default:
                    break;
            }
            if (img == null)
            {
                return null;
            }
            return GraphicsTool.GetTransparentBackgroundImage(img);
        }
    }
}
