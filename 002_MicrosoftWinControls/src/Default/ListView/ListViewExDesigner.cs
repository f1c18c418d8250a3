/*
 * Design-time designer that lets ListViewEx host child controls and removes Font from the
 * designer's property list.
 */
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Windows.Forms;


namespace Microsoft.WinControls.Default.ListView
{
    public class ListViewExDesigner : ParentControlDesigner
    {

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
            properties.Remove("Font");
        }

    }

}
