/*
 * Declares the icon kinds for flash messages; only Tip exists.
 */
using System.Windows.Forms;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.FlashPanel
{
    #region class:FlashPanel

    /// <summary>
    /// 闪入闪出消息图标类型
    /// </summary>
    public enum FlashMessageIconType
    {
        Tip
    }
    
	#endregion
}
