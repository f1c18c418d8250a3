/*
 * Extends the Windows Forms CheckBox with its own painting. Unless CheckBoxStyle is System,
 * OnPaint fills the background and Draw paints a rounded or underlined frame. It then paints
 * either a style icon with text (Draw_Default) or the rich label items (Draw_Items), and finally a
 * corner tick (Draw_Corn). GetBackColor and GetForeColor choose colours from the checked state,
 * the hover flag m_isIn kept by mouse enter and leave, and Enabled. When Items holds a NumericTip
 * item, the checked state follows a decimal member of Data, and clicks add to, subtract from or
 * clear that quantity. Each Draw_Items pass stores hot areas; mouse move uses them to show a hand
 * cursor, and mouse click uses them to pick the action and raise AreaClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default.CheckBoxList
{
    /// <summary>
    ///     A user interface (UI) control that can have checkbox behavior. It can be a checkbox or a radio button.
    /// </summary>
    public class CheckBoxEx : CheckBox
    {
        #region 字段

        /// <summary>
        /// Horizontal placement of the icon-plus-text block in Draw_Default; rich items ignore it.
        /// </summary>
        private HorizontalAlignment m_align;

        private System.Drawing.Text.TextRenderingHint m_textQuality;

        private int m_clickScaleX = 0;

        private int m_clickScaleY = 0;

        private SelectedStyle m_selectedStyle;

        private int m_selectedBottomLineOffsetY;

        /// <summary>
        /// Cursor captured on mouse enter, so that mouse move and mouse leave can restore it after
        /// showing the hand cursor over a hot area.
        /// </summary>
        private Cursor m_enterCursor;

        /// <summary>
        /// Cleared at the start of every Draw and filled only by Draw_Items, so it holds the hot
        /// areas of the last paint and stays null when no rich items are shown.
        /// </summary>
        private List<HotArea> m_hotAreas;

        private List<RichLabelItem> m_items;

        /// <summary>
        /// True between mouse enter and mouse leave; GetBackColor reads it to switch to
        /// MouseOverBackColor.
        /// </summary>
        private bool m_isIn;

        /// <summary>
        /// Recomputed only by the Items setter; when true, every click changes a quantity through
        /// SetQuantity.
        /// </summary>
        private bool m_isNumericMode;

        /// <summary>
        /// Records that OnPaint itself disabled the control for running past its container, so only
        /// that kind of disable is undone when it fits again; a control disabled by other code
        /// stays disabled.
        /// </summary>
        private bool m_isRangeDisabled;

        #endregion

        #region 事件

        /// <summary>
        /// Raised by OnMouseClick only when the click falls on a hot area. It runs after any
        /// quantity change, so handlers see the updated value.
        /// </summary>
        public HotAreaClickHandler AreaClick;

        #endregion

        #region 构造函数

        public CheckBoxEx()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 显示文本
        /// </summary>
        public override string Text
        {
            get
            {
                // With a bound Data and DisplayMember, every read pulls the member value from Data
                // and writes it into base.Text, so Text follows the data and a setter value is
                // overwritten on the next read. A null member value becomes an empty string.
                if (Data != null && !string.IsNullOrEmpty(DisplayMember))
                {
                    string text = Entity.GetValue<string>(Data, DisplayMember);
                    base.Text = text == null ? "" : text;
                }
                return base.Text;
            }
            set { base.Text = value; }
        }

        /// <summary>
        /// 显示内容绑定
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// When false, Draw shrinks the frame bounds by Padding on all four sides; when true, the
        /// frame covers the whole control.
        /// </summary>
        bool m_isFullBounds = true;
        /// <summary>
        /// 是否占据全部区域
        /// </summary>
        public bool IsFullBounds
        {
            get { return m_isFullBounds; }
            set { m_isFullBounds = value; }
        }

        /// <summary>
        /// 显示范围的容器
        /// </summary>
        internal Control DisplayContainer { get; set; }

        /// <summary>
        /// 绑定数据源的父对象
        /// </summary>
        public object ParentObject { get; set; }

        CheckBoxCustomStyle m_checkBoxStyle = CheckBoxCustomStyle.Default;
        /// <summary>
        /// 选择选择框的样式
        /// </summary>
        public CheckBoxCustomStyle CheckBoxStyle
        {
            get { return m_checkBoxStyle; }
            set { m_checkBoxStyle = value; }
        }

        /// <summary>
        /// 选择框的对齐方式
        /// </summary>
        public HorizontalAlignment Align
        {
            get { return m_align; }
            set { m_align = value; }
        }

        /// <summary>
        /// 文本的纵向的偏移量
        /// </summary>
        public int TextOffsetY
        {
            get;
            set;
        }

        /// <summary>
        /// 文字渲染质量
        /// </summary>
        public System.Drawing.Text.TextRenderingHint TextQuality
        {
            get { return m_textQuality; }
            set { m_textQuality = value; }
        }

        /// <summary>
        /// Selects which corners are rounded; it is passed with Radius to
        /// GraphicsTool.ConvertToArcArguments for the frame.
        /// </summary>
        AnchorStyles m_borderAnchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        /// <summary>
        /// 圆角边框位置
        /// </summary>
        public AnchorStyles ArcAnchor
        {
            get { return m_borderAnchor; }
            set { m_borderAnchor = value; }
        }

        int m_radius = 8;
        /// <summary>
        /// 圆角的半径
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        /// <summary>
        /// 点击区域的横向滚动值
        /// </summary>
        public int ClickScaleX
        {
            get { return m_clickScaleX; }
            set { m_clickScaleX = value; }
        }

        /// <summary>
        /// 点击区域的纵向滚动值
        /// </summary>
        public int ClickScaleY
        {
            get { return m_clickScaleY; }
            set { m_clickScaleY = value; }
        }

        /// <summary>
        /// Border colour of an unchecked, enabled item in the Default selected style.
        /// </summary>
        Color m_itemBorderColor = Color.Empty;
        /// <summary>
        /// 项的边框颜色
        /// </summary>
        public Color ItemBorderColor
        {
            get { return m_itemBorderColor; }
            set { m_itemBorderColor = value; }
        }

        Color m_itemForeColor = SystemColors.ControlText;
        /// <summary>
        /// 项的前景色
        /// </summary>
        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set { m_itemForeColor = value; }
        }

        Color m_itemBackColor = SystemColors.Control;
        /// <summary>
        /// 项的背景色
        /// </summary>
        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            set
            {
                m_itemBackColor = value;
                // Also sets BackColor, which OnPaint uses to fill the clip rectangle before
                // drawing.
                this.BackColor = value;
            }
        }

        Color m_itemBoxBackColor = Color.Empty;
        /// <summary>
        /// 项中选择框的背景色
        /// </summary>
        public Color ItemBoxBackColor
        {
            get { return m_itemBoxBackColor; }
            set { m_itemBoxBackColor = value; }
        }

        /// <summary>
        /// 计算出自定义的宽度时所需要额外的偏移量
        /// </summary>
        public int OffsetWidth
        {
            get;
            set;
        }

        /// <summary>
        /// 选择后的样式
        /// </summary>
        public SelectedStyle SelectedStyle
        {
            get { return m_selectedStyle; }
            set { m_selectedStyle = value; }
        }

        /// <summary>
        /// Pen width of the underline drawn when SelectedStyle is not Default; together with the
        /// offset it sets the line's y position.
        /// </summary>
        int m_selectedBottomLineWidth = 3;
        /// <summary>
        /// 底线的宽度
        /// </summary>
        public int SelectedBottomLineWidth
        {
            get { return m_selectedBottomLineWidth; }
            set { m_selectedBottomLineWidth = value; }
        }

        /// <summary>
        /// 底线距离底部的偏移量
        /// </summary>
        public int SelectedBottomLineOffsetY
        {
            get { return m_selectedBottomLineOffsetY; }
            set { m_selectedBottomLineOffsetY = value; }
        }

        /// <summary>
        /// Empty means a checked item's border uses the computed back colour, so the border blends
        /// with the fill.
        /// </summary>
        Color m_selectedBorderColor = Color.Empty;
        /// <summary>
        /// 选择后的边框颜色
        /// </summary>
        public Color SelectedBorderColor
        {
            get { return m_selectedBorderColor; }
            set { m_selectedBorderColor = value; }
        }

        Color m_selectedForeColor = SystemColors.ControlText;
        /// <summary>
        /// 选择后的前景色
        /// </summary>
        public Color SelectedForeColor
        {
            get { return m_selectedForeColor; }
            set { m_selectedForeColor = value; }
        }

        Color m_selectedBackColor = SystemColors.Control;
        /// <summary>
        /// 选择后的背景色
        /// </summary>
        public Color SelectedBackColor
        {
            get { return m_selectedBackColor; }
            set { m_selectedBackColor = value; }
        }

        /// <summary>
        /// 选择项的字体
        /// </summary>
        public Font SelectedFont { get; set; }

        /// <summary>
        /// Disable边框的颜色
        /// </summary>
        Color m_disabledBorderColor = Color.Silver;
        /// <summary>
        /// Disable边框的颜色
        /// </summary>
        public Color DisabledBorderColor
        {
            get { return m_disabledBorderColor; }
            set { m_disabledBorderColor = value; }
        }

        /// <summary>
        /// 禁用后的颜色
        /// </summary>
        Color m_disabledForeColor = Color.Silver;

        /// <summary>
        /// 禁用后的颜色
        /// </summary>
        public Color DisabledForeColor
        {
            get { return m_disabledForeColor; }
            set { m_disabledForeColor = value; }
        }

        Color m_disabledBackColor = SystemColors.Control;
        /// <summary>
        /// 禁用后的背景色
        /// </summary>
        public Color DisabledBackColor
        {
            get { return m_disabledBackColor; }
            set { m_disabledBackColor = value; }
        }

        Color m_mouseOverForeColor = SystemColors.ControlText;
        /// <summary>
        /// 鼠标悬浮或按下后的前景色
        /// </summary>
        public Color MouseOverForeColor
        {
            get { return m_mouseOverForeColor; }
            set { m_mouseOverForeColor = value; }
        }

        Color m_mouseOverBackColor = SystemColors.Control;
        /// <summary>
        /// 鼠标悬浮或按下后的背景色
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        /// <summary>
        /// 右上角的角标配置
        /// </summary>
        CornerTipConfig m_cornerTip = new CornerTipConfig(null);
        /// <summary>
        /// Makes the designer serialize the properties inside the corner tip configuration instead
        /// of replacing the object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CornerTipConfig CornerTip
        {
            get { return m_cornerTip; }
            set { m_cornerTip = value; }
        }

        /// <summary>
        /// 可显示的富文本的项
        /// </summary>
        [Browsable(false)]
        public List<RichLabelItem> Items
        {
            get
            {
                return m_items;
            }
            set
            {
                // Numeric mode is worked out only on assignment, so adding or removing items in
                // the same list later does not change it.
                m_items = value;
                // Numeric mode is set here from the list: it is on only when the list holds a
                // NumericTip item.
                m_isNumericMode = false;
                if (m_items != null)
                {
                    foreach (RichLabelItem item in m_items)
                    {
                        if (item.LabelType == RichLabelType.NumericTip)
                        {
                            m_isNumericMode = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绑定的数据源
        /// </summary>
        public object Data
        {
            get;
            set;
        }

        /// <summary>
        /// 是否让控件忽略处于选择状态的图片
        /// </summary>
        public bool IsIgnoreChecked { get; set; }

        /// <summary>
        /// Overwritten on every paint by ValidateDisplayRange.
        /// </summary>
        bool m_isDisplay = true;
        /// <summary>
        /// 是否显示控件内容
        /// </summary>
        internal bool IsDisplay
        {
            get { return m_isDisplay; }
            set { m_isDisplay = value; }
        }

        /// <summary>
        /// 自定义获取内容时的回调
        /// </summary>
        public GetRichItemContentHandler GetItemContentHandler { get; set; }

        #endregion

        #region 扩展方法

        /// <summary>
        /// 根据文本获取最佳控件需设定的宽度值（根据文本的长度进行测算）
        /// </summary>
        public int GetAutoWidth()
        {
            // Width is the measured text width plus the style icon width (when the style has an
            // icon), truncated to int, plus left and right Padding and OffsetWidth. For example,
            // text 50.6, icon 16, padding 3 and 3, offset 4 gives 66 + 6 + 4 = 76.
            Graphics g = this.CreateGraphics();
            Bitmap icon = GetStyleIcon(g);
            SizeF textSize = g.MeasureString(Text, Font);
            int w = 0;
            if (icon != null)
            {
                w = (int)(textSize.Width + icon.Width);
            }
            else
            {
                w = (int)textSize.Width;
            }
            int result = w + Padding.Left + Padding.Right + OffsetWidth;
            return result;
        }

        /// <summary>
        /// 根据文本获取最佳控件需设定的高度值（根据文本的长度进行测算）
        /// </summary>
        public int GetAutoHeight()
        {
            // Height is the larger of the icon height and the text height, truncated, with no
            // padding added. For example, an icon of 16 and text of 17.3 give 17.
            Graphics g = this.CreateGraphics();
            Bitmap icon = GetStyleIcon(g);
            SizeF textSize = g.MeasureString(Text, Font);
            int iconHeight = icon == null ? 0 : icon.Height;
            return (int)(iconHeight > textSize.Height ? iconHeight : textSize.Height);
        }

        /// <summary>
        /// 判断是否处于选择状态
        /// </summary>
        public bool GetCheckedStatus()
        {
            // The first NumericTip item with a DisplayMember decides the state: a non-zero
            // quantity in Data means checked, whatever Checked says. Without such an item the
            // plain Checked value is returned.
            if (Items != null)
            {
                foreach (RichLabelItem item in Items)
                {
                    if (item.LabelType == RichLabelType.NumericTip && !string.IsNullOrEmpty(item.DisplayMember))
                    {
                        return Entity.GetValue<decimal>(Data, item.DisplayMember) != 0;
                    }
                }
            }
            return Checked;
        }

        /// <summary>
        /// 清除处于选择的状态值
        /// </summary>
        public void ClearCheckedStatus()
        {
            // Zeroes the quantity of every NumericTip item that has a DisplayMember, then
            // unchecks, so GetCheckedStatus reports false afterwards.
            if (Items != null)
            {
                foreach (RichLabelItem item in Items)
                {
                    if (item.LabelType == RichLabelType.NumericTip && !string.IsNullOrEmpty(item.DisplayMember))
                    {
                        Entity.SetComplexProperty(Data, item.DisplayMember, 0);
                    }
                }
            }
            Checked = false;
        }

        #endregion

        #region 重写方法

        /// <summary>
        /// 重置大小时的回调
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Layout depends on Width and Height, so the whole control is repainted at the new
            // size.
            Refresh();
        }

        /// <summary>
        /// 字体改变时的回调
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Refresh();
        }

        /// <summary>
        /// 可用状态改变时的回调
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Refresh();
        }

        /// <summary>
        /// 选择状态改变时的回调
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
        }

        /// <summary>
        /// 在鼠标按下时的回调
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Refresh();
        }

        /// <summary>
        /// 在鼠标移到控件区域时的回调
        /// </summary>
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            // Stored before anything changes the cursor, so it is the cursor to return to on
            // leave.
            m_enterCursor = this.Cursor;
            base.OnMouseEnter(eventargs);
            m_isIn = true;
            Refresh();
        }

        /// <summary>
        /// 在鼠标移动时的回调
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // A hand cursor shows whenever the pointer is over a hot area from the last rich-item
            // paint.
            HotArea _hot = RichItemTool.GetHotArea(m_hotAreas, e.Location.X, e.Location.Y);
            if (_hot != null)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = m_enterCursor;
            }
            Refresh();
        }

        /// <summary>
        /// 在鼠标移出时的回调
        /// </summary>
        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            this.Cursor = m_enterCursor;
            m_isIn = false;
            Refresh();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            HotArea _hot = RichItemTool.GetHotArea(m_hotAreas, e.X, e.Y);
            // In numeric mode a click outside any hot area counts as "add". A hot area passes its
            // Action string, which SetQuantity matches against add, sub or clear.
            if (m_isNumericMode)
            {
                string _numAction = _hot == null ? "add" : _hot.Action;
                SetQuantity(_numAction); 
                Refresh();
            }
            if (AreaClick != null && _hot != null)
            {
                // Raises AreaClick with the hot area that was clicked.
                AreaClick(this, _hot);
            }
        }

        /// <summary>
        /// 绘制界面
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A control that runs below the bottom of its display container is painted with the
            // parent's colour and disabled; if it was disabled here, it is enabled again once it fits.
            IsDisplay = ValidateDisplayRange();
            if (IsDisplay )
            {
                if (m_isRangeDisabled)
                {
                    m_isRangeDisabled = false;
                    Enabled = true;
                }
                if (CheckBoxStyle != CheckBoxCustomStyle.System)
                {
                    SolidBrush _backBrush = new SolidBrush(this.BackColor);
                    e.Graphics.FillRectangle(_backBrush, e.ClipRectangle);
                    Draw(e);
                }
                else
                {
                    base.OnPaint(e);
                }
            }
            else
            {
                // Out of range, the clip area is filled with the parent's colour, which hides the
                // content; this branch needs a non-null Parent.
                e.Graphics.FillRectangle(new SolidBrush(Parent.BackColor), e.ClipRectangle);
                if (Enabled)
                {
                    m_isRangeDisabled = true;
                    Enabled = false;
                }
            }   
        }

        #endregion

        /**
         * 流程：
         * 1、确定方式（选择框方式、文本内容）
         * 2、绘制选择框
         * 3、绘制文本
         * 4、加边框
         * */

        #region 私用方法

        private void Draw(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = TextQuality;
            // Reset so that, once Items is emptied, clicks and mouse moves no longer match areas
            // from an earlier rich-item paint.
            m_hotAreas = null;

            Rectangle bounds = this.ClientRectangle;//保留原始区域，因为在显示区域设置重设置过一次了
            g.FillRectangle(new SolidBrush(Parent.BackColor), bounds);
            if (!IsFullBounds)
            {
                bounds = new Rectangle(bounds.Left + Padding.Left,bounds.Top + Padding.Top,Width - Padding.Left - Padding.Right,Height - Padding.Top - Padding.Bottom);
            }
            else
            {
                bounds = new Rectangle(bounds.Left, bounds.Top , Width , Height);
            }

            Color _backColor = GetBackColor();//获取骨架色
            ArcArgsData _arcArgs = ArcArgsData();//获取边框的构造数据

            if (SelectedStyle == SelectedStyle.Default)
            {
                // When not docked Fill, a rounded area one pixel smaller than bounds is filled and
                // outlined, so the right and bottom edges stay inside the client area. Docked Fill
                // gets a plain rectangle fill, and only while enabled.
                if (this.Dock != DockStyle.Fill)
                {
                    Rectangle _area = new Rectangle(bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
                    BorderTool.FillArcArea(g, _area, _backColor,Parent.BackColor, _arcArgs, true);
                    BorderTool.DrawArcBorder(g, bounds, _backColor, _arcArgs, true);
                }
                else
                {
                    if (this.Enabled == true)
                    {
                        g.FillRectangle(new SolidBrush(_backColor), bounds);
                    }
                }
            }
            else
            {
                // Underline mode draws a line in the back colour across the full width. For
                // example, bounds.Bottom 30, offset 0 and width 3 put the line at y 27.
                int _offsetY = SelectedBottomLineOffsetY;
                int _width = SelectedBottomLineWidth;
                Pen _pen = new Pen(_backColor, _width);
                g.DrawLine(_pen, bounds.Left, bounds.Bottom - _offsetY - _width, bounds.Right, bounds.Bottom - _offsetY - _width);
            }

            if (SelectedStyle == SelectedStyle.Default)
            {
                // A checked item uses SelectedBorderColor, or the back colour when that is Empty;
                // an unchecked item uses ItemBorderColor. DisabledBorderColor overrides both when
                // the control is disabled.
                Color _borderColor = GetCheckedStatus() == true ? SelectedBorderColor == Color.Empty ? _backColor : SelectedBorderColor : ItemBorderColor;
                if (Enabled == false)
                {
                    _borderColor = DisabledBorderColor;
                }
                BorderTool.DrawArcBorder(g, bounds, _borderColor, _arcArgs, true);
            }

            // With no rich items the icon and Text are drawn; otherwise the items replace them
            // entirely.
            if (Items == null || Items.Count == 0)
            {
                Draw_Default(e);
            }
            else
            {
                Draw_Items(e);
            }

            // Drawn last so the corner tick sits on top of the frame and content.
            Draw_Corn(e);
        }

        /// <summary>
        /// 绘制默认的项目
        /// </summary>
        private void Draw_Default(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SizeF textSize = g.MeasureString(Text, Font);
            Bitmap styleIcon = GetStyleIcon(g);
            Size iconSize = styleIcon == null ? new Size(0, 0) : styleIcon.Size;//按钮的背景图片
            int x = 2; int y = 0;//当前文本的位置，因为是横排
            switch (Align)
            {
                case HorizontalAlignment.Left:
                    x = Padding.Left;
                    break;
                case HorizontalAlignment.Center:
                    // Centers the icon, text and a 3-pixel gap with integer halving. For example,
                    // Width 100, text 40 and icon 16 give (100 - 40 - 16 - 3) / 2 = 20.
                    x = (int)(Width - textSize.Width - iconSize.Width - 3) / 2;
                    break;
                case HorizontalAlignment.Right:
                    // Right alignment leaves a 3-pixel margin: with the same numbers x is 100 - 40
                    // - 16 - 3 = 41.
                    x = Width - (int)textSize.Width - iconSize.Width - 3;
                    break;
            }
            // Content wider than the control starts at 0 rather than off the left edge.
            if (x < 0) { x = 0; }
            if (styleIcon != null)
            {
                int y2 = (Height - iconSize.Height) / 2; if (y2 < 0) { y2 = 0; }
                g.DrawImage(styleIcon, x, y2);//绘制style样式的图片
                if (this.Enabled == false)
                {
                    // GetPixel needs the icon to be at least 3 by 3 pixels; a smaller bitmap would
                    // make this call throw.
                    Color pixColor = styleIcon.GetPixel(2, 2);
                    GraphicsTool.SetImageDisable(styleIcon, true, pixColor);
                    g.DrawImage(styleIcon, x, y2);
                }
            }

            // Text is centred vertically, then moved down by Padding.Top and TextOffsetY, and
            // placed 2 pixels after the icon.
            y = (int)(Height - textSize.Height) / 2; if (y < 0) { y = 0; }

            Color foreColor = GetForeColor();
            SolidBrush foreBrushS = new SolidBrush(foreColor);
            // SelectedFont follows the plain Checked flag, not the quantity-based
            // GetCheckedStatus.
            Font _font = Checked && SelectedFont != null ? SelectedFont : Font;
            g.DrawString(Text, _font, foreBrushS, x + iconSize.Width + 2, y + Padding.Top + TextOffsetY);
        }

        /// <summary>
        /// 获取Style样式的图片
        /// </summary>
        private Bitmap GetStyleIcon(Graphics _g)
        {
            Color _iconColor = Checked == true ? SelectedForeColor : ItemForeColor;
            _iconColor = this.Enabled == true ? _iconColor : Color.Silver;
            // The chosen colour gets alpha 180, so the icon is drawn semi-transparent; a disabled
            // control uses Silver.
            _iconColor = Color.FromArgb(180, _iconColor.R, _iconColor.G, _iconColor.B);
            SolidBrush iconBrush = new SolidBrush(_iconColor);
            Bitmap styleIcon = null;
            // Styles without a case here, such as System and CornChecked, return null, so callers
            // leave the icon width out of layout.
            switch (CheckBoxStyle)
            {
                case CheckBoxCustomStyle.Default:
                    styleIcon = IconProvider.GetOptionCheckBox(_g, Font, _iconColor, ItemBoxBackColor, Checked); 
                    break;
                case CheckBoxCustomStyle.RadioDefault:
                    styleIcon = IconProvider.GetOptionRadio(_g, Font, _iconColor, Checked);
                    break;
                case CheckBoxCustomStyle.Radio1:
                    styleIcon = Checked == true ? Resources.radio1_true : Resources.radio1_false;
                    break;
            }
            return styleIcon;
        }

        /// <summary>
        /// 获取前景色
        /// </summary>
        private Color GetForeColor()
        {
            Color foreColor = Checked == true && !IsIgnoreChecked ? SelectedForeColor : ItemForeColor;
            foreColor = this.Enabled == true ? foreColor : Color.Silver;
            if (this.Enabled == false)
            {
                // DisabledForeColor replaces the Silver chosen just above, so a disabled item
                // always uses DisabledForeColor.
                foreColor = DisabledForeColor;
            }
            return foreColor;
        }

        /// <summary>
        /// 获取背景色
        /// </summary>
        private Color GetBackColor()
        {
            Color _backColor = ItemBackColor;
            // The disabled colour wins over all others. A checked item shows MouseOverBackColor
            // under the pointer only when its selected colour is Transparent or equals
            // ItemBackColor, so a distinct selected colour stays visible while hovering. An
            // unchecked item switches to the hover colour whenever the pointer is over it.
            if (GetCheckedStatus() && !IsIgnoreChecked)
            {
                if (m_isIn && (SelectedBackColor == Color.Transparent || SelectedBackColor == ItemBackColor))
                {
                    _backColor = MouseOverBackColor;
                }
                else
                {
                    _backColor = SelectedBackColor;
                }
            }
            else
            {
                if (m_isIn)
                {
                    _backColor = MouseOverBackColor;
                }
            }
            if (this.Enabled == false)
            {
                _backColor = DisabledBackColor;
            }
            return _backColor;
        }

        /// <summary>
        /// 获取圆角边框的构造数据
        /// </summary>
        private ArcArgsData ArcArgsData()
        {
            return GraphicsTool.ConvertToArcArguments(ArcAnchor, Radius);
        }

        /// <summary>
        /// 绘制带有富文本的项目
        /// </summary>
        private void Draw_Items(PaintEventArgs e)
        {
            // Skipped in the designer because no Data is bound there.
            if (this.DesignMode) { return; }//设计模式时是没有数据源的
            Graphics g = e.Graphics;
            bool _isChecked = GetCheckedStatus();
            Rectangle bounds = e.ClipRectangle;
            // The origin comes from the clip rectangle plus Padding, while width and height come
            // from the full control size minus Padding.
            bounds = new Rectangle(bounds.Left + Padding.Left, bounds.Top + Padding.Top, Width - Padding.Left - Padding.Right, Height - Padding.Top - Padding.Bottom);
            List<RichLabelItem> _items = Items;
            object _data = Data;
            // Passes this control, the bound data and the optional custom content callback to the
            // item renderer.
            RichItemGetContentHandlerConfig _config = new RichItemGetContentHandlerConfig()
            {
                Caller = this,
                Data = _data,
                GetContentHandler = GetItemContentHandler
            };
            RichItemsDrawResult _size = RichItemTool.DrawRichLabel(g, bounds, _items, _data, _config, _isChecked);
            m_hotAreas = _size.HotAreas;//生成热点坐标图
            GC.Collect();
        }

        /// <summary>
        /// 绘制角标
        /// </summary>
        private void Draw_Corn(PaintEventArgs e)
        {
            // The tick is drawn only for the CornChecked style and only while Checked is true.
            if (CheckBoxStyle != CheckBoxCustomStyle.CornChecked || Checked == false) { return; }

            Graphics g = e.Graphics;
            CornerTipConfig config = CornerTip;
            if (config == null) { return; }

            //绘制边框（构造出三角行区域）
            AnchorStyles _archor = AnchorStyles.Top;
            //1、构造区域边界
            int _x = Width - config.Width;
            int _y = 0;
            //2、构造图形
            string _text = "√";
            Font _font = config.Font;
            Rectangle _area = new Rectangle(_x, _y, config.Width, config.Height);
            ArcArgsData _data = GraphicsTool.ConvertToArcArguments(_archor, Radius);
            _data.Shape = "triangle";
            var _path = BorderTool.GetArcBorderPath(_area, _data);//获取构造好的边框图形
            Color _backColor = config.BackColor;
            g.FillPath(new SolidBrush(_backColor), _path);

            //绘制文字
            SizeF _size = g.MeasureString(_text, config.Font);
            // The tick mark is centred in the box and then pushed right by a quarter of the width
            // minus 1, toward the wider part of the triangle. For example, width 20 and mark width
            // 12 give 4 + 5 - 1 = 8. Negative results clamp to 0, and the fixed -2 raises it
            // slightly.
            float _txtX = (config.Width - _size.Width) / 2 + config.Width / 4 - 1;
            int _txtY = -2;
            if (_txtX < 0) { _txtX = 0.0f; }
            PointF _point = new PointF(_x + _txtX + config.OffseX, _y + _txtY + config.OffsetY);
            g.DrawString(_text, config.Font, new SolidBrush(config.ForeColor), _point);
        }

        /// <summary>
        /// 变更选择物品数量，供加减物品时使用 
        /// </summary>
        /// <param name="_action">操作方式：加操作（add）、减操作（sub）、清零（clear）</param>
        private void SetQuantity(string _action)
        {
            // Only the first NumericTip item with a DisplayMember is changed, because the loop
            // breaks after it. The value never goes below 0: 1 with "sub" gives 0, and 0 with
            // "sub" stays 0. An unknown action leaves the value as it is but still writes it back.
            foreach (RichLabelItem item in Items)
            {
                if (item.LabelType == RichLabelType.NumericTip && !string.IsNullOrEmpty(item.DisplayMember))
                {
                    decimal _value = Entity.GetValue<decimal>(Data, item.DisplayMember);
                    switch (_action)
                    {
                        case "add":
                            _value += 1;
                            break;
                        case "sub":
                            _value -= 1;
                            break;
                        case "clear":
                            _value = 0;
                            break;
                    }
                    if (_value < 0) { _value = 0; }
                    Entity.SetProperty(Data, item.DisplayMember, _value);
                    // Dropping to 0 leaves Checked unchanged; drawing still treats the item as
                    // unchecked, because GetCheckedStatus reads the quantity.
                    if (_value > 0)
                    {
                        Checked = true;//数量大于0就要处于选择状态
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 验证控件是否超出显示区
        /// </summary>
        private bool ValidateDisplayRange()
        {
            bool _isDisplay = true;
            // Without a container, or inside an auto-scrolling Panel, the control always counts as
            // displayed.
            if (DisplayContainer == null || DisplayContainer is Panel && (DisplayContainer as Panel).AutoScroll)
            {
                return true;
            }
            // Compares the control's bottom edge and the container's bottom edge in screen
            // coordinates. For example, a parent at screen y 100, Location.Y 50 and Height 30 give
            // 180; a container bottom at 170 makes the control count as out of range.
            if (Parent.PointToScreen(this.Location).Y + Height > DisplayContainer.PointToScreen(new Point(0, DisplayContainer.Height)).Y)
            {
                return false;
            }
            return _isDisplay;
        }

        #endregion
    }
}
