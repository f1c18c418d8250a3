namespace Microsoft.WinControls.Default.ScrollNavigate
{
    partial class ScrollNavigatorEx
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScrollNavigatorEx));
            this.btnPrevious = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Label();
            this.icc = new System.Windows.Forms.Panel();
            this.btnDropDown = new Microsoft.WinControls.Default.DropDownIcon.DropDownIconEx();
            this.SuspendLayout();
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPrevious.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.btnPrevious.Location = new System.Drawing.Point(1, 1);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(30, 34);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "<";
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            this.btnPrevious.MouseEnter += new System.EventHandler(this.buttons_mouseEnter);
            this.btnPrevious.MouseLeave += new System.EventHandler(this.buttons_mouseLeave);
            this.btnPrevious.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttons_mouseMove);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNext.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.btnNext.Location = new System.Drawing.Point(387, 1);
            this.btnNext.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(30, 34);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = ">";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            this.btnNext.MouseEnter += new System.EventHandler(this.buttons_mouseEnter);
            this.btnNext.MouseLeave += new System.EventHandler(this.buttons_mouseLeave);
            this.btnNext.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttons_mouseMove);
            // 
            // icc
            // 
            this.icc.BackColor = System.Drawing.SystemColors.Control;
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.ForeColor = System.Drawing.Color.FromArgb(71, 71, 71);
            this.icc.Location = new System.Drawing.Point(31, 1);
            this.icc.Margin = new System.Windows.Forms.Padding(2);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(321, 34);
            this.icc.TabIndex = 2;
            this.icc.SizeChanged += new System.EventHandler(this.icc_SizeChanged);
            // 
            // btnDropDown
            // 
            this.btnDropDown.BackColor = System.Drawing.SystemColors.Control;
            this.btnDropDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDropDown.BackgroundImage")));
            this.btnDropDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDropDown.ButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.CharArrowDown;
            this.btnDropDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDropDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDropDown.Location = new System.Drawing.Point(352, 1);
            this.btnDropDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnDropDown.MouseOverBackColor = System.Drawing.Color.FromArgb(178, 224, 249);
            this.btnDropDown.Name = "btnDropDown";
            this.btnDropDown.PopupExtensionData.ArcArgsData.LeftBottom = 16;
            this.btnDropDown.PopupExtensionData.ArcArgsData.LeftTop = 16;
            this.btnDropDown.PopupExtensionData.ArcArgsData.RightBottom = 16;
            this.btnDropDown.PopupExtensionData.ArcArgsData.RightTop = 16;
            this.btnDropDown.PopupExtensionData.ArrowBottomOffset = 0;
            this.btnDropDown.PopupExtensionData.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.btnDropDown.PopupExtensionData.ArrowHeight = 13;
            this.btnDropDown.PopupExtensionData.ArrowLefOffset = 25;
            this.btnDropDown.PopupExtensionData.ArrowRigthOffset = -30;
            this.btnDropDown.PopupExtensionData.ArrowTopOffset = 0;
            this.btnDropDown.PopupExtensionData.ArrowWidth = 20;
            this.btnDropDown.PopupExtensionData.BackColor = System.Drawing.SystemColors.Control;
            this.btnDropDown.PopupExtensionData.BorderColor = System.Drawing.Color.Silver;
            this.btnDropDown.PopupExtensionData.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDropDown.PopupExtensionData.FormHorizontalAlign = Microsoft.WinControls.Common.FormHorizontalAlign.Right;
            this.btnDropDown.PopupExtensionData.FormVerticalAlign = Microsoft.WinControls.Common.FormVerticalAlign.Top;
            this.btnDropDown.PopupExtensionData.Height = 49;
            this.btnDropDown.PopupExtensionData.ItemForeColor = System.Drawing.Color.White;
            this.btnDropDown.PopupExtensionData.ItemPadding = new System.Windows.Forms.Padding(5);
            this.btnDropDown.PopupExtensionData.LinkControl = null;
            this.btnDropDown.PopupExtensionData.OffsetBottom = 0;
            this.btnDropDown.PopupExtensionData.OffsetLeft = -30;
            this.btnDropDown.PopupExtensionData.OffsetRight = 30;
            this.btnDropDown.PopupExtensionData.OffsetTop = 0;
            this.btnDropDown.PopupExtensionData.Opacity = 0.75;
            this.btnDropDown.PopupExtensionData.ShadowColor = System.Drawing.Color.LightGray;
            this.btnDropDown.PopupExtensionData.ShadowWidth = 3;
            this.btnDropDown.PopupExtensionData.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnDropDown.PopupExtensionData.Width = 700;
            this.btnDropDown.PopupForm = null;
            this.btnDropDown.PopupSizeOnForm = true;
            this.btnDropDown.Size = new System.Drawing.Size(35, 34);
            this.btnDropDown.TabIndex = 140;
            // 
            // ScrollNavigatorEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.icc);
            this.Controls.Add(this.btnDropDown);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ScrollNavigator";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(418, 36);
            this.SizeChanged += new System.EventHandler(this.scrollNavigator_sizeChanged);
            this.ResumeLayout(false);

        }
       
        #endregion

        #region Variables

        public System.EventHandler AfterSelect;
        public System.EventHandler AfterDeactivate;
        public System.EventHandler AfterDropDownButtonClick;
        public System.EventHandler AfterPopupFormSelect;

        private System.Windows.Forms.Label btnPrevious;
        private System.Windows.Forms.Label btnNext;
        private System.Windows.Forms.Panel icc;
        private Default.DropDownIcon.DropDownIconEx btnDropDown;
        #endregion

    }
}
