/*
 * A Component that reports property changes through the ValueChanged delegate, calling it only
 * when the old and new values differ. General values are compared by their string form, and fonts
 * by family, size, unit and boldness.
 */
using System;
using System.Data.SqlTypes;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;
using System.ComponentModel;

using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Base
{
    public class PropertyBase : Component
    {
        public PropertyValueChanged ValueChanged;

        public PropertyBase()
        {
        }

        #region NotifyParent

        public void NotifyParent(object _oldValue ,object _newValue)
        {
            // The string comparison treats 5 and "5" as equal. _oldValue must not be null, since
            // ToString is called on it.
            if (ValueChanged != null && _oldValue.ToString() != Convert.ToString(_newValue))
            {
                ValueChanged(this, _newValue);
            }
        }

        public void NotifyParent(Font _src,Font _new)
        {
            if (ValueChanged != null)
            {
                // A change only in italic, underline or strikeout raises nothing.
                if (_src.FontFamily != _new.FontFamily || _src.Size != _new.Size || _src.Unit != _new.Unit || _src.Bold != _new.Bold)
                {
                    _src = _new;

                    ValueChanged(this, _new);
                }
            }
        }
        #endregion
    }
}
