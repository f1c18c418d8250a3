using System;

namespace Microsoft.WinControls.Default.KeyBoard {
    #region IB键盘默认事件处理
    /// <summary>
    /// 键盘默认事件处理
    /// </summary>
    /// <param name="_keyboard">触发事件的键盘对象</param>
    /// <param name="e">事件参数</param>
    public delegate void KeyboardDefaultHandler(KeyBoardBase _keyboard, EventArgs e);
    #endregion
}
