/*
 * Form base with a title strip (baseHeadPanel) above a body panel that fills the rest, and a
 * buttons box docked right inside the strip. Dragging in the strip moves the whole form unless
 * IsDisabledMove is set. The drag uses a press point stored on mouse-down and cleared on mouse-up.
 * The title text and an optional icon scaled to 16x16 are drawn twice with the same layout: once
 * in the strip's Paint handler and once in the form's OnPaint. OnPaintBackground outlines the form
 * in black, and every resize runs ResetButtons to reapply the hide and close-only settings to the
 * buttons box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 默认窗体基类
    /// </summary>
    public partial class FlatDefaultBase : FlatBase
    {
        /// <summary>
        /// Font used for the title text by both paint paths.
        /// </summary>
        private Font m_titleFont = new Font("微软雅黑", 9, FontStyle.Bold);

        private Color m_titleForeColor = Color.Black;

        private Color m_titleColorEnd = SystemColors.Control;

        /// <summary>
        /// Used only to centre the icon and text vertically; it does not resize baseHeadPanel,
        /// which the designer makes 35 pixels high.
        /// </summary>
        private int m_titleHeight = 35;

        private Bitmap m_icon;

        private int m_iconOffsetY = 0;

        private bool m_isHideStausButtons = false;

        /// <summary>
        /// Press point in head-panel coordinates; Point.Empty marks "not dragging", so a press
        /// exactly at (0,0) does not start a drag.
        /// </summary>
        private Point m_initPoint = Point.Empty;

        public FlatDefaultBase()
        {
            // InitializeComponent has to run first, because the properties and handlers below use
            // buttonsPanel and the panels it creates.
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
           
            this.IsShowShadow = false;

            StartPosition = FormStartPosition.CenterScreen;
        }


        /// <summary>
        /// 标题左侧图标
        /// </summary>
        [Browsable(true)]
        public Bitmap Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }

        /// <summary>
        /// 图标Y轴偏移量
        /// </summary>
        public int IconOffsetY
        {
            get { return m_iconOffsetY; }
            set { m_iconOffsetY = value; }
        }

        /// <summary>
        /// 标题头高度
        /// </summary>
        public int TitleHeight
        {
            get { return m_titleHeight; }
            set { m_titleHeight = value; }
        }
        /// <summary>
        /// 标题字体
        /// </summary>
        public Font TitleFont
        {
            get { return m_titleFont; }
            set { m_titleFont = value; }
        }

        /// <summary>
        /// 标题颜色
        /// </summary>
        public Color TitleForeColor
        {
            get { return m_titleForeColor; }
            set { m_titleForeColor = value; }
        }
        /// <summary>
        /// 标题头背景颜色
        /// </summary>
        public Color TitleBackColor
        {
            get { return m_titleColorEnd; }
            set { m_titleColorEnd = value; }
        }

        /// <summary>
        /// 是否隐藏状态按钮
        /// </summary>
        public bool IsHideStatusButtons
        {
            get { return m_isHideStausButtons; }
            set 
            {
                // The null check lets this setter run before the buttons box exists; ResetButtons
                // applies the stored value again on every resize.
                if (buttonsPanel != null)
                {
                    buttonsPanel.Visible = !value;
                }
                m_isHideStausButtons = value; 
            }
        }

        /// <summary>
        /// 是否只有关闭按钮
        /// </summary>
        public bool IsOnlyShowCloseButton
        {
            // Has no backing field: the value lives on buttonsPanel, so both get and set need the
            // box to exist.
            get { return buttonsPanel.IsOnlyShowCloseButton; }
            set { buttonsPanel.IsOnlyShowCloseButton = value; }
        }

        /// <summary>
        /// 是否禁用移动
        /// </summary>
        public bool IsDisabledMove { get; set; }


        #region event
        protected void headPanel_onMouseDown(object sender, MouseEventArgs e)
        {
            // Raises the form's MouseDown with coordinates relative to the head panel, not the
            // form.
            base.OnMouseDown(e);
            m_initPoint = new Point(e.X, e.Y);
        }

        protected void headPanel_onMouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_initPoint = Point.Empty;
        }

        protected void headPanel_onMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The panel moves with the form, so each delta is measured against the original grab
            // point. Example: press at (100,10), pointer moves to (105,12): the form moves 5 right
            // and 2 down, and the pointer is back at (100,10) relative to the panel.
            if (m_initPoint != Point.Empty && !IsDisabledMove)
            {
                int x = e.X - m_initPoint.X;
                int y = e.Y - m_initPoint.Y;
                this.Top += y;
                this.Left += x;
            }
        }

        private void headPanel_paint(object sender, PaintEventArgs e)
        {
            // While Text is empty nothing is drawn here, not even the icon.
            if(string.IsNullOrEmpty( this.Text)){
                return;
            }
            Graphics g = e.Graphics;

            int x = 5;
            int y = 0;
            if (Icon != null)
            {
                // The transparent-background image is used only for its width, to advance x; the
                // image actually drawn is Icon scaled to 16x16.
                Bitmap icon = icon = GraphicsTool.GetTransparentBackgroundImage(Icon);
                Image img = GraphicsTool.Zoom(Icon, 16, 16);

                // Example: TitleHeight 35 gives (35 - 16) / 2 = 9, then IconOffsetY is added.
                y = (this.TitleHeight - 16) / 2;
                g.DrawImage(img, x, y+this.IconOffsetY);
                x += icon.Width;
            }

            SizeF titleSize = g.MeasureString(this.Text, TitleFont);

            x = x  + 5;
            // The text is centred on TitleHeight independently of the icon: a 17-pixel-high string
            // gives (35 - 17) / 2 = 9. The brush uses the form's ForeColor.
            y = (int)(this.TitleHeight - titleSize.Height) / 2;
            SolidBrush leftBrush = new SolidBrush(this.ForeColor);
            g.DrawString(this.Text, TitleFont, leftBrush, x, y);
        }
        #endregion

        #region override method
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // ResetFace on the buttons box runs once here at load, and again from ResetButtons
            // after each resize.
            buttonsPanel.ResetFace();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (buttonsPanel != null)
            {
                // Keeps the buttons box above the head panel's other children before its
                // visibility is reapplied.
                this.buttonsPanel.BringToFront();

                ResetButtons();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
     
            Pen p = new Pen(Color.Black);
            // Width - 1 and Height - 1 keep the 1-pixel outline inside the form, because
            // DrawRectangle also covers the right and bottom edge coordinates.
            Rectangle rr = new Rectangle(0, 0, Width-1, Height-1);
            g.DrawRectangle(p, rr);
        
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Repeats headPanel_paint's layout on the form's own surface: icon at x 5, text 5
            // pixels past the icon width, both centred on TitleHeight.
            if (!string.IsNullOrEmpty(this.Text))
            {
                int x = 5;
                int y = 0;
                if (Icon != null)
                {
                    Bitmap icon = icon = GraphicsTool.GetTransparentBackgroundImage(Icon);
                    Image img = GraphicsTool.Zoom(Icon, 16, 16);

                    y = (this.TitleHeight - 16) / 2;
                    e.Graphics.DrawImage(img, x, y + this.IconOffsetY);
                    x += icon.Width;
                }


                SizeF titleSize = e.Graphics.MeasureString(this.Text, TitleFont);

                x = x + 5;
                y = (int)(this.TitleHeight - titleSize.Height) / 2;
                SolidBrush leftBrush = new SolidBrush(this.ForeColor);
                e.Graphics.DrawString(this.Text, TitleFont, leftBrush, x, y);
            }
            
        }

        private void ResetButtons()
        {
            // When the buttons are hidden this returns early, skipping ResetFace and the
            // close-only handling.
            if (IsHideStatusButtons)
            {
                buttonsPanel.Visible = false;
                return;
            }
            buttonsPanel.Visible = true;
            buttonsPanel.ResetFace();
            buttonsPanel.BringToFront();
            // Runs after ResetFace, so these three buttons stay hidden even if ResetFace shows
            // them.
            if (IsOnlyShowCloseButton)
            {
                buttonsPanel.btnMax.Visible = false;
                buttonsPanel.btnMin.Visible = false;
                buttonsPanel.btnRestore.Visible = false;
            }
        }
        #endregion
    }
}
