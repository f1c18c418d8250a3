using System;

namespace Microsoft.WinControls.SelectControl.Config
{
    /// <summary>
    /// Serializable settings for a management dialog: names of a path, form and component, a size
    /// mode, dialog width and height defaulting to 900 by 600, a maximized flag, and default
    /// current and parent ids of 0. Its string settings default to null. The attribute marks every
    /// field for runtime serialization, including these defaults.
    /// </summary>
    [Serializable]
    public class ManagerConfig
    {
        private string m_managePath = null;

        private string m_manageForm = null;

        private string m_manageComponent = null;

        private string m_dialogSizeMode = null;

        private int m_dialogWidth = 900;

        private int m_dialogHeight = 600;

        private bool m_isMaximized = false;

        private int m_defaultCurrentId = 0;

        private int m_defaultCurrentParentId = 0;
        public ManagerConfig()
        {
        }

        public string ManagePath
        {
            get { return m_managePath; }
            set { m_managePath = value; }
        }

        public string ManageForm
        {
            get { return m_manageForm; }
            set { m_manageForm = value; }
        }

        public string ManageComponent
        {
            get { return m_manageComponent; }
            set { m_manageComponent = value; }
        }

        public string DialogSizeMode
        {
            get { return m_dialogSizeMode; }
            set { m_dialogSizeMode = value; }
        }

        public int DialogWidth
        {
            get { return m_dialogWidth; }
            set { m_dialogWidth = value; }
        }

        public int DialogHeight
        {
            get { return m_dialogHeight; }
            set { m_dialogHeight = value; }
        }

        public bool IsMaximized
        {
            get { return m_isMaximized; }
            set { m_isMaximized = value; }
        }

        public int DefaultCurrentId
        {
            get { return m_defaultCurrentId; }
            set { m_defaultCurrentId = value; }
        }

        public int DefaultCurrentParentId
        {
            get { return m_defaultCurrentParentId; }
            set {  m_defaultCurrentParentId = value; }
        }
    }
}
