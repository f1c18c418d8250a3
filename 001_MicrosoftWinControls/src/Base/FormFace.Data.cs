/*
 * Holds the size, colours, font, arrow placement and offsets for a floating panel and the arrow
 * tied to a linked control, as plain properties over private fields with defaults. Every setter
 * stores the value as given: there are no range checks, no change notification and no redraw, so
 * the code that reads these values has to check and apply them itself. The defaults describe a 700
 * by 49 panel at 0.75 opacity, with a 20 by 13 arrow docked at the top. The panel is aligned right
 * and top relative to its linked control, and all offsets and the shadow width start at zero.
 */
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using Microsoft.WinControls.Common;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
     /// <summary>
    /// 浮层附属外挂数据
    /// </summary>
    public class FormFaceExtensionData : PropertyBase
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public FormFaceExtensionData()
        {
        }

        /// <summary>
        /// 浮层宽度
        /// </summary>
        int m_width = 700;
        /// <summary>
        /// Width and Height start at 700 and 49 and accept any int, including zero or negative
        /// values, because the setters do no checking.
        /// </summary>
        public int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }

        /// <summary>
        /// 浮层高度
        /// </summary>
        int m_height = 49;
        public int Height
        {
            get
            {
                return m_height;
            }
            set
            {
                m_height = value;
            }
        }

        /// <summary>
        /// 浮层伴生的控件,一般为指向箭头等 
        /// </summary>
        Control m_linkControl;
        /// <summary>
        /// Browsable(false) keeps LinkControl out of the property grid, so it can only be assigned
        /// in code; it starts as null and nothing in this class sets it.
        /// </summary>
        [Browsable(false)]
        public Control LinkControl
        {
            get
            {
                return m_linkControl;
            }
            set
            {
                m_linkControl = value;
            }
        }

        /// <summary>
        /// 透明度
        /// </summary>
        double m_opacity = 0.75;//75%
        /// <summary>
        /// Opacity starts at 0.75 and is stored unchanged; nothing here keeps it inside the 0 to 1
        /// range, so any caller that passes it on must keep it in range itself.
        /// </summary>
        public double Opacity
        {
            get
            {
                return m_opacity;
            }
            set
            {
                m_opacity = value;
            }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        Color m_backColor = SystemColors.Control;
        /// <summary>
        /// Color is a struct, so this getter and the other colour getters return copies; to change
        /// a colour, assign a whole new Color.
        /// </summary>
        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
            }
        }

        /// <summary>
        /// 箭头宽度
        /// </summary>
        int m_arrowWidth = 20;
        /// <summary>
        /// The arrow size defaults to 20 by 13 and, like the panel size, is a plain int with no
        /// lower bound.
        /// </summary>
        public int ArrowWidth
        {
            get
            {
                return m_arrowWidth;
            }
            set
            {
                m_arrowWidth = value;
            }
        }

        /// <summary>
        /// 箭头高度
        /// </summary>
        int m_arrowHeight = 13;
        public int ArrowHeight
        {
            get
            {
                return m_arrowHeight;
            }
            set
            {
                m_arrowHeight = value;
            }
        }

        

        /// <summary>
        /// 箭头、浮层左偏移量
        /// </summary>
        int m_leftDockOffsetX = 0;
        /// <summary>
        /// The panel and arrow dock offsets all start at 0 and are independent ints; a negative
        /// value is stored just as readily as a positive one.
        /// </summary>
        public int LeftDockOffsetX
        {
            get
            {
                return m_leftDockOffsetX;
            }
            set
            {
                m_leftDockOffsetX = value;
            }
        }

        /// <summary>
        /// 箭头、浮层右偏移量
        /// </summary>
        int m_rigthDockOffsetX = 0;
        public int RigthDockOffsetX
        {
            get
            {
                return m_rigthDockOffsetX;
            }
            set
            {
                m_rigthDockOffsetX = value;
            }
        }

        /// <summary>
        /// 箭头的左偏移量
        /// </summary>
        int m_arrowLeftDockOffsetX = 0;
        public int ArrowLeftDockOffsetX
        {
            get
            {
                return m_arrowLeftDockOffsetX;
            }
            set
            {
                m_arrowLeftDockOffsetX = value;
            }
        }

        /// <summary>
        /// 箭头的右偏移量
        /// </summary>
        int m_arrowRigthDockOffsetX = 0;
        public int ArrowRigthDockOffsetX
        {
            get
            {
                return m_arrowRigthDockOffsetX;
            }
            set
            {
                m_arrowRigthDockOffsetX = value;
            }
        }

        /// <summary>
        /// 浮层边框角度
        /// </summary>
        ArcArgsData m_arcArgsData = new ArcArgsData(16);
         /// <summary>
         /// Content visibility makes the designer serialize the members of the ArcArgsData built
         /// here with 16, instead of assigning a new instance; assigning the property in code
         /// replaces the whole object.
         /// </summary>
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ArcArgsData ArcArgsData
        {
            get
            {
                return m_arcArgsData;
            }
            set
            {
                m_arcArgsData = value;
            }
        }

        /// <summary>
        /// 箭头停靠位置
        /// </summary>
        ArrowDockStyle m_arrowDockStyle = ArrowDockStyle.Top;
        /// <summary>
        /// The arrow starts docked at the top; the setter accepts any value of the enum type,
        /// including a cast integer that has no named member.
        /// </summary>
        public ArrowDockStyle ArrowDockStyle
        {
            get
            {
                return m_arrowDockStyle;
            }
            set
            {
                m_arrowDockStyle = value;
            }
        }

        /// <summary>
        /// 浮层在左对齐时箭头的偏移量
        /// </summary>
        int m_arrowLefOffset = 0;
        /// <summary>
        /// The per-side arrow offsets start at 0 and live in their own fields, apart from the dock
        /// offsets above and the panel offsets below; no setter copies one value into another.
        /// </summary>
        public int ArrowLefOffset
        {
            get
            {
                return m_arrowLefOffset;
            }
            set
            {
                m_arrowLefOffset = value;
            }
        }

        /// <summary>
        /// 浮层在右对齐时箭头相对右边的偏移量
        /// </summary>
        int m_arrowRigthOffset = 0;
        public int ArrowRigthOffset
        {
            get
            {
                return m_arrowRigthOffset;
            }
            set
            {
                m_arrowRigthOffset = value;
            }
        }

        /// <summary>
        /// 箭头的上偏移量
        /// </summary>
        int m_arrowTopOffset = 0;
        public int ArrowTopOffset
        {
            get
            {
                return m_arrowTopOffset;
            }
            set
            {
                m_arrowTopOffset = value;
            }
        }

        /// <summary>
        /// 箭头的下偏移量
        /// </summary>
        int m_arrowBottomOffset = 0;
        public int ArrowBottomOffset
        {
            get
            {
                return m_arrowBottomOffset;
            }
            set
            {
                m_arrowBottomOffset = value;
            }
        }

        /// <summary>
        /// 浮层相对伴生控件的水平对齐方式
        /// </summary>
        FormHorizontalAlign m_formHorizontalAlign = FormHorizontalAlign.Right;
        /// <summary>
        /// The panel defaults to right and top alignment; the two enums are set independently, so
        /// any pairing of horizontal and vertical values can be stored.
        /// </summary>
        public FormHorizontalAlign FormHorizontalAlign
        {
            get
            {
                return m_formHorizontalAlign;
            }
            set
            {
                m_formHorizontalAlign = value;
            }
        }

        /// <summary>
        /// 浮层相对伴生控件的垂直对齐方式
        /// </summary>
        FormVerticalAlign m_formVerticalAlign = FormVerticalAlign.Top;
        public FormVerticalAlign FormVerticalAlign
        {
            get
            {
                return m_formVerticalAlign;
            }
            set
            {
                m_formVerticalAlign = value;
            }
        }

        /// <summary>
        /// 浮层左对齐时的水平偏移量
        /// </summary>
        int m_offsetLeft = 0;
        /// <summary>
        /// The four panel offsets, one for each side, start at 0 and are stored without checks, so
        /// setting OffsetLeft leaves OffsetRight untouched.
        /// </summary>
        public int OffsetLeft
        {
            get
            {
                return m_offsetLeft;
            }
            set
            {
                m_offsetLeft = value;
            }
        }

        /// <summary>
        /// 浮层右对齐时的水平偏移量
        /// </summary>
        int m_offsetRight = 0;
        public int OffsetRight
        {
            get
            {
                return m_offsetRight;
            }
            set
            {
                m_offsetRight = value;
            }
        }

        /// <summary>
        /// 浮层在上方时的垂直偏移量
        /// </summary>
        int m_offsetTop = 0;
        public int OffsetTop
        {
            get
            {
                return m_offsetTop;
            }
            set
            {
                m_offsetTop = value;
            }
        }

        /// <summary>
        /// 浮层在下方时的垂直偏移量
        /// </summary>
        int m_offsetBottom = 0;
        public int OffsetBottom
        {
            get
            {
                return m_offsetBottom;
            }
            set
            {
                m_offsetBottom = value;
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        Color m_borderColor = Color.Silver;
        /// <summary>
        /// The border defaults to Silver; the colour is kept even if the code that draws the panel
        /// does not use it.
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
        /// 阴影宽度
        /// </summary>
        int m_shadowWidth = 0;
        /// <summary>
        /// ShadowWidth starts at 0 while ShadowColor already holds LightGray, so the shadow has a
        /// colour before any width is set.
        /// </summary>
        public int ShadowWidth
        {
            get
            {
                return m_shadowWidth;
            }
            set
            {
                m_shadowWidth = value;
            }
        }

        /// <summary>
        /// 阴影颜色
        /// </summary>
        Color m_shadowColor = Color.LightGray;
        public Color ShadowColor
        {
            get
            {
                return m_shadowColor;
            }
            set
            {
                m_shadowColor = value;
            }
        }

        /// <summary>
        /// 浮层中选项的字体
        /// </summary>
        Font m_font = new Font("微软雅黑", 9F);
        /// <summary>
        /// Each instance builds its own 9-point Font in the field initialiser; the getter returns
        /// that same object, and the setter only swaps the reference.
        /// </summary>
        public Font Font
        {
            get
            {
                return m_font;
            }
            set
            {
                m_font = value;
            }
        }

        /// <summary>
        /// 浮层中选项的前景色
        /// </summary>
        Color m_itemForeColor = Color.Black;
        public Color ItemForeColor
        {
            get
            {
                return m_itemForeColor;
            }
            set
            {
                m_itemForeColor = value;
            }
        }

        /// <summary>
        /// 浮层中选项的内边距
        /// </summary>
        Padding m_itemPadding = new Padding(0);
        /// <summary>
        /// Padding is a struct as well, so ItemPadding.Left cannot be set through the property;
        /// assign a new Padding instead. The default Padding(0) is zero on all four sides.
        /// </summary>
        public Padding ItemPadding
        {
            get
            {
                return m_itemPadding;
            }
            set
            {
                m_itemPadding = value;
            }
        }

        /// <summary>
        /// 文字打印效果
        /// </summary>
        TextRenderingHint m_textRenderingHint = TextRenderingHint.SystemDefault;
        /// <summary>
        /// Starts at SystemDefault, which leaves the text rendering quality to the system setting;
        /// any TextRenderingHint value is accepted.
        /// </summary>
        public TextRenderingHint TextRenderingHint
        {
            get
            {
                return m_textRenderingHint;
            }
            set
            {
                m_textRenderingHint = value;
            }
        }
    }
}
