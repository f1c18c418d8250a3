/*
 * A menu bar lays its icons out in one row and passes their clicks on, and MenuBarCollection holds
 * the bars that a MenuContainer stacks. On Load the bar clears its child controls and adds each
 * icon from Items again, docked to the left, with IconClick attached to the icon's Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.MenuBars
{
    public partial class MenuBar : UserControl
    {
        /// <summary>
        /// Contents are serialized by the designer, and Load turns each element into a child
        /// control, so every element must be a MenuIcon.
        /// </summary>
        MenuIconCollection m_items = new MenuIconCollection();
        /// <summary>
        /// MenuContainer.InitFace sets this public delegate field, and Load attaches whatever value
        /// it holds at that moment.
        /// </summary>
        public EventHandler IconClick;

        public MenuBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 项
        /// </summary> 
        [Category("Custom")]
        [Description("icon集合")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuIconCollection Items 
        {
            get { return m_items; }
            set { m_items = value; }
        }

        private void MenuBar_Load(object sender, EventArgs e)
        {
            Controls.Clear();
            foreach (object obj in Items)
            {
                MenuIcon icon = obj as MenuIcon;
                Controls.Add(icon);
                icon.Dock = DockStyle.Left;
                // A bar shown after InitFace already has the handler from it, so it is not added
                // twice.
                icon.Click -= IconClick;
                icon.Click += IconClick; 
                // Calling BringToFront on each icon in turn makes the first icon dock leftmost,
                // because left docking lays out controls from the back of the z-order.
                icon.BringToFront(); 
            }
        } 
    }

    /// <summary>
    /// Typed wrapper over CollectionBase's List, holding the bars that a MenuContainer shows.
    /// </summary>
    public class MenuBarCollection:System.Collections.CollectionBase
    {
        System.Collections.ArrayList m_items;

        public MenuBarCollection()
        {
            m_items = new System.Collections.ArrayList();
        }
        public int Count
        {
            get { return this.List.Count; }
        }

        public MenuBar this[int _index]
        {
            get { return (MenuBar)this.List[_index]; }
            set { this.List[_index] = value; }
        }

        public void Add(MenuBar _item)
        {
            this.List.Add(_item);
        }

        public void Remove(MenuBar _item)
        {
            this.List.Remove(_item);
        }
    }
}
