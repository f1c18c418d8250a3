/*
 * A settings object for a spinner built from a "-" button, a "+" button and a text box: button
 * width, font and fore color, the two buttons' texts and names, the text box name, and its normal
 * and disabled back colors. Each property reads and writes one backing field that starts with a
 * default, so a new instance is usable as is; no member validates a value or reacts to a change.
 */
using System.Drawing;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class RichSpinnerData
    {
        private int m_buttonWidth = 50;
        public int ButtonWidth
        {
            get { return m_buttonWidth; }
            set { m_buttonWidth = value; }
        }
        /// <summary>
        /// Each instance creates its own Font object, so instances do not share this default.
        /// </summary>
        private Font m_buttonFont = new Font("Arial", 20f, FontStyle.Bold);
        public Font ButtonFont
        {
            get { return m_buttonFont; }
            set { m_buttonFont = value; }
        }
        private Color m_buttonForeColor = Color.Black;
        public Color ButtonForeColor
        {
            get { return m_buttonForeColor; }
            set { m_buttonForeColor = value; }
        }
        private string m_leftButtonText = "-";
        /// <summary>
        /// Pairs with m_letButtonName declared below it, not with m_leftButtonText just above;
        /// fields and properties here match by name, not by position.
        /// </summary>
        public string LetButtonName
        {
            get { return m_letButtonName; }
            set { m_letButtonName = value; }
        }
        private string m_letButtonName = "btnSub";
        public string LeftButtonText
        {
            get { return m_leftButtonText; }
            set { m_leftButtonText = value; }
        }
        private string m_rightButtonText = "+";
        public string RightButtonName
        {
            get { return m_rightButtonName; }
            set { m_rightButtonName = value; }
        }
        private string m_rightButtonName = "btnAdd";
        public string RightButtonText
        {
            get { return m_rightButtonText; }
            set { m_rightButtonText = value; }
        }

        private Color m_textBoxBackColor = Color.White;
        public Color TextBoxBackColor
        {
            get { return m_textBoxBackColor; }
            set { m_textBoxBackColor = value; }
        }
        private Color m_disabledTextBoxBackColor = Color.White;
        public Color DisabledTextBoxBackColor
        {
            get { return m_disabledTextBoxBackColor; }
            set { m_disabledTextBoxBackColor = value; }
        }
        private string m_textBoxName = "txtValue";
        public string TextBoxName
        {
            get { return m_textBoxName; }
            set { m_textBoxName = value; }
        }
    }
}
