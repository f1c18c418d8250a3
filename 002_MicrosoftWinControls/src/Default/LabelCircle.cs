/*
 * Draws a filled circle in CircleColor with Text centred in it, doing all painting itself with
 * double buffering. The control is kept square at twice Radius: the Radius setter sets Width and
 * Height, and OnSizeChanged reassigns Radius, so any other resize snaps back. AutoSize is held at
 * false, and CustomMouseDown is a plain delegate called alongside the MouseDown event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 红色数据圆圈标签
    /// </summary>
    public class LabelCircle: Label
    {
        /// <summary>
        /// Called from OnMouseDown after base handling, so MouseDown event subscribers run before
        /// it; null means no handler.
        /// </summary>
        public MouseEventHandler CustomMouseDown;
        #region Constructors

        /// <summary>
        /// 红色数据圆圈标签构造函数
        /// </summary>
        public LabelCircle()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.FlatStyle = FlatStyle.Flat;
            this.AutoSize = false;
        }
        
        #endregion
        #region Onverrides
        /// <summary>
        /// Hidden from the property grid; the setter ignores its value and always stores false, so
        /// the size comes only from Radius.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = false;
            }
        }

        #endregion
        #region Properties
        private int m_radius = 13;
        /// <summary>
        /// 红色数据圆圈半径
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            // A positive value gives a square of 2 × value, so 13 gives 26 × 26; zero or negative
            // is stored as given while the control is sized 13 × 13.
            set 
            {
                m_radius = value;
                if (value > 0)
                {
                    this.Width = this.Height = 2 * value;
                }
                else
                {
                    this.Width = this.Height = 13;
                }
            }
        }

        private Color m_circleColor = Color.Red;
        /// <summary>
        /// 红色数据圆圈颜色
        /// </summary>
        public Color CircleColor
        {
            get { return m_circleColor; }
            set { m_circleColor = value; }
        }

        private Color m_clipBackColor = Color.Transparent;
        /// <summary>
        /// 标签背景色
        /// </summary>
        public Color ClipBackColor
        {
            get { return m_clipBackColor; }
            set { m_clipBackColor = value; }
        }
        #endregion
        #region Methods
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if(CustomMouseDown != null)
            {
                CustomMouseDown(this, e);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Reapplying Radius returns the control to its square size. The assignments inside
            // raise SizeChanged again only while the size still differs, so this settles once it
            // matches.
            Radius = Radius;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            Graphics g = e.Graphics;
            SolidBrush backSb = new SolidBrush(Color.Transparent);
            g.FillRectangle(backSb, e.ClipRectangle);

            SolidBrush clipSb = new SolidBrush(ClipBackColor);
            // Bottom-left quarter below the middle row: for a 26 × 26 control this is (0, 14, 13,
            // 13).
            Rectangle clipRect = new Rectangle(0, Height / 2 + 1, Width / 2, Height / 2);
            g.FillRectangle(clipSb, clipRect);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            SolidBrush sb = new SolidBrush(CircleColor);
            // One pixel smaller than the client area so the ellipse's right and bottom edges stay
            // visible.
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            g.FillEllipse(sb, rect);

            SizeF stringSize = g.MeasureString(Text, Font);
            float stringPosX = (Width - stringSize.Width) / 2;
            float stringPosY = (Height - stringSize.Height ) / 2;
            // Text larger than the circle is pinned to the top or left edge instead of starting at
            // a negative position.
            if (stringPosX < 0)
            {
                stringPosX = 0;
            }
            if (stringPosY < 0)
            {
                stringPosY = 0;
            }
            SolidBrush sbFont = new SolidBrush(this.ForeColor);
            g.DrawString(Text, Font, sbFont, stringPosX, stringPosY);
        }
        #endregion
    }
}
