/*
 * Small tool form that lets the user pick an image file and has Pic read it at a square size taken
 * from the numeric box. The image is passed through GraphicsTool.GetTransparentBackgroundImage and
 * converted back to bytes. The result goes to Pic.SavePicture with the same path and size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.zAssistor.IocnBackground
{
  public class FrmIconBackground : Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnSelectIcon;
    private System.Windows.Forms.NumericUpDown txtSize;
    private System.Windows.Forms.Label lblSize;

    public FrmIconBackground()
    {
      InitializeComponent();
    }

    private void btnSelectIcon_Click(object sender, EventArgs e)
    {
      OpenFileDialog _openFile =new OpenFileDialog();
      // Cancelling the dialog ends the handler with nothing read or written.
      if (_openFile.ShowDialog() != DialogResult.OK) return;

      // Any exception from reading, converting or saving is caught and its message shown, so it
      // does not escape the click handler.
      try
      {
        // The numeric box defaults to 16, and the same value is used for both width and height.
        Int32 _size = (int)txtSize.Value;
        byte[] _imageBuffer = Pic.GetBytes(_openFile.FileName, _size, _size);
        // If the decoded image is not a Bitmap, the as-cast passes null on to
        // GetTransparentBackgroundImage.
        _imageBuffer = Pic.ConvertToBytes(GraphicsTool.GetTransparentBackgroundImage(Pic.ConvertToImage(_imageBuffer) as Bitmap));
        Pic.SavePicture(_openFile.FileName, _imageBuffer, _size);
      }
      catch (Exception _ex)
      {
        MessageBox.Show(_ex.Message);
      }
    }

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
      this.btnSelectIcon = new System.Windows.Forms.Button();
      this.txtSize = new System.Windows.Forms.NumericUpDown();
      this.lblSize = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.txtSize)).BeginInit();
      this.SuspendLayout();
      // 
      // btnSelectIcon
      // 
      this.btnSelectIcon.Location = new System.Drawing.Point(74, 41);
      this.btnSelectIcon.Name = "btnSelectIcon";
      this.btnSelectIcon.Size = new System.Drawing.Size(280, 23);
      this.btnSelectIcon.TabIndex = 0;
      this.btnSelectIcon.Text = "select icon";
      this.btnSelectIcon.UseVisualStyleBackColor = true;
      this.btnSelectIcon.Click += new System.EventHandler(this.btnSelectIcon_Click);
      // 
      // txtSize
      // 
      this.txtSize.Location = new System.Drawing.Point(111, 97);
      this.txtSize.Name = "txtSize";
      this.txtSize.Size = new System.Drawing.Size(243, 21);
      this.txtSize.TabIndex = 1;
      this.txtSize.Value = new decimal(new int[] { 16, 0, 0, 0 });
      // 
      // lblSize
      // 
      this.lblSize.AutoSize = true;
      this.lblSize.Location = new System.Drawing.Point(73, 100);
      this.lblSize.Name = "lblSize";
      this.lblSize.Size = new System.Drawing.Size(29, 12);
      this.lblSize.TabIndex = 2;
      this.lblSize.Text = "size";
      // 
      // FrmIconBackground
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(446, 241);
      this.Controls.Add(this.lblSize);
      this.Controls.Add(this.txtSize);
      this.Controls.Add(this.btnSelectIcon);
      this.Name = "FrmIconBackground";
      this.Text = "icon back ground";
      ((System.ComponentModel.ISupportInitialize)(this.txtSize)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
