/*
 * Grid settings for a label that shows a bound field's value. It is FaceElementBase with Text,
 * TextLength, Image and TimeFormat hidden, leaving the read-only field name, font, decimal
 * settings, size and position.
 */
using System;
using System.ComponentModel;
using Microsoft.WinControls.Designers.PropertyGrid;
using System.Drawing;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FieldLabelConfig : FaceElementBase
    {
        public FieldLabelConfig()
            : base()
        {
        }

        [Browsable(false)]
        public override string Text { get; set; }
        [Browsable(false)]
        public override int TextLength { get; set; }
        [Browsable(false)]
        public override Image Image { get; set; }
        [Browsable(false)]
        public override string TimeFormat { get; set; }
    }
}
