/*
 * Property-grid settings for a current-time element. On top of FaceElementBase it shows
 * PresentType read-only and hides Text, TextLength, Image, FieldName, DecimalPlace and
 * DecimalFontSize, leaving the time format, font, size and position editable.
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
    public class FaceCurrentTimeConfig : FaceElementBase
    {
        public FaceCurrentTimeConfig()
            : base()
        {
        }

        /// <summary>
        /// The override only adds attributes. Reads still go through the base getter, which reports
        /// 默认 whenever ElementType is CurrentTime.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override DesignerElementPresentType PresentType
        {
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
        /// These auto-properties keep their own storage, so the base placeholder check and the base
        /// fallbacks do not apply to them.
        /// </summary>
        [Browsable(false)]
        public override string Text { get; set; }
        [Browsable(false)]
        public override int TextLength { get; set; }
        [Browsable(false)]
        public override Image Image { get; set; }
        [Browsable(false)]
        public override string FieldName { get; set; }
        [Browsable(false)]
        public override int DecimalPlace { get; set; }
        [Browsable(false)]
        public override int DecimalFontSize { get; set; }
    }
}
