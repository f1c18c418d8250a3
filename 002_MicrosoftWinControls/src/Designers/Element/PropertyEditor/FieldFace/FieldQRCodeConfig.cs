/*
 * Grid settings for a QR code bound to a data field. It is FaceElementBase with the image, text,
 * font, length, time and decimal settings hidden. Presentation, sizing, position, the read-only
 * field name, line feed and typeface remain.
 */
using System;
using Microsoft.WinControls.Designers.PropertyGrid;
using System.ComponentModel;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using System.Drawing;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FieldQRCodeConfig : FaceElementBase
    {
        public FieldQRCodeConfig()
            : base()
        {
        }

        [Browsable(false)]
        public override Image Image { get; set; }
        [Browsable(false)]
        public override string Text { get; set; }
        [Browsable(false)]
        public override EnumBoolEx Bold { get; set; }
        /// <summary>
        /// As an auto-property, FontSize here starts at 0 instead of the base 12 and skips the
        /// fallback to 9.
        /// </summary>
        [Browsable(false)]
        public override int FontSize { get; set; }
        [Browsable(false)]
        public override int TextLength { get; set; }
        [Browsable(false)]
        public override string TimeFormat { get; set; }
        [Browsable(false)]
        public override int DecimalPlace { get; set; }
        [Browsable(false)]
        public override int DecimalFontSize { get; set; }
    }
}
