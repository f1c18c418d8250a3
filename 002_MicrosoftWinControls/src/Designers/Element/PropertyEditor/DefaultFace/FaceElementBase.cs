/*
 * A common property-grid model for designer elements, covering position, size, content and
 * presentation settings. Each property is tagged with Category, DisplayName and PropertyOrder, and
 * subclasses hide or lock properties by overriding them with Browsable or ReadOnly. Setters clamp
 * position to 0 and size to at least 10 pixels. PresentType and AutoSize are linked: barcode and
 * QR force manual sizing, and the AutoSize zero value resets PresentType to 默认. Fields hold the
 * defaults, so a value that is never set reads back without passing its setter, such as 0 for
 * Width.
 */
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace;
using Microsoft.WinControls.Designers.PropertyGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    /// <summary>
    /// Default面板上大多数组件的父类，需要自行配置属性
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FaceElementBase
    {
        /// <summary>
        /// Virtual, so a subclass can swap in its own category list. The base list holds the four
        /// main categories.
        /// </summary>
        protected virtual List<string> Categorys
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

        private List<string> m_categorys = new List<string>()
        {
            //主要
            "类型",
            "尺寸",
            "位置",
            "内容"
        };

        /// <summary>
        /// Hidden from the grid, so only code can change it.
        /// </summary>
        [Browsable(false)]
        public DesignerElementType ElementType
        {
            get
            {
                return m_elementType;
            }
            set
            {
                m_elementType = value;
            }
        }
        /// <summary>
        /// Defaults to Field. Only Picture and CurrentTime change how PresentType behaves.
        /// </summary>
        private DesignerElementType m_elementType = DesignerElementType.Field;

        private DesignerElementPresentType m_presentType;

        [Browsable(true)]
        [Category("呈现设置")]
        [ReadOnly(false)]
        [DisplayName("呈现方式")]
        [PropertyOrder(34)]
        [Description("可以设置为默认、条码、二维码之一")]
        public virtual DesignerElementPresentType PresentType
        {
            get
            {
                // For Picture and CurrentTime the getter writes 默认 into the field, so such
                // elements read 默认 whatever was stored before.
                if (ElementType == DesignerElementType.Picture || ElementType == DesignerElementType.CurrentTime)
                {
                    m_presentType = DesignerElementPresentType.默认;
                }
                return m_presentType;
            }
            set
            {
                if (ElementType == DesignerElementType.Picture || ElementType == DesignerElementType.CurrentTime)
                {
                    m_presentType = DesignerElementPresentType.默认;
                }
                // Setting 二维码 or 条码 switches AutoSize to 手工调整 before the field is assigned. If
                // AutoSize's setter writes PresentType back, the later assignment still leaves the
                // requested value.
                if (value == DesignerElementPresentType.二维码
                    || value == DesignerElementPresentType.条码)
                {
                    AutoSize = EnumBoolSize.手工调整;
                }
                m_presentType = value;
            }
        }

        private EnumBoolSize m_autoSize;
        /// <summary>
        /// 手工调整、自动调整（含：横向调整和纵向调整）
        /// </summary>
        [Browsable(true)]
        [Category("尺寸")]
        [DisplayName("大小")]
        [PropertyOrder(11)]
        public virtual EnumBoolSize AutoSize
        {
            get
            {
                return m_autoSize;
            }
            set
            {
                // The enum's zero value resets PresentType to 默认. That setter leaves AutoSize
                // alone for 默认, so the two setters do not call each other again.
                if (value == default(EnumBoolSize))
                {
                    PresentType = DesignerElementPresentType.默认;
                }

                m_autoSize = value;
            }
        }

        private int m_left;
        [Browsable(true)]
        [Category("位置")]
        [DisplayName("X坐标")]
        [PropertyOrder(21)]
        [Description("单位为“像素”")]
        public int Left
        {
            get
            {
                return m_left;
            }
            set
            {
                // Negative coordinates clamp to 0, so -5 is stored as 0.
                if (value < 0)
                {
                    value = 0;
                }
                m_left = value;
            }
        }

        private int m_top;
        [Browsable(true)]
        [Category("位置")]
        [DisplayName("Y坐标")]
        [PropertyOrder(22)]
        [Description("单位为“像素”")]
        public int Top
        {
            get
            {
                return m_top;
            }
            set
            {
                // Same clamp as Left: any negative Y becomes 0.
                if (value < 0)
                {
                    value = 0;
                }
                m_top = value;
            }
        }

        private int m_width;
        [Browsable(true)]
        [Category("尺寸")]
        [DisplayName("宽度")]
        [PropertyOrder(12)]
        [Description("单位为“像素”，自动计算")]
        [ReadOnly(false)]
        public virtual int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                // Widths below 10 become 10, so 3 is stored as 10. The field starts at 0 and reads
                // 0 until it is first set.
                if (value < 10)
                {
                    value = 10;
                }
                m_width = value;
            }
        }

        private int m_height;
        [Browsable(true)]
        [Category("尺寸")]
        [DisplayName("高度")]
        [PropertyOrder(13)]
        [Description("单位为“像素”，自动计算")]
        [ReadOnly(false)]
        public virtual int Height
        {
            get
            {
                return m_height;
            }
            set
            {
                // Same rule as Width: heights below 10 become 10.
                if (value < 10)
                {
                    value = 10;
                }
                m_height = value;
            }
        }

        //文字
        private string m_text = "";
        [Browsable(true)]
        [Category("内容")]
        [DisplayName("文字")]
        [PropertyOrder(30)]
        [Description("显示的固定“文字”")]
        public virtual string Text
        {
            get
            {
                // Both placeholder strings read back as empty, including the one that
                // LabelElement.Text shows for empty text.
                if (m_text == "未设置" || m_text == "未绑定")
                {
                    return "";
                }
                return m_text;
            }
            set
            {
                // Stored as given. The placeholder filtering happens only on read, so the field
                // itself can hold 未设置 or 未绑定.
                m_text = value;
            }
        }

        //关联字段
        private string m_fieldName;
        /// <summary>
        /// Read-only in the grid, so the bound field name can only be set from code.
        /// </summary>
        [Browsable(true)]
        [Category("内容")]
        [ReadOnly(true)]
        [DisplayName("关联数据")]
        [PropertyOrder(31)]
        [Description("关联显示的数据库字段")]
        public virtual string FieldName
        {
            get
            {
                return m_fieldName;
            }
            set
            {
                m_fieldName = value;
            }
        }

        //加粗
        [Browsable(true)]
        [Category("内容")]
        [DisplayName("加粗")]
        [PropertyOrder(32)]
        [Description("文字加粗")]
        public virtual EnumBoolEx Bold { get; set; }

        //字号
        private int m_fontSize = 12;
        [Browsable(true)]
        [Category("内容")]
        [DisplayName("字号")]
        [PropertyOrder(33)]
        [Description("单位为“像素”")]
        public virtual int FontSize
        {
            get
            {
                // Values below 1 read as 9 and are written back to the field. The default is 12.
                if (m_fontSize < 1)
                {
                    m_fontSize = 9;
                }
                return m_fontSize;
            }
            set
            {
                if (value < 1)
                {
                    m_fontSize = 9;
                }
                m_fontSize = value;
            }
        }

        //长度 
        private int m_textLength = 13;
        /// <summary>
        /// Defaults to 13 digits and is stored without checks.
        /// </summary>
        [Browsable(true)]
        [Category("内容")]
        [ReadOnly(false)]
        [DisplayName("条码长度")]
        [PropertyOrder(34)]
        [Description("条码包含的“数字”个数")]
        public virtual int TextLength
        {
            get
            {
                return m_textLength;
            }
            set
            {
                m_textLength = value;
            }
        }

        /// <summary>
        /// A .NET custom date and time format string, showing hours, minutes and seconds by
        /// default.
        /// </summary>
        private string m_timeFormat = "HH:mm:ss";
        [Browsable(true)]
        [Category("内容")]
        [DisplayName("日期格式")]
        [PropertyOrder(33)]
        [Description("全写格式：yyyy-MM-dd HH:mm:ss")]
        public virtual string TimeFormat
        {
            get
            {
                return m_timeFormat;
            }
            set
            {
                m_timeFormat = value;
            }
        }

        //小数位数
        [Browsable(true)]
        [Category("内容")]
        [DisplayName("小数位数")]
        [PropertyOrder(34)]
        [Description("小数位数(仅对数值生效)")]
        public virtual int DecimalPlace { get; set; }

        //小数字号
        private int m_decimalFontSize;
        [Browsable(true)]
        [Category("内容")]
        [DisplayName("小数字号")]
        [PropertyOrder(35)]
        [Description("小数字号(仅对数值生效)")]
        public virtual int DecimalFontSize
        {
            get
            {
                // An unset decimal size (0) takes the current FontSize and keeps it. With FontSize
                // 12 it reads 12, and it stays 12 even if FontSize later changes.
                if (m_decimalFontSize < 1)
                {
                    m_decimalFontSize = FontSize;
                }
                return m_decimalFontSize;
            }
            set
            {
                // Any value is stored, including 0 or below, which the getter then replaces with
                // FontSize.
                m_decimalFontSize = value;
            }
        }

        //换行显示
        [Browsable(true)]
        [Category("内容")]
        [DisplayName("换行显示")]
        [PropertyOrder(32)]
        [Description("换行显示")]
        public virtual EnumBoolEx LineFeed { get; set; }

        //字体
        [Browsable(true)]
        [Category("内容")]
        [DisplayName("字体")]
        [PropertyOrder(32)]
        [Description("字体")]
        public virtual Typeface Typeface { get; set; }

        private Image m_image;
        [Browsable(true)]
        [Category("内容")]
        [DisplayName("图片")]
        [PropertyOrder(31)]
        [TypeConverter(typeof(Microsoft.WinControls.Designers.PropertyGrid.ImagePropertyConverter))]
        public virtual Image Image
        {
            // Edited through ImagePropertyConverter. The setter keeps the reference it is given.
            get
            {
                return m_image;
            }
            set
            {
                m_image = value;
            }
        }
    }
}
