namespace Microsoft.WinControls.Default.FloderBrowser
{
    partial class FolderBrowserEx
    {
        private System.ComponentModel.IContainer components=null;

        private System.Windows.Forms.TextBox txt;
        private System.Windows.Forms.Control btnBrowser;
        private System.Windows.Forms.FolderBrowserDialog browser;

        protected override void Dispose(bool disposing)
        {
            if (disposing&&(components!=null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txt=new System.Windows.Forms.TextBox();
            this.btnBrowser=new System.Windows.Forms.Control();
            this.browser=new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // txt
            // 
            this.txt.BackColor=System.Drawing.SystemColors.Control;
            this.txt.BorderStyle=System.Windows.Forms.BorderStyle.None;
            this.txt.Location=new System.Drawing.Point(11,9);
            this.txt.Name="txt";
            this.txt.Size=new System.Drawing.Size(100,14);
            this.txt.TabIndex=1;
            // 
            // btnBrowser
            // 
            this.btnBrowser.Location=new System.Drawing.Point(253,2);
            this.btnBrowser.Name="btnBrowser";
            this.btnBrowser.Size=new System.Drawing.Size(62,30);
            this.btnBrowser.TabIndex=2;
            this.btnBrowser.Text="\u206C选择文件夹";
            this.btnBrowser.Click+=new System.EventHandler(this.btnBrowser_click);
            this.btnBrowser.Paint+=new System.Windows.Forms.PaintEventHandler(this.btnBrowser_paint);
            // 
            // FolderBrowserEx
            // 
            this.AutoScaleDimensions=new System.Drawing.SizeF(6F,12F);
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnBrowser);
            this.Controls.Add(this.txt);
            this.Name="FolderBrowser";
            this.Size=new System.Drawing.Size(318,33);
            this.Load+=new System.EventHandler(this.folderBrowser_load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
