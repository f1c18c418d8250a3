/*
 * Design-time support for a container control that hides the Font property from the designer's
 * property grid.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms.Design;

namespace Microsoft.WinControls.CheckedSet
{
    public class CheckedSetDesigner : ParentControlDesigner
    {
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            properties.Remove("Font");
        }  
    }
}
