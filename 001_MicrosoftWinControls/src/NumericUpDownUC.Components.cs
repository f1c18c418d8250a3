/*
 * Creates and lays out the child controls: a white PanelEx that holds a borderless, center-aligned
 * SysNumericUpDown whose Maximum is 9999, set through the decimal int-array constructor.
 */
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Base;
namespace Microsoft.WinControls
{
    public partial class NumericUpDownUC
    {
        private System.ComponentModel.IContainer components = null;
        private PanelEx icc;
        public SysNumericUpDown NumericBox;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, if there is one, only on the Dispose()
            // path and before calling the base.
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
            this.icc = new PanelEx();
            this.NumericBox = new SysNumericUpDown();
            this.icc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericBox)).BeginInit();
            this.SuspendLayout();
            // 
            // icc
            //
            this.icc.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.icc.BackColor = System.Drawing.Color.White;
            this.icc.BorderColor = System.Drawing.Color.White;
            this.icc.Controls.Add(this.NumericBox);
            this.icc.CustomBoderStyle = CustomBorderStyle.Default;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Margin = new System.Windows.Forms.Padding(0);
            this.icc.Name = "icc";
            this.icc.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.icc.Radius = 0;
            this.icc.Size = new System.Drawing.Size(153, 32);
            this.icc.TabIndex = 2;
            // 
            // NumericBox
            // 
            this.NumericBox.BackColor = System.Drawing.Color.White;
            this.NumericBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NumericBox.Font = new System.Drawing.Font("宋体", 9F);
            this.NumericBox.Location = new System.Drawing.Point(3, 3);
            this.NumericBox.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.NumericBox.Name = "NumericBox";
            this.NumericBox.Size = new System.Drawing.Size(64, 17);
            this.NumericBox.TabIndex = 4;
            this.NumericBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // NumericUpDownUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.icc);
            this.Name = "NumericUpDownUC";
            this.Size = new System.Drawing.Size(159, 36);
            this.icc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
