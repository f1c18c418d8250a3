namespace Microsoft.WinControls.Default.FlashPanel
{
    partial class FlashMessagePanel
    {
        private System.ComponentModel.IContainer components=null;

        public System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Timer timer1;
        private PanelEx icc;
        public System.Windows.Forms.PictureBox CloseButton;
        private System.Windows.Forms.PictureBox icon;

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
            this.components=new System.ComponentModel.Container();
            this.timer1=new System.Windows.Forms.Timer(this.components);
            this.icc=new PanelEx();
            this.lblMessage=new System.Windows.Forms.Label();
            this.CloseButton=new System.Windows.Forms.PictureBox();
            this.icon=new System.Windows.Forms.PictureBox();
            this.icc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick+=new System.EventHandler(this.timer1_Tick);
            // 
            // icc
            // 
            this.icc.ArcAnchor=System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|
                System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
            this.icc.ArrowDockStyle=Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.icc.ArrowHeight=0;
            this.icc.ArrowOffset=0;
            this.icc.ArrowWidth=0;
            this.icc.BackColor=System.Drawing.Color.WhiteSmoke;
            this.icc.BackgroundImageLayout=System.Windows.Forms.ImageLayout.Center;
            this.icc.BorderColor=System.Drawing.Color.Silver;
            this.icc.BottomBorderIndent=0;
            this.icc.Controls.Add(this.lblMessage);
            this.icc.Controls.Add(this.CloseButton);
            this.icc.Controls.Add(this.icon);
            this.icc.CustomBoderStyle=CustomBorderStyle.Radius;
            this.icc.Dock=System.Windows.Forms.DockStyle.Fill;
            this.icc.HeaderBackColor=System.Drawing.Color.Empty;
            this.icc.HeaderBottomLineColor=System.Drawing.Color.Empty;
            this.icc.HeaderBottomLineOffsetY=0;
            this.icc.HeaderHeight=0;
            this.icc.HeaderWidth=0;
            this.icc.IsHideBottomBorder=false;
            this.icc.IsHideLeftBorder=false;
            this.icc.IsHideRightBorder=false;
            this.icc.IsHideTopBorder=false;
            this.icc.IsIgnoreBorder=false;
            this.icc.LeftBorderIndent=0;
            this.icc.Location=new System.Drawing.Point(0,0);
            this.icc.Name="icc";
            this.icc.Padding=new System.Windows.Forms.Padding(5,2,5,2);
            this.icc.Radius=8;
            this.icc.RightBorderIndent=0;
            this.icc.ShadowColor=System.Drawing.Color.DarkGray;
            this.icc.ShadowWidth=3;
            this.icc.Size=new System.Drawing.Size(164,40);
            this.icc.TabIndex=11;
            this.icc.Click+=new System.EventHandler(this.icc_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Dock=System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.ForeColor=System.Drawing.Color.Red;
            this.lblMessage.ImageAlign=System.Drawing.ContentAlignment.TopLeft;
            this.lblMessage.Location=new System.Drawing.Point(25,2);
            this.lblMessage.Margin=new System.Windows.Forms.Padding(0);
            this.lblMessage.Name="lblMessage";
            this.lblMessage.Padding=new System.Windows.Forms.Padding(0,0,0,1);
            this.lblMessage.Size=new System.Drawing.Size(104,36);
            this.lblMessage.TabIndex=6;
            this.lblMessage.Text="flash panel";
            this.lblMessage.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMessage.Click+=new System.EventHandler(this.icc_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.BackgroundImage=Microsoft.WinControls.Properties.Resources.close3;
            this.CloseButton.BackgroundImageLayout=System.Windows.Forms.ImageLayout.Center;
            this.CloseButton.Cursor=System.Windows.Forms.Cursors.Hand;
            this.CloseButton.Dock=System.Windows.Forms.DockStyle.Right;
            this.CloseButton.Location=new System.Drawing.Point(129,2);
            this.CloseButton.Margin=new System.Windows.Forms.Padding(0);
            this.CloseButton.Name="CloseButton";
            this.CloseButton.Size=new System.Drawing.Size(30,36);
            this.CloseButton.TabIndex=11;
            this.CloseButton.TabStop=false;
            this.CloseButton.Click+=new System.EventHandler(this.icc_Click);
            // 
            // icon
            // 
            this.icon.BackgroundImage=Microsoft.WinControls.Properties.Resources.tip1;
            this.icon.BackgroundImageLayout=System.Windows.Forms.ImageLayout.Center;
            this.icon.Dock=System.Windows.Forms.DockStyle.Left;
            this.icon.Location=new System.Drawing.Point(5,2);
            this.icon.Name="icon";
            this.icon.Size=new System.Drawing.Size(20,36);
            this.icon.TabIndex=8;
            this.icon.TabStop=false;
            this.icon.Click+=new System.EventHandler(this.icc_Click);
            // 
            // FlashMessagePanel
            // 
            this.AutoScaleDimensions=new System.Drawing.SizeF(6F,12F);
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor=System.Drawing.Color.Transparent;
            this.BackgroundImageLayout=System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.icc);
            this.Name="FlashMessagePanel";
            this.Size=new System.Drawing.Size(164,40);
            this.Load+=new System.EventHandler(this.flashMessagePanel_load);
            this.VisibleChanged+=new System.EventHandler(this.flashMessagePanel_visibleChanged);
            this.icc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
