/*
 * Grid settings for a picture element. PresentType, AutoSize, Width and Height are shown
 * read-only, and all text and number settings are hidden, leaving position and the image editable.
 * ReadOnly only blocks editing in the grid. Code can still assign these properties, and Width and
 * Height keep the 10-pixel minimum.
 */
using System;
using System.ComponentModel;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.PropertyGrid;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FacePictureConfig : FaceElementBase
    {
        public FacePictureConfig()
            : base()
        {
        }

        [Browsable(true)]
        [ReadOnly(true)]
        public override DesignerElementPresentType PresentType
        {
            // Reads go through the base getter, which reports 默认 when ElementType is Picture.
            get
            {
                return base.PresentType;
            }
            set
            {
                base.PresentType = value;
            }
        }

        /// <summary>
        /// 大小
        /// </summary>
        [Browsable(true)]
        [Category("尺寸")]
        [DisplayName("大小")]
        [PropertyOrder(11)]
        [ReadOnly(true)]
        [Description("以“象素”为单位")]
        public override EnumBoolSize AutoSize
        {
            // Passes through to the base, so setting the AutoSize zero value still resets
            // PresentType to 默认.
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        [Browsable(true)]
        [Category("尺寸")]
        [DisplayName("宽度")]
        [PropertyOrder(12)]
        [Description("以“象素”为单位")]
        [ReadOnly(true)]
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                // Clamped here and again by the base setter, so 4 is stored as 10.
                if (value < 10)
                {
                    value = 10;
                }
                base.Width = value;
            }
        }

        /// <summary>
        /// 高度
        /// </summary>
        [Browsable(true)]
        [Category("尺寸")]
        [DisplayName("高度")]
        [PropertyOrder(13)]
        [Description("单位为“像素”")]
        [ReadOnly(true)]
        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                if (value < 10)
                {
                    // Same clamp as Width.
                    value = 10;
                }
                base.Height = value;
            }
        }

        /// <summary>
        /// These auto-properties replace the base storage. FontSize starts at 0 rather than 12 and
        /// skips the fallback to 9, and Text skips the placeholder filtering.
        /// </summary>
        [Browsable(false)]
        public override string Text { get; set; }
        [Browsable(false)]
        public override int TextLength { get; set; }
        [Browsable(false)]
        public override EnumBoolEx Bold { get; set; }
        [Browsable(false)]
        public override int FontSize { get; set; }
        [Browsable(false)]
        public override string FieldName { get; set; }
        [Browsable(false)]
        public override string TimeFormat { get; set; }
        [Browsable(false)]
        public override int DecimalPlace { get; set; }
        [Browsable(false)]
        public override int DecimalFontSize { get; set; }
    }
}
