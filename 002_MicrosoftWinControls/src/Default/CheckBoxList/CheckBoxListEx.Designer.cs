namespace Microsoft.WinControls.Default.CheckBoxList
{
    partial class CheckBoxListEx
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "CheckBoxListEx";
            this.Size = new System.Drawing.Size(160, 21);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
