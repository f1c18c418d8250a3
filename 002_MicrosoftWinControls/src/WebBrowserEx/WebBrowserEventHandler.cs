using System;

namespace Microsoft.WinControls.WebBrowserEx {

    /// <summary>
    /// Web网页回调函数
    /// </summary>
    /// <param name="_src">事件触发源</param>
    /// <param name="_action">触发动作</param>
    /// <param name="_data">输入数据</param>
    /// <param name="_tag">自定义标记</param>
    public delegate void WebFormCallbackHandler(string _src, String _action, object _data, object _tag);
}
