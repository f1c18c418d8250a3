using System.ComponentModel;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// ListViewEx 的三种视图配置：表格、图片、文本
    /// </summary>
    public class UserViews : PropertyBase
    {
        private GridViewConfig m_gridView = new GridViewConfig();
        private DefaultViewConfig m_pictureView = new DefaultViewConfig();
        private DefaultViewConfig m_textView = new DefaultViewConfig();

        public UserViews() { }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewConfig GridView
        {
            get { return m_gridView; }
            set { m_gridView = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DefaultViewConfig PictureView
        {
            get { return m_pictureView; }
            set { m_pictureView = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DefaultViewConfig TextView
        {
            get { return m_textView; }
            set { m_textView = value; }
        }
    }
}
