/*
 * Declares GetGroupSelectConfigHandler, a callback that takes a group's data as an object and
 * returns a GroupConfig for it. The declaration holds no logic of its own.
 */
using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;
using Microsoft.Common;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.CSharp;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.CheckedSet;
using Microsoft.WinControls.Default.DropDownIcon;
using System.Resources;

namespace Microsoft.WinControls.Default.GroupSelect
{
    #region delegate:GetGroupSelectConfig

    public delegate GroupConfig GetGroupSelectConfigHandler(object _groupData);

    #endregion
}
