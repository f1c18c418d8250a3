using System.ComponentModel;
using System.Windows.Forms;

namespace DorteLor
{
    /// <summary>
    /// A text box with an input type; FrmMain's amount box is type 13.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        public TextBoxEx(IContainer container)
        {
            container.Add(this);
        }

        public int TextType { get; set; }
    }
}
