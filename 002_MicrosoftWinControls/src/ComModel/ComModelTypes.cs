/*
 * Declares two enums for the ComModel namespace: how the previous and next page buttons look (text
 * or one of two arrow sizes), and whether a custom column is a check box or a text box.
 */
using Microsoft.WinControls.Common;
using System.Windows.Forms;
using Microsoft.Common;
using System.Drawing.Drawing2D;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.ComModel
{
    #region class:PageButtonStyle

    /// <summary>
    /// 页面按钮上一个下一个标签样式
    /// </summary>
    public enum PageButtonStyle
    {
        Text,
        ArrowSmaller,
        ArrowLarger
    }
	#endregion
    #region ClassHot:CustomColumType

    /// <summary>
    /// 自定义列的类型
    /// </summary>
    public enum CustomColumType
    {
        CheckBox,
        TextBox
    }

    #endregion

}
