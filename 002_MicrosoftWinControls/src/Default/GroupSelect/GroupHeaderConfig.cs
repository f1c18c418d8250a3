/*
 * Holds the look and data-binding settings for a group header. The title area has a format, width,
 * font, colors, padding, border and two zoom values. The tail area has a font, colors and padding.
 * Member names say where display and owner values are read from. Every property is a plain get/set
 * over a backing field or an auto-property. There is no validation, change notification or link
 * between settings, so any value, including a negative size or a null font, is stored as given and
 * its meaning is left to the code that reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using ZXing;

namespace Microsoft.WinControls.Default.GroupSelect
{
    public class GroupHeaderConfig
    {
        /// <summary>
        /// TitleFormat and DisplayMember have no initializer, and neither does the OwnerMember
        /// auto-property, so all three start as null and readers must handle an unset format or
        /// member name.
        /// </summary>
        private String m_titleFormat;
        private String m_displayMember;
        private int m_width = 100;
        private Color m_titleBorderColor = Color.Silver;
        /// <summary>
        /// TitleZoomX defaults to 10 and TitleZoomY to 5; nothing here limits their range.
        /// </summary>
        private int m_titleZoomX = 10;
        private int m_titleZoomY = 5;
        /// <summary>
        /// Each config instance creates its own title and tail Font objects, and the Font setters
        /// replace the reference without disposing the previous Font.
        /// </summary>
        private Font m_titleFont = new Font("宋体", 9F);
        private Color m_titleForeColor = Color.FromArgb(70, 70, 70);
        private Color m_titleBackColor = Color.White;
        /// <summary>
        /// Padding and Color are value types, so the getters return copies: assigning one side
        /// through the property, such as TitlePadding.Left, does not compile, and a whole new
        /// Padding must be assigned instead.
        /// </summary>
        private Padding m_titlePadding = new Padding(0);
        private int m_titleWidth = 50;
        private BorderParameters m_titleBorder = new BorderParameters();
        private Font m_tailFont = new Font("宋体", 9F);
        private Color m_tailForeColor = Color.FromArgb(70, 70, 70);
        private Color m_tailBackColor = Color.White;
        private Padding m_tailPadding = new Padding(0);
        public GroupHeaderConfig()
        { 
        
        }
        public String TitleFormat
        {
            get { return m_titleFormat; }
            set { m_titleFormat = value; }
        }
        public int Width
        { 
            get { return m_width; }
            set { m_width = value; }
        }
        public Padding TitlePadding
        {
            get { return m_titlePadding; }
            set { m_titlePadding = value; }
        }
        public Font TitleFont
        {
            get { return m_titleFont; }
            set { m_titleFont = value; }
        }
        public Color TitleForeColor
        {
            get { return m_titleForeColor; }
            set { m_titleForeColor = value; }
        }
        public Color TitleBackColor
        {
            get { return m_titleBackColor; }
            set { m_titleBackColor = value; }
        }
        public int TitleWidth
        {
            get { return m_titleWidth; }
            set { m_titleWidth = value; }
        }
        public BorderParameters TitleBorder
        {
            get { return m_titleBorder; }
            set { m_titleBorder = value; }
        }
        public int TitleZoomX
        {
            get { return m_titleZoomX; }
            set { m_titleZoomX = value; }
        }
        public int TitleZoomY
        {
            get { return m_titleZoomY; }
            set { m_titleZoomY = value; }
        }

        public Font TailFont
        {
            get { return m_tailFont; }
            set { m_tailFont = value; }
        }
        public Color TailForeColor
        {
            get { return m_tailForeColor; }
            set { m_tailForeColor = value; }
        }
        public Color TailBackColor
        {
            get { return m_tailBackColor; }
            set { m_tailBackColor = value; }
        }
        public Padding TailPadding
        {
            get { return m_tailPadding; }
            set { m_tailPadding = value; }
        }


        public String DisplayMember
        {
            get { return m_displayMember; }
            set { m_displayMember = value; }
        }

        public String OwnerMember { get; set; }
    }
}
