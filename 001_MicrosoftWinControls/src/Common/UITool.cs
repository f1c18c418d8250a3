/*
 * Static WinForms helpers with no shared state. They find an MDI child form, show or hide
 * top-level menu items and paint a stretched background image. They fill a ListView from a
 * DataView and tick the matching rows, rewrite one appSettings line in the executable's .config
 * file, and commit a pending data-binding edit.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Drawing;

namespace Microsoft.WinControls.Common
{
    public class UITool
    {
        /// <summary>
        /// Returns the first MDI child whose runtime type equals _type exactly, so a subclass does
        /// not match; returns null if none does.
        /// </summary>
        public static Form FindChildForm(Form _form, Type _type)
        {
            Form ret;

            Form[] forms = _form.MdiChildren;
            for (int i = 0; i < forms.Length; i++)
            {
                ret = forms[i];
                if (ret.GetType() == _type)
                {
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// Changes only the top-level items; submenus keep their own Visible values.
        /// </summary>
        public static void SetMenuVisible(MainMenu _menu, bool _visibleValue)
        {
            for (int i = 0; i < _menu.MenuItems.Count; i++)
            {
                _menu.MenuItems[i].Visible = _visibleValue;
            }
        }

        public static void SetBackGroundImage(Form _form, Image _backGroundImage)
        {
            _form.BackgroundImage = _backGroundImage;
            // Each call adds another Paint handler, so calling it twice on one form draws the
            // image twice per paint.
            _form.Paint += new PaintEventHandler(_form_Paint);
        }

        static void _form_Paint(object sender, PaintEventArgs e)
        {
            Form form = (Form)sender;
            Image img = form.BackgroundImage;
            if (img == null)
            {
                return;
            }
            // The image is stretched to the form's full Width and Height rather than tiled.
            e.Graphics.DrawImage(img, 0, 0, form.Width, form.Height);
        }

        /// <summary>
        /// 装载列表视图数据
        /// </summary>
        /// <param name="_dataView">要显示的数据集合</param>
        /// <param name="_fields">逗号分隔的字段</param>
        /// <param name="_listView">装载的列表视图控件</param>
        public static void LoadListViewData(DataView _dataView, string _fields, ListView _listView, string _filterColName, object _filterColValue)
        {
            // BeginUpdate and EndUpdate stop redrawing while the list is cleared and refilled.
            _listView.BeginUpdate();
            _listView.Items.Clear();
            string[] fields = _fields.Split(',');
            ListViewItem item = null;
            for (int i = 0; i < _dataView.Count; i++)
            {
                item = new ListViewItem();
                // The first listed field becomes the item text untrimmed; the other fields become
                // trimmed subitems in the given order. Field names are trimmed, so "Name, Code"
                // works.
                item.Text = _dataView[i][fields[0].Trim()].ToString();
                // The Tag keeps the source row so callers can reach the record from a selected
                // item.
                item.Tag = _dataView[i];
                for (int j = 0; j < fields.Length - 1; j++)
                { 
                     item.SubItems.Add(_dataView[i][fields[j + 1].Trim()].ToString().Trim());
                }
                _listView.Items.Add(item);
                // Rows are ticked when the filter column, compared as trimmed text, equals
                // _filterColValue. A null or empty filter column name turns this off; otherwise
                // _filterColValue must not be null.
                if (_filterColName != null && _filterColName != "" && _dataView[i][_filterColName].ToString().Trim() == _filterColValue.ToString().Trim())
                {
                    item.Checked = true;
                }
            }
            _listView.EndUpdate();
        }

        public static void SetKeyValue(string _key, string _value)
        { 
            // Works on the .config file next to the executable, whose name is the full executable
            // path plus ".config".
            string filename=Application.ExecutablePath+".config";
            StreamReader sr = new StreamReader(filename);
            string content = "";
            // The whole file is read into memory first, because the same file is rewritten once
            // the reader is closed.
            while (sr.Peek() > 0)
            {
                string line = sr.ReadLine();
                string flag = string.Format("<add key=\"{0}\"", _key);
                // A line matches when, after trimming, it starts with <add key="name". It is
                // replaced by a tab-indented line holding the new value. If no line matches, the
                // file is written back unchanged and no key is added.
                if (line.Trim().IndexOf(flag) == 0)
                {
                    content = content + string.Format("\t\t<add key=\"{0}\" value=\"{1}\"/>", _key, _value) + "\r\n";

                }
                else
                {
                    content = content + line + "\r\n";
                }
            }
            sr.Close();
            // Every line is written back ending in \r\n, whatever line endings the file had
            // before.
            StreamWriter sw = new StreamWriter(filename);
            sw.Write(content);
            sw.Close();
        }

        public static void EndEdit(Control _control, object _dataObject)
        {
            // Commits the pending edit of the binding manager that the control's BindingContext
            // holds for _dataObject, pushing control values into the data source.
            _control.BindingContext[_dataObject].EndCurrentEdit(); 
        }
    }
}
