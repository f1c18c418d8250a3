using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.ComponentModel;

namespace Microsoft.WinControls.Default.SplitArrow
{
    public class SplitArrow : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private ArrowDirection m_arrowDirection = ArrowDirection.Vertical;
        private int m_arrowX = 0;
        private int m_arrowY = 50;
        private int m_arrowWidth = 13;
        private int m_arrowHeight = 28;
        private Color m_arrowColor = Color.White;
        private bool m_arrowVisible = true;

        public SplitArrow()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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

        private ArrowDirection ArrowDirection
        {
            get { return m_arrowDirection; }
            set { m_arrowDirection = value; }
        }

        public int ArrowY
        {
            get { return m_arrowY; }
            set { m_arrowY = value; }
        }

        public int ArrowWidth
        {
            get { return m_arrowWidth; }
            set { m_arrowWidth = value; }
        }

        public int ArrowHeight
        {
            get { return m_arrowHeight; }
            set { m_arrowHeight = value; }
        }

        public Color ArrowColor
        {
            get { return m_arrowColor; }
            set { m_arrowColor = value; }
        }

        public bool ArrowVisible
        {
            get { return m_arrowVisible; }
            set { m_arrowVisible = value; this.Refresh(); }
        }

        public void RefreshArrow()
        {
            DrawArrow(null);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            this.Refresh();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            this.Refresh();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
           base.OnPaintBackground(e);
            if (this.ArrowDirection != ArrowDirection.None )
            {
                DrawArrow(e.Graphics);
            }
        }

        private void DrawArrow(Graphics _g)
        {
            if (!m_arrowVisible) return;
            if (_g == null) _g = this.CreateGraphics();
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            int arrowX = this.Width - this.ArrowWidth;
            int arrowY = this.ArrowY;
            int arrowWidth = this.ArrowWidth;
            int arrowHeight = this.ArrowHeight;
            Point pArrow1, pArrow2, pArrow3;
            if (this.ArrowDirection == ArrowDirection.Vertical)
            {
                pArrow1 = new Point(arrowX + arrowWidth, arrowY);
                pArrow2 = new Point(arrowX, arrowY + arrowHeight / 2);
                pArrow3 = new Point(arrowX + arrowWidth, arrowY + arrowHeight);
            }
            else
            {
                pArrow1 = new Point(arrowX, arrowHeight);
                pArrow2 = new Point(arrowX + arrowWidth / 2, 0);
                pArrow3 = new Point(arrowX + arrowWidth, arrowY + arrowHeight);
            }
            GraphicsPath resultPath = new GraphicsPath();
            resultPath.AddLine(pArrow1, pArrow2);
            resultPath.AddLine(pArrow2, pArrow3);
            resultPath.AddLine(pArrow3, pArrow1);
            SolidBrush ArrowBrush = new SolidBrush(this.ArrowColor);
            _g.FillPath(ArrowBrush, resultPath);
        }
    }
}
