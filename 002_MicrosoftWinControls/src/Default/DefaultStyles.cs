/*
 * Declares style enums spread across four namespaces. They cover arrow button and date icon
 * styles, the looks of a drop-down selector button (search, dot, several arrow forms and system
 * variants), the close button style and mark-sign types. They are plain enums with no behavior.
 */
using Microsoft.WinControls.Common;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default
{
    #region Class:ArrowButton

    public enum ArrowStyle
    {
        Icon,
        TextArrow_Left,
        TextArrow_Down
    }
    #endregion


     #region Class:SimpleDateButton

    public enum DateIconStyle
    {
        blue,
        red_small
    }
    #endregion
}

namespace Microsoft.WinControls.Default.DropDownIcon
{
     #region Class:SearchDropButton

    public enum SelectButtonStyle
    {
        None,
        Search,
        SearchLarge,
        DotButton,
        Arrow,
        ArrowSmall,
        ArrowSmaller,
        CharArrowDown,
        CharArrowDownLarge,
        System,
        SysFlat,
        SysPopup,
        SysStandard
    }
    #endregion
}

namespace Microsoft.WinControls.Default
{
     #region Class:SimpleCloseButton

     public enum CloseButtonStyle
     {
         None, Default
     }
    #endregion
}

namespace Microsoft.WinControls.Common
{
    #region enum:MarkSignType

    /// <summary>
    /// 标记类型
    /// </summary>
    public enum MarkSignType
    {
        none,
        dot
    }
 
	#endregion
}
