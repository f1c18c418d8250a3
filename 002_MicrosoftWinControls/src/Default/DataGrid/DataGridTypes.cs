/*
 * Declares enums and delegates shared by the DataGrid controls. The enums cover filter panel kinds
 * (a single choice from a list, or a time range), how a disabled cell is shown, check-box column
 * styles and the grid's view mode. The delegates are callbacks for numeric spinner drawing, cell
 * buttons, confirmations and cell content. CellButtonClickHandler passes an int _lastIndex
 * alongside the cell and button, and CustomDataGridViewCellMouseEventHandler adds the Button to
 * the standard cell mouse event arguments. The content callbacks receive the cell or paint event,
 * the data involved and a default value, and return the color, text or object to use.
 * GetCellItemContentHandler also receives the Graphics, column, RichLabelItem, row and cell data,
 * a default row count and reference bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    #region class:DataGridTip

	

	#endregion
    #region enum:ColumnFilterPanelType

    public enum ColumnFilterPanelType
    {
        /// <summary>
        /// 带列表的单项选择
        /// </summary>
        ListSelectOne,
        /// <summary>
        /// 时间区间选择器
        /// </summary>
        TimeSpan
    }
    #endregion

    public enum CellDisableMode
    {
        Default, MaskCircle
    }

    #region class:DataGridViewSpinnerCellConfig

    /// <summary>
    /// 绘制默认数字微调控件前的委托
    /// </summary>
    public delegate bool BeforeDrawDefaultNumericSpinnerHandler(DataGridViewCell _cell, object _data);

    #endregion

    #region class:DataGridViewButtonCell

    /// <summary>
    /// 相应操作按钮
    /// </summary>
    /// <param name="_cell"></param>
    /// <param name="_button"></param>
    public delegate void CellButtonClickHandler(DataGridViewCell _cell, Button _button, int _lastIndex);

    /// <summary>
    /// 单元格按钮的鼠标事件
    /// </summary>
    public delegate void CustomDataGridViewCellMouseEventHandler(object sender, DataGridViewCellMouseEventArgs e, Button _button);

    #endregion

    #region class:DataGridCheckBoxColumn

    public enum DataGridViewColumnCheckBoxStyle
    {
        Default,
        CheckChar
    }
	#endregion

    #region delegate:Confirm

    /// <summary>
    /// 确认后的委托
    /// </summary>
    public delegate void AfterConfirmHandler(object _sender, object _data);

    /// <summary>
    /// 列过滤确认后的委托
    /// </summary>
    public delegate void AfterFilterConfirmHandler(DataGridViewColumn _dc, object _data);

    #endregion

    #region delegate:CellContent

    /// <summary>
    /// 获取单元格边框色
    /// </summary>
    public delegate Color GetCellBorderColorHandler(DataGridViewCell _cell, object _data, Color _defaultColor);

    /// <summary>
    /// 获取单元格显示的文本
    /// </summary>
    public delegate string GetCellContentHandler(object _data, string _defaultText, object _cfg, DataGridViewCellPaintingEventArgs e);

    /// <summary>
    /// 获取单元格中各项的内容
    /// </summary>
    public delegate object GetCellItemContentHandler(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultValue, int _defaultRowCount, Rectangle _referBounds);

    /// <summary>
    /// 获取单元格默认内容
    /// </summary>
    public delegate object GetDefaultCellContentHandler(object _data, DataGridViewCellPaintingEventArgs _e, object _defaultValue);

    #endregion

    #region enum:GridViewMode

    /// <summary>
    /// 表格显示模式
    /// </summary>
    public enum GridViewMode
    {
        Default,
        ListView
    }
    #endregion
}
