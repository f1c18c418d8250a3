/*
 * Subclasses Button to draw the whole button itself when FlatStyle is Flat, which the constructor
 * sets and the designer then keeps out of the property grid. OnPaint chooses the background,
 * border and text colours in priority order disabled, then focused, then normal. It draws a
 * rounded background and border using Radius, then the image, optionally made transparent or grey,
 * then the text. The image and text positions come from GetImageArea and GetStringArea, which
 * shift both by one pixel while the mouse-enter flag set by OnMouseEnter and OnMouseLeave is on.
 * Every paint, and every focus change, ends in RefreshTip, which keeps a circular badge showing
 * Tip.Count. The badge is a sibling control in the parent, placed over the button's top-right
 * corner, and RefreshTip hides it when the count is zero or there is no parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;

using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Buttons
{
    /// <summary>
    /// 公共Button类,支持设置不同状态下的前景色和背景色
    /// </summary>
    [Designer(typeof(ButtonExExDesigner))]
    public class ButtonEx : Button
    {
        /// <summary>
        /// 如果启用了IsProcessTransparentBackground 或 IsProcessImageWhenDisable属性，
        /// 则需要把基本Image转成Bitmap,这样才能在绘图时对其进行透明背景处理或灰度处理;
        /// 这个引用数据类型的Bitmap对象由本控件生成声明，其他对象不要直接向其赋值.
        /// 基本形的Image对象则可实时接收最新的用户赋值，只是不能灰度和透明背景处理.
        /// </summary>
        private Bitmap m_img;

        /// <summary>
        /// 判断鼠标进入状态
        /// </summary>
        bool m_isIn = false;

        /// <summary>
        /// 判断焦点状态
        /// </summary>
        bool m_isFocused = false;

        /// <summary>
        /// 圆角方位
        /// </summary>
        AnchorStyles m_borderAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        /// <summary>
        /// 边界线颜色
        /// </summary>
        Color m_borderColor = Color.Silver;
        /// <summary>
        /// 焦点状态显示颜色
        /// </summary>
        Color m_focusForeColor = Color.White;
        /// <summary>
        /// 焦点状态背景颜色
        /// </summary>
        Color m_focusBackColor = Color.FromArgb(108, 139, 211);
        /// <summary>
        /// 焦点状态边界颜色
        /// </summary>
        Color m_focusBorderColor = Color.Empty;
        /// <summary>
        /// 禁用文本颜色
        /// </summary>
        Color m_disableForeColor = SystemColors.GrayText;
        /// <summary>
        /// 禁用状态背景色
        /// </summary>
        Color m_disabledBackColor = Color.FromArgb(210, 210, 210);
        /// <summary>
        /// 禁用状态边界颜色
        /// </summary>
        Color m_disabledBorderColor = Color.Silver;

        /// <summary>
        /// 是否对图片进行透明化处理
        /// </summary>
        bool m_isProcessTransparentBackground = true;
        /// <summary>
        /// 禁用时对图片进行灰度处理
        /// </summary>
        bool m_isProcessImageWhenDisable = true;        
        /// <summary>
        /// 设置按钮失效状态下按钮图片的灰度
        /// </summary>
        int m_imageGrayLevelWhenDisable = 60;

        /// <summary>
        /// 提示按钮
        /// </summary>
        private LabelCircle m_tipButton;

        /// <summary>
        /// 外侧提示圆圈半径
        /// </summary>
        int m_radius = 8;
        /// <summary>
        /// 提醒设置
        /// </summary>
        TipConfig m_tip = new TipConfig();

        /// <summary>
        /// ResizeRedraw repaints on every resize, and AllPaintingInWmPaint with
        /// OptimizedDoubleBuffer draws through a back buffer; the Flat style is needed because
        /// OnPaint draws only in that style.
        /// </summary>
        public ButtonEx()
        {
            this.SetStyle(ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
            this.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// 鼠标进入
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // m_isIn is read by GetStringArea and GetImageArea to move the text and image one
            // pixel right and down.
            m_isIn = true;

            base.OnMouseEnter(e);
        }
        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // The flag is cleared before the Refresh call below, so the repaint that Refresh
            // forces at once puts the text and image back in their unshifted place.
            m_isIn = false;

            base.OnMouseLeave(e);

            this.Refresh();
        }
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // The flag is set before RefreshTip because RefreshTip picks the badge's ClipBackColor
            // from m_isFocused.
            m_isFocused = true;

            RefreshTip();
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // This mirrors OnEnter: the flag is cleared first, so the badge goes back to the
            // normal BackColor.
            m_isFocused = false;

            RefreshTip();
        }

        /// <summary>
        /// 端点显示文字区域的自定义事件
        /// </summary>
        public MouseEventHandler TipMouseDown;
        /// <summary>
        /// 端点显示文字区域的的自定义事件中   
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tip_mousedown(object sender, MouseEventArgs e)
        {
            // Forwards a mouse-down on the badge with this button as sender, and does nothing when
            // no handler is attached. TipMouseDown is a public delegate field, not an event, so
            // assigning it replaces any handlers added earlier.
            if (this.TipMouseDown != null)
            {
                this.TipMouseDown(this, e);
            }
        }


        /// <summary>
        /// 边界
        /// </summary>
        public AnchorStyles ArcAnchor
        {
            // AnchorStyles.None skips the whole custom drawing block in OnPaint; any other value
            // is turned into corner arguments by GraphicsTool.ConvertToArcArguments together with
            // Radius.
            get
            {
                return m_borderAnchor;
            }
            set
            {
                m_borderAnchor = value;

            }
        }

        /// <summary>
        /// 边界线颜色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }


        /// <summary>
        /// 焦点状态显示颜色
        /// </summary>
        [Description("Custom")]
        public Color FocusForeColor
        {
            // OnPaint uses the focus colours when Focused is true, but the disabled colours take
            // priority over them.
            get
            {
                return m_focusForeColor;
            }
            set
            {
                m_focusForeColor = value;
            }
        }
        /// <summary>
        /// 焦点状态背景颜色
        /// </summary>
        [Description("Custom")]
        public Color FocusBackColor
        {
            get
            {
                return m_focusBackColor;
            }
            set
            {
                m_focusBackColor = value;
            }
        }
        /// <summary>
        /// 焦点状态边界颜色
        /// </summary>
        [Description("Custom")]
        public Color FocusBorderColor
        {
            // This starts as Color.Empty, and that is the border colour a focused, enabled button
            // passes to DrawArcBorder unless it is set.
            get
            {
                return m_focusBorderColor;
            }
            set
            {
                m_focusBorderColor = value;
            }
        }


        /// <summary>
        /// 禁用状态的前景色
        /// </summary>
        public Color DisableForeColor
        {
            get
            {
                return m_disableForeColor;
            }
            set
            {
                m_disableForeColor = value;
            }
        }
        /// <summary>
        /// 禁用状态背景色
        /// </summary>
        public Color DisabledBackColor
        {
            get
            {
                return m_disabledBackColor;
            }
            set
            {
                m_disabledBackColor = value;
            }
        }
        /// <summary>
        /// 禁用状态下的边色
        /// </summary>
        public Color DisabledBorderColor
        {
            get
            {
                return m_disabledBorderColor;
            }
            set
            {
                m_disabledBorderColor = value;
            }
        }


        /// <summary>
        /// 按钮图片X偏移
        /// </summary>
        int m_imageOffsetX = 0;
        /// <summary>
        /// 按钮图片X偏移
        /// </summary>
        public int ImageOffsetX
        {
            // The image offsets are added after alignment and before the clamp at zero, so a large
            // negative offset ends up at 0.
            get { return m_imageOffsetX; }
            set { m_imageOffsetX = value; }
        }
        /// <summary>
        ///  按钮图片Y偏移
        /// </summary>
        int m_imageOffsetY = 0;
        /// <summary>
        /// 按钮图片Y偏移
        /// </summary>
        public int ImageOffsetY
        {
            get { return m_imageOffsetY; }
            set { m_imageOffsetY = value; }
        }
  
        /// <summary>
        ///  按钮文字X偏移
        /// </summary>
        int m_textOffsetX = 0;
        /// <summary>
        ///  按钮文字X偏移
        /// </summary>
        public int TextOffsetX
        {
            // TextOffsetX moves only the left edge of the text box; TextOffsetY moves its top and
            // is also added to its height.
            get { return m_textOffsetX; }
            set { m_textOffsetX = value; }
        }
        /// <summary>
        ///  按钮文字Y偏移
        /// </summary>
        int m_textOffsetY = 0;
        /// <summary>
        ///  按钮文字Y偏移
        /// </summary>
        public int TextOffsetY
        {
            get { return m_textOffsetY; }
            set { m_textOffsetY = value; }
        }
   
        /// <summary>
        /// 外侧提示圆圈半径
        /// </summary>
        public int Radius
        {
            // Radius sets the rounded corners and the border in OnPaint; the badge takes its size
            // from Tip.Radius instead.
            get
            {
                return m_radius;
            }
            set
            {
                m_radius = value;
            }
        }

        /// <summary>
        /// 是否对图片进行透明化处理,当图片为false时,建议关闭该功能以提高性能
        /// </summary>
        public bool IsProcessTransparentBackground
        {
            // When this is true, every paint asks GraphicsTool for a processed image, draws it
            // once and then disposes of it.
            get
            {
                return m_isProcessTransparentBackground;
            }
            set
            {
                m_isProcessTransparentBackground = value;
            }
        }
        /// <summary>
        /// 禁用时对图片进行灰度处理
        /// </summary>
        public bool IsProcessImageWhenDisable
        {
            get
            {
                return m_isProcessImageWhenDisable;
            }
            set
            {
                m_isProcessImageWhenDisable = value;
            }
        }
        /// <summary>
        /// 设置按钮失效状态下按钮图片的灰度
        /// </summary>
        [Description("值在0-255之间")]
        public int ImageGrayLevelWhenDisable
        {
            get
            {
                return m_imageGrayLevelWhenDisable;
            }
            // The 0 to 255 range in the Description is not enforced here; the value goes unchanged
            // to GraphicsTool.GetDisableImage.
            set
            {
                m_imageGrayLevelWhenDisable = value;
            }
        }

        
        /// <summary>
        /// 设置按钮右上角展示的提醒设置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TipConfig Tip
        {
            // The badge reads Tip.Radius and Tip's colours only when it is created, but reads
            // Count, OffseX and OffsetY on every RefreshTip call.
            get
            {
                return m_tip;
            }
            set
            {
                m_tip = value;
            }
        }

        /// <summary>
        /// 位置发生改变
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            // The forced repaint runs OnPaint, and OnPaint ends in RefreshTip, so the badge in the
            // parent moves together with the button.
            this.Refresh();
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            #region 自绘
            // Other styles return at once, before the badge logic, so the badge is only kept up to
            // date while the style is Flat.
            if (this.FlatStyle != FlatStyle.Flat)
                return;

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            //圆角
            if (this.ArcAnchor != AnchorStyles.None)
            {
                //画背景颜色
                SolidBrush bg = new SolidBrush(this.Parent.BackColor);
                // The whole clip area is first painted in the parent's colour so that the corners
                // outside the rounded shape match the parent; this needs a non-null Parent.
                g.FillRectangle(bg, e.ClipRectangle);
                //按钮背景色
                Color backColor = this.Focused ? FocusBackColor : this.BackColor;
                // Disabled wins over focused: a focused but disabled button still gets
                // DisabledBackColor.
                if (!this.Enabled)
                    backColor = DisabledBackColor;

                //边界线颜色
                Color borcerColor = this.Focused ? FocusBorderColor : BorderColor;
                if (!this.Enabled)
                    borcerColor = DisabledBorderColor;

                //背景
                ArcArgsData arcArgsData = GraphicsTool.ConvertToArcArguments(this.ArcAnchor, this.Radius);
                // The area is one pixel narrower and shorter, so a 100 by 30 client area gives 99
                // by 29, which keeps the right and bottom edges inside the control.
                Rectangle clip = new Rectangle(this.ClientRectangle.Left, this.ClientRectangle.Top, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                BorderTool.FillArcArea(e.Graphics, clip, backColor, this.Parent.BackColor, arcArgsData);

                // ClipBorder and DrawArcBorder take the full ClientRectangle and Radius, whereas
                // the fill above used the smaller rectangle and arcArgsData.
                BorderTool.ClipBorder(g, this.ClientRectangle, backColor, Radius);

                //边界
                BorderTool.DrawArcBorder(e.Graphics, this.ClientRectangle, borcerColor, Radius);


                //图片
                if (this.Image != null)
                {
                    Rectangle img = GetImageArea(e);
                    // The Bitmap is cached and replaced whenever Image changes; a non-Bitmap
                    // Image gives a null cache.
                    if (m_img != this.Image)//引用类型的Bitmap对象由本控件令生成并声明，其他对象不要直向其赋值
                        m_img = this.Image as Bitmap;//必须转成Bitmap对象才能进行透明化和灰度处理
                    // With transparency off, an enabled button, or one whose grey processing is
                    // off, draws m_img unchanged; otherwise it draws a grey copy. With
                    // transparency on, the same test chooses a transparent copy or a grey copy
                    // made with the transparent flag set.
                    Bitmap b;
                    if (IsProcessTransparentBackground == false)
                    {
                        b = this.Enabled || IsProcessImageWhenDisable == false ? m_img : GraphicsTool.GetDisableImage(m_img, false, m_imageGrayLevelWhenDisable);
                    }
                    else
                    {
                        b = this.Enabled || IsProcessImageWhenDisable == false ? GraphicsTool.GetTransparentBackgroundImage(m_img) : GraphicsTool.GetDisableImage(m_img, true, m_imageGrayLevelWhenDisable);
                    }
                    e.Graphics.DrawImage(b, img.Left, img.Top);
                    // Only an image that a helper returned is disposed; the cached m_img stays
                    // alive for the next paint.
                    if (b != m_img)
                        b.Dispose();
                }
           

                //文本
                Color foreColor = this.Focused ? FocusForeColor : this.ForeColor;
                if (!this.Enabled)
                    foreColor = DisableForeColor;
               
                // GetStringArea supplies the box and GetStringFormat the horizontal alignment
                // inside it; the vertical position comes from the box alone.
                Rectangle textArea = GetStringArea(e);
              
                StringFormat sf = GetStringFormat();
               
                //文字实体
                e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(foreColor), textArea, sf);
                
            }
            #endregion

            #region 外侧提醒圆圈
            // While the badge stays hidden, a paint only refreshes it; otherwise its position,
            // count and colours are set by RefreshTip.
            if (m_tipButton != null && !m_tipButton.Visible && (Tip.Count == 0 || this.Parent == null))
            {
                // This early return also stops a loop: RefreshTip's hide branch calls
                // this.Refresh, which paints again, and without this exit every repaint would hide
                // the badge and refresh once more.
                m_tipButton.Refresh();
                return;
            }

            // From here RefreshTip either hides a badge that is still visible, or creates, moves
            // and updates the badge for a non-zero count.
            RefreshTip();
            #endregion
        }


        /// <summary>
        /// 获取文字布局格式
        /// </summary>
        /// <returns></returns>
        private StringFormat GetStringFormat()
        {
            StringFormat sf = new StringFormat();
            // Each column of the nine ContentAlignment values maps to one horizontal alignment, so
            // every value is covered.
            switch (this.TextAlign)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    sf.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }
            // LineAlignment is left at its default of Near, so the text sits at the top of the box
            // that GetStringArea returns.
            return sf;


        }

        /// <summary>
        /// 获取文本绘制区域
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private Rectangle GetStringArea(PaintEventArgs e)
        {
            // l is 1 while the mouse is over the button and 0 otherwise, and t gets the same extra
            // pixel below.
            int l = m_isIn ? 1 : 0;
            // Vertical centring: a 30 px client area with 14 px of text gives (30-14)/2-1 = 7.
            int t = (this.ClientRectangle.Height - (int)e.Graphics.MeasureString(this.Text, this.Font).Height) / 2 - 1;
            t = m_isIn ? t + 1 : t;
            t += TextOffsetY;

            //当文本高度大于空间高度时
            if (t < 0)
            {
                // When the text is taller than the client area, t would be negative; it is clamped
                // to 0, so the text starts at the top edge.
                t = 0;
            }

            // The box keeps the full client width even after TextOffsetX has moved its left edge,
            // so a positive offset pushes its right edge past the control.
            int w = this.ClientRectangle.Width;
            // Height is the client height minus both margins plus TextOffsetY, so the offset moves
            // the top edge and also stretches the box.
            return new Rectangle(l + TextOffsetX, t, w, this.ClientRectangle.Height - 2 * t + TextOffsetY);


        }

        /// <summary>
        /// 获取图片绘制区域
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private Rectangle GetImageArea(PaintEventArgs e)
        {
            // Text search on the enum name sorts alignments: MiddleRight contains Right, and
            // MiddleCenter contains neither Left nor Right, so it takes the centre branch.
            string align = this.ImageAlign.ToString();

            SizeF strSize = string.IsNullOrEmpty(this.Text) ? new SizeF(0, 0) : e.Graphics.MeasureString(this.Text, this.Font);

            //水平方向
            int l = 0;
            if (align.IndexOf("Left") >= 0)
            {
                l = 0;
            }
            else if (align.IndexOf("Right") >= 0)
            {
                l = this.Width - this.Image.Width - 2;
            }
            else//Center
            {
                // Image and text are centred as a pair: a width of 120, an image 16 wide and text
                // 60 wide give (120-16-60)/2 = 22.
                l = (this.Width - this.Image.Width - (int)strSize.Width) / 2;
            }
            // When there is text, 9 more pixels are taken away, so the example above becomes 22-9
            // = 13 plus ImageOffsetX.
            l = l + ImageOffsetX - (string.IsNullOrEmpty(this.Text)?0:9);
            //当字宽大于按钮时
            if (l < 0)
            {
                l = 0;
            }

            //垂直方向
            int t = 0;
            if (align.IndexOf("Top") >= 0)
            {
                t = 0;
            }
            else if (align.IndexOf("Bottom") >= 0)
            {
                t = this.Height - this.Image.Height - 2;
            }
            else//Center
            {
                // With a height of 30 and an image 16 high, the centre is (30-16)/2 = 7, and the
                // line below always takes off 2 more, giving 5 plus ImageOffsetY.
                t = (this.Height - this.Image.Height) / 2;
            }
            t = t + ImageOffsetY - 2;

            //当字高大于空间高度时
            if (t < 0)
            {
                t = 0;
            }

            // The hover shift comes after the clamp, so the image can sit at 1,1 even when it was
            // clamped to 0,0.
            if (m_isIn)
            {
                l++;
                t++;
            }

            // Only Left and Top are used by DrawImage, which draws the image at its own size; the
            // width and height here are just the button's own.
            return new Rectangle(l, t, this.Width, this.Height);
        }

        /// <summary>
        /// 外部提醒标记
        /// </summary>
        private void RefreshTip()
        {
            // The badge is hidden when the count is zero or there is no parent; this branch
            // repaints the button only if a badge already exists.
            if (Tip.Count == 0 || this.Parent == null)
            {
                if (m_tipButton != null)
                {
                    m_tipButton.Visible = false;
                    this.Refresh();
                }

                return;
            }

            //生成Tip按钮
            LabelCircle tipButton = m_tipButton; ;
            // The badge is created on first need and added to the parent rather than to this
            // button, so it can reach past the button's edges.
            if (m_tipButton == null)
            {
                // Radius and colours are copied only when the badge is created, so later
                // changes to Tip do not restyle the badge.
                tipButton = m_tipButton = new LabelCircle();
                tipButton.Radius = Tip.Radius;
                tipButton.ForeColor = Tip.ForeColor;
                tipButton.BackColor = Color.Transparent;
                tipButton.CircleColor = Tip.BackColor;
                tipButton.CustomMouseDown = new MouseEventHandler(tip_mousedown);
                tipButton.Text = Tip.Count.ToString();

                this.Parent.Controls.Add(tipButton);
                // BringToFront keeps the badge above the button and the other siblings.
                tipButton.BringToFront();
            }

            int radius = Tip.Radius;
            // With the button at 10,20, a width of 80, a radius of 8 and zero offsets, the badge
            // is placed at Left 82 and Top 12.
            tipButton.Left = this.Left + this.Width - radius + Tip.OffseX;
            tipButton.Top = this.Top - radius + Tip.OffsetY;
            tipButton.Visible = true;
            // ClipBackColor follows m_isFocused, the flag that OnEnter and OnLeave keep, not the
            // Focused property that OnPaint checks.
            tipButton.ClipBackColor = m_isFocused ? FocusBackColor : this.BackColor;
            tipButton.Text = Tip.Count.ToString();
            tipButton.Refresh();

        }

    }

    /// <summary>
    /// ButtonEx专用设计器
    /// </summary>
    public class ButtonExExDesigner : System.Windows.Forms.Design.ParentControlDesigner
    {
        /// <summary>
        /// ParentControlDesigner lets the button hold child controls at design time, and removing
        /// FlatStyle and FlatAppearance keeps the Flat style set in the constructor out of the
        /// property grid.
        /// </summary>
        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
            properties.Remove("FlatStyle");
            properties.Remove("FlatAppearance");
        }
    }


}
