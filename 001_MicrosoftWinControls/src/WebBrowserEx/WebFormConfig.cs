/*
 * Groups a work-area configuration and a dialog configuration into one object; each starts as a
 * new instance and can be replaced through its setter.
 */
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Microsoft.WinControls.WebBrowserEx
{
    public class WebFormConfig
    {
        private WorkAreaConfig m_workArea = new WorkAreaConfig();
        private DialogConfig m_dialog = new DialogConfig();

        public WebFormConfig()
        {
        }

        public WorkAreaConfig WorkArea
        {
            get { return m_workArea; }
            set { m_workArea = value; }
        }

        public DialogConfig Dialog
        {
            get { return m_dialog; }
            set { m_dialog = value; }
        }

        

    }
}
