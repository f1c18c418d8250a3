/*
 * Shows one page of candidate items with Select All and Add toolbar buttons, plus a page bar in
 * the footer. ShowData binds a page result's data to the grid, passes the result to the page bar
 * and hands it the current PageChanged delegate. Add, by button or double-click, raises AddClick
 * with null arguments and then clears the grid's selection. The owner must read the selection
 * inside its AddClick handler. InitFace runs once, on whichever of OnLoad or ShowData comes first,
 * with a null pageBar serving as the "not yet built" check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.Common;

namespace Microsoft.WinControls.Composite.RichSelect
{
	public class RichSelectList : BaseBlock.BlockBase
	{
		ToolStripButton tbbSelectAll;
		ToolStripButton tbbAdd;
		PageBar pageBar;

		PaginationResult<List<object>> m_pageResult;

		public EventHandler AddClick;
		public EventHandler PageChanged;

		public RichSelectList()
		{
			InitializeComponent();
			this.IsShowFooter = true;
		}
		
		public Microsoft.WinControls.Default.DataGrid.DataGridViewEx Grid 
		{
			get 
			{
				return this.dg;
			}
		}

		public PageBar PageBar
		{
			get {
				return this.pageBar;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Without this guard, a ShowData call made before load would cause a second set of
			// buttons and a second click handler to be added.
			if (this.pageBar == null)
			{
				this.InitFace();
			}
			this.SetEnabled();
		}

		private void dg_cellClick(object sender, DataGridViewCellEventArgs e)
		{
			this.SetEnabled();
		}

		/// <summary>
		/// A double-click on a row adds it the same way the Add button does.
		/// </summary>
		private void dg_cellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			this.AddToCheckedList();
		}

		private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			switch (e.ClickedItem.Name)														 
			{
				case "tbbSelectAll":
					this.dg.SetSelectedStatus(true, false);
					break;
				case "tbbAdd":
					this.AddToCheckedList();
					break;
			}

			this.SetEnabled();
		}


		/// <summary>
		/// Rebinding the data source, as ShowData does for each page, refreshes the buttons for the
		/// new rows.
		/// </summary>
		private void dg_dataSourceChanged(object sender, EventArgs e)
		{
			this.SetEnabled();
		}

		private void pageBar_pageChanged(object sender, EventArgs e)
		{
			if (this.PageChanged != null)
			{
				this.PageChanged(sender, e);
			}			
		}

		public void ShowData(PaginationResult<List<object>> _pageResult)
		{
			if (this.pageBar == null)
			{
				this.InitFace();
			}
			// The delegate value is copied at this moment, so handlers added to PageChanged later
			// reach the page bar only on the next ShowData call.
			this.pageBar.PageChanged = this.PageChanged;
			this.m_pageResult = _pageResult;
			// Assigning DataSource raises DataSourceChanged, which re-runs SetEnabled for the new
			// page.
			this.dg.DataSource = _pageResult.Data;
			this.pageBar.ShowData(_pageResult);
		}
		
		public void RefreshRowsStatus(List<object> _lst, bool _value = false)
		{
			// After the grid changes the listed rows' state, the buttons are recomputed because
			// row states may have changed.
			this.dg.SetRowsEnable(_lst, _value);

			this.SetEnabled();
		}

		public void SetEnabled()
		{
			this.tbbSelectAll.Enabled = this.dg.IsExistUnSelectedRows(false);
			// Add is enabled only while some row is selected, and Select All only while some row
			// is unselected.
			this.tbbAdd.Enabled = this.dg.IsExistSelectedRows(false);
		}

		/// <summary>
		/// The page bar is created here, not in the constructor, so PageBar returns null until
		/// OnLoad or ShowData has run.
		/// </summary>
		private void InitFace()
		{
			this.lblTitle.Text = "待选列表";
			this.SetBlockStyle(BaseBlock.ApplyStyle.Default, true);
			this.CreateToolbarButtons();
			this.toolbar.ItemClicked += new ToolStripItemClickedEventHandler(toolbar_itemClicked);

			var pageBar = this.pageBar = new PageBar();
			pageBar.Dock = DockStyle.Fill;
			this.bannerFooter.Controls.Add(pageBar);
		}

		private void CreateToolbarButtons()
		{
			var btn =
				this.tbbSelectAll = new ToolStripButton
				{
					DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
					Name = "tbbSelectAll",
					Text = "全选",
					Image = Microsoft.WinControls.Properties.Resources.tbbCehckAll
				};

			this.toolbar.Items.Add(btn);

			btn = this.tbbAdd = new ToolStripButton
			{
				DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
				Name = "tbbAdd",
				Text = "加入",
				Image = Microsoft.WinControls.Properties.Resources.tbbJoin
			};

			this.toolbar.Items.Add(btn);
		}

		private void AddToCheckedList()
		{
			// AddClick is raised before the selection is cleared, so its handler can still read
			// the selected rows from Grid; reversing the order would hand it an empty selection.
			if (this.AddClick != null)
			{
				this.AddClick(null, null);
			}

			this.dg.ClearSelection();
			// CurrentCell is cleared as well, so no row stays current, and SetEnabled then
			// recomputes the buttons for the now-empty selection.
			this.dg.CurrentCell = null;
			this.SetEnabled();
		}

		#region 代码生成器产生

		/// <summary> 清理所有正在使用的资源。 </summary>
		/// <param name="disposing"> 如果应释放托管资源，为 true；否则为 false。</param>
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
			Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters4 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
			Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig2 = new Microsoft.WinControls.Common.ListTreeViewConfig();
			Microsoft.WinControls.Common.MarkSign markSign2 = new Microsoft.WinControls.Common.MarkSign();
			this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
			this.bannerHead.SuspendLayout();
			this.bannerBody.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
			this.SuspendLayout();
			// bannerHead
			this.bannerHead.Location = new System.Drawing.Point(1, 1);
			this.bannerHead.Size = new System.Drawing.Size(533, 35);
			// lblTitle
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblTitle.OffsetY = 1;
			this.lblTitle.Size = new System.Drawing.Size(533, 35);
			this.lblTitle.Text = " ";
			// bannerFooter
			this.bannerFooter.Location = new System.Drawing.Point(1, 423);
			this.bannerFooter.Size = new System.Drawing.Size(533, 22);
			// bannerBody
			this.bannerBody.Controls.Add(this.dg);
			this.bannerBody.Location = new System.Drawing.Point(1, 60);
			this.bannerBody.Size = new System.Drawing.Size(533, 363);
			// dg
			this.dg.BackgroundColor = System.Drawing.Color.White;
			this.dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dg.CellBorderColor = System.Drawing.Color.Silver;
			this.dg.CellBorderIndent = 0;
			this.dg.CellBorderPattern = null;
			this.dg.CellBorderWidth = 1;
			this.dg.CellOffsetHeight = 0;
			this.dg.CheckColumnName = null;
			this.dg.ClickSpeedSpan = 0;
			this.dg.ColumnHeaderRowCount = 2;
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle12.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
			this.dg.ColumnHeadersHeight = 40;
			this.dg.CurrentRowOffsetHeight = 0;
			this.dg.CurrentRowOffsetHeightVisible = true;
			this.dg.CustomCellBorderVisible = true;
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle16.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle16.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dg.DefaultCellStyle = dataGridViewCellStyle16;
			this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
			this.dg.DisableBorderWidth = 5;
			this.dg.DisableCircleScale = 6;
			this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.dg.DisableForeColor = System.Drawing.Color.Gray;
			this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.Default;
			this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dg.GridColor = System.Drawing.Color.Gainsboro;
			this.dg.HeaderBackgroundImage = null;
			this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
			this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
			this.dg.HideSelection = false;
			this.dg.IgnoreCustomDraw = false;
			this.dg.IsDrawCellOutBorder = false;
			this.dg.IsIgnoreCurrentCellBackground = false;
			this.dg.IsIgnoreEc = false;
			this.dg.IsIgnoreHalfRow = false;
			this.dg.IsRefreshVisibleRangeWhenEc = true;
			this.dg.IsRepairBorder = false;
			this.dg.IsSuspending = false;
			gridListViewItemParameters4.Height = 143;
			gridListViewItemParameters4.Radius = 0;
			gridListViewItemParameters4.Space = 0;
			gridListViewItemParameters4.Width = 125;
			this.dg.ListViewItemParameters = gridListViewItemParameters4;
			this.dg.Location = new System.Drawing.Point(0, 0);
			this.dg.MinRowHeight = 0;
			this.dg.Name = "dg";
			this.dg.PrimaryKeyField = null;
			this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
			this.dg.RepairBottomLineOffsetY = -25;
			this.dg.RowHeadersVisible = false;
			this.dg.RowStateIconFieldName = null;
			this.dg.RowStateIconList = null;
			this.dg.RowStateIconOffsetX = 0;
			this.dg.RowStateIconOffsetY = 0;
			this.dg.RowTemplate.Height = 40;
			this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
			this.dg.SelectedCellBorderWidth = 1;
			this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dg.Size = new System.Drawing.Size(533, 363);
			this.dg.SuppressKeyPress = false;
			this.dg.SuspendFirstVisibleIndex = 0;
			this.dg.TabIndex = 1;
			this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
			listTreeViewConfig2.ChildListName = null;
			listTreeViewConfig2.CollapsedValue = null;
			listTreeViewConfig2.EcIconPropertyName = null;
			listTreeViewConfig2.ExpandedValue = null;
			listTreeViewConfig2.Indent = 12;
			markSign2.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
			markSign2.OffstX = 14;
			markSign2.OffstY = 3;
			markSign2.Size = new System.Drawing.Size(9, 9);
			markSign2.Type = Microsoft.WinControls.Common.MarkSignType.none;
			listTreeViewConfig2.MarkSign = markSign2;
			listTreeViewConfig2.ParentPropertyName = null;
			listTreeViewConfig2.RowSpanPropertyName = null;
			listTreeViewConfig2.StatusPropertyName = null;
			this.dg.TreeConfig = listTreeViewConfig2;
			this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Default;
			this.dg.VirtualMode = true;
			this.dg.DataSourceChanged += new System.EventHandler(this.dg_dataSourceChanged);
			this.dg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_cellClick);
			this.dg.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_cellDoubleClick);
			// RichSelectList
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Config.Body.BackColor = System.Drawing.SystemColors.Control;
			this.Config.Body.BorderColor = System.Drawing.Color.Silver;
			this.Config.Body.Font = new System.Drawing.Font("宋体", 9F);
			this.Config.Body.ForeColor = System.Drawing.Color.Black;
			this.Config.Body.Height = 35;
			this.Config.Header.BackColor = System.Drawing.SystemColors.Control;
			this.Config.Header.BackgroundImage = null;
			this.Config.Header.Font = new System.Drawing.Font("宋体", 9F);
			this.Config.Header.ForeColor = System.Drawing.Color.Black;
			this.Config.Header.Height = 35;
			this.Config.Header.Indent = 0;
			this.Config.Header.OffsetY = 0;
			this.Config.IsAutoFill = false;
			this.Config.IsInitExpanded = false;
			this.Config.Title = "";
			this.Name = "RichSelectList";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Size = new System.Drawing.Size(535, 446);
			this.bannerHead.ResumeLayout(false);
			this.bannerBody.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private System.ComponentModel.IContainer components;
		private Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
		#endregion
	}
}
