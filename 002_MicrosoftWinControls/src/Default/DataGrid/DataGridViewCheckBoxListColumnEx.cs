using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
	/// <summary>
	/// 复选列表列：单元格用 CheckBoxListEx 编辑，选中的文本和值写回行的数据项
	/// </summary>
	public class DataGridViewCheckBoxListColumnEx : DataGridViewColumn
    {
		public DataGridViewCheckBoxListColumnEx()
			: base(new CheckBoxListCellExCell())
        {
		}

		/// <summary>
		/// 选中项的文本写到数据项的这个属性
		/// </summary>
		public string DisplayMember { get; set; }
		/// <summary>
		/// 选中项的值写到数据项的这个属性
		/// </summary>
		public string ValueMember { get; set; }
		/// <summary>
		/// 复选列表的数据源
		/// </summary>
		public Object DataSource { get; set; }
		/// <summary>
		/// 数据源的映射：显示、值、选中标记和禁用标记
		/// </summary>
		public string DataSourceDisplayMember { get; set; }
		public string DataSourceValueMember { get; set; }
		public string DataSourceMarkMember { get; set; }
		public string DataSourceMarkTrueValue { get; set; }
		public string DataSourceMarkFalseValue { get; set; }
		public string DataSourceDisabledMember { get; set; }
		public string DataSourceDisabledValue { get; set; }

		/// <summary>
		/// 值发生改变
		/// </summary>
		public DataGridViewCellEventHandler CellValueChanged;
    }
}
