/*
 * Stores every setting for one item of a rich label. This covers its render type and dock style;
 * its size, offsets and margins; its text with format, maximum length and alignment; its font,
 * border and radius; and separate colour sets for the plain, item, selected, mouse-over and
 * disabled states. It computes nothing: every member is a stored value with a default, and the
 * code that uses the item reads them. An internal HotArea reference and the Action string sit
 * beside the visual settings, while NumericSpinner, ArcArgs and Tag carry extra data.
 */
using System;
using System.Drawing;
using Microsoft.WinControls.Default.ListView;
using System.Drawing.Design;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Marked serializable, so binary serialization writes every instance field, including
    /// auto-property ones. Any non-null object stored in them, such as Font, ArcArgs,
    /// NumericSpinner, HotArea or Tag, must itself be serializable, or serialization throws.
    /// </summary>
    [Serializable]
    public class RichLabelItem
    {
        /// <summary>
        /// Left without initialisers, so LabelType and Dock start at the zero value of their enums.
        /// </summary>
        private RichLabelType m_labelType;
        private ContentItemDockStyle m_dock;
        private bool m_isFillLine;
        private bool m_isFillHeight;
        /// <summary>
        /// Starts at TextRenderingHint's zero value, SystemDefault, so text follows the system
        /// setting until Quality is set.
        /// </summary>
        private System.Drawing.Text.TextRenderingHint m_quality;
        /// <summary>
        /// Starts null and stays null until a caller assigns argument data.
        /// </summary>
        private ArcArgsData m_arcArgs;
        /// <summary>
        /// Radius, border width, size and offsets are int fields without initialisers, so all of
        /// them start at 0.
        /// </summary>
        private int m_radius;
        private int m_borderWidth;
        /// <summary>
        /// Color.Empty means "not set": its IsEmpty is true, which tells it apart from every real
        /// colour, including Color.Transparent. ParentColor, BackColor and several item and
        /// selected colours also start this way.
        /// </summary>
        private Color m_borderColor = Color.Empty;
        /// <summary>
        /// The disabled border starts as an opaque light grey of RGB 210, 210, 210, because
        /// FromArgb with three values sets the alpha to 255.
        /// </summary>
        private Color m_disabledBorderColor = Color.FromArgb(210, 210, 210);
        /// <summary>
        /// Starts null, unlike NumericTipData, which creates its own font, so readers get null
        /// until a Font is assigned.
        /// </summary>
        private Font m_font;
        private int m_width;
        private int m_height;
        private int m_offsetX;
        private int m_offsetY;
        /// <summary>
        /// Set to 0 explicitly, the same value the other offsets get by default; OffsetWidth, an
        /// auto-property, also starts at 0.
        /// </summary>
        private int m_offsetHeight = 0;
        /// <summary>
        /// Text starts left-aligned and vertically centred, and TextOffsetX, TextOffsetY and
        /// TextWidth all start at 0.
        /// </summary>
        private TextHorizontalAlign m_textHorizontalAlign = TextHorizontalAlign.Left;
        private TextVerticalAlign m_textVerticalAlign = TextVerticalAlign.Middle;
        /// <summary>
        /// Both margins start at -9999 rather than 0 and keep that value until a caller sets them.
        /// </summary>
        private int m_bottomMargin = -9999;
        private int m_rightMargin = -9999;
        private Color m_parentColor = Color.Empty;
        /// <summary>
        /// Plain text starts black on an empty background, and disabled text starts silver on
        /// white.
        /// </summary>
        private Color m_foreColor = Color.Black;
        private Color m_backColor = Color.Empty;
        private Color m_disabledForeColor = Color.Silver;
        private Color m_disabledBackColor = Color.White;

        private Color m_itemBorderColor = Color.Empty;
        /// <summary>
        /// ItemBorderColor
        /// </summary>
        public Color ItemBorderColor
        {
            get { return m_itemBorderColor; }
            set { m_itemBorderColor = value;}
        }

        /// <summary>
        /// Starts as the system ControlText colour, the same default as SelectedForeColor and
        /// MouseOverForeColor, while ItemBackColor starts as the system Control colour.
        /// </summary>
        private Color m_itemForeColor = SystemColors.ControlText;
        /// <summary>
        /// ItemForeColor
        /// </summary>
        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set { m_itemForeColor = value; }
        }
        private Color m_itemBackColor = SystemColors.Control;
        /// <summary>
        /// ItemBackColor
        /// </summary>
        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            set { m_itemBackColor = value; }
        }


        /// <summary>
        /// The selected border and back colours start empty, while the selected text colour starts
        /// as the system ControlText colour.
        /// </summary>
        private Color m_selectedBorderColor = Color.Empty;
        /// <summary>
        /// SelectedBorderColor
        /// </summary>
        public Color SelectedBorderColor
        {
            get { return m_selectedBorderColor; }
            set { m_selectedBorderColor = value; }
        }

        private Color m_selectedForeColor = SystemColors.ControlText;
        /// <summary>
        /// SelectedForeColor
        /// </summary>
        public Color SelectedForeColor
        {
            get { return m_selectedForeColor; }
            set { m_selectedForeColor = value; }
        }
        private Color m_selectedBackColor = Color.Empty;
        /// <summary>
        /// SelectedBackColor
        /// </summary>
        public Color SelectedBackColor
        {
            get { return m_selectedBackColor; }
            set { m_selectedBackColor = value; }
        }

        private Color m_mouseOverForeColor = SystemColors.ControlText;
        /// <summary>
        /// MouseOverForeColor 目前无效果
        /// </summary>
        public Color MouseOverForeColor
        {
            get { return m_mouseOverForeColor; }
            set { m_mouseOverForeColor = value; }
        }
        private Color m_mouseOverBackColor = Color.Empty;
        /// <summary>
        /// MouseOverBackColor 目前无效果
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        /// <summary>
        /// Format, Text, Action, DisplayMember and ChildDisplayMember start as empty strings rather
        /// than null, while Name has no initialiser and starts null.
        /// </summary>
        private string m_format = "";
        /// <summary>
        /// Format
        /// </summary>
        public string Format
        {
            get { return m_format; }
            set { m_format = value; }
        }

        /// <summary>
        /// Starts at -1, below any string length, and keeps that value until it is set.
        /// </summary>
        private int m_maxLength = -1;
        /// <summary>
        /// MaxLength
        /// </summary>
        public int MaxLength
        {
            get { return m_maxLength; }
            set { m_maxLength = value; }
        }

        /// <summary>
        /// Starts true for a new item, and this class never changes it, so only callers set it to
        /// false.
        /// </summary>
        private bool m_isDefaultContent = true;
        /// <summary>
        /// 是否被修改
        /// </summary>
        public bool IsDefaultContent
        {
            get { return m_isDefaultContent; }
            set { m_isDefaultContent = value; }
        }
        

        /// <summary>
        /// Only stores the flag: this class neither creates nor fills the HotArea property from it.
        /// </summary>
        private bool m_isHotArea;
        /// <summary>
        /// 通过 Action 属性' Get'获取对于的热区
        /// 当然，你可以通过代码来设置某个我想要的位置为热区。
        /// </summary>
        public bool IsHotArea
        {
            get { return m_isHotArea; }
            set { m_isHotArea = value; }
        }
        /// <summary>
        /// IsDrawWhenEmpty and IsHotArea, like IsFillLine and IsFillHeight, are bool fields without
        /// initialisers, so they start false.
        /// </summary>
        private bool m_isDrawWhenEmpty;
        /// <summary>
        /// isDrawWhenEmpty
        /// </summary>
        public bool IsDrawWhenEmpty
        {
            get { return m_isDrawWhenEmpty; }
            set { m_isDrawWhenEmpty = value; }
        }

        private string m_displayMember = "";
        /// <summary>
        /// DisplayMember
        /// </summary>
        public string DisplayMember
        {
            get { return m_displayMember; }
            set { m_displayMember = value; }
        }

        private string m_childDisplayMember = "";
        /// <summary>
        /// ChildDisplayMember
        /// </summary>
        public string ChildDisplayMember
        {
            get { return m_childDisplayMember; }
            set { m_childDisplayMember = value; }
        }

        public string Name { get; set; }

        /// <summary>
        /// Internal, so only code in the same assembly can read or assign it; it starts null, and
        /// HotArea's own Action property is internal in the same way.
        /// </summary>
        internal HotArea HotArea { get; set; }



        #region property
        /// <summary>
        /// render style
        /// </summary>
        public RichLabelType LabelType
        {
            get { return m_labelType; }
            set { m_labelType = value; }
        }
        /// <summary>
        /// dock style
        /// </summary>
        public ContentItemDockStyle Dock
        {
            get { return m_dock; }
            set { m_dock = value; }
        }
        
        /// <summary>
        /// IsFillLine
        /// </summary>
        public bool IsFillLine
        {
            get { return m_isFillLine; }
            set { m_isFillLine = value; }
        }

        /// <summary>
        /// isFillHeight
        /// </summary>
        public bool IsFillHeight
        {
            get { return m_isFillHeight; }
            set { m_isFillHeight = value; }
        }

        /// <summary>
        /// 绘制质量
        /// </summary>
        public System.Drawing.Text.TextRenderingHint Quality
        {
            get { return m_quality; }
            set { m_quality = value; }
        }

        /// <summary>
        /// ParentColor
        /// </summary>
        public Color ParentColor
        {
            get { return m_parentColor; }
            set { m_parentColor = value; }
        }

        /// <summary>
        /// art绘制参数
        /// </summary>
        public ArcArgsData ArcArgs
        {
            get { return m_arcArgs; }
            set { m_arcArgs = value; }
        }

        /// <summary>
        /// 半径
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        /// <summary>
        /// 边框线宽
        /// </summary>
        public int BorderWidth
        {
            get { return m_borderWidth; }
            set { m_borderWidth = value; }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }
        /// <summary>
        /// 边屏颜色， 无效时的颜色
        /// </summary>
        public Color DisabledBorderColor
        {
            get { return m_disabledBorderColor; }
            set { m_disabledBorderColor = value; }
        }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// OffsetX 坐标
        /// </summary>
        public int OffsetX
        {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }

        /// <summary>
        /// OffsetY坐标
        /// </summary>
        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }
        /// <summary>
        /// OffsetW坐标
        /// </summary>
        public int OffsetWidth { get; set; }
        /// <summary>
        /// OffsetH坐标
        /// </summary>
        public int OffsetHeight
        {
            get { return m_offsetHeight; }
            set { m_offsetHeight = value; }
        }

        /// <summary>
        /// 文字水平对齐方式
        /// </summary>
        public TextHorizontalAlign TextHorizontalAlign
        {
            get { return m_textHorizontalAlign; }
            set { m_textHorizontalAlign = value; }
        }

        /// <summary>
        /// 文字垂直对齐方式
        /// </summary>
        public TextVerticalAlign TextVerticalAlign
        {
            get { return m_textVerticalAlign; }
            set { m_textVerticalAlign = value; }
        }
        public int TextOffsetX { get; set; }
        public int TextOffsetY { get; set; }

        private int m_textWidth;
        /// <summary>
        /// TextWidth
        /// </summary>
        public int TextWidth
        {
            get { return m_textWidth; }
            set { m_textWidth = value; }
        }

        /// <summary>
        /// 端点到列表底部行最上沿的距离
        /// </summary>
        public int BottomMargin
        {
            get { return m_bottomMargin; }
            set { m_bottomMargin = value; }
        }

        /// <summary>
        /// 端点到列表右边的距离
        /// </summary>
        public int RightMargin
        {
            get { return m_rightMargin; }
            set { m_rightMargin = value; }
        }

        
        /// <summary>
        /// 点击偏移量
        /// </summary>
        public int ClickOffset { get; set; }
        /// <summary>
        /// 偏移量
        /// </summary>
        public int ClickOffsetX { get; set; }
        /// <summary>
        /// 偏移量
        /// </summary>
        public int ClickOffsetY { get; set; }
        /// <summary>
        /// 单元格文本颜色
        /// </summary>
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        /// <summary>
        /// 单元格背景颜色
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        /// <summary>
        /// not enabled文本颜色
        /// </summary>
        public Color DisabledForeColor
        {
            get { return m_disabledForeColor; }
            set { m_disabledForeColor = value; }
        }

        /// <summary>
        /// not enabled背景颜色
        /// </summary>
        public Color DisabledBackColor
        {
            get { return m_disabledBackColor; }
            set { m_disabledBackColor = value; }
        }

        /// <summary>
        /// Starts as the empty string; HotArea has a separate internal Action property, and this
        /// class never copies one into the other.
        /// </summary>
        private string m_action = "";
        /// <summary>
        /// 用于点击事件的标记
        /// </summary>
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }
        private string m_text = "";
        /// <summary>
        /// Text
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }


        /// <summary>
        /// Visible and Enabled both start true and stay so until a caller clears them.
        /// </summary>
        private bool m_visible =true;
        /// <summary>
        /// Visible
        /// </summary>
        public bool Visible
        {
            get { return m_visible ; }
            set { m_visible = value; }
        }

        private bool menabled = true;
        /// <summary>
        /// Enabled
        /// </summary>
        public bool Enabled
        {
            get { return menabled; }
            set { menabled = value; }
        }

        /// <summary>
        /// Each item creates its own RichSpinnerData, so two items share one only if the setter
        /// assigns the same instance; the setter also accepts null.
        /// </summary>
        private RichSpinnerData m_numericSpinner = new RichSpinnerData();
        /// <summary>
        /// NumericSpinner
        /// </summary>
        public RichSpinnerData NumericSpinner
        {
            get { return m_numericSpinner; }
            set { m_numericSpinner = value; }
        }

        /// <summary>
        /// Tag starts null and keeps the very object assigned rather than a copy, so later changes
        /// to that object show through the item.
        /// </summary>
        private object m_tag;
        /// <summary>
        /// tag数据
        /// </summary>
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
        #endregion
    }
}
