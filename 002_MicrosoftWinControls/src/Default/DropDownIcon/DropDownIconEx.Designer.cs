namespace Microsoft.WinControls.Default.DropDownIcon
{
    #region Class -------------------------------------------------

    partial class DropDownIconEx
    {
      
        #region Members -------------------------------------------

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Control Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DropDownArrow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DropDownArrow";
            this.Size = new System.Drawing.Size(16, 18);
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
