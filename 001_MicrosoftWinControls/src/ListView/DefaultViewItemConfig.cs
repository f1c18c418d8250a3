/*
 * Holds the size, spacing, padding, border, background color and content-label settings for one
 * displayed item, on top of PropertyBase. Width and Height also yield minimum and maximum bounds
 * 20 pixels either side of them. Four setters (Width, Height, BorderLineStyle, BorderLineColor)
 * pass the old and new value to NotifyParent from PropertyBase. Every other setter only stores its
 * value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.ListView
{
    public class DefaultViewItemConfig : PropertyBase
    {
        /// <summary>
        /// Defaults are a 126 x 143 item, 5 spacing, 2 padding on every side, no border edges, a
        /// dotted light-gray border line, white normal and current backgrounds and a blue checked
        /// background.
        /// </summary>
        private SizeZoomMode m_zoomMode = SizeZoomMode.Auto;
        private Int32 m_width = 126;
        private Int32 m_height = 143;
        private Int32 m_space = 5;
        private Padding m_padding = new Padding(2);
        private AnchorStyles m_borderAnchor = AnchorStyles.None;
        private CustomLineStyle m_borderLineStyle = CustomLineStyle.dot;
        private Color m_borderLineColor = Color.FromArgb(218, 218, 218);
        private Boolean m_borderIsIndent = false;
        private Color m_backColor = Color.White;
        private Color m_checkedBackColor = Color.FromArgb(108, 139, 211);
        private Color m_currentBackColor = Color.White;
        /// <summary>
        /// Each instance starts with its own empty collection. The ContentItems setter stores
        /// whatever it is given, so it can replace this collection outright.
        /// </summary>
        private ContentLabelCollection m_contentItems = new ContentLabelCollection();

        public DefaultViewItemConfig()
        {
        }

        /// <summary>
        /// Stored without a NotifyParent call, as are Space, Padding, BorderAnchor, BorderIsIndent,
        /// the three back colors and ContentItems.
        /// </summary>
        public SizeZoomMode ZoomMode
        {
            get
            {
                return m_zoomMode;
            }
            set
            {
                m_zoomMode = value;
            }
        }

        public Int32 Width
        {
            get
            {
                return m_width;
            }
            set
            {
                // The previous width is kept before it is overwritten so NotifyParent receives
                // both values. Setting the same width again is still reported.
                Int32 old = m_width;
                m_width = value;
                NotifyParent(old, value);
            }
        }

        /// <summary>
        /// Recomputed from Width on every read, with no clamping: the default 126 gives 106 here
        /// and 146 for MaxWidth, while a Width of 10 gives -10. Browsable(false) keeps all four
        /// derived bounds out of the property grid.
        /// </summary>
        [Browsable(false)]
        public Int32 MinWidth
        {
            get
            {
                return m_width - 20;
            }
        }

        [Browsable(false)]
        public Int32 MaxWidth
        {
            get
            {
                return m_width + 20;
            }
        }

        public Int32 Height
        {
            get
            {
                return m_height;
            }
            set
            {
                // The old height is captured first for the same reason as in Width.
                Int32 old = m_height;
                m_height = value;
                NotifyParent(old, value);
            }
        }

        /// <summary>
        /// Same rule for Height: the default 143 gives 123 here and 163 for MaxHeight.
        /// </summary>
        [Browsable(false)]
        public Int32 MinHeight
        {
            get
            {
                return m_height - 20;
            }
        }

        [Browsable(false)]
        public Int32 MaxHeight
        {
            get
            {
                return m_height + 20;
            }
        }

        public Int32 Space
        {
            get
            {
                return m_space;
            }
            set
            {
                m_space = value;
            }
        }

        public Padding Padding
        {
            get
            {
                return m_padding;
            }
            set
            {
                m_padding = value;
            }
        }
        
        public AnchorStyles BorderAnchor
        {
            get
            {
                return m_borderAnchor;
            }
            set
            {
                m_borderAnchor = value;
            }
        }

        public CustomLineStyle BorderLineStyle
        {
            get
            {
                return m_borderLineStyle;
            }
            set
            {
                // Reported to the parent like Width and Height, so a style change is not just
                // stored silently.
                CustomLineStyle old = m_borderLineStyle;
                m_borderLineStyle = value;
                NotifyParent(old, value);
            }
        }

        public Color BorderLineColor
        {
            get
            {
                return m_borderLineColor;
            }
            set
            {
                Color old = m_borderLineColor;
                m_borderLineColor = value;
                NotifyParent(old, value);
            }
        }

        public Boolean BorderIsIndent
        {
            get
            {
                return m_borderIsIndent;
            }
            set
            {
                m_borderIsIndent = value;
            }
        }

        public Color CheckedBackColor
        {
            get
            {
                return m_checkedBackColor;
            }
            set
            {
                m_checkedBackColor = value;
            }
        }

        public Color CurrentBackColor
        {
            get
            {
                return m_currentBackColor;
            }
            set
            {
                m_currentBackColor = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
            }
        }

        /// <summary>
        /// Content serialization makes the designer write out the labels held in the collection
        /// rather than assign a new collection. NotifyParentProperty marks edits to it as changes
        /// to the owning settings object.
        /// </summary>
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ContentLabelCollection ContentItems
        {
            get
            {
                return m_contentItems;
            }
            set
            {
                m_contentItems = value;
            }
        }
    
    }
}
