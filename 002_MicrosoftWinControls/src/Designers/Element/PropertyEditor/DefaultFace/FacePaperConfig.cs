/*
 * Grid settings for the paper and layout of printed labels, separate from FaceElementBase. It
 * holds rows per page and labels per row with their spacing, the label width and height in
 * millimetres, and a background image with four margins. Every setter stores its value as given,
 * with no clamping, so zero or negative values pass through unchanged. The fields hold the
 * defaults: one row, one label per row, spacing 0 and manual sizing.
 */
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.PropertyGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    /// <summary>
    /// Marked [Serializable], so the whole object, background image included, can pass through
    /// binary serialization with its field values.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(Microsoft.WinControls.Designers.PropertyGrid.PropertySorter))]
    public class FacePaperConfig
    {
        /// <summary>
        /// 各个设置的类目（类目和排序无关）
        /// </summary>
        protected List<string> Categorys
        {
            get
            {
                return m_categorys;
            }
            set
            {
                m_categorys = value;
            }
        }
        /// <summary>
        /// Each name matches a Category attribute used in this class.
        /// </summary>
        private List<string> m_categorys = new List<string>()
        {
            //纸张特有属性
            "打印纸张默认设置",
            //布局特有属性
            "打印默认设置",
            //尺寸
            "标签尺寸",
            //打印格式
            "背景设置"
        };

        /// <summary>
        /// Hidden from the grid and given no default, so it holds the enum's zero value unless code
        /// sets it.
        /// </summary>
        [Browsable(false)]
        public DesignerElementPresentType PresentType { get; set; }

        /// <summary>
        /// 总行数
        /// </summary>
        [Category("打印默认设置")]
        [DisplayName("每页打印行数")]
        [PropertyOrder(11)]
        [DefaultValue(true)]
        [Description("")]
        public int PageRowCount
        {
            get
            {
                return m_pageRowCount;
            }
            set
            {
                m_pageRowCount = value;
            }
        }
        /// <summary>
        /// Starts at 1 row per page. The setter also accepts 0 or negative values.
        /// </summary>
        private int m_pageRowCount = 1;

        /// <summary>
        /// 总行距
        /// </summary>
        [Category("打印默认设置")]
        [DisplayName("标签行距")]
        [PropertyOrder(11)]
        [DefaultValue(true)]
        [Description("")]
        public int PageRowSpan
        {
            get
            {
                return m_pageRowSpan;
            }
            set
            {
                m_pageRowSpan = value;
            }
        }
        /// <summary>
        /// Row spacing starts at 0 and has no lower bound.
        /// </summary>
        private int m_pageRowSpan;

        /// <summary>
        /// 总列数
        /// </summary>
        [Category("打印默认设置")]
        [DisplayName("每行打印标签数")]
        [PropertyOrder(11)]
        [DefaultValue(true)]
        [Description("")]
        public int PageColCount
        {
            get
            {
                return m_pageColCount;
            }
            set
            {
                m_pageColCount = value;
            }
        }
        /// <summary>
        /// Starts at 1 label per row, like PageRowCount.
        /// </summary>
        private int m_pageColCount = 1;

        /// <summary>
        /// 总列距
        /// </summary>
        [Category("打印默认设置")]
        [DisplayName("标签列距")]
        [PropertyOrder(11)]
        [DefaultValue(true)]
        [Description("")]
        public int PageColSpan
        {
            get
            {
                return m_pageColSpan;
            }
            set
            {
                m_pageColSpan = value;
            }
        }
        /// <summary>
        /// Starts at 0, like PageRowSpan.
        /// </summary>
        private int m_pageColSpan;

        /// <summary>
        /// 当标签内切换（进入或退出标签）时，是否自动调整标签大小
        /// 标签：默认手动调整标签大小
        /// </summary>
        private EnumBoolSize m_autoSize = EnumBoolSize.手工调整;
        /// <summary>
        /// 手工调整、自动调整(含：横向调整和纵向调整)
        /// </summary>
        [Category("标签尺寸")]
        [DisplayName("大小可调")]
        [PropertyOrder(11)]
        [ReadOnly(true)]
        [DefaultValue(true)]
        [Description("以“毫米(mm)”为单位")]
        public EnumBoolSize AutoSize
        {
            // Read-only in the grid and initialised to 手工调整, so the paper size stays manual unless
            // code changes it.
            get
            {
                return m_autoSize;
            }
            // The setter stores any EnumBoolSize value; only editing from the grid is blocked.
            set { m_autoSize = value; }
        }

        /// <summary>
        /// 标签长
        /// </summary>
        private int m_width;
        /// <summary>
        /// Measured in millimetres, unlike the pixel sizes in FaceElementBase, and with no 10-unit
        /// minimum. The field starts at 0.
        /// </summary>
        [Category("标签尺寸")]
        [DisplayName("宽度(mm)")]
        [PropertyOrder(12)]
        [Description("以“毫米(mm)”为单位")]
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
        /// 标签宽
        /// </summary>
        private int m_height;
        /// <summary>
        /// Also in millimetres and starting at 0; nothing stops a zero height.
        /// </summary>
        [Category("标签尺寸")]
        [DisplayName("高度(mm)")]
        [PropertyOrder(13)]
        [Description("以“毫米(mm)”为单位")]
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

        //##########图片背景
        /// <summary>
        /// 上边距
        /// </summary>
        private int m_backgroundImageMarginTop;
        /// <summary>
        /// All four background margins are in millimetres, start at 0 and accept any integer,
        /// negative values included.
        /// </summary>
        [Category("背景设置")]
        [DisplayName("上边距(mm)")]
        [PropertyOrder(21)]
        [Description("【价签】上白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        public int BackgroundImageMarginTop
        {
            get
            {
                return m_backgroundImageMarginTop;
            }
            set
            {
                m_backgroundImageMarginTop = value;
            }
        }

        /// <summary>
        /// 下边距
        /// </summary>
        private int m_backgroundImageMarginBottom;
        [Category("背景设置")]
        [DisplayName("下边距(mm)")]
        [PropertyOrder(22)]
        [Description("【价签】下白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        public int BackgroundImageMarginBottom
        {
            get
            {
                return m_backgroundImageMarginBottom;
            }
            set
            {
                m_backgroundImageMarginBottom = value;
            }
        }

        /// <summary>
        /// 左边距
        /// </summary>
        private int m_backgroundImageMarginLeft;
        [Category("背景设置")]
        [DisplayName("左边距(mm)")]
        [PropertyOrder(23)]
        [Description("【价签】左白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        public int BackgroundImageMarginLeft
        {
            get
            {
                return m_backgroundImageMarginLeft;
            }
            set
            {
                m_backgroundImageMarginLeft = value;
            }
        }

        /// <summary>
        /// 右边距
        /// </summary>
        private int m_backgroundImageMarginRight;
        [Category("背景设置")]
        [DisplayName("右边距(mm)")]
        [PropertyOrder(24)]
        [Description("【价签】右白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        public int BackgroundImageMarginRight
        {
            get
            {
                return m_backgroundImageMarginRight;
            }
            set
            {
                m_backgroundImageMarginRight = value;
            }
        }

        /// <summary>
        /// 背景图
        /// </summary>
        private Image m_backgroundImage;
        /// <summary>
        /// Edited through ImagePropertyConverter. The setter keeps the reference it is given.
        /// </summary>
        [Browsable(true)]
        [Category("背景设置")]
        [DisplayName("背景图片")]
        [PropertyOrder(25)]
        [TypeConverter(typeof(Microsoft.WinControls.Designers.PropertyGrid.ImagePropertyConverter))]
        [Description("背景图是“价签”照片，截图时最好不要留“白边”，通过【边距】调整白边")]
        public Image BackgroundImage
        {
            get
            {
                return m_backgroundImage;
            }
            set
            {
                m_backgroundImage = value;
            }
        }
    }
}
