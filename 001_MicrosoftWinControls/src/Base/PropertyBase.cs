/*
 * Lets a settings object report a change to whoever assigned ValueChanged. The callback fires only
 * when the old and new values differ. Plain values are compared by their string form. Fonts are
 * compared by family, size, unit and boldness.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 属性基类
    /// </summary>
    public class PropertyBase : Component
    {
        /// <summary>
        /// 值改变回调
        /// </summary>
        public PropertyValueChanged ValueChanged;

        /// <summary>
        /// 通知父对象值已改变
        /// </summary>
        /// <param name="_oldValue">原值</param>
        /// <param name="_newValue">新值</param>
        public void NotifyParent(object _oldValue, object _newValue)
        {
            // Both sides are compared as text, so an old value of 1 and a new value of "1" count
            // as equal and raise no callback.
            if (ValueChanged != null && _oldValue.ToString() != Convert.ToString(_newValue))
            {
                ValueChanged(this, _newValue);
            }
        }

        /// <summary>
        /// 通知父对象字体已改变
        /// </summary>
        /// <param name="_src">原字体</param>
        /// <param name="_new">新字体</param>
        public void NotifyParent(Font _src, Font _new)
        {
            // Only these four traits are compared, so a change of italic or underline alone raises
            // no callback.
            if (ValueChanged != null && (_src.FontFamily != _new.FontFamily || _src.Size != _new.Size || _src.Unit != _new.Unit || _src.Bold != _new.Bold))
            {
                _src = _new;
                ValueChanged(this, _new);
            }
        }
    }
}
