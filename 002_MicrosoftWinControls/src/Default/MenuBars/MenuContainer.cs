/*
 * Stacks several menu bars in one area and shows one of them at a time. On Load every bar in Items
 * is docked to fill the area and added, and only the first is visible. Refresh(key) then shows the
 * bars whose Name matches the key, ignoring case. InitFace passes the container's IconClick
 * handlers down to each bar and its icons.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.MenuBars
{
    public partial class MenuContainer : UserControl
    {
        public MenuContainer()
        {
            InitializeComponent();
        }

        MenuBarCollection m_items = new MenuBarCollection();
 
        /// <summary>
        /// 项
        /// </summary>
        [Category("Custom")]
        [Description("item子项集合")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuBarCollection Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        private void menuBars_load(object sender, EventArgs e)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                MenuBar menuBar = Items[i];
                menuBar.Dock = DockStyle.Fill;
                // Index 0 starts visible, and the others stay hidden until Refresh picks one.
                menuBar.Visible = i == 0 ? true : false;
                Controls.Add(menuBar); 
            } 
        }

        public event EventHandler IconClick;
        private void menuBars_itemClick(object sender, EventArgs e)
        {
            if (IconClick != null)
            {
                IconClick(sender, e);
            }
        }

        /// <summary>
        /// The current IconClick delegate is copied, so subscribers must be attached before this
        /// call. Bars are read from Controls, which Load fills, so this call comes after Load.
        /// </summary>
        public void InitFace()
        {
            foreach (Control c in Controls)
            {
                MenuBar bar = c as MenuBar;
                bar.IconClick = IconClick;
                foreach (object obj in bar.Items)
                {
                    (obj as MenuIcon).Click += IconClick;
                }
            }
        }

        /// <summary>
        /// Every child whose Name equals _key, ignoring case, becomes visible and all the others
        /// are hidden. When nothing matches, no bar stays visible.
        /// </summary>
        public void Refresh(string _key)
        {
            foreach (Control control in Controls)
            {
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
