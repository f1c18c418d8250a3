/*
 * Derives from the text box column without adding or overriding any member.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class DatGridViewNumericColumnEx : DataGridViewTextBoxColumn
    {
        
    }
}
