using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.CheckBoxList;
using System.Drawing.Drawing2D;

namespace Microsoft.WinControls.Default.CheckedSet
{
    #region class:CombCheckedSetField

    /// <summary>
    /// Checked集合编辑器
    /// </summary>
    public enum CheckedSetViewMode
    {
        /// <summary>
        /// 默认的方式编辑
        /// </summary>
        Default,
        /// <summary>
        /// 列表方式编辑
        /// </summary>
        List
    }
    /// <summary>
    /// 选择按钮集合编辑器
    /// </summary>
    public enum CheckedArrangeMode
    {
        /// <summary>
        /// 垂直布局选择按钮
        /// </summary>
        Vertical,
        /// <summary>
        /// 水平布局选择按钮
        /// </summary>
        Horizontal
    }
#endregion

    #region class:LabelCheckBox

 

	#endregion
}
