/*
 * Hosts several MenuBar toolbars in one panel and shows one at a time. On Load each bar in Items
 * is docked to fill and added to Controls, with only the first visible, and Refresh(string) later
 * switches the visible bar by name. InitFace must run after Load and after IconClick has its
 * subscribers, because it hands those handlers to each bar and icon.
 */
#region using
using System;
using System.Windows.Forms;
#endregion

namespace Microsoft.WinControls.MenuBars
{
    /// <summary>
    /// 菜单工具栏的容器菜单
    /// </summary>
    public partial class MenuContainer : UserControl
    {
        /// <summary>
        /// 菜单工具栏图标点击事件
        /// </summary>
        public event EventHandler IconClick;

        /// <summary>
        /// 菜单工具栏容器
        /// </summary>
        private MenuBarCollection m_items = new MenuBarCollection();

        /// <summary>
        /// 菜单工具栏容器初始化
        /// </summary>
        public MenuContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取子菜单工具栏集合
        /// </summary>
        [System.ComponentModel.Description("item子项集合")]
        [System.ComponentModel.Category("Custom")]
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public MenuBarCollection Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        /// <summary>
        /// 菜单工具栏初始化
        /// </summary>
        void menuBars_load(object sender, EventArgs e)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                MenuBar menu = Items[i];
                menu.Dock = DockStyle.Fill;
                // Only the first bar starts visible, and an empty collection adds nothing.
                menu.Visible = i == 0 ? true : false;
                this.Controls.Add(menu);
            }
        }

        /// <summary>
        /// 菜单工具栏图标点击事件
        /// </summary>
        private void menuBars_itemClick(object sender, EventArgs e)
        {
            if (IconClick != null)
            {
                IconClick(sender, e);
            }
        }

        /// <summary>
        /// 菜单工具栏初始化
        /// </summary>
        public void InitFace()
        {
            // 根据容器内的item工具栏 和 工具图标 的定义来初始化他们的点击事件
            foreach (object obj in this.Controls)
            {
                // Every child must be a MenuBar and every item a MenuIcon; otherwise the as-cast
                // yields null and the next access throws NullReferenceException.
                MenuBar menu = obj as MenuBar;
                // 菜单class的点击事件
                menu.IconClick = IconClick;

                // IconClick is read as a delegate at this moment, so handlers added later never
                // reach the bars or icons, and calling InitFace twice subscribes each icon twice.
                foreach (object submenu in menu.Items)
                {
                    MenuIcon icon = submenu as MenuIcon;
                    //图标的点击事件
                    icon.Click += IconClick;
                }
            }
        }

        /// <summary>
        /// 刷新菜单界面
        /// </summary>
        /// <param name="_key">主菜单的 name值</param>
        public void Refresh(string _key)
        {
            // Names are matched case-insensitively. Every control with the key's name is shown and
            // the rest hidden, so an unknown key hides all.
            foreach (Control control in this.Controls)
            {
                // 显示与否
                if (control.Name.ToLower().Equals(_key.ToLower()))
                {
                    control.Visible = true;
                }
                else
                {
                    control.Visible = false;
                }
            }
        }
    }
}
