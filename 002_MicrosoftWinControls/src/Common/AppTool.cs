/*
 * Static helpers for a WinForms app: turning hotkey text into one integer code, splitting the
 * executable path, hosting a form inside another control, finding a child control by type name,
 * and copying control and image-list fields between objects by reflection. GetShortKeysValue
 * splits a "+" joined string and sums GetShortKeyValue over the parts. The helpers keep no shared
 * state and need no call order.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 提供一些公用方法。
    /// </summary>
    public class AppTool
    {
        /// <summary>
        /// 获取热键值
        /// </summary>
        /// <param name="_key">键</param>
        /// <returns>热键值</returns>
        public static int GetShortKeyValue(string _key)
        {
            // A one-character name returns that character's code unchanged, so case matters: "A"
            // gives 65 and "a" gives 97.
            if (_key.Length == 1)
            {
                return _key[0];
            }

            if (_key.Length == 2)
            {
                // Names D0 to D9 return the digit's own character code, so "D5" gives '5', which
                // is 53.
                if (_key == "D0" || _key == "D1" || _key == "D2" || _key == "D3" || _key == "D4" || _key == "D5" || _key == "D6" || _key == "D7" || _key == "D8" || _key == "D9")
                {
                    return _key.Substring(1, 1)[0];
                }
            }

            // A name matched neither above nor below, the empty string included, leaves this at 0
            // and adds nothing to a combination; a null name throws at the Length check.
            int val = 0;

            switch (_key)
            {
                // Each modifier value lies above 0xFFFF, beyond any single character code, so one
                // modifier plus one key stays distinct; "Control" and "Ctrl" give the same value.
                case "Alt":
                    {
                        val = 0x40000;
                        break;
                    }
                case "Control":
                    {
                        val = 0x20000;
                        break;
                    }
                case "Ctrl":
                    {
                        val = 0x20000;
                        break;
                    }
                case "Shift":
                    {
                        val = 0x10000;
                        break;
                    }
                case "F1":
                    {
                        val = 0x70;
                        break;
                    }
                case "F2":
                    {
                        val = 0x71;
                        break;
                    }
                case "F3":
                    {
                        val = 0x72;
                        break;
                    }
                case "F4":
                    {
                        val = 0x73;
                        break;
                    }
                case "F5":
                    {
                        val = 0x74;
                        break;
                    }
                case "F6":
                    {
                        val = 0x75;
                        break;
                    }
                case "F7":
                    {
                        val = 0x76;
                        break;
                    }
                case "F8":
                    {
                        val = 0x77;
                        break;
                    }
                case "F9":
                    {
                        val = 120;
                        break;
                    }
                case "F10":
                    {
                        val = 0x79;
                        break;
                    }
                case "F11":
                    {
                        val = 0x7a;
                        break;
                    }
                case "F12":
                    {
                        val = 0x7b;
                        break;
                    }
            }
            return val;
        }

        /// <summary>
        /// 获得多个热键的组合值
        /// </summary>
        /// <param name="_keys">热键，多键用"+"串联</param>
        /// <returns>热键组合值</returns>
        public static int GetShortKeysValue(string _keys)
        {
            // Parts are not trimmed, so "Ctrl + S" splits into "Ctrl " and " S", which match
            // nothing and give 0.
            string[] keys = _keys.Split('+');
            int retValue = 0;

            foreach (string key in keys)
            {
                // Parts are added, not OR-ed, so a repeated part counts again. Example: "Ctrl+S"
                // gives 0x20000 + 83 = 131155, and "Shift+F5" gives 0x10000 + 0x74 = 65652.
                retValue += GetShortKeyValue(key);
            }

            return retValue;
        }

        /// <summary>
        /// 获得运行路径
        /// </summary>
        /// <returns></returns>
        public static string GetRunPath()
        {
            // Everything before the last backslash is kept, with no trailing separator:
            // "C:\App\run.exe" gives "C:\App". With no backslash LastIndexOf returns -1 and
            // Substring throws.
            return Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf("\\"));
        }

        /// <summary>
        /// 获得运行文件名称
        /// </summary>
        /// <returns></returns>
        public static string GetRunFileName()
        {
            // The text after the last backslash is kept; if there is none, -1 + 1 is 0 and the
            // whole path comes back.
            return Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\")+1);
        }

        /// <summary>
        /// 将窗体加载到指定容器
        /// </summary>
        /// <param name="_container">父容器</param>
        /// <param name="_form">窗体</param>
        public static void AddFormToContainer(Control _container, Form _form)
        {
            // WinForms will not add a top-level form to another control's Controls, so TopLevel is
            // cleared first; no border and Fill docking make it fill the container.
            _form.TopLevel = false;
            _form.FormBorderStyle = FormBorderStyle.None;
            _form.Dock = DockStyle.Fill;
            _container.Controls.Add(_form);
        }

        /// <summary>
        /// 获取指定容器内指定类型的子控件实例。
        /// </summary>
        /// <param name="_container">指定容器</param>
        /// <param name="_fullName">控件类型完整名称</param>
        /// <returns></returns>
        public static Control GetControlFromContainer(Control _container, string _fullName)
        {
            // Only direct children are searched and the first match wins; the full type name must
            // be equal, so a subclass of the wanted type does not match.
            foreach (Control ctl in _container.Controls)
            {
                if (ctl.GetType().FullName == _fullName)
                {
                    return ctl;
                }
            }

            return null;
        }

        /// <summary>
        /// 将源对象用户界面元素拷贝到目标对象指定名的用户界面元素
        /// </summary>
        /// <param name="_source">源对象</param>
        /// <param name="_target">目标对象</param>
        public static void CopyUserInfterfaceElements(Control _source, object _target)
        {
            CopyUserInfterfaceElements(_source, _target, false);
        }

        /// <summary>
        /// 将源对象用户界面元素拷贝到目标对象指定名的用户界面元素
        /// </summary>
        /// <param name="_source">源对象</param>
        /// <param name="_target">目标对象</param>
        /// <param name="_isOlnyProtected">是否只拷贝受保护的用户界面元素</param>
        public static void CopyUserInfterfaceElements(Control _source, object _target, bool _isOlnyProtected)
        {
            // GetType gives the runtime type, so fields declared on the derived class are found;
            // private fields of base classes are not returned by GetFields.
            FieldInfo[] fields = _source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.GetProperty);
            FieldInfo[] targetFields = _target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.GetProperty);

            foreach (FieldInfo field in fields)
            {
                string fieldName = field.Name;

                // "components" is always skipped; in protected-only mode any field not declared
                // protected is skipped too, except one named "imageList", which passes in either
                // mode.
                if ((fieldName == "components" || (_isOlnyProtected && !field.IsFamily)) && fieldName != "imageList")
                {
                    continue;
                }

                foreach (FieldInfo targetField in targetFields)
                {
                    // A target field matches only on the same name and the same full type name;
                    // the first match ends the inner loop.
                    if (targetField.Name == fieldName && targetField.FieldType.FullName == field.FieldType.FullName)
                    {
                        object value = field.GetValue(_source);

                        //非窗体控件和imageList不作拷贝
                        if (!(value is Control) && !(value is ImageList))
                        {
                            // Values that are neither a Control nor an ImageList, null included,
                            // are not copied, and the target field keeps its old value.
                            break;
                        }

                        // The reference is assigned, so source and target then hold the same
                        // instance, not a copy.
                        targetField.SetValue(_target, value);
                        break;
                    }
                }
            }
        }
    }
}
