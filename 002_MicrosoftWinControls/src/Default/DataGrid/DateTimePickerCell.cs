using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
	/// <summary>
	/// 日期选择器单元格
	/// </summary>
	public class DateTimePickerCell : DataGridViewTextBoxCell
	{
		/// <summary>
		/// The fixed format applies to display only. Editing uses the picker's own short format.
		/// </summary>
		public DateTimePickerCell()
        {
            // Use the short date format.
			this.Style.Format = "yyyy/MM/dd";
		}

        /// <summary>
        /// 显示控件类型
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(DateTimePickerCellEditingControl);
            }
        }

        /// <summary>
        /// 值类型
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(DateTime);
            }
        }

        /// <summary>
        /// 默认行值
        /// </summary>
        public override object DefaultNewRowValue
        {
            // Evaluated on each read, so every new row and every empty edit gets the time at that
            // moment, including the time of day.
            get
            {
                // Use the current date and time as the default value.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 初始化编辑控件
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override void InitializeEditingControl(int rowIndex,object initialFormattedValue,DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell would put its own text box in place of this cell's editor
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The grid has already created the editor from EditType, so this cast relies on
            // EditType staying DateTimePickerCellEditingControl.
            DateTimePickerCellEditingControl _ctrl = (DataGridView.EditingControl as DateTimePickerCellEditingControl);

            // Set the value of the editing control to the current cell value.
            if (this.Value == null || this.Value == DBNull.Value)
            {
                // A null or DBNull cell opens on the current time, because a DateTimePicker cannot
                // hold an empty value.
                _ctrl.Value = (DateTime)this.DefaultNewRowValue;
            }
            else
            {
                _ctrl.Value = (DateTime)this.Value;
            }
        }
    }
}
