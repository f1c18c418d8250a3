/*
 * A picture element on the designer surface, built on DesignerElementBase with a LabelDesigner,
 * that reports empty content from GetContent.
 */
using Microsoft.WinControls.Designers.Common;

namespace Microsoft.WinControls.Designers.Element
{
    /// <summary>
    /// 图片
    /// </summary>
    public class PictureElement : DesignerElementBase
    {
        public PictureElement(LabelDesigner _designer)
            : base(_designer)
        {

        }

        public override object GetContent()
        {
            return "";
        }
    }
}
