/*
 * Draws a flat, rounded Button whose colors follow its state, with an optional count bubble beside
 * it and a triangular corner badge. OnPaint hands each paint to DrawFace, which renders the
 * background, border, image, text and corner badge into an off-screen bitmap and copies it onto
 * the control, while GetImageArea, GetStringArea and GetStringFormat place the image and text.
 * TipConfig and CornerTipConfig hold the settings of the bubble and the badge and call back into
 * the button when their count or value changes. The bubble is a separate LabelCircle that
 * CreateTip adds to the button's parent and ResetTip positions; focus, location and count changes
 * re-run ResetTip. The Return key is handled by this class instead of by the base Button.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using System.Drawing.Design;
using Microsoft.Common;

namespace Microsoft.WinControls.Default.Buttons
{
    #region Class:TipConfig

    /// <summary>
    /// Tip配置类
    /// </summary>
    public class TipConfig : PropertyBase
    {
        #region +构造函数

        /// <summary>
        /// _parent may be null, as it is for the field initializer in ButtonEx; such a config
        /// stores values but never asks a button to redraw.
        /// </summary>
        public TipConfig(ButtonEx _parent)
        {
            m_parent = _parent;
        }

        #endregion

        #region +属性

        private ButtonEx m_parent;

        /// <summary>
        /// Number shown in the bubble. Setting a positive value makes the parent re-run ResetTip
        /// and repaint. Zero or a negative value is only stored; the bubble is then hidden the next
        /// time the button paints, because OnPaint shows it only when Count is above zero.
        /// </summary>
        private int m_count;
        [NotifyParentProperty(true)]
        /// <summary>
        /// 按钮关联的数量
        /// </summary>
        public int Count
        {
            get { return m_count; }
            set
            {
                m_count = value;
                if (m_parent != null && value > 0)
                {
                    m_parent.RefreshFace();
                }
            }
        }

        /// <summary>
        /// ForeColor, BackColor and Font are copied onto the bubble only when CreateTip builds it,
        /// so changing them later does not restyle a bubble that already exists.
        /// </summary>
        private Color m_foreColor = Color.White;
        /// <summary>
        /// 前景色
        /// </summary>
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        private Color m_backColor = Color.FromArgb(203, 72, 72);
        /// <summary>
        /// 后景色
        /// </summary>
        public Color BackColor { get { return m_backColor; } set { m_backColor = value; } }

        private Font m_font = new Font("微软雅黑", 9);

        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }
        /// <summary>
        /// Used as the bubble's radius and, in ResetTip, as how far the bubble sits left of the
        /// button's right edge and above its top edge.
        /// </summary>
        private int m_radius = 8;
        /// <summary>
        /// 圆角设置
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        /// <summary>
        /// OffseX and OffsetY are added to the bubble position that ResetTip computes.
        /// </summary>
        private int m_offseX;
        public int OffseX
        {
            get { return m_offseX; }
            set { m_offseX = value; }
        }

        private int m_offsetY;
        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }
        #endregion


    }

    #endregion

    #region+class:ButtonEx

    /// <summary>
    /// A Button subclass whose whole face is drawn by DrawFace; the Tip and CornerTip settings are
    /// exposed as expandable content in the designer.
    /// </summary>
    [ToolboxItem(true)]
    public class ButtonEx : Button
    {
        #region+构造函数

        /// <summary>
        /// Turns on double buffering and forces FlatStyle.Flat, which DrawFace requires. The Tip
        /// and CornerTip configs made by the field initializers have no parent, so they are
        /// replaced here with configs bound to this button, which lets count and value changes
        /// trigger repaints.
        /// </summary>
        public ButtonEx()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //不转为系统样式
            this.FlatStyle = FlatStyle.Flat;
            m_tip = new TipConfig(this);
            m_cornerTip = new CornerTipConfig(this);
        }

        #endregion

        #region+属性

        /// <summary>
        /// Corner radius of the button outline. It also decides whether DrawFace covers the side
        /// edges and is the radius given for the corner badge path.
        /// </summary>
        private int m_radius = 8;
        /// <summary>
        /// 圆角设置
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        /// <summary>
        /// 按钮图片，设置后重绘
        /// </summary>
        public new Image Image
        {
            get { return base.Image; }
            set
            {
                base.Image = value;
                // Clears the cached bitmap so that DrawFace reads the new image on the next paint.
                m_img = null;
                this.Refresh();
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// For Return, optionally calls UIAssistor.CallEvent with the name EventMouseDown, then
        /// marks the key handled and skips base.OnKeyUp. Other keys go to the base.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            System.Windows.Forms.Keys key = e.KeyCode;
            //自定义忽略基类的回车自定义事件后，得到新的回车操作
            if (key == Keys.Return)
            {
                if (this.IsCallMouseDownWhenEnter)
                {
                    UIAssistor.CallEvent(this, null, "EventMouseDown", null);
                }
                e.Handled = true;
                return;
            }

            base.OnKeyUp(e);
        }
        /// <summary>
        /// Only records the hover flag, which DrawFace, GetStringArea and GetImageArea read.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            m_isIn = true;
            base.OnMouseEnter(e);
        }
        /// <summary>
        /// Clears the hover flag and repaints at once, which undoes the hover colors and the
        /// one-pixel hover shift.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            m_isIn = false;
            base.OnMouseLeave(e);
            this.Refresh();
        }
        /// <summary>
        /// m_isFocused only feeds the bubble's ClipBackColor in ResetTip; the face itself checks
        /// Focused directly.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            m_isFocused = true;
            ResetTip();
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            m_isFocused = false;
            ResetTip();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Refresh();
        }
        /// <summary>
        /// The bubble lives in the parent, so it has to follow when the button moves. ResetTip is
        /// scheduled through UIAssistor.AsyncCall with a delay of 100 instead of being called
        /// directly.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            UIAssistor.AsyncCall(this, "ResetTip", null, 100);
            this.Refresh();
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Refresh();
        }
        /// <summary>
        /// When IsIgnoreEnter is set, Return stops here: SuppressKeyPress also marks the event
        /// handled and stops the KeyPress event, and base.OnKeyDown is skipped.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && IsIgnoreEnter)
            {
                e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Syncs the bubble's visibility with Tip.Count before drawing. DrawFace needs Parent for
        /// its background color, so nothing is drawn without one. Any exception thrown while
        /// drawing is caught, and that paint ends with no face drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_tipButton != null)
            {
                m_tipButton.Visible = m_tip.Count > 0;
            }

            if (this.Parent == null)
            {
                return;
            }

            try
            {
                DrawFace(e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forwards the bubble's mouse-down to TipMouseDown, passing this button as the sender
        /// rather than the bubble.
        /// </summary>
        private void tip_mousedown(object sender, MouseEventArgs e)
        {
            if (TipMouseDown != null)
            {
                TipMouseDown(this, e);
            }
        }

        #endregion

        #region==属性==

        #region +绘制相关

        /// <summary>
        /// Passed with Radius to GraphicsTool.ConvertToArcArguments in DrawFace; it includes all
        /// four sides by default.
        /// </summary>
        private AnchorStyles m_borderAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        public AnchorStyles ArcAnchor
        {
            get { return m_borderAnchor; }
            set { m_borderAnchor = value; }
        }

        private Color m_borderColor = Color.Silver;
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// 忽略焦点效果
        /// </summary>
        public bool IgnoreFocused { get; set; }

        /// <summary>
        /// True by default, so the mouse-over colors are not used unless this is turned off. The
        /// one-pixel hover shift of the text is controlled separately by IgnoreMouseOverOffset.
        /// </summary>
        private bool m_ignoreMouseOver = true;
        /// <summary>
        /// 忽略鼠标渐入效果
        /// </summary>
        public bool IgnoreMouseOver
        {
            get { return m_ignoreMouseOver; }
            set { m_ignoreMouseOver = value; }
        }

        /// <summary>
        /// 忽略鼠标渐入时的图标和文字所在的坐标进行偏移一个像素
        /// </summary>
        public bool IgnoreMouseOverOffset { get; set; }

        /// <summary>
        /// 是否单独布局图标,当图标有文字时
        /// </summary>
        public bool IsAloneLayoutImage { get; set; }

        #endregion

        #region +属性

        /// <summary>
        /// 是否忽略回车事件
        /// </summary>
        private bool m_isIgnoreEnter;
        public bool IsIgnoreEnter
        {
            get { return m_isIgnoreEnter; }
            set { m_isIgnoreEnter = value; }
        }

        /// <summary>
        /// 是否在敲击回车时触发鼠标MouseDown事件
        /// </summary>
        private bool m_isCallMouseDownWhenEnter = true;
        /// <summary>
        /// True by default, and read only by OnKeyUp when Return is released.
        /// </summary>
        public bool IsCallMouseDownWhenEnter
        {
            get { return m_isCallMouseDownWhenEnter; }
            set { m_isCallMouseDownWhenEnter = value; }
        }

        #region 渐变色

        /// <summary>
        /// 获取或设置一个值，该值指示此控件是否处于焦点状态下
        /// </summary>
        private bool m_isFocused;

        /// <summary>
        /// 当焦点状态时，前景色
        /// </summary>
        private Color m_focusForeColor = Color.White;
        /// <summary>
        /// Focus colors take precedence over mouse-over colors in DrawFace and apply only while
        /// IgnoreFocused is false.
        /// </summary>
        [Description("Custom")]
        public Color FocusForeColor
        {
            get { return m_focusForeColor; }
            set { m_focusForeColor = value; }
        }

        /// <summary>
        /// 当焦点状态时，背景色
        /// </summary>
        private Color m_focusBackColor = Color.FromArgb(108, 139, 211);
        [Description("Custom")]
        public Color FocusBackColor
        {
            get { return m_focusBackColor; }
            set { m_focusBackColor = value; }
        }

        /// <summary>
        /// 当焦点状态时，边框色
        /// </summary>
        private Color m_focusBorderColor = Color.Empty;
        /// <summary>
        /// Defaults to Color.Empty, and DrawFace passes it unchanged to the border drawing while
        /// the button is focused.
        /// </summary>
        [Description("Custom")]
        public Color FocusBorderColor
        {
            get { return m_focusBorderColor; }
            set { m_focusBorderColor = value; }
        }
        
        /// <summary>
        /// 获取或设置一个值，该值指示鼠标是否进入此控件
        /// </summary>
        private bool m_isIn;

        /// <summary>
        /// 鼠标渐入前景色
        /// </summary>
        private Color m_mouseOverForeColor = Color.White;
        [Description("Custom")]
        public Color MouseOverForeColor
        {
            get { return m_mouseOverForeColor; }
            set { m_mouseOverForeColor = value; }
        }

        /// <summary>
        /// 鼠标渐入背景色
        /// </summary>
        private Color m_mouseOverBackColor = Color.FromArgb(108, 139, 211);
        [Description("Custom")]
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        /// <summary>
        /// 鼠标渐入边框色
        /// </summary>
        private Color m_mouseOverBorderColor = Color.Empty;
        [Description("Custom")]
        public Color MouseOverBorderColor
        {
            get { return m_mouseOverBorderColor; }
            set { m_mouseOverBorderColor = value; }
        }

        /// <summary>
        /// 禁用前景色
        /// </summary>
        private Color m_disableForeColor = SystemColors.GrayText;

        /// <summary>
        /// Disabled colors take precedence over both focus and hover colors in DrawFace.
        /// </summary>
        public Color DisableForeColor
        {
            get { return m_disableForeColor; }
            set { m_disableForeColor = value; }
        }

        /// <summary>
        /// 禁用背景色
        /// </summary>
        private Color m_disabledBackColor = Color.FromArgb(210, 210, 210);
        public Color DisabledBackColor
        {
            get { return m_disabledBackColor; }
            set { m_disabledBackColor = value; }
        }
        
        /// <summary>
        /// 禁用边框色
        /// </summary>
        private Color m_disabledBorderColor = Color.Silver;
        public Color DisabledBorderColor
        {
            get { return m_disabledBorderColor; }
            set { m_disabledBorderColor = value; }
        }

        #endregion

        #region +图标设置

        /// <summary>
        /// When true, DrawFace passes the image through GraphicsTool.GetTransparentBackgroundImage
        /// and disposes the processed result after drawing it.
        /// </summary>
        private bool m_isProcessTransparentBackground = true;
        public bool IsProcessTransparentBackground
        {
            get { return m_isProcessTransparentBackground; }
            set { m_isProcessTransparentBackground = value; }
        }

        /// <summary>
        /// ImageOffsetX and ImageOffsetY are added to the image position computed in GetImageArea
        /// before the clamp at zero.
        /// </summary>
        public int ImageOffsetX { get; set; }

        public int ImageOffsetY { get; set; }

        /// <summary>
        /// 禁用时处理图片
        /// </summary>
        private bool m_isProcessImageWhenDisable = true;
        public bool IsProcessImageWhenDisable
        {
            get { return m_isProcessImageWhenDisable; }
            set { m_isProcessImageWhenDisable = value; }
        }

        /// <summary>
        /// 禁用时处理图片，图片灰度值
        /// </summary>
        private int m_imageGrayLevelWhenDisable = 60;
        /// <summary>
        /// Passed as the gray level to GraphicsTool.GetDisableImage when DrawFace makes the
        /// disabled copy.
        /// </summary>
        [Description("值在0-255之间")]
        public int ImageGrayLevelWhenDisable
        {
            get { return m_imageGrayLevelWhenDisable; }
            set { m_imageGrayLevelWhenDisable = value; }
        }

        #endregion

        #region +文字设置

        /// <summary>
        /// Added to the text rectangle's left and top in GetStringArea; the top is clamped at zero
        /// after the offset is added.
        /// </summary>
        public int TextOffsetX { get; set; }
        public int TextOffsetY { get; set; }

        /// <summary>
        /// 文本渲染模式
        /// </summary>
        private TextRenderingHint m_textRenderingHint = TextRenderingHint.AntiAliasGridFit;
        /// <summary>
        /// Applied to the drawing surface just before the text is drawn, replacing the
        /// AntiAliasGridFit hint DrawFace sets first. The corner badge, which is drawn afterwards,
        /// uses it too.
        /// </summary>
        public TextRenderingHint TextRenderingHint
        {
            get { return this.m_textRenderingHint; }
            set { this.m_textRenderingHint = value; }
        }

        #endregion

        #region +提示按钮

        /// <summary>
        /// The bubble label. CreateTip creates it and adds it to the parent's controls, not to this
        /// button's controls.
        /// </summary>
        private LabelCircle m_tipButton;

        /// <summary>
        /// 外部增加的鼠标按下
        /// </summary>
        public MouseEventHandler TipMouseDown;

        /// <summary>
        /// The constructor replaces this with a config bound to this button. A TipConfig assigned
        /// through the setter keeps the parent it was built with.
        /// </summary>
        private TipConfig m_tip = new TipConfig(null);
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TipConfig Tip
        {
            get { return m_tip; }
            set { m_tip = value; }
        }

        /// <summary>
        /// Read only by InitFace, to decide whether to create the bubble.
        /// </summary>
        public bool IsShowTip { get; set; }

        #endregion
       

        #region +角标按钮

        /// <summary>
        /// 角标设置功能
        /// </summary>
        private CornerTipConfig m_cornerTip = new CornerTipConfig(null);
        /// <summary>
        /// A CornerTipConfig assigned here refreshes whichever button it was built with. A null
        /// CornerTip makes DrawCornerTip draw nothing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CornerTipConfig CornerTip
        {
            get { return m_cornerTip; }
            set { m_cornerTip = value; }
        }

        #endregion

        #region+方法

        /// <summary>
        /// Forwards to FlatStyle and is hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public FlatStyle FaltStyle
        {
            get { return this.FlatStyle; }
            set { this.FlatStyle = value; }
        }
        /// <summary>
        /// Hides the base FlatAppearance from the property grid while keeping it readable.
        /// </summary>
        [Browsable(false)]
        public new FlatButtonAppearance FlatAppearance
        {
            get { return base.FlatAppearance; }
        }

        /// <summary>
        /// When false, DrawFace covers the left and right edges with the parent's color whenever
        /// half the height is less than Radius.
        /// </summary>
        public bool IsIgnoreBrushBorder { get; set; }

        /// <summary>
        /// When true, DrawFace draws over the left and right edges in the button's BackColor.
        /// </summary>
        public bool IsHideVriticalBorder { get; set; }

        /// <summary>
        /// 用于通过2次异步设置Foucs属性
        /// </summary>
        public void AsyncSetFocus(int _timeSpan = 25)
        {
            // Focuses at once, then asks UIAssistor for focus again after _timeSpan and again
            // after twice that, which is 25 and 50 by default.
            this.Focus();
            UIAssistor.AsyncSetFocus(this, false, _timeSpan);
            UIAssistor.AsyncSetFocus(this, false, _timeSpan * 2);
        }

       

        #endregion

        #region +FacePaint绘制相关
        

        /// <summary>
        /// 初始化绘制辅助元素，比如各种图标的放置
        /// </summary>
        public void InitFace()
        {
            // Creates the bubble only at run time, only when IsShowTip is set and only once.
            // CreateTip needs Parent, so the button must already be in a container when this is
            // called.
            if (!this.DesignMode)
            {
                //是否显示Tip信息，增加标签
                if (IsShowTip)
                {
                    if (m_tipButton == null)
                    {
                        CreateTip();
                    }
                }
            }
        }

        /// <summary>
        ///刷新角标的内容
        /// </summary>
        internal void RefreshFace()
        {
            // Repositions and updates the bubble, then repaints. TipConfig.Count calls this when
            // it gets a positive value.
            ResetTip();
            this.Refresh();
        }

        /// <summary>
        /// 绘制按钮
        /// </summary>
        /// <param name="_esrc"></param>
        protected void DrawFace(PaintEventArgs _esrc)
        {
            // Any other FlatStyle leaves the face undrawn, because OnPaint never calls the base
            // painting.
            if (this.FlatStyle != FlatStyle.Flat)
            {
                return;
            }
            // Everything is drawn into this bitmap first. esrc wraps the bitmap's Graphics, so
            // every esrc.Graphics call below also draws into the bitmap, and its ClipRectangle is
            // always the whole control. A zero width or height makes the Bitmap constructor throw,
            // and OnPaint catches that.
            Bitmap graphicsImage = new Bitmap(this.Width, this.Height);
            Graphics tempGraphics = Graphics.FromImage(graphicsImage);
            tempGraphics.SmoothingMode = SmoothingMode.HighQuality;
            tempGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            PaintEventArgs esrc = new PaintEventArgs(tempGraphics, new Rectangle(0, 0, Width, Height));
            SolidBrush bgBrush = new SolidBrush(this.Parent.BackColor);
            // Filling the whole bitmap with the parent's color makes the rounded corners outside
            // the path show the parent's background.
            Rectangle rectBg = new Rectangle(-2, -2, this.Width + 2, this.Height + 2);
            tempGraphics.FillRectangle(bgBrush, rectBg);
            Color foreColor = this.ForeColor;
            Color backColor = this.BackColor;
            Color borderColor = this.BorderColor;

            // Colors are chosen in this order: disabled first, then focus unless IgnoreFocused is
            // set, then hover unless IgnoreMouseOver is set, and otherwise the normal ForeColor,
            // BackColor and BorderColor.
            if (!this.Enabled)
            {
                foreColor = this.DisableForeColor;
                backColor = DisabledBackColor;
                borderColor = DisabledBorderColor;
            }
            else
            {
                if (!IgnoreFocused && this.Focused)
                {
                    foreColor = this.FocusForeColor;
                    backColor = FocusBackColor;
                    borderColor = FocusBorderColor;
                }
                else if (!IgnoreMouseOver && m_isIn)
                {
                    foreColor = this.MouseOverForeColor;
                    backColor = MouseOverBackColor;
                    borderColor = MouseOverBorderColor;
                }
            }

            // One pixel smaller than the control, so the right and bottom edges of the path stay
            // inside the bitmap.
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            ArcArgsData args = GraphicsTool.ConvertToArcArguments(this.ArcAnchor, Radius);
            GraphicsPath p = BorderTool.GetArcBorderPath(rect, args);
            tempGraphics.FillPath(new SolidBrush(backColor), p);
            BorderTool.DrawArcBorder(esrc.Graphics, esrc.ClipRectangle, borderColor, args, true);
            //绘制多个按钮时，左右端的上下边框时，和背景色一样
            if (this.Height / 2 < Radius && !IsIgnoreBrushBorder)
            {
                // Example: Height 14 with Radius 8 gives 14 / 2 = 7, which is less than 8, so
                // 2-pixel lines in the parent's color are drawn over the left and right edges.
                // Integer division means Height 15 also gives 7.
                Pen da = new Pen(this.Parent.BackColor, 2);
                esrc.Graphics.DrawLine(da,
                    esrc.ClipRectangle.Left, esrc.ClipRectangle.Top,
                    esrc.ClipRectangle.Left, esrc.ClipRectangle.Height);
                esrc.Graphics.DrawLine(da,
                    esrc.ClipRectangle.Width - 1, esrc.ClipRectangle.Top,
                    esrc.ClipRectangle.Width - 1, esrc.ClipRectangle.Height);
            }
            if (IsHideVriticalBorder)
            {
                // Uses the button's own BackColor, not the state color chosen above, so in the
                // focus or hover state these lines can differ from the fill.
                Pen db = new Pen(this.BackColor, 1);
                esrc.Graphics.DrawLine(db,
                    esrc.ClipRectangle.Left, esrc.ClipRectangle.Top,
                    esrc.ClipRectangle.Left, esrc.ClipRectangle.Height);
                esrc.Graphics.DrawLine(db,
                    esrc.ClipRectangle.Width - 1, esrc.ClipRectangle.Top,
                    esrc.ClipRectangle.Width - 1, esrc.ClipRectangle.Height);

            }
            //draw image
            if (this.Image != null)
            {
                Rectangle imageArea = GetImageArea(esrc);
                if (m_img == null)
                {
                    // Caches the image as a Bitmap; the Image setter clears this so a new image is
                    // picked up.
                    m_img = Image as Bitmap;
                }
                // When disabled, a copy is greyed so the original image is never altered. When
                // enabled, the cached bitmap is drawn and no copy is made. Copies are disposed
                // once drawn.
                Bitmap img = this.Enabled ? m_img : GraphicsTool.GetDisableImage(Microsoft.Common.Serial.Copy(Image) as Bitmap, false, m_imageGrayLevelWhenDisable);
                if (IsProcessTransparentBackground)
                {
                    Bitmap processed = GraphicsTool.GetTransparentBackgroundImage(img);
                    // The comparison runs before img is replaced, so the cached bitmap is never
                    // disposed here, only a disabled copy.
                    if (img != m_img) img.Dispose();
                    img = processed;
                }
                esrc.Graphics.DrawImage(img, imageArea.Left, imageArea.Top);
                if (img != m_img) img.Dispose();
            }
            //draw text
            Rectangle stringArea = GetStringArea(esrc);
            StringFormat stringFormat = GetStringFormat();
            // draw text
            esrc.Graphics.TextRenderingHint = TextRenderingHint;
            esrc.Graphics.DrawString(Text, Font, new SolidBrush(foreColor), stringArea, stringFormat);
            // The badge is drawn last, so it lies over both the text and the image.
            DrawCornerTip(tempGraphics);
            // The finished bitmap is drawn at the control's origin in a single call.
            _esrc.Graphics.DrawImage(graphicsImage, 0, 0);
            tempGraphics.Dispose();
            graphicsImage.Dispose();

        }

        /// <summary>
        /// 绘制角标
        /// </summary>
        /// <param name="_g"></param>
        private void DrawCornerTip(Graphics _g)
        {
            // Nothing is drawn without a config or while Value is below MinValue. With the default
            // MinValue of 99, values 0 to 98 show no badge.
            if (CornerTip == null)
            {
                return;
            }
            if (CornerTip.Value < CornerTip.MinValue)
            {
                return;
            }
            AnchorStyles anchorStyle= AnchorStyles.Top;
            // The badge rectangle sits flush with the top-right corner and measures
            // CornerTip.Width by CornerTip.Height.
            int x = this.Width - CornerTip.Width;
            int y = 0;
            Rectangle rect = new Rectangle(x,y,CornerTip.Width, CornerTip.Height);
            ArcArgsData args = GraphicsTool.ConvertToArcArguments(anchorStyle, Radius);
            args.Shape = "triangle";
            GraphicsPath p = BorderTool.GetArcBorderPath(rect, args);

            //图形+背景
            Color backColor = CornerTip.BackColor;
            _g.FillPath(new SolidBrush(backColor), p);
            SizeF sizeText= _g.MeasureString(CornerTip.Value.ToString(), CornerTip.Font);
            // Centers the text, then shifts it right by a quarter of the width minus one. Example:
            // width 25 and text 17 wide give (25 - 17) / 2 + 25 / 4 - 1 = 4 + 6 - 1 = 9, where 25
            // / 4 uses integer arithmetic. A negative result is clamped to 0.
            float offsetX = (CornerTip.Width-sizeText.Width)/2+CornerTip.Width / 4-1;
            float offsetY =-2;
            if (offsetX < 0)
            {
                offsetX = 0;
            }
            // CornerTip's OffseX and OffsetY are added after the clamp, so they can still move the
            // text left of the badge or above it.
            PointF location = new PointF(x + offsetX + CornerTip.OffseX, y + offsetY + CornerTip.OffsetY);
            _g.DrawString(CornerTip.Value.ToString(),CornerTip.Font,new SolidBrush(CornerTip.ForeColor),location);
        }

         /// <summary>
        /// 得到字符渲染模式
        /// </summary>
        /// <returns></returns>
        private StringFormat GetStringFormat()
        {
            // Sets only the horizontal alignment, taken from TextAlign. Vertical placement comes
            // from the top computed in GetStringArea.
            StringFormat stringFormat = new StringFormat();
            switch (this.TextAlign)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }
            return stringFormat;
        }
        /// <summary>
        /// 获取字符串的区域
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private Rectangle GetStringArea(PaintEventArgs e)
        {
            // The text moves one pixel right and one pixel down while the mouse is over the
            // button, unless IgnoreMouseOverOffset is set.
            int offsetX = 0;
            if (!m_isIn || this.IgnoreMouseOverOffset)
            {
                offsetX = 0;
            }
            else
            {
                offsetX = 1;
            }
            // Centers the text vertically by its measured height, placed one pixel high. Example:
            // height 30 and text height 18 give (30 - 18) / 2 - 1 = 5, or 6 while hovered.
            // TextOffsetY is then added and the result is clamped at 0.
            int top = (e.ClipRectangle.Height - (int)(e.Graphics.MeasureString(Text, Font).Height)) / 2 - 1;
            top = m_isIn && !IgnoreMouseOverOffset ? top + 1 : top;
           
            top+= TextOffsetY;
            if (top < 0)
            {
                top = 0;
            }

            // Two pixels narrower than the control and as tall as the whole control, so the
            // horizontal alignment from GetStringFormat works within this width.
            int width = e.ClipRectangle.Width - 2;
            return new Rectangle(offsetX+TextOffsetX, top, width, e.ClipRectangle.Height);
        }
        /// <summary>
        /// 获取图像区域
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private Rectangle GetImageArea(PaintEventArgs e)
        {
            // Picks the horizontal and vertical cases by searching the ContentAlignment name, such
            // as MiddleLeft or TopCenter, for Left, Right, Top or Bottom.
            string imageAlign = this.ImageAlign.ToString();
            SizeF textSize = string.IsNullOrEmpty(Text) ? new SizeF(0, 0) : e.Graphics.MeasureString(Text, Font);
            int left = 0;
            if (imageAlign.IndexOf("Left") >= 0)
            { left = 0; }
            else if (imageAlign.IndexOf("Right") >= 0)
            { left = this.Width - Image.Width - 2; }
            else
            {//图像居中，文字居中，但图像在文字之前
                if (!IsAloneLayoutImage)
                {
                    // Centers the image and text together. Example: width 100, an image 16 wide
                    // and text 40 wide give (100 - 16 - 40) / 2 = 22, which becomes 13 after the
                    // 9-pixel shift below.
                    left = (this.Width - Image.Width - (int)textSize.Width) / 2;
                }
                else
                {
                    //单独布局图片
                    left = (this.Width - Image.Width) / 2;
                }
            }
            // After ImageOffsetX is added, the image is pulled 9 pixels left when there is text
            // and the image is not laid out alone; the result is clamped at 0 next.
            left = left+ImageOffsetX-(string.IsNullOrEmpty(this.Text) || this.IsAloneLayoutImage ? 0 : 9);
            if (left < 0)
            {
                left = 0;
            }

            int top = 0;
            if (imageAlign.IndexOf("Top") >= 0)
            { top = 0; }
            else if (imageAlign.IndexOf("Bottom") >= 0)
            { top = this.Height - Image.Height - 2; }
            else { top = (this.Height - Image.Height) / 2; }
            // Moves the image two pixels up and adds ImageOffsetY; the result is clamped at 0.
            top = top +ImageOffsetY- 2;
            if (top < 0)
            {
                top = 0;
            }
            // This hover shift ignores IgnoreMouseOverOffset, unlike the one in GetStringArea.
            if (m_isIn)
            {
                left++;
                top++;
            }
            // Width and height are those of the whole control; DrawFace uses only Left and Top.
            return new Rectangle(
                left,
                top,
              this.Width,
                this.Height
                );
        }

        #endregion

        #region +TipButton相关
        /// <summary>
        /// 创建提示按钮
        /// </summary>
        public  void CreateTip()
        {
            // Throws if Parent is null, because the label is added to the parent's controls. The
            // label starts hidden and unplaced; ResetTip positions it and OnPaint shows it when
            // Count is positive.
            LabelCircle tipBtn = new LabelCircle();
            m_tipButton = tipBtn;
            tipBtn.Visible = false;
            tipBtn.Font = Tip.Font;
            tipBtn.Radius = Tip.Radius;
            tipBtn.ForeColor = Tip.ForeColor;
            tipBtn.BackColor = Color.Transparent;
            tipBtn.CircleColor = Tip.BackColor;
            // Routes the label's mouse-down to tip_mousedown, and from there to TipMouseDown.
            tipBtn.CustomMouseDown = tip_mousedown;
            this.Parent.Controls.Add(tipBtn);
        }
      
        private void ResetTip()
        {
            // Does nothing until CreateTip has made the bubble.
            if (m_tipButton == null)
            {
                return;
            }
            //没数字或没容器就退出
            if (Tip.Count == 0 || this.Parent == null)
            {
                if (m_tipButton != null)
                {
                    m_tipButton.Visible = false;
                    this.Refresh();
                }
                return;
            }
            LabelCircle tipBtn = m_tipButton;
            int num = Tip.Radius;
            // Places the bubble Radius pixels left of the right edge and Radius pixels above the
            // top. Example: Left 100, Width 80, Top 50 and Radius 8 give Left 172 and Top 42,
            // before the Tip offsets are added.
            tipBtn.Left = this.Left + this.Width - num + Tip.OffseX;
            tipBtn.Top = this.Top - num + Tip.OffsetY;
            
            tipBtn.Text = Tip.Count.ToString();
            tipBtn.Visible = Tip.Count > 0;
            // Uses FocusBackColor while m_isFocused, which OnEnter and OnLeave set, and BackColor
            // otherwise.
            tipBtn.ClipBackColor = m_isFocused ? this.FocusBackColor : this.BackColor;
            //提示按钮的内容
            tipBtn.Text = Tip.Count.ToString();
            //确保按钮当前锁显示的层次
            this.SendToBack();
            tipBtn.Refresh();
            
        }

        #endregion
       
        #region +变量

        /// <summary>
        /// Cached bitmap of Image. DrawFace fills it on first use and the Image setter clears it;
        /// DrawFace never disposes it.
        /// </summary>
        private Bitmap m_img;

        #endregion
        #endregion
        #endregion
    }
    #endregion
}
