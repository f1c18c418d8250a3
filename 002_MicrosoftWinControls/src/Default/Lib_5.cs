using System.Windows.Forms;

namespace Microsoft.WinControls.Default
{
    #region class:BasePanel
    #endregion

    #region interface:MaskForm

    #endregion

	#region class:Token

	public enum ShadowDirection
	{
		Outer,Inner
	}

	public enum OptionStyle
	{
		None, 
		SystemRadio,DefaultRadio,
		SystemCheckBox,DefaultCheckBox
    }
	#endregion

	#region class:CollapsePanel

	/// <summary>
	/// 设置是否可见的委托
	/// </summary>
	public delegate void SetVisibleHandler(bool _isVisible);

	#endregion

	#region enum:ControlIconPosition

	/// <summary>
	/// 控件图标位置
	/// </summary>
	public enum ControlIconPosition
	{
		outside,
		inner
	}
	#endregion

	#region enum:CustomBorderStyle

	/// <summary>
	/// 自定义边框样式
	/// </summary>
	public enum CustomBorderStyle
	{
		None,
		Default,
		Radius
	}
	#endregion
}

namespace Microsoft.WinControls.Base
{
	#region class:CollapsePanel

	/// <summary>
	/// 折叠Panel的折叠图表样式
	/// </summary>
	public enum CollapseIconType
	{
		None,CharArrow,DefaultArrow
    }
	
	/// <summary>
	/// 折叠图标位置
	/// </summary>
	public enum CollapseIconPosition
	{
		Left, Right
    }
	#endregion
}

namespace Microsoft.WinControls.Default.CheckBoxList
{
	#region class:CheckBoxList

	/// <summary>
	/// Drawing style for check box items in the list.
	/// </summary>
	public enum CheckBoxCustomStyle
	{
		/// <summary>
		/// 无
		/// </summary>
		None,
		/// <summary>
		/// 系统
		/// </summary>
		System,
		/// <summary>
		/// 默认
		/// </summary>
		Default,
		/// <summary>
		/// 选择按钮默认风格
		/// </summary>
		RadioDefault,
        /// <summary>
        /// 单选其它按钮
        /// </summary>
        Radio1,
		/// <summary>
		/// 打钩
		/// </summary>
		CornChecked

	}

	/// <summary>
	/// 排列方式
	/// </summary>
	public enum ArrangeMode
	{
		Horizontal,
		Vertical
	}

	/// <summary>
	/// 选中样式
	/// </summary>
	public enum SelectedStyle
	{
		Default,
		BottomLine
	}
	#endregion

    #region class:CheckBoxItem

    /// <summary>
    /// Minimal contract for items that a check box list can check and label.
    /// </summary>
    public interface ICheckBox{
        bool Checked { get; set; }
        string Text { get; set; }
    }
	#endregion
}
