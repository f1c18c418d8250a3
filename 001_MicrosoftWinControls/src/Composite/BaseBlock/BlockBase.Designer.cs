using System.Windows.Forms;
using System.ComponentModel;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    public partial class BlockBase : UserControl
    {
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
            this.hd = new System.Windows.Forms.Panel();
            this.bd = new Microsoft.WinControls.PanelEx();
            this.lblTitle = new Microsoft.WinControls.Base.CollapseLabel();
            this.hd.SuspendLayout();
            this.SuspendLayout();
            // 
            // hd
            // 
            this.hd.Controls.Add(this.lblTitle);
            this.hd.Dock = System.Windows.Forms.DockStyle.Top;
            this.hd.Location = new System.Drawing.Point(0, 0);
            this.hd.Name = "hd";
            this.hd.Size = new System.Drawing.Size(393, 35);
            this.hd.TabIndex = 4;
            // 
            // bd
            // 
            this.bd.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bd.BackColor = System.Drawing.Color.White;
            this.bd.BorderColor = System.Drawing.Color.Gray;
            this.bd.CustomBoderStyle = Microsoft.WinControls.CustomBorderStyle.Default;
            this.bd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bd.Location = new System.Drawing.Point(0, 35);
            this.bd.Margin = new System.Windows.Forms.Padding(0);
            this.bd.Name = "bd";
            this.bd.Padding = new System.Windows.Forms.Padding(1);
            this.bd.Radius = 0;
            this.bd.Size = new System.Drawing.Size(393, 349);
            this.bd.TabIndex = 5;
            this.bd.Paint += new System.Windows.Forms.PaintEventHandler(this.bd_paint);
            // 
            // lblTitle
            // 
            this.lblTitle.CollapseIcon = Microsoft.WinControls.Base.CollapseIconType.None;
            this.lblTitle.CollapseIconOffsetX = -5;
            this.lblTitle.CollapseIconOffsetY = 0;
            this.lblTitle.CollapseIconPosition = Microsoft.WinControls.Base.CollapseIconPosition.Left;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.IsCollapsed = true;
            this.lblTitle.IsShowSplitLine = false;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.OffsetX = 0;
            this.lblTitle.OffsetY = 3;
            this.lblTitle.ParentObject = null;
            this.lblTitle.Size = new System.Drawing.Size(393, 35);
            this.lblTitle.SplitLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "   ";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.TitleIcon = Microsoft.WinControls.Base.BlockTitleIconType.None;
            // 
            // BlockBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bd);
            this.Controls.Add(this.hd);
            this.Name = "BlockBase";
            this.Size = new System.Drawing.Size(393, 384);
            this.hd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        public Panel hd;
        public Microsoft.WinControls.Base.CollapseLabel lblTitle;
        public PanelEx bd;

    }
}
