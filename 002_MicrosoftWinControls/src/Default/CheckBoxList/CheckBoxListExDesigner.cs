/*
 * Designer for CheckBoxListEx that lets it hold child controls at design time while hiding Items
 * from the property grid.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;

namespace Microsoft.WinControls.Default.CheckBoxList
{
    public class CheckBoxListExDesigner : ParentControlDesigner
    {
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            properties.Remove("Items");
        }
    }
}
