namespace Microsoft.WinControls.Composite.BaseBlock
{
    partial class BlockBase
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
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            this.bannerHead = new System.Windows.Forms.Panel();
            this.lblTitle = new Microsoft.WinControls.Base.CollapseLabel();
            this.bannerAction = new System.Windows.Forms.Panel();
            this.toolbar = new Microsoft.WinControls.Default.Toolbar.ToolbarEx();
            this.spLine = new LineSpeator();
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.bannerBody = new System.Windows.Forms.Panel();
            this.bannerHead.SuspendLayout();
            this.bannerAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerHead
            // 
            this.bannerHead.Controls.Add(this.lblTitle);
            this.bannerHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerHead.Location = new System.Drawing.Point(0, 0);
            this.bannerHead.Margin = new System.Windows.Forms.Padding(0);
            this.bannerHead.Name = "bannerHead";
            this.bannerHead.Size = new System.Drawing.Size(393, 30);
            this.bannerHead.TabIndex = 4;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.CollapseIcon = Microsoft.WinControls.Base.CollapseIconType.None;
            this.lblTitle.CollapseIconOffsetX = -5;
            this.lblTitle.CollapseIconOffsetY = 0;
            this.lblTitle.CollapseIconPosition = Microsoft.WinControls.Base.CollapseIconPosition.Left;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Format = null;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = false;
            this.lblTitle.IsCollapsed = true;
            this.lblTitle.IsShowSplitLine = true;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.OffsetX = 0;
            this.lblTitle.OffsetY = 0;
            this.lblTitle.ParentObject = null;
            this.lblTitle.Size = new System.Drawing.Size(393, 30);
            this.lblTitle.SplitLineColor = System.Drawing.Color.Gainsboro;
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "   ";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblTitle.TitleIcon = Microsoft.WinControls.Base.BlockTitleIconType.None;
            this.lblTitle.SizeChanged += new System.EventHandler(this.lblTitle_sizeChanged);
            // 
            // bannerAction
            // 
            this.bannerAction.Controls.Add(this.toolbar);
            this.bannerAction.Controls.Add(this.spLine);
            this.bannerAction.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerAction.Location = new System.Drawing.Point(0, 30);
            this.bannerAction.Name = "bannerAction";
            this.bannerAction.Size = new System.Drawing.Size(393, 24);
            this.bannerAction.TabIndex = 6;
            // 
            // toolbar
            // 
            this.toolbar.AutoSize = false;
            this.toolbar.BackColor = System.Drawing.SystemColors.Control;
            this.toolbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolbar.IsClearTail = true;
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(393, 22);
            this.toolbar.TabIndex = 0;
            this.toolbar.Text = "toolStrip1";
            // 
            // spLine
            // 
            this.spLine.Direction = SplitLineDirection.Horizontal;
            this.spLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spLine.LineColorA = System.Drawing.Color.WhiteSmoke;
            this.spLine.LineColorB = System.Drawing.Color.Gainsboro;
            this.spLine.LinePattern = null;
            this.spLine.Location = new System.Drawing.Point(0, 22);
            this.spLine.Name = "spLine";
            this.spLine.OffsetLength = 0;
            this.spLine.ShadowColor = System.Drawing.Color.Empty;
            this.spLine.ShadowType = SplitShadowType.None;
            this.spLine.ShadowWidth = 0;
            this.spLine.Size = new System.Drawing.Size(393, 2);
            this.spLine.TabIndex = 20;
            // 
            // bannerFooter
            // 
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(0, 362);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.bannerFooter.Size = new System.Drawing.Size(393, 22);
            this.bannerFooter.TabIndex = 7;
            this.bannerFooter.Visible = false;
            this.bannerFooter.Paint += new System.Windows.Forms.PaintEventHandler(this.bannerFooter_paint);
            // 
            // bannerBody
            // 
            this.bannerBody.BackColor = System.Drawing.Color.White;
            this.bannerBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerBody.Location = new System.Drawing.Point(0, 54);
            this.bannerBody.Name = "bannerBody";
            this.bannerBody.Size = new System.Drawing.Size(393, 308);
            this.bannerBody.TabIndex = 8;
            this.bannerBody.Paint += new System.Windows.Forms.PaintEventHandler(this.bannerBody_paint);
            // 
            // BlockBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerBody);
            this.Controls.Add(this.bannerFooter);
            this.Controls.Add(this.bannerAction);
            this.Controls.Add(this.bannerHead);
            this.Name = "BlockBase";
            this.Size = new System.Drawing.Size(393, 384);
            this.bannerHead.ResumeLayout(false);
            this.bannerAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel bannerHead;
        public Base.CollapseLabel lblTitle;
        private System.Windows.Forms.Panel bannerAction;
        private LineSpeator spLine;
        public Default.Toolbar.ToolbarEx toolbar;
        public System.Windows.Forms.Panel bannerFooter;
        public System.Windows.Forms.Panel bannerBody;
    }
}
