/*
 * Designer half of the picture browser. It builds a flow panel that fills the control and holds
 * the add label, and a file dialog for picking images. It wires the label's Click and Paint events
 * and the control's Load event to handlers in PictureBrowserEx.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.PictureBrowser
{
    public partial class PictureBrowserEx
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.icc = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Label();
            this.browser = new System.Windows.Forms.OpenFileDialog();
            this.icc.SuspendLayout();
            this.SuspendLayout();
            // 
            // icc
            // 
            this.icc.Controls.Add(this.btnAdd);
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Margin = new System.Windows.Forms.Padding(0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(653, 119);
            this.icc.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 80);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Tag = "";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_click);
            this.btnAdd.Paint += new System.Windows.Forms.PaintEventHandler(this.btnAdd_paint);
            // 
            // PictureBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.icc);
            this.Name = "PictureBrowser";
            this.Size = new System.Drawing.Size(653, 119);
            this.Load += new System.EventHandler(this.pictureBrowser_load);
            this.icc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Panel that the tiles and the add label flow in. Clear keeps only the control named
        /// btnAdd.
        /// </summary>
        private FlowLayoutPanel icc;
        private Label btnAdd;
        /// <summary>
        /// One dialog serves every add, and btnAdd_click sets its filter before each show.
        /// </summary>
        private OpenFileDialog browser;
    }
}
