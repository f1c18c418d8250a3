using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Extensions
{
    public static class ControlExtension
    {
        /// <summary>
        /// 异步指定方法及参数调用指定的控件
        /// </summary>
        /// <param name="_ctl">要调用的控件</param>
        /// <param name="_method">控件的方法名，区分大小写</param>
        /// <param name="_para">参数列表</param>
        /// <param name="_span">延时的时间</param>
        public static void AsyncCallWithPointer(this Control _ctl, string _method, object[] _para, int _span = 50)
        {
            UIAssistor.AsyncCall(_ctl, _method, _para, _span);
        }
        
        /// <summary>
        /// 对外指针法专用，用于确认是否应该执行异步调用后执行某些操作
        /// 比如判断外部是否又做了新的异步调用，是否引起已经将要进行的调用操作作废了，避免这里执行不必要的操作
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_pointer">对外通知执行计数器。每次对外异步调用后，需将指针+1</param>
        /// <param name="_callVaue">这次调用串中所携带的指针值</param>
        /// <returns></returns>
        public static bool GetPointerModifyStatus(this Control _ctl, ref int _pointer, int _callVaue)
        {
            // Any difference between the pointer and the value a call carried means a newer call
            // was made after it, so this call is stale.
            bool status = _pointer != _callVaue;
            // The counter wraps to 0 once it passes 9999999, so incrementing it never overflows
            // int. A stale value that happens to equal the wrapped counter would be seen as
            // current.
            if (_pointer > 9999999) _pointer = 0;
            return status;
        }
        /// <summary>
        /// 异步设置焦点
        /// </summary>
        /// <param name="_ctl"></param>
        public static void AsyncSetFocus(this Control _ctl,int _span=100)
        { 
            // Calls Focus by name after the delay, with no arguments; the default delay is 100 ms.
            UIAssistor.AsyncCall(_ctl,"Focus",null,_span);
        }
    }
}
