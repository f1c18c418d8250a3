using System.ComponentModel;
using System.Windows.Forms;

namespace DorteLor
{
    /// <summary>
    /// A text box with an input type. Type 13 is an amount: digits, one decimal point and a
    /// leading minus sign (refunds are shown negative); other characters are not taken.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        public TextBoxEx(IContainer container)
        {
            container.Add(this);
        }

        public int TextType { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (TextType == 13 && !char.IsControl(e.KeyChar))
            {
                // The text as it would be after the key replaces the selection.
                string rest = Text.Remove(SelectionStart, SelectionLength);
                bool ok = char.IsDigit(e.KeyChar)
                    || (e.KeyChar == '.' && rest.IndexOf('.') < 0)
                    || (e.KeyChar == '-' && SelectionStart == 0 && rest.IndexOf('-') < 0);
                e.Handled = !ok;
            }
            base.OnKeyPress(e);
        }
    }
}
