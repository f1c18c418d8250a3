/*
 * A grid column for WinSelectCell: the constructor sets one as the template and the CellTemplate
 * setter accepts only that type or its subclasses. Its members carry what WinSelectCell hands to
 * its editor: DisplayMember and ValueMember for the binder, DialogConfig and Dialog for the select
 * form. ValueMember also chooses the bound property the cell reads its value from, and
 * CellValueChanged is invoked by the cell when the editor's data changes.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Default.SelectControl;

namespace Microsoft.WinControls.Default.DataGrid
{
	/// <summary>
	/// 选择字典数据
	/// </summary>
    public class DatGridViewWinSelectColumnEx : DataGridViewColumn
    {
        public DatGridViewWinSelectColumnEx()
			: base(new WinSelectCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }

            set
            {
                if (value != null && 
					!typeof(WinSelectCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be WinSelectCell");
                }
                base.CellTemplate = value;
            }
        }

		/// <summary>
		/// 指定绑定到的数据元作为 DisplayMember
		/// </summary>
		public string DisplayMember { get; set; }
		/// <summary>
		/// 指定绑定到的数据元作为 ValueMember
		/// </summary>
		public string ValueMember { get; set; }
		/// <summary>
		/// 读取数据配置
		/// </summary>
		public Object DialogConfig { get; set; }
		/// <summary>
		/// 选择对话框
		/// </summary>
		public SelectDialogBase Dialog { get; set; }
		/// <summary>
		/// 值变更事件
		/// </summary>
		public DataGridViewCellEventHandler CellValueChanged;
    }
}
