/*
 * Serializable settings for a search dialog: its type, title, subject text, size in pixels and
 * whether it opens maximized. The defaults are 700 by 400, not maximized, a null Title and an
 * empty SubjectText.
 */
using System;

namespace Microsoft.WinControls.SelectControl.Config
{
    /// <summary>
    /// Binary serialization stores the private fields by name, so renaming them stops earlier saved
    /// data from mapping back.
    /// </summary>
    [Serializable]
    public class FilterSearchConfig
    {
        private SearchDialogType m_dialogType;
        /// <summary>
        /// Title starts as null, not empty, so readers must allow for null; SubjectText starts as
        /// an empty string.
        /// </summary>
        private string m_title = null;
        private string m_subjectText = "";
        /// <summary>
        /// Width and height default to 700 and 400 and are not range-checked, so zero or negative
        /// values pass through.
        /// </summary>
        private int m_dialogWidth = 700;
        private int m_dialogHeight = 400;
        private bool m_isMaximized = false;

        public FilterSearchConfig()
        {

        }


        /// <summary>
        /// Before it is set, this holds the enum's zero value.
        /// </summary>
        public SearchDialogType DialogType
        {
            get
            {
                return m_dialogType;
            }
            set
            {
                this.m_dialogType = value;
            }
        }

        public string Title
        {
            get
            {
                return this.m_title;
            }
            set
            {
                m_title = value;
            }
        }

        public string SubjectText
        {
            get
            {
                return m_subjectText;
            }
            set
            {
                m_subjectText = value;
            }
        }

        public int DialogWidth
        {
            get
            {
                return m_dialogWidth;
            }
            set
            {
                m_dialogWidth = value;
            }
        }

        public int DialogHeight
        {
            get
            {
                return m_dialogHeight;
            }
            set
            {
                m_dialogHeight = value;
            }
        }


        /// <summary>
        /// Defaults to false. The setter stores the value without touching DialogWidth or
        /// DialogHeight.
        /// </summary>
        public bool IsMaximized
        {
            get
            {
                return m_isMaximized;
            }
            set
            {
                m_isMaximized = value;
            }
        }



    }
}
