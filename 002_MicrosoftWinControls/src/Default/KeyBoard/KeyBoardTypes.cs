/*
 * Declares the keyboard's pre-key callback and its keyboard kinds. BeforeBoardKeyPress receives
 * the KeyBoardBase, the key object and its key code string, and returns a bool. KeyBoarType
 * selects a numeric, money or default keyboard.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;
using Microsoft.Common;
using Microsoft.WinControls.Default.Device;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.KeyBoard;

namespace Microsoft.WinControls.Default.KeyBoard
{
    #region class:KeyBoardBase

    /// <summary>
    /// 是否按下前事件
    /// </summary>
    /// <param name="_key"></param>
    /// <returns></returns>
    public delegate bool BeforeBoardKeyPress(KeyBoardBase _keyboard, object _key, string _keyCode);

    /// <summary>
    /// 键盘类型
    /// </summary>
    public enum KeyBoarType
    {
        Numeric,
        Money,
        Default
    }
    #endregion
}
