/*
 * Wraps a column's filter configuration; DataGridViewExtension.SetFilter stores an instance in the
 * header cell style's Tag.
 */
using System.Xml.Serialization;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls
{
    public class ColumnPropertyExData
    {
        private ColumnFilterConfig m_filterConfig;
        public ColumnFilterConfig FilterConfig
        {
            get { return m_filterConfig; }
            set { m_filterConfig = value; }
        }
    }
}
