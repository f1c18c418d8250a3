/*
 * WinForms helpers: finding an MDI child by exact type, reusing or creating a control or form
 * inside a container, hiding or showing top-level menu items, painting a stretched background
 * image, filling a ListView from a DataView, rewriting one add-key line in the program's .config
 * file, and committing a binding edit. SetBackGroundImage and _form_Paint work as a pair: the
 * first stores the image on the form and subscribes the second, which draws it on each paint.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 界面工具类
    /// </summary>
    public class UITool
    {
        /// <summary>
        /// 查找mdi子窗体
        /// </summary>
        /// <param name="_form"></param>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static Form FindChildForm(Form _form, Type _type)
        {
            // Only the exact type matches, not a subclass; the first such child is returned, or
            // null.
            foreach (Form form in _form.MdiChildren)
            {
                if (form.GetType() == _type)
                {
                    return form;
                }
            }

            return null;
        }

        /// <summary>
        /// 加载子窗体到控件中显示
        /// </summary>
        /// <typeparam name="T">Control类型</typeparam>
        /// <param name="_container">容器，必须为Form,Panel等容器</param>
        /// <param name="_type">要加载的子窗体类型</param>
        /// <returns>子窗体实例</returns>
        public static T LoadChildControl<T>(Control _container, Type _type) where T : class, new()
        {
            // An existing child of exactly _type is reused, so repeated calls do not stack
            // instances; if it is not a T the cast gives null.
            foreach (Control ctl in _container.Controls)
            {
                if (ctl.GetType() == _type)
                {
                    return ctl as T;
                }
            }

            // A result that is not a Control is returned without being added to the container.
            T bean = Microsoft.Common.Assemble.CreateInstance(_type) as T;

            Control control = bean as Control;

            if (control != null)
            {
                control.Dock = DockStyle.Fill;

                // A form must stop being top-level before it can go into Controls, and is made
                // visible since adding it does not show it.
                if (control is Form)
                {
                    (control as Form).TopLevel = false;
                    (control as Form).Visible = true;
                }

                _container.Controls.Add(control);
            }

            return bean;
        }

        /// <summary>
        /// 设置菜单集合的隐藏或显示
        /// </summary>
        /// <param name="_menu">菜单对象</param>
        /// <param name="_visibleValue">ture-显示，false-隐藏</param>
        public static void SetMenuVisible(MainMenu _menu, bool _visibleValue)
        {
            // Only the top-level items change; their submenus are not touched directly.
            for (int i = 0; i < _menu.MenuItems.Count; i++)
            {
                _menu.MenuItems[i].Visible = _visibleValue;
            }
        }


        /// <summary>
        /// 设置窗体背景图片
        /// </summary>
        /// <param name="_form"></param>
        /// <param name="_backGroundImage"></param>
        public static void SetBackGroundImage(Form _form, System.Drawing.Image _backGroundImage)
        {
            _form.BackgroundImage = _backGroundImage;
            // Each call subscribes the handler again, so calling it twice on one form draws the
            // image twice per paint.
            _form.Paint += new PaintEventHandler(_form_Paint);
        }

        /// <summary>
        /// 设置背景代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void _form_Paint(object sender, PaintEventArgs e)
        {
            Form form = (Form)sender;
            System.Drawing.Image img = form.BackgroundImage;
            // The image is stretched to the whole form size, so it is not tiled. Nothing is
            // drawn when BackgroundImage is null.
            if (img == null)
            {
                return;
            }
            // Form.Width and Height are the outer size including the border, and the image is
            // scaled to that size from the paint surface's top-left corner.
            e.Graphics.DrawImage(img, 0, 0, form.Width, form.Height);
        }

        /// <summary>
        /// 从DataView记录数据中加载数据到容器
        /// </summary>
        /// <param name="_dataView">数据记录集</param>
        /// <param name="_fields">显示的数据字段</param>
        /// <param name="_listView">容器</param>
        /// <param name="_filterColName">过滤列名</param>
        /// <param name="_filterColValue">过滤的值</param>
        public static void LoadListViewData(System.Data.DataView _dataView, string _fields, ListView _listView, string _filterColName, object _filterColValue)
        {
            // BeginUpdate holds off repainting until EndUpdate while items are cleared and added.
            _listView.BeginUpdate();

            _listView.Items.Clear();

            // The first field fills the item text and each later field one subitem in order; names
            // are trimmed, so "Code, Name" reads columns Code and Name.
            string[] arrFields = _fields.Split(',');

            ListViewItem item = null;

            for (int i = 0; i < _dataView.Count; i++)
            {
                item = new ListViewItem();

                item.Text = _dataView[i][arrFields[0].Trim()].ToString();
                // The Tag keeps the DataRowView so a caller can get the source record back from a
                // chosen item.
                item.Tag = _dataView[i];

                for (int k = 0; k < arrFields.Length - 1; k++)
                {
                    item.SubItems.Add(_dataView[i][arrFields[k + 1].Trim()].ToString().Trim());
                }

                _listView.Items.Add(item);

                // An item is checked when the filter column's trimmed text equals the filter
                // value's trimmed text; a null or empty column name skips this, but a set name
                // with a null value throws.
                if (_filterColName != null && _filterColName != ""
                    && _dataView[i][_filterColName].ToString().Trim() == _filterColValue.ToString().Trim())
                {
                    item.Checked = true;
                }
            }

            _listView.EndUpdate();
        }

        /// <summary>
        /// 设置配置文件的参数
        /// </summary>
        /// <param name="_key">键</param>
        /// <param name="_value">值</param>
        public static void SetKeyValue(string _key, string _value)
        {
            // The config file is read as plain text from beside the executable, named after it
            // with ".config" added.
            string cfgFile = Application.ExecutablePath + ".config";

            System.IO.StreamReader sr = new System.IO.StreamReader(cfgFile);
            string text = "";

            while (sr.Peek() > 0)
            {
                string line = sr.ReadLine();

                string flag = string.Format("<add key=\"{0}\"", _key);

                // A line whose trimmed text starts with the key's add tag is replaced whole by a
                // new tag indented two tabs; other lines are kept, and with no match the file is
                // rewritten unchanged.
                if (line.Trim().IndexOf(flag) == 0)
                {
                    text += string.Format("\t\t<add key=\"{0}\" value=\"{1}\"/>", _key, _value) + "\r\n";
                }
                else
                {
                    text += line + "\r\n";
                }
            }

            // The reader is closed before the writer opens the same file, which it could not do
            // while the file is held for reading.
            sr.Close();

            System.IO.StreamWriter sw = new System.IO.StreamWriter(cfgFile);

            // Every line, the last included, is written back ending in CR LF.
            sw.Write(text);
            sw.Close();
        }


        /// <summary>
        /// 结束编辑，并存贮数据到数据源中
        /// </summary>
        /// <param name="_control">控件</param>
        /// <param name="_dataObject">数据对象</param>
        public static void EndEdit(Control _control, object _dataObject)
        {
            // BindingContext returns the manager for this exact data object, so it must be the
            // instance the controls were bound to; EndCurrentEdit pushes pending control values
            // into its current item.
            _control.BindingContext[_dataObject].EndCurrentEdit();
        }
    }
}
