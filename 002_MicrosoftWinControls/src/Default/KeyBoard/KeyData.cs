/*
 * Holds the settings for one key: a style, a text colour, a code string and its shown text. Each
 * property stores whatever it is given, without checks.
 */
namespace Microsoft.WinControls.Default.KeyBoard
{
    using System.Drawing;

    public class KeyData
    {
        private Color m_foreColor;
        private string m_keyText;

        /// <summary>
        /// Starts ForeColor as black, so a key has a colour before any caller sets one.
        /// </summary>
        public KeyData()
        {
            this.m_foreColor = Color.Black;
        }

        public KeyBoardStyle Style { get; set; }

        public Color ForeColor
        {
            get
            {
                return this.m_foreColor;
            }
            set
            {
                this.m_foreColor = value;
            }
        }

        public string KeyCode { get; set; }

        /// <summary>
        /// Stays null until set, because the constructor never assigns it.
        /// </summary>
        public string KeyText
        {
            get
            {
                return this.m_keyText;
            }
            set
            {
                this.m_keyText = value;
            }
        }
    }
}
