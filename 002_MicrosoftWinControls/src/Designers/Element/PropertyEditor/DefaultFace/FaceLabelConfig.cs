/*
 * Grid settings for a fixed-text label. It is FaceElementBase with TextLength, Image, FieldName,
 * TimeFormat, DecimalPlace and DecimalFontSize hidden, leaving the text, font, size and position
 * editable.
 */
using System;
using System.ComponentModel;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace;
using Microsoft.WinControls.Designers.PropertyGrid;
using System.Drawing;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FaceLabelConfig : FaceElementBase
    {
        public FaceLabelConfig()
            : base()
        {
        }

        [Browsable(false)]
        public override int TextLength { get; set; }
        [Browsable(false)]
        public override Image Image { get; set; }
        [Browsable(false)]
        public override string FieldName { get; set; }
        [Browsable(false)]
        public override string TimeFormat { get; set; }
        [Browsable(false)]
        public override int DecimalPlace { get; set; }
        /// <summary>
        /// Hidden members are auto-properties with their own storage. DecimalFontSize here
        /// therefore starts at 0 and no longer falls back to FontSize.
        /// </summary>
        [Browsable(false)]
        public override int DecimalFontSize { get; set; }
    }
}
