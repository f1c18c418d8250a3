/*
 * A grid column whose cells are ComboBoxExCell instances: the constructor hands one to the base as
 * the template, and the CellTemplate setter refuses any other non-null cell type. Apart from that
 * it only stores settings for those cells, such as display and value members, a data source with
 * its mark member and values, the drop-down style and a value-changed callback; nothing in this
 * class reads them.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
	/// <summary>
	/// Combox数据
	/// </summary>
	public class DatGridViewComboBoxColumnEx : DataGridViewColumn
    {
		/// <summary>
		/// Holds DropDownList until DropDownStyle is set.
		/// </summary>
		private ComboBoxStyle m_dropDownStyle = ComboBoxStyle.DropDownList;

		public DatGridViewComboBoxColumnEx()
			: base(new ComboBoxExCell())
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
                // Only ComboBoxExCell, or a cell derived from it, passes.
                if (value != null && 
					!typeof(ComboBoxExCell).IsAssignableFrom(value.GetType()))
                {
                    // Reached only for a non-null template of another type; a null template is
                    // passed on to the base setter.
                    throw new InvalidCastException("Must be ComboBoxCellExCell");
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
		/// 开放或关闭单元格边框的用户键盘输入
		/// </summary>
		public ComboBoxStyle DropDownStyle
		{
			get { return m_dropDownStyle; }
			set { m_dropDownStyle = value; }
		}
		/// <summary>
		/// 绑定的数据源
		/// </summary>
		public Object DataSource { get; set; }
		public string DataSourceDisplayMember { get; set; }
		public string DataSourceValueMember { get; set; }
		public string DataSourceMarkMember { get; set; }
		public string DataSourceMarkTrueValue { get; set; }
		public string DataSourceMarkFalseValue { get; set; }

		/// <summary>
		/// 值发生改变
		/// </summary>
		public DataGridViewCellEventHandler CellValueChanged;
    }
}
