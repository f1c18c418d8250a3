/*
 * Declares a semi-transparent mask form, plus enums and a delegate for the Default controls across
 * several namespaces. MaskForm is a borderless form kept out of the taskbar, sized in its
 * constructor to cover a control's client area on screen, or the primary screen. Its color and
 * opacity come from the caller. The other types cover shadow direction, option styles, collapse
 * panel icons, control icon position, border styles, check box list styles and layout, and
 * ICheckBox, which exposes only Checked and Text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default
{
    #region class:BasePanel
    #endregion

    #region interface:MaskForm

    /// <summary>
    /// 遮罩窗体：盖住参照控件所在的区域，对话框显示在它上面
    /// </summary>
    public class MaskForm : Form
    {
        /// <summary>
        /// _opacity is given to Form.Opacity, where 0 is fully transparent and 1 fully opaque.
        /// </summary>
        public MaskForm(Control _referControl, Form _dialog, Color _maskColor, double _opacity)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            // A manual start position keeps the Bounds set below when the form is shown, instead
            // of letting Windows choose a position.
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = _maskColor;
            this.Opacity = _opacity;
            // 没有参照控件时遮住整个屏幕
            this.Bounds = _referControl == null ? Screen.PrimaryScreen.Bounds : _referControl.RectangleToScreen(_referControl.ClientRectangle);
        }
    }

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

    public interface ICheckBox{
        bool Checked { get; set; }
        string Text { get; set; }
    }
	#endregion
}
