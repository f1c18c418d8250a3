/*
 * Base user control for panels that display a ColumnFilterConfig. ShowData, ClearSelected and
 * GetValue are empty virtual hooks here, and SetCurrentItem marks one child label as current.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class PanelBase : UserControl
    {
        public PanelBase()
        {
            InitializeComponent();
        }

        public virtual void ShowData(ColumnFilterConfig _cfg)
        {


        }
        public virtual void ClearSelected()
        {

        }

        public virtual void GetValue()
        {

        }

        /// <summary>
        /// Highlights _curItem with the system highlight colour and resets every other child to the
        /// panel's back colour. Every child must be a Label, because the loop casts each one.
        /// </summary>
        private void SetCurrentItem(Label _curItem)
        {
            foreach (Label item in Controls)
            {
                if (item == _curItem) continue;
                item.BackColor = this.BackColor;
            }
            _curItem.BackColor = System.Drawing.SystemColors.Highlight;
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
            // PanelBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ListOne";
            this.ResumeLayout(false);

        }
    }
}
