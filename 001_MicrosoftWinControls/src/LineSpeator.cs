/*
 * Draws a double separator, a one-pixel colour A line with a colour B line beside it, across the
 * full length of a user control, optionally with a shadow drawn by BorderTool. Direction picks
 * horizontal or vertical. RefreshFace fixes the control's thickness from ShadowType and
 * ShadowWidth, gives a default length of 100 when the length is under 5, and clamps Top and Left
 * to be non-negative. Setting Direction or ShadowWidth, layout init and every resize call
 * RefreshFace; setting ShadowType or a colour does not, so those changes wait for a later resize
 * or repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;




namespace Microsoft.WinControls
{
    public class LineSpeator : UserControl
    {
        SplitLineDirection m_direction = SplitLineDirection.Horizontal;
        Color m_lineColorA = System.Drawing.Color.Gray;
        Color m_lineColorB = System.Drawing.Color.White;
        /// <summary>
        /// Zero by default; with Shadow_Line this still leaves a thickness of 2, room for the two
        /// lines.
        /// </summary>
        int m_shadowWidth = 0;
        SplitShadowType m_shadowType = SplitShadowType.None;


        public LineSpeator()
        {
            InitializeComponent();
        }

        public SplitLineDirection Direction
        {
            get { return m_direction; }
            set
            {
                m_direction = value;
                RefreshFace();
            }
        }

        public Color LineColorA
        {
            get { return m_lineColorA; }
            set { m_lineColorA = value; }
        }

        public Color LineColorB
        {
            get { return m_lineColorB; }
            set { m_lineColorB = value; }
        }

        public int ShadowWidth
        {
            get { return m_shadowWidth; }
            set
            {
                m_shadowWidth = value;
                RefreshFace();
            }
        }

        Color m_shadowColor;
        public Color ShadowColor
        {
            get { return m_shadowColor; }
            set { m_shadowColor = value; }
        }

        public SplitShadowType ShadowType
        {
            get { return m_shadowType; }
            set { m_shadowType = value; }
        }

        /// <summary>
        /// 线条的虚线样式（Pen.DashPattern），null 为实线
        /// </summary>
        public float[] LinePattern { get; set; }

        /// <summary>
        /// 每条阴影线比上一条伸长的像素
        /// </summary>
        public int OffsetLength { get; set; }

        /// <summary>
        /// Applies the fixed thickness once the control is laid out in its parent, before the first
        /// paint.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();
            RefreshFace();
        }
        /// <summary>
        /// Re-applies the fixed thickness after any resize and repaints immediately, so a stretched
        /// thickness snaps back.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RefreshFace();
            Refresh();
        }
        private void LineSpeator_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = CreateGraphics();

            if (Direction == SplitLineDirection.Horizontal)
            {
                // The lines sit at rows y-1 and y, and y moves down by ShadowWidth only for
                // Shadow_Line. For example, ShadowWidth 3 gives y = 4, so colour A is on row 3 and
                // colour B on row 4, inside the height of 5 that RefreshFace sets.
                int y = (ShadowType == SplitShadowType.Shadow_Line ? ShadowWidth + 1 : 1);
                Pen p = NewLinePen(m_lineColorA);
                g.DrawLine(p, new Point(0, y - 1), new Point(this.Width, y - 1));

                p = NewLinePen(m_lineColorB);
                g.DrawLine(p, new Point(0, y), new Point(this.Width, y));

                Point a = new Point(0, y - 1);
                Point b = new Point(this.Width, y - 1);
                // The shadow is anchored on the colour A line; its first colour is passed as
                // Color.Empty, and the other styling comes from ShadowColor, ShadowWidth,
                // ShadowType and OffsetLength.
                BorderTool.DrawShadowLine(g, a, b, Color.Empty, ShadowColor, ShadowWidth, ShadowType, OffsetLength);
            }
            else
            {
                // The vertical branch mirrors the horizontal one: x plays the role of y, and the
                // lines run the full Height.
                int x = (ShadowType == SplitShadowType.Shadow_Line ? ShadowWidth + 1 : 1);
                Pen p = NewLinePen(m_lineColorA);
                g.DrawLine(p, new Point(x - 1, 0), new Point(x - 1, this.Height));

                p = NewLinePen(m_lineColorB);
                g.DrawLine(p, new Point(x, 0), new Point(x, this.Height));

                Point a = new Point(x - 1, 0);
                Point b = new Point(x - 1, this.Height);
                BorderTool.DrawShadowLine(g, a, b, Color.Empty, ShadowColor, ShadowWidth, ShadowType, OffsetLength);
            }

        }

        /// <summary>
        /// Each call creates a new 1-pixel pen. A null or empty LinePattern leaves it solid;
        /// otherwise the array becomes its dash pattern.
        /// </summary>
        private Pen NewLinePen(Color _color)
        {
            Pen p = new Pen(_color, 1);
            if (LinePattern != null && LinePattern.Length > 0)
            {
                p.DashPattern = LinePattern;
            }
            return p;
        }

        private void RefreshFace()
        {

            if (Direction == SplitLineDirection.Horizontal)
            {
                // A horizontal line narrower than 5 pixels is reset to 100 so it stays visible;
                // the vertical branch does the same with Height.
                if (Width < 5) Width = 100;
                // Any other shadow type than the zero value gives thickness ShadowWidth + 1, and
                // Shadow_Line one more, as its colour B line lies below the shadow band.
                Height = ShadowType == SplitShadowType.Shadow_Line ? ShadowWidth + 2 : ShadowType != 0 ? ShadowWidth + 1 : 2;
            }
            if (Direction == SplitLineDirection.Vertical)
            {
                if (Height < 5) Height = 100;
                Width = ShadowType == SplitShadowType.Shadow_Line ? ShadowWidth + 2 : ShadowType != 0 ? ShadowWidth + 1 : 2;
            }
            // Keeps the control from sitting above or left of its parent's origin after a resize.
            if (Top < 0) Top = 0;
            if (Left < 0) Left = 0;
        }

        private System.ComponentModel.IContainer components = null;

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
            // LineSpeator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LineSpeator";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LineSpeator_Paint);
            this.ResumeLayout(false);

        }
    }
}
