/*
 * Static helpers for a WinForms application. They turn shortcut text such as "Ctrl+S" into a Keys
 * value, split the executable path into folder and file name, and embed a form inside another
 * control. They also find a child control by its full type name and copy control and ImageList
 * field references from one object to another by reflection. The methods share no state and can be
 * called in any order.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Microsoft.WinControls.Common
{
    public class AppTool
    {
        /// <summary>
        /// Maps one key name to an int. A single character gives its character code, so "S" gives
        /// 83, the same as Keys.S. "D0" to "D9" give the digit's code, so "D5" gives '5', which is
        /// 53 (Keys.D5). Alt, Control, Ctrl, Shift and F1 to F12 map to their Keys values. Any
        /// other name gives 0, and a null name throws on Length.
        /// </summary>
        public static int GetShortKeyValue(string _key)
        {
            if (_key.Length == 1)
            {
                return Convert.ToInt32(_key[0]);
            }
            else if ((_key.Length == 2) 
                && (_key=="D0" || _key=="D1" || _key=="D2" || _key=="D3" || _key=="D4" || _key=="D5" || _key=="D6" || _key=="D7" || _key=="D8" || _key=="D9")
                )
            {
                // Substring(1, 1)[0] is the digit character after the "D", and its code equals the
                // matching Keys.D0 to Keys.D9 value.
                return Convert.ToInt32(_key.Substring(1, 1)[0]);
            }
            else
            {
                int ret = 0;
                switch (_key)
                {
                    case "Alt":
                        ret = (int)Keys.Alt;
                        break;
                    case "Control":
                        ret = (int)Keys.Control;
                        break;
                    case "Ctrl":
                        ret = (int)Keys.Control;
                        break;
                    case "Shift":
                        ret = (int)Keys.Shift;
                        break;
                    case "F1":
                        ret = (int)Keys.F1;
                        break;
                    case "F2":
                        ret = (int)Keys.F2;
                        break;
                    case "F3":
                        ret = (int)Keys.F3;
                        break;
                    case "F4":
                        ret = (int)Keys.F4;
                        break;
                    case "F5":
                        ret = (int)Keys.F5;
                        break;
                    case "F6":
                        ret = (int)Keys.F6;
                        break;
                    case "F7":
                        ret = (int)Keys.F7;
                        break;
                    case "F8":
                        ret = (int)Keys.F8;
                        break;
                    case "F9":
                        ret = (int)Keys.F9;
                        break;
                    case "F10":
                        ret = (int)Keys.F10;
                        break;
                    case "F11":
                        ret = (int)Keys.F11;
                        break;
                    case "F12":
                        ret = (int)Keys.F12;
                        break;
                }
                return ret;
            }
        }

        /// <summary>
        /// Adds the values of the '+'-separated parts. Modifiers sit in separate high bits, so the
        /// sum equals the combined Keys value: "Ctrl+S" gives 131072 + 83 = 131155, which is
        /// Keys.Control | Keys.S. Parts are not trimmed, so "Ctrl + S" gives 0. Unknown parts add
        /// 0, and a repeated part is added twice.
        /// </summary>
        public static int GetShortKeysValue(string _keys)
        {
            string[] keys = _keys.Split('+');
            int ret = 0;
            foreach (string key in keys)
            { 
                ret += GetShortKeyValue(key);
            }
            return ret;
        }

        /// <summary>
        /// 获取应用程序的运行目录
        /// </summary>
        /// <returns></returns>
        public static string  GetRunPath()
        {
            // Everything before the last backslash of the executable path, with no trailing
            // separator: a\b\c.exe gives a\b.
            return Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf("\\"));
        }

        /// <summary>
        /// 获取应用程序的运行文件名
        /// </summary>
        /// <returns></returns>
        public static string GetRunFileName()
        {
            // Everything after the last backslash: a\b\c.exe gives c.exe.
            return Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\")+1);
        }

        /// <summary>
        /// 把窗体放置到容器里面 
        /// </summary>
        /// <param name="_container">容器</param>
        /// <param name="_form">窗体</param>
        public static void AddFormToContainer(Control _container, Form _form)
        {
            // A form can only be added to another control's Controls once TopLevel is false;
            // adding a top-level form throws.
            _form.TopLevel = false;
            _form.FormBorderStyle = FormBorderStyle.None;
            _form.Dock = DockStyle.Fill;
            // The form is not made visible here, so the caller still has to show it.
            _container.Controls.Add(_form);  
        }


        /// <summary>
        /// 从容器取一个已经存在的控件
        /// </summary>
        /// <param name="_container">容器</param>
        /// <param name="_fullName">控件的全名如:System.Windows.Forms.Form/System.Windows.Forms.Button等</param>
        /// <returns></returns>
        public static Control GetControlFromContainer(Control _container, string _fullName)
        {
            // Searches direct children only, compares the exact runtime type name, returns the
            // first match and returns null when none matches.
            foreach (Control t in _container.Controls)
            {
                if (t.GetType().FullName == _fullName)
                {
                    return t;
                }
            }
            return null;
        }


        /// <summary>
        /// 复制用户界面元素成员 
        /// </summary>
        /// <param name="_source">有成员字段的用户界面元素来源</param>
        /// <param name="_target">复制的目标源 </param> 
        public static void CopyUserInfterfaceElements(Control _source, object _target)
        {
            // Copies public and non-public fields alike.
            CopyUserInfterfaceElements(_source, _target, false);
        }

        


        /// <summary>
        /// 复制用户界面元素成员 
        /// </summary>
        /// <param name="_source">有成员字段的用户界面元素来源</param>
        /// <param name="_target">复制的目标源 </param>
        /// <param name="_isOlnyProtected">如果为真只获取属性为Protected 否则为Public</param>
        public static void CopyUserInfterfaceElements(Control _source, object _target,bool _isOlnyProtected)
        {
            // Gives each field of _target a reference to the value of the source field with the
            // same name and the same field type name. Only values that are a Control or an
            // ImageList are copied; references are shared, not cloned.
            Type ts = _source.GetType();
            // 获取用户界面。
            FieldInfo[] fss = ts.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.GetProperty);

            Type tt = _target.GetType();
            FieldInfo[] ftt = tt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.GetProperty);
            foreach (FieldInfo fs in fss)
            {
                String fn = fs.Name;
                // The "components" field is always skipped. In protected-only mode every
                // non-protected field is skipped as well, but a field named "imageList" passes
                // either way.
                if ((fn == "components" || (_isOlnyProtected && !fs.IsFamily)) && fn != "imageList")
                {
                    continue;
                }
                foreach (FieldInfo ft in ftt)
                {
                    string fn1 = ft.Name;
                    // Type names are compared as strings, so types that differ but have the same
                    // full name would still match.
                    if (fn1 == fn && ft.FieldType.FullName==fs.FieldType.FullName)
                    {
                        object fns = fs.GetValue(_source); 
                        // Null values and values of any other kind leave the target field
                        // unchanged.
                        if (fns is Control || fns is ImageList )
                        {
                            ft.SetValue(_target, fns);
                        }
                        // Stops at the first field with the matching name and type, whether or not
                        // a value was copied.
                        break;
                    }
                }
            }
        }
    }
}
