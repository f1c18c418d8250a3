/*
 * Adapts CheckBoxListEx to the DataGridView editing-control contract so a check-box list can edit
 * a grid cell. Reading the formatted value returns the comma-joined texts of the checked items.
 * Writing it checks the items whose ValueMember value appears in the given comma-separated string.
 * Row index, grid and changed flag are kept as plain fields for the grid to set and read.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Microsoft.WinControls
{
    #region 基于文本框和按钮的自定义列
    #region 数据表格弹出框架列类 DataGridViewCheckBoxListColumnEx class

    #region 编辑盒模型类 CheckBoxListCellExCellEditingControl class
    internal class CheckBoxListCellExCellEditingControl : CheckBoxListEx, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private int rowIndex;
        private bool valueChanged = false;

        public CheckBoxListCellExCellEditingControl()
        {
        }

        /// <summary>
        /// 返回单元格的文本信息
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                return GetText();
            }

            // A null value leaves the current checks untouched; any other value first unchecks
            // every item, then checks the listed ones.
            set
            {
                if(value != null)
                    SetStauts(value.ToString(), true);
            }
        }
        /// <summary>
        /// 获取单元格的行信息
        /// </summary>
        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        /// <summary>
        /// 定制控件的值发生变化时的技术
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            // False, so the grid does not move the editor when the value changes.
            get
            {
                return false;
            }
        }
        /// <summary>
        /// 获取列控件的数据表格对象
        /// </summary>
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value as DataGridView;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Only the cell font is applied; the cell sets the editor's background to white when
        /// editing starts.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        /// <summary>
        /// 让数据表格知道哪些键盘输入应该被列控件的编辑框处理
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Paging, Home, End and arrow keys always stay with the editor; any other key goes to
            // it only when the grid does not want it. Example: if the grid wants Tab, this returns
            // false.
            switch (key & Keys.KeyCode)
            {
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }
        /// <summary>
        /// 准备编辑
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }
    }
    #endregion
    #endregion
    #endregion
}
