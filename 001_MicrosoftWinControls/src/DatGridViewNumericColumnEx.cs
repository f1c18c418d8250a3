using System.Windows.Forms;

namespace Microsoft.WinControls
{
    #region 用于显示数值的数据表格列类
    public class DatGridViewNumericColumnEx : DataGridViewTextBoxColumn
    {
        public DatGridViewNumericColumnEx()
        {
        }
    }
    #endregion
}
