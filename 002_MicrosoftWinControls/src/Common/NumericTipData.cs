/*
 * Stores the drawing settings for a numeric tip: border width and colour, text and back colours,
 * font, radius, x and y offsets, an ignore value and a display member name. It derives from
 * PropertyBase and only holds values with their defaults; no drawing happens here.
 */
using Microsoft.WinControls.Base;
using System.Drawing;

namespace Microsoft.WinControls.Common
{
    public class NumericTipData : PropertyBase
    {
        private int m_borderWidth;
        /// <summary>
        /// BorderWidth
        /// </summary>
        public int BorderWidth
        {
            get { return m_borderWidth; }
            set { m_borderWidth = value; }
        }

        /// <summary>
        /// Color.Empty has IsEmpty set to true, so code that reads it can tell "not set" apart from
        /// any real colour, including Color.Transparent.
        /// </summary>
        private Color m_borderColor = Color.Empty;
        /// <summary>
        /// BorderColor
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        private Color m_foreColor = Color.White;
        /// <summary>
        /// ForeColor
        /// </summary>
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        /// <summary>
        /// Red with an alpha of 200 out of 255, about 78% opaque, so whatever lies behind it shows
        /// through slightly.
        /// </summary>
        private Color m_backColor = Color.FromArgb(200, Color.Red.R, Color.Red.G, Color.Red.B);
        /// <summary>
        /// BackColor
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        /// <summary>
        /// Each instance creates its own 9-point bold Arial Font, a GDI+ object that holds native
        /// resources until it is disposed; the setter only swaps the reference.
        /// </summary>
        private Font m_font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold);
        /// <summary>
        /// Font
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

       

        private int m_raduis = 10;
        /// <summary>
        /// Raduis
        /// </summary>
        public int Raduis
        {
            get { return m_raduis; }
            set { m_raduis = value; }
        }

        private int m_offsetX = 0;
        /// <summary>
        /// offset x
        /// </summary>
        public int OffsetX
        {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }

        private int m_offsetY = 0;
        /// <summary>
        /// offtset  y
        /// </summary>
        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }
        /// <summary>
        /// An int field with no initialiser, so it starts at 0.
        /// </summary>
        private int m_ignoreValue;
        /// <summary>
        /// IgnoreValue
        /// </summary>
        public int IgnoreValue
        {
            get { return m_ignoreValue; }
            set { m_ignoreValue = value; }
        }

        private string m_displayMember;
        /// <summary>
        /// displayMember
        /// </summary>
        public string DisplayMember
        {
            get { return m_displayMember; }
            set { m_displayMember = value; }
        }
    }
}
