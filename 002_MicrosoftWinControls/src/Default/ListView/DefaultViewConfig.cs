/*
 * Holds the style settings of a list view, which here consist only of the per-item settings. Each
 * instance starts with a new default item configuration, and the designer serializes it as nested
 * content.
 */
using System.ComponentModel;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// 列表样式
    /// </summary>
    public class DefaultViewConfig : PropertyBase
    {
        private DefaultViewItemConfig m_itemConfig = new DefaultViewItemConfig();

        public DefaultViewConfig()
        {
        }

        #region 对外属性
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DefaultViewItemConfig ItemConfig
        {
            get { return m_itemConfig; }
            set { m_itemConfig = value; }
        }

        #endregion
    }
}
