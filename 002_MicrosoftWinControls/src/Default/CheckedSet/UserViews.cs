/*
 * Holds two view configurations, DefaultView and ListView, each created up front so neither starts
 * out null. The Content serialization attribute makes the designer write the properties inside
 * them rather than replacing the objects.
 */
using System.ComponentModel.Design;
using System.ComponentModel;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.ListView;
using System.ComponentModel.Design.Serialization;

namespace Microsoft.WinControls.Default.CheckedSet
{
    public class UserViews : PropertyBase
    {
        private DefaultViewConfig m_defaultView = new DefaultViewConfig();
        public UserViews() { }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DefaultViewConfig DefaultView
        {
            get { return m_defaultView; }
            set { m_defaultView = value; }
        }

        private DefaultViewConfig m_listView = new DefaultViewConfig();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DefaultViewConfig ListView
        {
            get { return m_listView; }
            set { m_listView = value; }
        }
    }
}
