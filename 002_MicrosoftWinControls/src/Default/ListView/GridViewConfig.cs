/*
 * Holds grid list settings as a DataGridView that the designer serializes as nested content. Each
 * config creates its own new empty grid, and setting Grid replaces it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// 列表样式
    /// </summary>
    public class GridViewConfig : PropertyBase
    {
        private DataGridView m_grid = new DataGridView();

        public GridViewConfig()
        {
        }

        #region 对外属性
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataGridView Grid 
        {
            get { return m_grid; }
            set { m_grid = value; }
        }

        #endregion
    }
}
