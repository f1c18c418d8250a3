/*
 * Holds the settings for one content item in a list view: its type, size, docking, padding, font
 * and color, alignment and offsets, caption with prefix and tail, the member names for text and
 * icon, a picture path and a NumericConfig object. Each property stores its value without checks
 * or NotifyParent calls; the one rule kept is that a NewLine item has height 0. Defaults are
 * docked Top, auto size on, no padding, left aligned, black text and icon at the tail; Font and
 * the strings stay null until set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.ListView
{
    public class ContentItemConfig:Microsoft.WinControls.Base.PropertyBase
    {

        #region=== 字段 ===

        /// <summary>
        /// 类型
        /// </summary>
        private ContentItemType m_itemType;

        /// <summary>
        /// 宽
        /// </summary>
        private int m_width;

        /// <summary>
        /// 高
        /// </summary>
        private int m_height;

        /// <summary>
        /// 停靠
        /// </summary>
        private ContentItemDockStyle m_dock=ContentItemDockStyle.Top;

        /// <summary>
        /// 对齐
        /// </summary>
        private TextVerticalAlign m_textVerticalAlign;

        /// <summary>
        /// 自动控制高度
        /// </summary>
        private bool m_isAutoSize=true;
        /// <summary>
        /// 边距
        /// </summary>
        private Padding m_padding=new Padding(0);


        /// <summary>
        /// 横向对齐方式
        /// </summary>
        private TextHorizontalAlign m_textHorizontalAlign=TextHorizontalAlign.Left;


        /// <summary>
        /// 字体
        /// </summary>
        private Font m_font;


        /// <summary>
        /// 颜色
        /// </summary>
        private Color m_color=Color.Black;

        /// <summary>
        /// x偏移
        /// </summary>
        private int m_offsetX;

        /// <summary>
        /// Y偏移
        /// </summary>
        private int m_offsetY;

        /// <summary>
        /// 显示的文字
        /// </summary>
        private string m_caption;

        /// <summary>
        /// 前缀
        /// </summary>
        private string m_prefix;

        /// <summary>
        /// 后缀
        /// </summary>
        private string m_tail;

        /// <summary>
        /// 显示的属性
        /// </summary>
        private string m_displayMember;

        /// <summary>
        /// 图标属性
        /// </summary>
        private string m_iconMember;

        /// <summary>
        /// 图标的对齐方式
        /// </summary>
        private IconAlign m_iconAlign=IconAlign.Tail;

        /// <summary>
        /// 图片路径
        /// </summary>
        private string m_picturePath;

        private NumericConfig m_numericConfig;

        #endregion

        #region=== 构造函数 

        public ContentItemConfig()
        {
            // Created here so a new item's NumericConfig is not null and the designer can fill its
            // members in place.
            this.m_numericConfig=new NumericConfig();
        }

        #endregion

        #region=== 属性 ===
                                       
        /// <summary>
        /// 类型
        /// </summary>
        public ContentItemType ItemType
        {
            get{return this.m_itemType;}
            set{this.m_itemType=value;}
        }

        /// <summary>
        /// 停靠
        /// </summary>
        public ContentItemDockStyle Dock
        {
            // Starts as Top.
            get{return this.m_dock;}
            set{this.m_dock=value;}
        }

        /// <summary>
        /// 自动高度
        /// </summary>
        public bool IsAutoSize
        {
            // Starts true; IsAutoFillWidth beside it starts false.
            get{return this.m_isAutoSize;}
            set{this.m_isAutoSize=value;}
        }

        /// <summary>
        /// 自动填充宽度
        /// </summary>
        public bool IsAutoFillWidth { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            // Width has no NewLine rule; only Height is forced to 0 for that type.
            set{this.m_width=value;}
            get{return this.m_width;}
        }


         /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            set
            {
                // A NewLine item drops any height given to it and stores 0.
                if (this.ItemType==ContentItemType.NewLine)
                {
                    this.m_height=0;
                    return;
                }
                this.m_height=value;
            }
            get
            {
                // The getter also writes 0 back. Example: Height set to 20 while the type is
                // another, then ItemType set to NewLine; Height reads 0 and the 20 is lost, so
                // switching back still reads 0. Without a read in between, switching back returns
                // 20.
                if (this.ItemType==ContentItemType.NewLine)
                {
                    this.m_height=0;
                }
                return this.m_height;
            }
        }

        /// <summary>
        /// 边距
        /// </summary>
        public Padding Padding
        {
            // Padding is a struct, so callers change it by assigning a whole new value.
            set
            {
                this.m_padding=value;
            }
            get
            {
                return this.m_padding;
            }
        }
      
        /// <summary>
        /// 文字字体
        /// </summary>
        public Font Font
        {
            // No default font: this stays null until set.
            set
            {
                this.m_font=value;
            }
            get
            {
                return this.m_font;
            }
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        public Color Color
        {
            // Black by default.
            set
            {
                this.m_color=value;
            }
            get
            {
                return this.m_color;
            }
        }

        /// <summary>
        /// 横向对齐的方式
        /// </summary>
        public TextHorizontalAlign TextHorizontalAlign
        {
            // Left by default; TextVerticalAlign starts at its enum's zero value.
            set
            {
                this.m_textHorizontalAlign=value;
            }
            get
            {
                return this.m_textHorizontalAlign;
            }
        }

        /// <summary>
        /// 纵向的对齐方式
        /// </summary>
        public TextVerticalAlign TextVerticalAlign
        {
            set
            {
                this.m_textVerticalAlign=value;
            }
            get
            {
                return this.m_textVerticalAlign;
            }
        }

        /// <summary>
        /// 横向偏移
        /// </summary>
        public int OffsetX
        {
            // Offsets start at 0.
            set{this.m_offsetX=value;}
            get{return this.m_offsetX;}
        }

        /// <summary>
        /// 纵向偏移
        /// </summary>
        public int OffsetY
        {
            set{this.m_offsetY=value;}
            get{return this.m_offsetY;}
        }

        /// <summary>
        /// 显示的文字
        /// </summary>
        public string Caption
        {
            // Caption, Prefix and Tail are stored as given and are null until set.
            set{this.m_caption=value;}
            get{return this.m_caption;}
        }

        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix
        {
            set{this.m_prefix=value;}
            get{return this.m_prefix;}
        }

        /// <summary>
        /// 后缀
        /// </summary>
        public string Tail
        {
            set{this.m_tail=value;}
            get{return this.m_tail;}
        }

        /// <summary>
        /// 数字格式化
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// 显示的属性
        /// </summary>
        public string DisplayMember
        {
            // Stores the member name as a plain string; no lookup happens in this class.
            set{this.m_displayMember=value;}
            get{return this.m_displayMember;}
        }

        /// <summary>
        /// 图标属性
        /// </summary>
        public string IconMember
        {
            set{this.m_iconMember=value;}
            get{return this.m_iconMember;}
        }

        /// <summary>
        /// 图标的对齐方式
        /// </summary>
        public IconAlign IconAlign
        {
            // Tail by default.
            set{this.m_iconAlign=value;}
            get{return this.m_iconAlign;}
        }

        /// <summary>
        /// 图片文件
        /// </summary>
        public string PicturePath
        {
            set{this.m_picturePath=value;}
            get{return this.m_picturePath;}
        }

        /// <summary>
        /// 显示序号
        /// </summary>
        public bool IsShowNo { get; set; }

        /// <summary>
        /// 显示后面图标
        /// </summary>
        public bool IsShowTailIcon { get; set; }

        /// <summary>
        /// 换行
        /// </summary>
        public bool IsBreakLine { get; set; }

        /// <summary>
        /// 小数数字格式设置
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public NumericConfig NumericConfig
        {
            // NotifyParentProperty and DesignerSerializationVisibility.Content make the designer
            // treat this as a sub-object whose members are serialized in place; the setter still
            // accepts any object, including null.
            get
            {
                return this.m_numericConfig;
            }
            set
            {
                this.m_numericConfig=value;
            }
        }

        #endregion

    }
}
