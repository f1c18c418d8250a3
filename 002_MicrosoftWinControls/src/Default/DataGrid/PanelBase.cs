/*
 * Common base for the filter panels FrmColumnFilter hosts. The form calls ShowData with the config
 * and ClearSelected when it hides. The base versions of ShowData, ClearSelected and GetValue do
 * nothing, so a subclass overrides only what it needs.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class PanelBase : UserControl
    {
        private System.ComponentModel.IContainer components;

        public PanelBase()
        {
            this.InitializeComponent();
        }

        public virtual void ShowData(ColumnFilterConfig _cfg) { }

        public virtual void ClearSelected() { }
        public virtual void GetValue(){ }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ListOne";
            this.ResumeLayout(false);
        }
    }
}
