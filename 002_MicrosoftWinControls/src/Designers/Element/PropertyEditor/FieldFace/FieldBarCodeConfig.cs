/*
 * Grid settings for a barcode bound to a data field. It is FaceElementBase plus a ZXing
 * BarcodeFormat and its own digit font size. Fixed text, bold, image, length, time format and
 * decimal settings are hidden.
 */
using System;
using System.ComponentModel;
using Microsoft.WinControls.Designers.PropertyGrid;
using System.Drawing;
using ZXing;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FieldBarCodeConfig : FaceElementBase
    {
        /// <summary>
        /// EAN_13 by default, a ZXing format stored without checks.
        /// </summary>
        private BarcodeFormat m_format = BarcodeFormat.EAN_13;
        private int m_fontSize = 10;

        public FieldBarCodeConfig()
            : base()
        {
        }

        /// <summary>
        /// 格式
        /// </summary>
        [Category("内容")]
        [DisplayName("默认格式")]
        [PropertyOrder(32)]
        [Description("注意:如果格式设置错误，将不能扫瞄")]
        public BarcodeFormat Format
        {
            get
            {
                return m_format;
            }
            set
            {
                m_format = value;
            }
        }

        [Browsable(false)]
        public override string Text { get; set; }
        [Browsable(false)]
        public override EnumBoolEx Bold { get; set; }
        [Browsable(false)]
        public override Image Image { get; set; }

        /// <summary>
        /// TextLength is hidden and, as an auto-property, starts at 0 rather than the base default
        /// of 13.
        /// </summary>
        [Browsable(false)]
        public override int TextLength { get; set; }
        [Browsable(false)]
        public override string TimeFormat { get; set; }
        [Browsable(false)]
        public override int DecimalPlace { get; set; }
        [Browsable(false)]
        [Description("值必须大于1")]
        public override int DecimalFontSize { get; set; }

        /// <summary>
        /// Replaces the base FontSize with its own field, which starts at 10. Values below 1 are
        /// kept as set instead of reading back as 9.
        /// </summary>
        [Category("内容")]
        [DisplayName("数字字号")]
        [PropertyOrder(33)]
        [Description("说明：单位为“像素”")]
        public override int FontSize
        {
            get
            {
                return m_fontSize;
            }
            set
            {
                m_fontSize = value;
            }
        }
    }
}
