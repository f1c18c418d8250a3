/*
 * A panel that paints its own optional border, rounded corners, shadow and a triangular arrow on
 * its left side, using BorderTool and GraphicsTool for the curved and shadowed shapes.
 * OnPaintBackground fills with the parent's colour whenever a custom style or an arrow is in use.
 * OnPaint then draws the border and, on top of it, the arrow. OnLayout gives a bordered panel a
 * 1-pixel padding and the border colour as BackColor. Resizing or moving repaints the whole panel,
 * and RefreshFace moves the arrow and repaints at once. Most property setters do not repaint, so
 * callers must call Refresh themselves.
 */
using System;
using Microsoft.WinControls.Base;

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls
{
    public class PanelEx : SysPanel
    {
        //定义 
        private CustomBorderStyle m_customBoderStyle = CustomBorderStyle.Default;
        /// <summary>
        /// Colour of the border lines and of the two slanted arrow edges; OnLayout can also copy it
        /// into BackColor.
        /// </summary>
        private Color m_borderColor = Color.Silver;
        private Color m_bottomBorderColor = Color.Empty;
        /// <summary>
        /// Chooses which sides get a border line and which corners are rounded.
        /// </summary>
        private AnchorStyles m_borderAnchor = AnchorStyles.None;
        private ArrowDock m_arrowDock = ArrowDock.None;
        /// <summary>
        /// Top y of the arrow when it is docked Left.
        /// </summary>
        private int m_arrowOffsetValue = 50;
        /// <summary>
        /// Arrow width and height in pixels; DrawBorder sets both to 0 whenever ArrowDock is None.
        /// </summary>
        private int m_arrowWidth = 20;
        private int m_arrowHeight = 13;
        private Color m_arrowColor = Color.White;
        private System.ComponentModel.IContainer components = null;


        public PanelEx()
        {
            InitializeComponent();
        }


        public CustomBorderStyle CustomBoderStyle
        {
            get { return m_customBoderStyle; }
            set
            {
                m_customBoderStyle = value;
            }
        }

        public AnchorStyles ArcAnchor
        { 
            get { return m_borderAnchor; }
            set 
            {
                m_borderAnchor = value;
                // Repaints straight away only in the designer; at run time the new anchor shows on
                // the next repaint.
                if (this.DesignMode) this.Refresh();
            }
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        
        
        /// <summary>
        /// 圆角的弧度
        /// </summary>
        private int m_Radius = 0;
        public int Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        /// <summary>
        /// 阴影的宽度
        /// </summary>
        private int m_ShadowWidth = 0;
        public int ShadowWidth
        {
            get { return m_ShadowWidth; }
            set { m_ShadowWidth = value; }
        }

        /// <summary>
        /// 阴影颜色
        /// </summary>
        private Color m_ShadowColor;
        public Color ShadowColor
        {
            get { return m_ShadowColor; }
            set { m_ShadowColor = value; }
        }


        public ArrowDock ArrowDock
        {
            get { return m_arrowDock; }
            set { m_arrowDock = value; }
        }
        /// <summary>
        /// 箭头偏移位置
        /// </summary>
        public int ArrowOffsetValue
        {
            get { return m_arrowOffsetValue; }
            set { m_arrowOffsetValue = value; }
        }
        /// <summary>
        /// 箭头的宽度
        /// </summary>
        public int ArrowWidth
        {
            get { return m_arrowWidth; }
            set { m_arrowWidth = value; }
        }

        /// <summary>
        /// 箭头高度
        /// </summary>
        public int ArrowHeight
        {
            get { return m_arrowHeight; }
            set { m_arrowHeight = value; }
        }


        protected override void InitLayout()
        {
            base.InitLayout();
        }


        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Refresh repaints synchronously, so the border and arrow follow the new size.
            this.Refresh();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            this.Refresh();
        }

        /// <summary>
        /// Moves the arrow (only when docked Left) and calls OnPaint directly on a new Graphics, so
        /// the new position is drawn without waiting for a paint message and without painting the
        /// background.
        /// </summary>
        public void RefreshFace(int _arrowOffsetValue)
        {
            if (ArrowDock == ArrowDock.Left)
                ArrowOffsetValue = _arrowOffsetValue;

            using (Graphics g = this.CreateGraphics())
            {
                Rectangle rc= new Rectangle(0, 0, this.Width, this.Height);
                PaintEventArgs pt=new PaintEventArgs(g, rc);
                OnPaint(pt);
            }
        }



        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Only applies while all four paddings are 0, so padding set by the caller is kept.
            if (CustomBoderStyle != CustomBorderStyle.None && this.Padding.All==0)
            {
                // With a 1-pixel padding the BackColor (now the border colour) shows as a frame
                // around docked children.
                this.Padding = new Padding(1); 
                this.BackColor = this.BorderColor;
            }
        }
        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The default style with no arrow paints like a normal panel; in every other case
            // corners and the arrow area must show the parent's colour. Parent must not be null
            // here.
            if (this.m_customBoderStyle==CustomBorderStyle.Default && this.ArrowDock == ArrowDock.None)
            {
                base.OnPaintBackground(e);
            }
            else
                e.Graphics.FillRectangle(new SolidBrush(this.Parent.BackColor), e.ClipRectangle);   
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The border is drawn first so the arrow can paint over its left edge.
            if (m_customBoderStyle != CustomBorderStyle.None)
            {
                DrawBorder(e);
            }
            //绘制箭头
            if (this.ArrowDock != ArrowDock.None)
            {
                DrawArrow(e.Graphics);
            }
        }


        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="e"></param>
        private void DrawBorder(PaintEventArgs e)
        {

            // These are writes to the properties, not local copies: if ArrowDock is later set to
            // Left, the arrow stays 0 by 0 until its size is set again.
            if (this.ArrowDock == ArrowDock.None)
            {
                ArrowWidth = 0;
                ArrowHeight = 0;  
            }
            Graphics g = e.Graphics;
            // Each inset is the padding clamped to ShadowWidth: Padding.Top 6 with ShadowWidth 4
            // gives 4, and Padding.Top 1 with ShadowWidth 4 gives 1. With ShadowWidth 0 all insets
            // are 0.
            int top = this.Padding.Top > ShadowWidth ? ShadowWidth : this.Padding.Top;
            int bottom = this.Padding.Bottom > ShadowWidth ? ShadowWidth : this.Padding.Bottom;
            int left = this.Padding.Left > ShadowWidth ? ShadowWidth : this.Padding.Left;
            int right = this.Padding.Right > ShadowWidth ? ShadowWidth : this.Padding.Right;
            // AnchorStyles text such as "Top, Left" is lower-cased, and each side is found by
            // substring below.
            string anchor = this.ArcAnchor.ToString().ToLower();
           
            // The rectangle comes from the client area, whatever part of the control is
            // repainted.
            int x1 = this.ClientRectangle.X + left;
            int y1 = this.ClientRectangle.Y + top;
            // x2 and y2 are the last pixel inside. For example, client width 100 with left and right
            // insets of 1 gives x1 = 1 and x2 = 98.
            int x2 = x1 + this.ClientRectangle.Width - left - right-1;
            int y2 = y1 + this.ClientRectangle.Height - top - bottom-1;

              

            // Leaves room for the arrow plus one pixel: with ArrowWidth 20, x1 moves 21 pixels
            // right.
            if (this.ArrowDock == ArrowDock.Left)
                x1 += ArrowWidth+1;
        
            // Clears the area being repainted to the parent's colour before the panel body is
            // drawn.
            g.FillRectangle(new SolidBrush(this.Parent.BackColor), e.ClipRectangle);
            // Straight edges are drawn when the style is Default, the radius is 0 or no side is
            // anchored; only the remaining case goes to the rounded branch.
            if (m_customBoderStyle == CustomBorderStyle.Default || this.Radius == 0 || this.ArcAnchor == AnchorStyles.None)
            {

                
                
                if (this.ShadowWidth>0)
                {
                    // The shadow box starts past the arrow width and is inset by ShadowWidth on
                    // every side.
                    Rectangle rc = new Rectangle(ShadowWidth + ArrowWidth, ShadowWidth, this.Width - 2 * ShadowWidth - ArrowWidth, this.Height - 2 * ShadowWidth);
                    g.FillRectangle(new SolidBrush(this.Parent.BackColor), rc);
                    BorderTool.DrawShadowRectangle(g, rc, this.ShadowColor, ShadowWidth);
                }

                // The body fill uses width x2 - x1 and height y2 - y1, so it stops one pixel short
                // of the right and bottom border lines.
                Rectangle rc1 = new Rectangle(x1, y1, x2 - x1, y2 - y1);
                g.FillRectangle(new SolidBrush(this.BackColor), rc1);
                Pen p = new Pen(m_borderColor);
                // Only anchored sides get a line; the right and left lines stop at y2 - 1.
                if (anchor.IndexOf("top")>-1)
                    g.DrawLine(p, x1, y1, x2, y1);
                if (anchor.IndexOf("right") > -1)
                    g.DrawLine(p, x2, y1, x2, y2 - 1);
                if (anchor.IndexOf("bottom") > -1)
                    g.DrawLine(p, x1, y2, x2, y2);
                if (anchor.IndexOf("left") > -1)
                    g.DrawLine(p, x1, y1, x1, y2 - 1);
                
            
            

            }
            else
            {
                // The fill uses Radius + 2 and the border uses Radius, so the filled corners reach
                // slightly beyond the border curve.
                ArcArgsData argsData = GraphicsTool.ConvertToArcArguments(ArcAnchor, Radius + 2);
                Rectangle rc = new Rectangle(x1, y1, x2 - x1, y2 - y1);
                BorderTool.FillArcArea(g, rc, this.BackColor, this.Parent.BackColor, argsData);
                // One pixel larger than the fill rectangle, so the border lines fall on x2 and y2.
                Rectangle rc3 = new Rectangle(x1, y1, x2 - x1 + 1, y2 - y1 + 1);
                argsData = GraphicsTool.ConvertToArcArguments(ArcAnchor, Radius);
                BorderTool.DrawArcBorder(e.Graphics,rc3, BorderColor, argsData);
                if (ShadowWidth > 0)
                {
                    // Grows the border rectangle by ShadowWidth on each side, less one pixel, so
                    // the shadow surrounds it.
                    Rectangle rc2 = new Rectangle(rc3.X - ShadowWidth, rc3.Y - ShadowWidth, rc3.Width + 2 * ShadowWidth-1, rc3.Height + 2 * ShadowWidth-1);
                    BorderTool.DrawArcShadowArea(g, ShadowWidth, rc2, ShadowColor, argsData);
                }
            }
        }


        private void DrawArrow(Graphics _g)
        {
            if (this.ArrowDock == ArrowDock.None) return;
            // RefreshFace and OnPaint pass a Graphics; a missing one is replaced by a new Graphics
            // for this control.
            if (_g == null) _g = this.CreateGraphics();
            if (this.ArrowDock != ArrowDock.None)
            {
                // Clears a full-height strip at the left to the parent's colour before the arrow
                // is drawn.
                Rectangle rect = new Rectangle(0, 0, ArrowWidth-1, this.Height);
                _g.FillRectangle(new SolidBrush(this.Parent.BackColor), rect);
            }
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            int arrowX = 0;
            int arrowY = 0;

            // Only Left docking uses ShadowWidth and ArrowOffsetValue; any other dock keeps x and
            // y at 0.
            if (this.ArrowDock == ArrowDock.Left)
            {
                arrowX = ShadowWidth;
                arrowY = this.ArrowOffsetValue;
            }
            int arrwoWidth = this.ArrowWidth;
            int arrowHeight = this.ArrowHeight;
            SolidBrush sk = new SolidBrush(this.Parent.BackColor);
            Pen pk=new Pen(this.BackColor);
            //裁剪区域
            _g.FillRectangle(sk, 0, arrowY , ShadowWidth + arrwoWidth+1, arrowHeight);
            // This vertical line in the panel colour at x = ShadowWidth + ArrowWidth + 1 covers
            // the border where the arrow joins the body.
            _g.DrawLine(pk, ShadowWidth + arrwoWidth + 1, arrowY, ShadowWidth + arrwoWidth + 1, arrowY + arrowHeight);
            Point pArrow1, pArrow2, pArrow3;

            if (this.ArrowDock == ArrowDock.Left)
            {
                // The base is on the right, the tip at x 0. With width 20, height 13, offset 50
                // and no shadow, the points are (21,50), (0,56) and (21,63); 13 / 2 is 6 in
                // integer division.
                pArrow1 = new Point(arrwoWidth+ShadowWidth+1, arrowY );
                pArrow2 = new Point(0, arrowY + arrowHeight / 2);
                pArrow3 = new Point(arrwoWidth + ShadowWidth+1, arrowY + arrowHeight);
            }
            else
            {
                // For other docks the triangle points up from (0,h) through (w/2,0) to (w,h), so
                // with y 0 it sits in the top-left corner.
                pArrow1 = new Point(arrowX, arrowHeight);
                pArrow2 = new Point(arrowX + arrwoWidth / 2, 0);
                pArrow3 = new Point(arrowX + arrwoWidth, arrowY + arrowHeight);
            }
            BorderTool.DrawShadowTriangle(_g, this.BackColor, this.ShadowColor, this.ShadowWidth, pArrow1, pArrow2, pArrow3, ArrowDock, this.Parent.BackColor);


            // Only the two slanted edges get the border colour; the base is left open so the arrow
            // merges into the panel.
            if (this.CustomBoderStyle != CustomBorderStyle.None)
            {
                

                pk = new Pen(this.BorderColor);
                _g.DrawLine(pk, pArrow1, pArrow2);
                _g.DrawLine(pk, pArrow2, pArrow3);
                
               
            }
        }


        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PanelEx
            // 
              this.ResumeLayout(false);
        }

        #endregion
    }
}
