/*
 * Configuration object on PropertyBase that exposes one nested item configuration. The Content
 * serialization attribute makes the designer write out the nested object's members.
 * NotifyParentProperty reports edits to it as edits of this parent.
 */
using Microsoft.WinControls.Base;
using System.ComponentModel;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.MemberExtend.ConfigExtend;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Microsoft.WinControls.ListView
{
    public class DefaultViewConfig : PropertyBase
    {
        /// <summary>
        /// Created eagerly, so ItemConfig is never null unless a caller sets it to null.
        /// </summary>
        private DefaultViewItemConfig m_itemConfig = new DefaultViewItemConfig();
        public DefaultViewConfig()
            : base()
        {

        }

        #region 属性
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
