/*
 * Declares an empty public class that has only a parameterless constructor and holds no state.
 */
using System.Windows.Forms;
using Microsoft.Common.Delegates;
using Microsoft.WinControls.Properties;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.SelectControl
{
    public class FrmDropDownListMutilBean
    {
        public FrmDropDownListMutilBean()
        {
        }
    }
}
