using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.SelectControl
{
    public partial class FrmDropDownListOne
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
    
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.pnlNoFoundPrompt = new System.Windows.Forms.Panel();
            this.lblNoFoundPrompt = new System.Windows.Forms.Label();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.loadTimer = new System.Windows.Forms.Timer(this.components);
            this.lblPrompt = new System.Windows.Forms.Label();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.icc = new PanelEx();
            this.bannerWork.SuspendLayout();
            this.pnlNoFoundPrompt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerTop.SuspendLayout();
            this.icc.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerWork
            // 
            this.bannerWork.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerWork.Controls.Add(this.pnlNoFoundPrompt);
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(12, 35);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(608, 362);
            this.bannerWork.TabIndex = 1;
            // 
            // pnlNoFoundPrompt
            // 
            this.pnlNoFoundPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNoFoundPrompt.Controls.Add(this.lblNoFoundPrompt);
            this.pnlNoFoundPrompt.Location = new System.Drawing.Point(0, 10);
            this.pnlNoFoundPrompt.Name = "pnlNoFoundPrompt";
            this.pnlNoFoundPrompt.Size = new System.Drawing.Size(608, 31);
            this.pnlNoFoundPrompt.TabIndex = 3;
            this.pnlNoFoundPrompt.Visible = false;
            // 
            // lblNoFoundPrompt
            // 
            this.lblNoFoundPrompt.AutoSize = true;
            this.lblNoFoundPrompt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNoFoundPrompt.ForeColor = System.Drawing.Color.Red;
            this.lblNoFoundPrompt.Location = new System.Drawing.Point(5, 0);
            this.lblNoFoundPrompt.Margin = new System.Windows.Forms.Padding(0);
            this.lblNoFoundPrompt.Name = "lblNoFoundPrompt";
            this.lblNoFoundPrompt.Size = new System.Drawing.Size(15, 22);
            this.lblNoFoundPrompt.TabIndex = 0;
            this.lblNoFoundPrompt.Text = " ";
            // 
            // dg
            // 
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dg.CellBorderColor = System.Drawing.Color.White;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(221)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.White;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.White;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.Default;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.GridColor = System.Drawing.Color.White;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.White;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.White;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            gridListViewItemParameters1.Height = 143;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 125;
            this.dg.ListViewItemParameters = gridListViewItemParameters1;
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(71)))), ((int)(((byte)(71)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(88)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(221)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(88)))));
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 35;
            this.dg.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(608, 362);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 1;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.none;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Default;
            this.dg.VirtualMode = true;
            this.dg.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dg_cellFormatting);
            this.dg.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_cellMouseClick);
            this.dg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dg_keyDown);
            // 
            // loadTimer
            // 
            this.loadTimer.Tick += new System.EventHandler(this.timerLoader_tick);
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblPrompt.Location = new System.Drawing.Point(3, 7);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(125, 12);
            this.lblPrompt.TabIndex = 0;
            this.lblPrompt.Text = "注意：这里仅显示【】";
            // 
            // bannerTop
            // 
            this.bannerTop.Controls.Add(this.lblPrompt);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(12, 8);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(608, 27);
            this.bannerTop.TabIndex = 2;
            this.bannerTop.Visible = false;
            // 
            // icc
            // 
            this.icc.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.icc.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Left;
            this.icc.ArrowHeight = 0;
            this.icc.ArrowOffset = 0;
            this.icc.ArrowWidth = 0;
            this.icc.BackColor = System.Drawing.Color.White;
            this.icc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.icc.BorderColor = System.Drawing.Color.DarkGray;
            this.icc.BottomBorderIndent = 0;
            this.icc.Controls.Add(this.bannerWork);
            this.icc.Controls.Add(this.bannerTop);
            this.icc.CustomBoderStyle = CustomBorderStyle.Default;
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.HeaderBackColor = System.Drawing.Color.Empty;
            this.icc.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.icc.HeaderBottomLineOffsetY = 0;
            this.icc.HeaderHeight = 0;
            this.icc.HeaderWidth = 0;
            this.icc.IsHideBottomBorder = false;
            this.icc.IsHideLeftBorder = false;
            this.icc.IsHideRightBorder = false;
            this.icc.IsHideTopBorder = false;
            this.icc.IsIgnoreBorder = false;
            this.icc.LeftBorderIndent = 0;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Name = "icc";
            this.icc.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.icc.Radius = 0;
            this.icc.RightBorderIndent = 0;
            this.icc.ShadowColor = System.Drawing.Color.DarkGray;
            this.icc.ShadowWidth = 6;
            this.icc.Size = new System.Drawing.Size(632, 405);
            this.icc.TabIndex = 4;
            this.icc.Visible = false;
            // 
            // FrmDropDownListOne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(632, 405);
            this.Controls.Add(this.icc);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDropDownListOne";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "请选择数据";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmList_load);
            this.bannerWork.ResumeLayout(false);
            this.pnlNoFoundPrompt.ResumeLayout(false);
            this.pnlNoFoundPrompt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerTop.ResumeLayout(false);
            this.bannerTop.PerformLayout();
            this.icc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 
        /// </summary>
        private Panel bannerWork;
        /// <summary>
        /// 
        /// </summary>
        private System.Windows.Forms.Timer loadTimer;
        /// <summary>
        /// 
        /// </summary>
        private Label lblPrompt;
        /// <summary>
        /// 
        /// </summary>
        private Panel bannerTop;

        #endregion
        /// <summary>
        /// 
        /// </summary>
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        /// <summary>
        /// 
        /// </summary>
        private Panel pnlNoFoundPrompt;
        /// <summary>
        /// 
        /// </summary>
        private Label lblNoFoundPrompt;
        /// <summary>
        /// 
        /// </summary>
        private PanelEx icc;
    }
}
