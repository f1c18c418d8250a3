/*
 * A DataGridView column that carries an untyped list of other columns and an optional parent
 * column of the same type, so spanning headers can be described as a tree. It adds no drawing or
 * behavior of its own.
 */
using System.Collections;
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    /// <summary>
    /// 跨列标题支持类
    /// </summary>
    public class DataGridViewCrossColumn : DataGridViewColumn
    {
        ArrayList m_columns = new ArrayList();
        DataGridViewCrossColumn m_parentColumn = null;

        public DataGridViewCrossColumn() {
        }

        /// <summary>
        /// 列
        /// </summary>
        public ArrayList Columns {
            get { return m_columns; }
        }

        /// <summary>
        /// 父列
        /// </summary>
        public DataGridViewCrossColumn ParentColumn {
            get { return m_parentColumn; }
            set { m_parentColumn = value; }
        }
    }
}
