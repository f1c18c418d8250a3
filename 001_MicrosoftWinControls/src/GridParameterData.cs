/*
 * Bundles a grid, a row and a column with a processing flag into one object that can be handed to
 * a control, such as ComboBoxEx through its GridParameter property. It does no work of its own.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    /// <summary>
    /// 网格数据多功能参数类
    /// </summary>
    public class GridParameterData
    {
        #region 属性

        private DataGridView m_grid;
        /// <summary>
        /// 网格控件
        /// </summary>
        public DataGridView Grid
        {
            get { return m_grid; }
            set { m_grid = value; }
        }

        private DataGridViewRow m_row;
        /// <summary>
        /// 网格行
        /// </summary>
        public DataGridViewRow Row
        {
            get { return m_row; }
            set { m_row = value; }
        }

        private DataGridViewColumn m_column;
        /// <summary>
        /// 网格列
        /// </summary>
        public DataGridViewColumn Column
        {
            get { return m_column; }
            set { m_column = value; }
        }

        /// <summary>
        /// Starts false; only outside code can change it.
        /// </summary>
        private bool m_isProcessing=false;
        /// <summary>
        /// 处于正在处理模式
        /// </summary>
        public bool IsProcessing
        {
            get { return m_isProcessing; }
            set { m_isProcessing = value; }
        }
        #endregion
    }
}
