/*
 * Shows the icons in Items as a left-to-right bar when the control loads, and wires each icon's
 * Click to IconClick. Items is serialized by the designer as content, so icons added at design
 * time are the ones shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.WinControls.MenuBars
{
    public class MenuBar : UserControl
    {
        MenuIconCollection m_items = new MenuIconCollection();

        public MenuBar()
        {
            InitializeComponent();
        }

        [NotifyParentProperty(true)]
        [Description("icon集合")]
        [Category("Custom")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuIconCollection Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        public EventHandler IconClick;

        /// <summary>
        /// Clearing first drops any existing children. Each icon is docked left and then brought to
        /// the front, and docking places the front-most control last, so icons appear left to right
        /// in collection order. IconClick is read at this point, so a handler assigned after load
        /// is not attached.
        /// </summary>
        private void MenuBar_Load(object sender, EventArgs e)
        {
            Controls.Clear();
            foreach (object item in Items)
            {
                MenuIcon m = item as MenuIcon;
                Controls.Add(m);
                m.Dock = DockStyle.Left;
                m.Click += IconClick;
                m.BringToFront();
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MenuBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MenuBar";
            this.Size = new System.Drawing.Size(635, 65);
            this.Load += new System.EventHandler(this.MenuBar_Load);
            this.ResumeLayout(false);

        }

    }

}
