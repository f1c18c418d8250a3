/*
 * Borderless dialog whose visible shape is a rounded rectangle. BackColor and TransparencyKey are
 * pinned to one colour, so background left in that colour shows through, and Region clips the
 * corners. Content goes in contentPanel, which docks inside a padding equal to BorderWidth, gets
 * its own rounded Region, and stays hidden until the form is activated. OnPaintBackground fills
 * the band between the form edge and the panel with a grey outline and dotted rings that darken
 * inward. Resizing rebuilds the regions and repositions the close label; dragging on the content
 * panel moves the form, and the close label sets DialogResult to Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 自定义方式对话框
    /// </summary>
    public partial class FlatDialogBase : Form
    {
        /// <summary>
        /// Press point in contentPanel coordinates; Point.Empty means no drag is in progress.
        /// </summary>
        Point m_initPoint = Point.Empty;
        //背景边框
        int m_borderWidth = 10;
        //背景圆角
        int m_radius = 8;
        //背景边框颜色
        Color m_borderColor = Color.FromArgb(150, 150, 150);
        //阴影颜色
        Color m_shadowColor = Color.LightGray;

        /// <summary>
        /// Stays false until InitializeComponent has finished, so OnSizeChanged raised while the
        /// designer code sets ClientSize skips SetContentPanelRegion.
        /// </summary>
        bool m_isCreated = false;

        bool m_isShowCloseButton = true;

        public FlatDialogBase()
        {
            CreateFace();
        }
        /// <summary>
        /// 创建界面 - 通过次方法，可继承本类进行特定设计
        /// </summary>
        private void CreateFace()
        {
            InitializeComponent();

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            contentPanel.Font = new Font("宋体",9);

            // Set before the first SetContentPanelRegion, so every later resize rebuilds both
            // regions.
            m_isCreated = true;
            SetContentPanelRegion();
            RefreshFace();

            contentPanel.ResumeLayout(false);
        }

        public bool IsShowCloseButton
        {
            get { return m_isShowCloseButton; }
            set { 
                btnClose.Visible = value;
                m_isShowCloseButton = value;
            }
        }

        /// <summary>
        /// 继承系统属性
        /// </summary>
        [Browsable(false)]
        public new Color TransparencyKey
        {
            get { return Color.FromArgb(255, 120, 56, 119);}
            // Ignores the value passed and stores the fixed colour, which equals BackColor below;
            // matching the two makes background painted in that colour transparent.
            set { base.TransparencyKey = Color.FromArgb(255, 120, 56, 119); }
        }
        /// <summary>
        /// 继承系统属性
        /// </summary>
        [Browsable(false)]
        public override Color BackColor
        {
            get { return Color.FromArgb(255, 120, 56, 119);}
            // Ignores the value passed, so the background stays the transparency colour whatever
            // the designer or a subclass assigns.
            set { base.BackColor = Color.FromArgb(255, 120, 56, 119); }
        }

        public int BorderWidth
        {
            get { return m_borderWidth; }
            set { m_borderWidth = value; }
        }

        public int Radius
        {
            get { return m_radius; }
            set
            {
                m_radius = value;
            }
        }
        [Browsable(false)]
        public new Padding Padding
        {
            // Ignores the value passed: the designer's Padding of 15 becomes m_borderWidth, 10 by
            // default, and SetContentPanelRegion reads this property to size the panel region.
            get { return new Padding(m_borderWidth);}
            set { base.Padding = new Padding(m_borderWidth); }
        }

        /// <summary>
        /// 刷新按钮位置
        /// </summary>
        public void RefreshFace()
        {
            if (btnClose != null)
            {
                btnClose.Top = 2;
                // With rounded corners the label sits 2 pixels inside the panel's right edge; with
                // radius 0 it sticks out 2 pixels past it. Example: panel 426 wide, label 40 wide
                // gives 384 versus 388.
                if (m_radius > 0)
                {
                    btnClose.Left = contentPanel.Width - btnClose.Width - 2;
                }
                else
                {
                    btnClose.Left = contentPanel.Width - btnClose.Width + 2;
                }
                btnClose.Visible = IsShowCloseButton;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // contentPanel starts hidden in the designer and is made visible here on each
            // activation.
            contentPanel.Visible = true;
            Refresh();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (m_isCreated)
            {
                SetContentPanelRegion();
            }
            RefreshFace();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // With a radius of 0 or less, only the base background is painted, and that is the
            // transparent colour.
            if (m_radius > 0)
            {
                DrawBackground_Arc(e);
            }
        }
        #region event
        private void contentPanel_MouseDown(object sender, MouseEventArgs e)
        {
            m_initPoint = new Point(e.X, e.Y);
        }

        private void contentPanel_MouseUp(object sender, MouseEventArgs e)
        {
            m_initPoint = Point.Empty;
        }

        private void contentPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // Same grab-point scheme as a title drag: the panel moves with the form, so each delta
            // is taken against the original press point.
            if (m_initPoint != Point.Empty)
            {
                int x = e.X - m_initPoint.X;
                int y = e.Y - m_initPoint.Y;
                this.Top += y;
                this.Left += x;
            }
        }

        private void contentPanel_sizeChanged(object sender, EventArgs e)
        {
            RefreshFace();
            // In design mode the regions are also rebuilt when the panel itself resizes.
            if (this.DesignMode)
            {
                SetContentPanelRegion();
            }
        }

        private void btnClose_locationChanged(object sender, EventArgs e)
        {
            RefreshFace();
        }

        private void btnClose_click(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it, so the label acts
            // as Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion

        #region private method
        /// <summary>
        /// 设置圆角区域、背景图片、背景色
        /// </summary>
        private void SetContentPanelRegion()
        {
            // Width + 1 and Height + 1 extend the rounded path one pixel past the right and bottom
            // edges.
            Rectangle r = new Rectangle(0, 0, this.Width + 1, this.Height + 1);
            this.Region = new Region(BorderTool.GetArcBorderPath(r, m_radius));

            // Example with the default 446 x 641 client size and padding 10: 446 - 20 + 1 = 427 by
            // 641 - 20 + 1 = 622, in the panel's own coordinates.
            Rectangle r2 = new Rectangle(0, 0, this.Width - this.Padding.Left - this.Padding.Right + 1, this.Height - this.Padding.Top - this.Padding.Bottom + 1);
            contentPanel.Region = new Region(BorderTool.GetArcBorderPath(r2, m_radius));
        }



        /// <summary>
        /// 绘制背景（画圆角）
        /// </summary>
        /// <param name="e"></param>
        private void DrawBackground_Arc(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = e.ClipRectangle;


            int x1 = m_borderWidth;

            int orgX = 0;
            int orgY = 0;

            int width = this.Width - 1;
            int height = this.Height - 1;

            // The grey fill starts at BorderWidth - 1 and is 4 pixels larger than the inner area.
            // Example: Width 446, BorderWidth 10 gives x = 9 and width 445 - 20 + 4 = 429, a thin
            // grey edge around the panel at (10,10).
            GraphicsPath g2 = BorderTool.GetArcBorderPath(new Rectangle(orgX + x1 - 1, orgY + x1 - 1, width - 2 * x1 + 4, height - 2 * x1 + 4), m_radius);
            SolidBrush b = new SolidBrush(m_borderColor);
            g.FillPath(b, g2);



            Color clr = Color.FromArgb(50, 50, 50);

            // The pattern {1, 1} alternates one pixel on and one off, so each ring is dotted.
            float[] d = new float[] { 1, 1 };

            // Each pass draws one ring i pixels inside the outer edge, moving inward up to
            // BorderWidth - 1.
            for (int i = 0; i < x1; i++)
            {
                GraphicsPath g3 = BorderTool.GetArcBorderPath(new Rectangle(orgX + i + 1, orgY + i + 1, width - 2 * i - 1, height - 2 * i - 1), m_radius);

                // Rate runs from 1/BorderWidth up to 1. Every ring except the innermost is raised
                // to the power 1.5, so outer rings stay near white. Example, BorderWidth 10: i = 0
                // gives about 0.032 and channel 255 - (int)(205 * 0.032) = 249; i = 9 gives rate 1
                // and channel 50.
                double rate = (i + 1) / (double)x1;

                if (i < x1 - 1)
                {
                    rate = Math.Pow(rate, 1.5);
                }



                // Each channel moves from 255 toward the matching channel of clr in proportion to
                // rate.
                int a = 255 - (int)((255 - clr.R) * rate);
                int b2 = 255 - (int)((255 - clr.G) * rate);
                int c = 255 - (int)((255 - clr.B) * rate);
                Color color = Color.FromArgb(a, b2, c);


                int sum = clr.R + clr.G + clr.B;

                if ((clr.R == 255 && clr.G == 255 && clr.B == 255) || (sum > (255 * 3 - 80)))
                {
                    clr = this.BackColor;
                }


                Pen p2 = new Pen(color);
                p2.DashPattern = d;
                g.DrawPath(p2, g3);
            }
        }
        #endregion
    }
}
