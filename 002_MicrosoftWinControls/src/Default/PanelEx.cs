/*
 * Renders a panel that, when its border style is not Default, replaces standard background
 * painting with a custom-drawn shape built from rounded corners, an optional arrow on one side, a
 * shadow, a header strip and an outline. Each custom paint builds the image in an offscreen
 * bitmap: it clears to the parent's colour, computes the areas from the indents and shadow width,
 * then draws shadow, inner fill, outline and header in that order before copying the bitmap to the
 * screen. Layout, location and size changes outside design mode call ResetParameters, which keeps
 * the padding at least as large as the shadow and zeroes the arrow size when no arrow is docked.
 */
namespace Microsoft.WinControls.Default
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Microsoft.WinControls.Base;
    using Microsoft.WinControls.Common;

    /// <summary>
    /// Most properties only store values, and only ArcAnchor repaints on change, and only in the
    /// designer, so at runtime callers must invalidate or call RefreshFace to see other changes.
    /// </summary>
    public class PanelEx : SysPanel
    {
        /// <summary>
        /// Corner flags passed with Radius to GraphicsTool.ConvertToArcArguments for the border,
        /// the shadow layers and, after filtering, the header.
        /// </summary>
        private AnchorStyles m_borderAnchor;
        private int m_bottomBorderIndent;
        private int m_leftBorderIndent;
        private int m_rightBorderIndent;
        private ArrowDockStyle m_arrowDock;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Default keeps normal background painting and skips all custom drawing; any other value
        /// turns off OnPaintBackground and routes OnPaint through DrawBorder.
        /// </summary>
        private CustomBorderStyle m_customBoderStyle = CustomBorderStyle.Default;

        public PanelEx( )
        {
            InitializeComponent( );
            // ResizeRedraw repaints the whole surface on resize, which the custom shape needs
            // because its geometry depends on Width and Height; the other two flags make
            // background and foreground one buffered pass.
            this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true );
        }

        public CustomBorderStyle CustomBoderStyle
        {
            get
            {
                return m_customBoderStyle;
            }

            set
            {
                m_customBoderStyle = value;
            }
        }

        public AnchorStyles ArcAnchor
        {
            get
            {
                return m_borderAnchor;
            }

            set
            {
                m_borderAnchor = value;
                // The designer preview is refreshed here, but at runtime the new corners appear
                // only on the next paint.
                if (DesignMode) {
                    Refresh();
                }
            }
        }

        /// <summary>
        /// When true only the outline stroke is skipped; FillInner still fills the same BorderPath.
        /// </summary>
        public bool IsIgnoreBorder
        {
            get;
            set;
        }

        /// <summary>
        /// If set to Color.Empty, the outline pen falls back to BackColor so the stroke matches the
        /// fill.
        /// </summary>
        Color m_borderColor = Color.Silver;
        public Color BorderColor {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// One radius shared by every rounded corner, including each shadow layer and the header.
        /// </summary>
        public int Radius
        {
            get;
            set;
        }

        /// <summary>
        /// Subtracted from the height of WorkArea, and through it from BorderArea.
        /// </summary>
        public int BottomBorderIndent
        {
            get
            {
                return m_bottomBorderIndent;
            }

            set
            {
                m_bottomBorderIndent = value;
            }
        }

        public int LeftBorderIndent
        {
            get
            {
                return m_leftBorderIndent;
            }

            set
            {
                m_leftBorderIndent = value;
            }
        }

        public int RightBorderIndent
        {
            get
            {
                return m_rightBorderIndent;
            }

            set
            {
                m_rightBorderIndent = value;
            }
        }

        public bool IsHideLeftBorder
        {
            get;
            set;
        }

        public bool IsHideTopBorder
        {
            get;
            set;
        }

        public bool IsHideRightBorder
        {
            get;
            set;
        }

        public bool IsHideBottomBorder
        {
            get;
            set;
        }

        /// <summary>
        /// A value above zero, when the arrow is not docked on top, moves the header to X =
        /// ArrowHeight with this width, and this takes precedence over the left-arrow case; zero
        /// uses the border width.
        /// </summary>
        public int HeaderWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Gives the header's height and also the vertical position of the header's bottom line.
        /// </summary>
        public int HeaderHeight
        {
            get;
            set;
        }

        public Color HeaderBackColor
        {
            get;
            set;
        }

        public bool IsIgnoreFillHeaderBackColor
        {
            get;
            set;
        }

        public bool HeaderBottomLineVisible
        {
            get;
            set;
        }

        public Color HeaderBottomLineColor
        {
            get;
            set;
        }

        public int HeaderBottomLineOffsetX
        {
            get;
            set;
        }

        public int HeaderBottomLineOffsetY
        {
            get;
            set;
        }

        public int HeaderBottomLineOffsetWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Outer draws fading layers; any other value draws equal-alpha inner layers.
        /// </summary>
        public ShadowDirection ShadowDirection
        {
            get;
            set;
        }

        /// <summary>
        /// Also insets BorderArea on every side and sets the minimum padding in ResetParameters.
        /// </summary>
        public int ShadowWidth
        {
            get;
            set;
        }

        public Color ShadowColor
        {
            get;
            set;
        }

        public ArrowDockStyle ArrowDockStyle
        {
            get
            {
                return m_arrowDock;
            }

            set
            {
                m_arrowDock = value;
            }
        }

        /// <summary>
        /// Passed to BorderTool as the arrow's position along its docked side; RefreshFace sets it
        /// and repaints at once.
        /// </summary>
        int m_arrowOffset = 50;
        public int ArrowOffset {
            get { return m_arrowOffset; }
            set { m_arrowOffset = value; }
        }

        int m_arrowWidth = 20;
        public int ArrowWidth {
            get { return m_arrowWidth; }
            set { m_arrowWidth = value; }
        }

        /// <summary>
        /// Besides the arrow depth, this value is the X shift of the header when the arrow is on
        /// the left or HeaderWidth is set.
        /// </summary>
        int m_arrowHeight = 13;
        public int ArrowHeight {
            get { return m_arrowHeight; }
            set { m_arrowHeight = value; }
        }

        Color m_arrowColor = Color.White;

        /// <summary>
        /// When true neither the base background nor the custom shape is painted; only the
        /// IsRepairArc ticks can still be drawn.
        /// </summary>
        internal bool IsSupspendDrawing {
            get;
            set;
        }

        /// <summary>
        /// When true OnPaint draws two gray pixels at the top-left corner and two short vertical
        /// ticks in the last two columns at the top.
        /// </summary>
        internal bool IsRepairArc {
            get;
            set;
        }

        /// <summary>
        /// Paints at once on a Graphics from CreateGraphics covering the whole client area instead
        /// of waiting for an invalidation, then disposes that Graphics.
        /// </summary>
        public void RefreshFace(int _arrowOffsetValue) {
            this.ArrowOffset = _arrowOffsetValue;

            Graphics g = this.CreateGraphics();
            Rectangle p = new Rectangle(0, 0, this.Width, this.Height);
            PaintEventArgs e = new PaintEventArgs(g, p);
            this.OnPaint(e);
            g.Dispose();
        }

        /// <summary>
        /// Layout, location and size changes each rerun ResetParameters outside design mode, so
        /// padding and arrow size are corrected before the next paint.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            if (!DesignMode)
            {
                ResetParameters();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            if (!DesignMode)
            {
                ResetParameters();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (!DesignMode)
            {
                ResetParameters();
            }
        }

        /// <summary>
        /// In custom mode the background is skipped because ClearBack in DrawBorder paints every
        /// pixel of the bitmap first.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (m_customBoderStyle == CustomBorderStyle.Default && !IsSupspendDrawing) {
                base.OnPaintBackground(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_customBoderStyle != CustomBorderStyle.Default && !IsSupspendDrawing) {
                DrawBorder(e);
            }

            // Drawn after the custom shape so these pixels land on top of it.
            if (this.IsRepairArc) {
                Pen p = new Pen(Color.FromArgb(189, 189, 189));
                e.Graphics.DrawLine(p, 0, 0, 0, 1);
                e.Graphics.DrawLine(p, 0, 0, 1, 0);
                p = new Pen(Color.FromArgb(170, 170, 170));
                e.Graphics.DrawLine(p, this.Width - 2, 0, this.Width - 2, 1);
                e.Graphics.DrawLine(p, this.Width - 1, 0, this.Width - 1, 1);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds an extended window style bit; it is read when the handle is created, so it
                // only takes effect for handles created after this getter runs.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        protected override void OnNotifyMessage(Message m)
        {
            // Messages with id 0x14 are not passed to the base handler; every other message is.
            if (m.Msg != 0x14) {
                base.OnNotifyMessage(m);
            }
        }

        /// <summary>
        /// Order matters: the shadow goes first so the fill and outline cover its inner part, and
        /// the header goes last so it sits on top of the fill; clearing uses high-speed mode, the
        /// shapes high quality.
        /// </summary>
        private void DrawBorder(PaintEventArgs _esrc) {

            //================ 图片绘制模式（可避免绘制时闪烁） ========================

            Bitmap dst = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(dst);
            g.SmoothingMode = SmoothingMode.HighSpeed;//图像模式，高速
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;//文本模式

            // 清空原背景
            this.ClearBack(g);

            g.SmoothingMode = SmoothingMode.HighQuality;//图像模式，高质量
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;//勾边消除与字体模式相符合

            PanelAreasData areas = this.GetAreas();

            this.DrawShadow(g, areas);

            this.FillInner(g, areas);
            this.DrawBorder(g, areas);
            this.DrawHeader(g, areas);
            _esrc.Graphics.DrawImage(dst, 0, 0);
            return;
        }

        /// <summary>
        /// Starts at -1 so the fill covers row and column 0 up to Width-1 and Height-1, making
        /// everything outside the shape match the parent; Parent must not be null.
        /// </summary>
        private void ClearBack(Graphics _g) {
            Rectangle rect = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
            _g.FillRectangle(new SolidBrush(this.Parent.BackColor), rect);
        }

        /// <summary>
        /// Outer mode runs i from ShadowWidth down to 0, so the innermost layer comes first and
        /// each wider layer paints over it with alpha 100/1.5^(ShadowWidth-i). For ShadowWidth 3
        /// the alphas are 100, 66, 44 and 29, and the arrow widens by 2 per step out, so ArrowWidth
        /// 20 becomes 26 at i=0.
        /// </summary>
        private void DrawShadow(Graphics _g, PanelAreasData _areas) {
            if (ShadowWidth <= 0) return;

            Rectangle rect = _areas.WorkArea;

            if (this.ShadowDirection == ShadowDirection.Outer) {

                for (int i = ShadowWidth; i >= 0; i--) {
                    Rectangle r = new Rectangle(rect.X + i, rect.Y + i, rect.Width - 2 * i, rect.Height - 2 * i);
                    ArcArgsData _args = GraphicsTool.ConvertToArcArguments(this.ArcAnchor, Radius);
                    ArrowArgsData _arrowArgs = new ArrowArgsData();
                    _arrowArgs.DockStyle = this.ArrowDockStyle;
                    _arrowArgs.Offset = this.ArrowOffset;
                    _arrowArgs.Width = this.ArrowWidth + (ShadowWidth - i) * 2;
                    _arrowArgs.Height = this.ArrowHeight;
                    Color sc = this.ShadowColor;
                    SolidBrush sb = new SolidBrush(Color.FromArgb((int)(100 / Math.Pow(1.5, ShadowWidth - i)),
                        sc.R, sc.G, sc.B));
                    GraphicsPath path = BorderTool.GetArcArrowBorderPath(r, _args, _arrowArgs);
                    _g.FillPath(sb, path);
                }
            } else {
                // Inner mode draws ShadowWidth layers, from the full work area inward, each at
                // alpha 150, so overlapping centres grow darker.
                for (int i = 0; i < ShadowWidth; i++) {
                    Rectangle r = new Rectangle(rect.X + i, rect.Y + i, rect.Width - 2 * i, rect.Height - 2 * i);
                    ArcArgsData _args = GraphicsTool.ConvertToArcArguments(this.ArcAnchor, Radius);
                    ArrowArgsData _arrowArgs = new ArrowArgsData();
                    _arrowArgs.DockStyle = this.ArrowDockStyle;
                    _arrowArgs.Offset = this.ArrowOffset;
                    _arrowArgs.Width = this.ArrowWidth + (ShadowWidth - i)*2;
                    _arrowArgs.Height = this.ArrowHeight;
                    Color sc = this.ShadowColor;
                    SolidBrush sb = new SolidBrush(Color.FromArgb(150,
                        sc.R, sc.G, sc.B));

                    GraphicsPath path = BorderTool.GetArcArrowBorderPath(r, _args, _arrowArgs);
                    _g.FillPath(sb, path);
                }
            }
        }

        /// <summary>
        /// Only an arrow docked on top is included in the header path; otherwise the header is a
        /// plain rounded rectangle at the top of BorderArea, HeaderHeight tall.
        /// </summary>
        private void DrawHeader(Graphics _g, PanelAreasData _areas) {
            
            Rectangle rect = new Rectangle(_areas.BorderArea.X, _areas.BorderArea.Y, _areas.BorderArea.Width, this.HeaderHeight);

            bool _isIgnoreArrow = true;
            if (ArrowDockStyle == ArrowDockStyle.Top) {
                _isIgnoreArrow = false;
            } else if (HeaderWidth > 0) {
                rect.X = this.ArrowHeight;
                rect.Width = HeaderWidth;
            } else if (ArrowDockStyle == ArrowDockStyle.Left) {
                rect.X = this.ArrowHeight;
                rect.Width = rect.Width - this.ArrowHeight;
            }

            // Only the Left and Top flags survive: Top|Bottom|Left|Right gives the string "Top,
            // Bottom, Left, Right" and yields Top|Left.
            string _arcAnchor = ArcAnchor.ToString();
            AnchorStyles _anchor = AnchorStyles.None;
            if (_arcAnchor.IndexOf("Left") >= 0) {
                _anchor |= AnchorStyles.Left;
            }
            if (_arcAnchor.IndexOf("Top") >= 0) {
                _anchor |= AnchorStyles.Top;
            }
            
            GraphicsPath path = GetPath(rect, _anchor, _isIgnoreArrow);

            if (!IsIgnoreFillHeaderBackColor) {
                SolidBrush hBrush = new SolidBrush(this.HeaderBackColor);
                _g.FillPath(hBrush, path);
            }
            
            //画底边线====================
            if (this.HeaderBottomLineVisible && this.HeaderBottomLineColor != Color.Empty) {
                Pen p = new Pen(this.HeaderBottomLineColor, 1.0F);
                
                int X = rect.Left;
                // The line sits HeaderHeight plus HeaderBottomLineOffsetY below the header's top.
                int Y = rect.Top + HeaderHeight + HeaderBottomLineOffsetY;
                int Width = (ArrowDockStyle == ArrowDockStyle.Left || ArrowDockStyle == ArrowDockStyle.Right) ? this.Width - ArrowHeight : this.Width;
                Width -= HeaderBottomLineOffsetWidth;
                _g.DrawLine(p, X, Y, X + Width, Y);
            }
        }

        /// <summary>
        /// Fills BorderPath, which includes the arrow, with BackColor.
        /// </summary>
        private void FillInner(Graphics _g, PanelAreasData _areas) {
            SolidBrush brush = new SolidBrush(this.BackColor);
            GraphicsPath path = _areas.BorderPath;
            _g.FillPath(brush, path);
        }

        private void DrawBorder(Graphics _g, PanelAreasData _areas) {
            if (this.IsIgnoreBorder) return;

            Pen p = new Pen(m_borderColor != Color.Empty ? m_borderColor : this.BackColor);
            GraphicsPath path = _areas.BorderPath;

            _g.DrawPath(p, path);
        }

        /// <summary>
        /// WorkArea is the region inside the indents that the shadow uses; BorderArea is WorkArea
        /// inset by ShadowWidth and is what the fill, outline and header use. The -1 keeps the
        /// stroked right and bottom edges inside the bitmap.
        /// </summary>
        private PanelAreasData GetAreas() {
            PanelAreasData areas = new PanelAreasData();
            // Worked example: Width 200, left and right indents 5, Height 100, BottomBorderIndent
            // 0, ShadowWidth 3. WorkArea is (5, 0, 189, 99). BorderArea is (8, 3, 189 - 6 = 183,
            // 93).
            int ____vspace = this.LeftBorderIndent + this.RightBorderIndent;
            Rectangle _rect = new Rectangle(this.LeftBorderIndent, 0, this.Width - ____vspace -1,
                this.Height - this.BottomBorderIndent - 1);
            areas.WorkArea = _rect;

            Rectangle _borderRect = new Rectangle(this.ShadowWidth + this.LeftBorderIndent, this.ShadowWidth,
                _rect.Width - 2 * this.ShadowWidth, _rect.Height - this.ShadowWidth * 2);
            
            areas.BorderArea = _borderRect;
            areas.BorderPath = GetPath(_borderRect, ArcAnchor);
            
            return areas;
        }

        /// <summary>
        /// When the arrow is not ignored, the current arrow settings are added to the arc path; the
        /// header passes true unless the arrow is docked on top.
        /// </summary>
        private GraphicsPath GetPath(Rectangle _rect, AnchorStyles _rectArcAnchor, bool _isIgnoreArrowPath = false) {
            ArcArgsData _args = GraphicsTool.ConvertToArcArguments(_rectArcAnchor, Radius);

            GraphicsPath path;
            if (!_isIgnoreArrowPath) {
                ArrowArgsData _arrowArgs = new ArrowArgsData();
                _arrowArgs.DockStyle = this.ArrowDockStyle;
                _arrowArgs.Width = this.ArrowWidth;
                _arrowArgs.Height = this.ArrowHeight;
                _arrowArgs.Offset = this.ArrowOffset;
                path = BorderTool.GetArcArrowBorderPath(_rect, _args, _arrowArgs);
            } else {
                path = BorderTool.GetArcBorderPath(_rect, _args);
            }
            return path;
        }

        /// <summary>
        /// Padding is raised per side to at least ShadowWidth: ShadowWidth 4 and Padding (2, 10, 2,
        /// 0) become (4, 10, 4, 4). Arrow sizes set to zero stay zero until set again, even if
        /// ArrowDockStyle changes later.
        /// </summary>
        private void ResetParameters()
        {
            if (ShadowWidth > 0) {
                int _top = this.Padding.Top < this.ShadowWidth ? this.ShadowWidth : this.Padding.Top;
                int _right = this.Padding.Right < this.ShadowWidth ? this.ShadowWidth : this.Padding.Right;
                int _bottom = this.Padding.Bottom < this.ShadowWidth ? this.ShadowWidth : this.Padding.Bottom;
                int _left = this.Padding.Left < this.ShadowWidth ? this.ShadowWidth : this.Padding.Left;
                this.Padding = new Padding(_left, _top, _right, _bottom);
            }
            if (ArrowDockStyle == ArrowDockStyle.None) {
                this.ArrowWidth = 0;
                this.ArrowHeight = 0;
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Built fresh by GetAreas on every custom paint and shared by the shadow, fill, outline and
    /// header steps.
    /// </summary>
    public class PanelAreasData {
        public Rectangle WorkArea {
            get;
            set;
        }

        public Rectangle BorderArea {
            get;
            set;
        }

        public GraphicsPath BorderPath {
            get;
            set;
        }
    }
}
