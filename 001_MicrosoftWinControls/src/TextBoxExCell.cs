/*
 * A DataGridViewTextBoxCell with only a default constructor; DataGridViewTextBoxColumnEx requires
 * it as its template.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace Microsoft.WinControls
{
    public class TextBoxExCell : DataGridViewTextBoxCell
    {



        public TextBoxExCell()
            : base()
        {
        }

    }

}
