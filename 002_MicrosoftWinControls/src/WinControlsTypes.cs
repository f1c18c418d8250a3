using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls
{
	#region enum:IconStyle

	/// <summary>
	/// 图标样式
	/// </summary>
	public enum IconStyle
	{
		Default
	}
	#endregion

	#region enum:MaskFormMode

	/// <summary>
	/// 遮罩窗体模式
	/// </summary>
	public enum MaskFormMode
	{
		Normal,
		Dialog
	}
	#endregion

	#region delegate:ShowHandler

	/// <summary>
	/// 显示消息委托
	/// </summary>
	public delegate void ShowHandler(string _message, int _width, int _offsetY, Control _container, Color _backColor, bool _isShowBorder = true);

	#endregion

	#region enum:SplitLine

	/// <summary>
	/// 分割线方向
	/// </summary>
	public enum SplitLineDirection
	{
		Horizontal,
		Vertical
	}

	/// <summary>
	/// 分割线阴影类型
	/// </summary>
	public enum SplitShadowType
	{
		None,
		Shadow_Line,
		Line_Shadow
	}
	#endregion
}
