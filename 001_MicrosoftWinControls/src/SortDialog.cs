/*
 * Dialog that lets the user pick and order sort fields from ConfigList and returns them as sort
 * strings. On Load, Init builds a DataTable with one row per SortData, wraps it in a DataView and
 * binds it to a grid whose columns CreateStyle defines. Double-clicking a row toggles whether it
 * takes part and renumbers FieldIndex 1..n; clicking the third column flips descending for rows
 * that take part. OK turns the numbered rows into FrontSortString (last name segments) and
 * BackSortString (full names), and Clear resets all rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls
{
    public class SortDialog : Form
    {
		#region 变量
		/// <summary>
		/// Must be assigned before Load, since CreateSortTable enumerates it and Init builds the
		/// table only once per instance.
		/// </summary>
		List<Microsoft.Common.SortData> m_configList = null;
		/// <summary>
		/// Results of the last OK, emptied by Clear; the front form uses the last dotted segment of
		/// each field name.
		/// </summary>
		string m_frontSortString = "";
		/// <summary>
		/// Same fields and order as the front string, but with full field names.
		/// </summary>
		string m_backSortString = "";
        /// <summary>
        /// Headers for the order, caption and direction columns; CreateStyle reads the first three
        /// comma-separated parts, so fewer than three fails there.
        /// </summary>
        string m_fieldsText = "Order,Field,Desc";

        /// <summary>
        /// Any value other than "sort" hides the direction column, widens the order column and
        /// makes the result getters drop ASC and DESC.
        /// </summary>
        string m_formType = "sort";

        private PictureBox pictureBox1;
        private Label lblPrompt;
        private DataGridView dgList;
        private Button btnCancel;
        private Button btnClear;
        private Button btnConfirm;
        private PanelEx panelEx1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 函数
        //===========
        public SortDialog()
        {
            InitializeComponent();
        }

		public List<Microsoft.Common.SortData> ConfigList
		{
			get
			{
				return m_configList;
			}
			set
			{
				m_configList = value;
			}
		}

		public string FrontSortString
		{
			get
			{
                if (m_formType.ToLower().Trim() == "sort")
                {
                    return m_frontSortString;
                }
                else
                {
                    // e.g. "Name ASC,Age DESC" becomes "Name ,Age "; the space before each keyword
                    // remains.
                    return m_frontSortString.Replace("DESC", "").Replace("ASC", "");
                }
			}
		}

		public string BackSortString
		{
			get
			{
                if (m_formType.ToLower().Trim() == "sort")
                {
                    return m_backSortString;
                }
                else
                {
                    return m_backSortString.Replace("DESC", "").Replace("ASC", "");
                }
			}
		}

		public string PromptText
		{
			get
			{
				return lblPrompt.Text;
			}
			set
			{
				lblPrompt.Text = value;
			}
		}

		public string ClearButtonText
		{
			get
			{
				return btnClear.Text;
			}
			set
			{
				btnClear.Text = value;
			}
		}

		public string ConfirmButtonText
		{
			get
			{
				return btnConfirm.Text;
			}
			set
			{
				btnConfirm.Text = value;
			}
		}

		public string CancelButtonText
		{
			get
			{
				return btnCancel.Text;
			}
			set
			{
				btnCancel.Text = value;
			}
		}

        public string FieldsText
        {
            get
            {
                return m_fieldsText;
            }
            set
            {
                m_fieldsText = value;
            }
        }

        public System.Drawing.Image ConfrimImage
        {
            get 
            {
                return btnConfirm.Image;
            }
            set 
            {
                btnConfirm.Image = value;
            }
        }

        public System.Drawing.Image CancelImage
        {
            get
            {
                return btnCancel.Image;
            }
            set
            {
                btnCancel.Image = value;
            }
        }

        public System.Drawing.Image ClearImage
        {
            get
            {
                return btnClear.Image;
            }
            set
            {
                btnClear.Image = value;
            }
        }

        public string FormType
        {
            get
            {
                return m_formType;
            }
            set
            {
                m_formType = value;
            }
        }
		#endregion

		#region 内部函数
        //=========================

        private void SortDialog_Load(object sender, EventArgs e)
		{
			Init();
		}

		private void dgList_Click(object sender, EventArgs e)
		{
			ResetCheckStatus();
		}

		private void dgList_DoubleClick(object sender, EventArgs e)
		{
			ResetSelectStatus();
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			CancelStatus();
		}

		private void btnConfirm_Click(object sender, EventArgs e)
		{
			SaveStatus();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		
		private void Init()
		{
            // A second Load on the same instance keeps the existing view and its selections.
            if (m_sortView != null)
            {
                return;
            }
            m_sortView = CreateSortTable().DefaultView;
            m_sortView.AllowNew = false;
            // CreateStyle makes the columns; Mono would add the generated ones back beside them
            dgList.AutoGenerateColumns = false;
            dgList.DataSource = m_sortView;
            CreateStyle();
		}

		DataView m_sortView = null;		
		/// <summary>
		/// FieldIndex stays DBNull until a row is chosen, and IsDesc starts as false.
		/// </summary>
		private DataTable CreateSortTable()
		{
			DataTable table = new DataTable("SelectTable");
			DataColumn column = null;

			column = new DataColumn("FieldIndex", typeof(int));
			table.Columns.Add(column);

			column = new DataColumn("FieldName", typeof(string));
			table.Columns.Add(column);

			column = new DataColumn("ShortFieldName", typeof(string));
			table.Columns.Add(column);

			column = new DataColumn("FieldCaption", typeof(string));
			table.Columns.Add(column);

			column = new DataColumn("IsDesc", typeof(bool));
			column.DefaultValue = false;
			table.Columns.Add(column);

			foreach (Microsoft.Common.SortData item in m_configList)
			{
				DataRow row = table.NewRow();
				row["FieldName"] = item.FieldName;
				row["FieldCaption"] = item.FieldCaption;
				// Keeps the text after the last dot, e.g. "T.Name" gives "Name"; a name without
				// dots is kept whole.
				row["ShortFieldName"] = item.FieldName.Split('.')[(item.FieldName.Split('.')).Length-1];
				table.Rows.Add(row);
			}

			return table;
		}

		/// <summary>
		/// Column order matters: ResetSelectStatus and ResetCheckStatus treat column index 2 as the
		/// IsDesc check box. Every column is NotSortable, so grid row indexes stay equal to the
		/// DataView indexes both handlers use.
		/// </summary>
		private void CreateStyle()
		{
			dgList.AllowUserToAddRows = false;
			dgList.Columns.Clear();

            string[] strArr = m_fieldsText.Split(',');
            DataGridViewColumn column = null;

			column = new DataGridViewTextBoxColumn();
            column.HeaderText = strArr[0];
            if (m_formType == "sort")
            {
                column.Width = 40;
            }
            else
            {
                column.Width = 60;
            }
			column.ValueType = typeof(int);
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
			column.DataPropertyName = "FieldIndex";
			column.ReadOnly = true;
			dgList.Columns.Add(column);

			column = new DataGridViewTextBoxColumn();
            column.HeaderText = strArr[1];
			column.ValueType = typeof(string);
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
			column.DataPropertyName = "FieldCaption";
			column.ReadOnly = true;
			dgList.Columns.Add(column);

			column = new DataGridViewCheckBoxColumn();
            // Exact comparison with "sort"; the order column width above depends on the same test.
            if (m_formType == "sort")
            {
                column.Visible = true;
            }
            else
            {
                column.Visible = false;
            }
            column.HeaderText = strArr[2];
			column.Width = 40;
			column.ValueType = typeof(bool);
			column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
			column.DataPropertyName = "IsDesc";
			dgList.Columns.Add(column);

			// Two hidden columns carry the short and full field names into the bound rows.
			column = new DataGridViewTextBoxColumn();
			column.HeaderText = "ShortFieldName";
			column.ValueType = typeof(string);
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
			column.DataPropertyName = "ShortFieldName";
			column.ReadOnly = true;
			column.Visible = false;
			dgList.Columns.Add(column);

			column = new DataGridViewTextBoxColumn();
			column.HeaderText = "FieldName";
			column.ValueType = typeof(string);
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
			column.DataPropertyName = "FieldName";
			column.ReadOnly = true;
			column.Visible = false;
			dgList.Columns.Add(column);
		}

		/// <summary>
		/// Clears every row's order and direction but leaves the dialog open; EndEdit commits each
		/// row edit.
		/// </summary>
		private void CancelStatus()
		{
			for (int i = 0; i < m_sortView.Count; i++)
			{
				m_sortView[i]["FieldIndex"] = DBNull.Value;
				m_sortView[i]["IsDesc"] = false;
				m_sortView[i].EndEdit();
			}

			m_frontSortString = "";
			m_backSortString = "";
			Refresh();
		}

		/// <summary>
		/// Uses rows with a positive FieldIndex in order; e.g. T.Name (1, ascending) and T.Age (2,
		/// descending) give "Name ASC,Age DESC" and "T.Name ASC,T.Age DESC". With no chosen rows
		/// both strings stay empty but the result is still OK.
		/// </summary>
		private void SaveStatus()
		{
			m_frontSortString = "";
			m_backSortString = "";

			DataRow[] rows = m_sortView.Table.Select("FieldIndex>0", "FieldIndex");
			for (int i = 0; i < rows.Length; i++)
			{
				string isDesc = "ASC";
				if ((bool)rows[i]["IsDesc"])
				{
					isDesc = "DESC";
				}
				if (m_frontSortString == "")
				{
					m_frontSortString = rows[i]["ShortFieldName"] + " " + isDesc;
					m_backSortString = rows[i]["FieldName"] + " " + isDesc;
				}
				else
				{
					m_frontSortString += "," + rows[i]["ShortFieldName"] + " " + isDesc;
					m_backSortString += "," + rows[i]["FieldName"] + " " + isDesc;
				}
			}

			// Setting DialogResult closes the form when it was shown with ShowDialog.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Toggles the current row in or out of the sort and keeps numbers contiguous; a
		/// double-click on the direction column only commits pending edits.
		/// </summary>
		private void ResetSelectStatus()
		{
			int rowIndex = dgList.CurrentCell.RowIndex;
			if (dgList.CurrentCell.ColumnIndex == 2)
			{
				m_sortView.Table.AcceptChanges();
				return;
			}

			if (m_sortView[rowIndex]["FieldIndex"] != DBNull.Value)
			{
				m_sortView[rowIndex]["FieldIndex"] = DBNull.Value;
				m_sortView[rowIndex]["IsDesc"] = false;
			}
			else
			{
				// A newly chosen row goes last, numbered one past the count of chosen rows, e.g. 3
				// when two are chosen.
				m_sortView[rowIndex]["FieldIndex"] = m_sortView.Table.Select("FieldIndex > 0").Length + 1;
			}

			m_sortView.Table.AcceptChanges();
			// Renumbers chosen rows 1..n in their existing order, closing gaps, e.g. 1, 3 after
			// removing 2 becomes 1, 2.
			DataRow[] rows = m_sortView.Table.Select("FieldIndex>0", "FieldIndex");
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i]["FieldIndex"] = i + 1;
			}

			m_sortView.Table.AcceptChanges();
		}

		private void ResetCheckStatus()
		{
			int rowIndex = dgList.CurrentCell.RowIndex;
			// Only the direction column is handled; clicks elsewhere change nothing.
			if (dgList.CurrentCell.ColumnIndex == 2)
			{
				if (m_sortView[rowIndex]["FieldIndex"] != DBNull.Value)
				{
					m_sortView[rowIndex]["IsDesc"] = !(bool)m_sortView[rowIndex]["IsDesc"];

					// Mono's check box cell toggles itself after Click as well, so there it stays
					// read-only and this toggle is the only one.
					dgList.CurrentCell.ReadOnly = Type.GetType("Mono.Runtime") != null;
				}
				else
				{
					// A row not in the sort cannot be marked descending: the box is forced off and
					// made read-only.
					dgList.CurrentCell.Value = false;
					dgList.CurrentCell.ReadOnly = true;
				}
			}
		}

        #endregion

        #region 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortDialog));
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            this.pictureBox1 = new PictureBox();
            this.lblPrompt = new Label();
            this.btnCancel = new Button();
            this.btnClear = new Button();
            this.btnConfirm = new Button();
            this.panelEx1 = new PanelEx();
            this.dgList = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(7, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 93;
            this.pictureBox1.TabStop = false;
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(27, 9);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(143, 12);
            this.lblPrompt.TabIndex = 92;
            this.lblPrompt.Text = "the will set sort rules";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImageIndex = 5;
            this.btnCancel.Location = new System.Drawing.Point(285, 449);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(54, 22);
            this.btnCancel.TabIndex = 91;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.ImageIndex = 3;
            this.btnClear.Location = new System.Drawing.Point(4, 449);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(58, 22);
            this.btnClear.TabIndex = 90;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnConfirm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfirm.ImageIndex = 1;
            this.btnConfirm.Location = new System.Drawing.Point(226, 449);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(53, 22);
            this.btnConfirm.TabIndex = 89;
            this.btnConfirm.Text = "OK";
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelEx1.Controls.Add(this.dgList);
            this.panelEx1.Location = new System.Drawing.Point(6, 28);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new Padding(1);
            this.panelEx1.Size = new System.Drawing.Size(331, 415);
            this.panelEx1.TabIndex = 95;
            // 
            // dgList
            // 
            this.dgList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgList.BackgroundColor = System.Drawing.Color.White;
            this.dgList.BorderStyle = BorderStyle.None;
            this.dgList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgList.Dock = DockStyle.Fill;
            this.dgList.GridColor = System.Drawing.Color.Silver;
            this.dgList.Location = new System.Drawing.Point(1, 1);
            this.dgList.MultiSelect = false;
            this.dgList.Name = "dgList";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgList.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgList.RowHeadersVisible = false;
            this.dgList.RowHeadersWidth = 17;
            this.dgList.RowTemplate.Height = 21;
            this.dgList.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgList.Size = new System.Drawing.Size(329, 413);
            this.dgList.TabIndex = 94;
            this.dgList.Click += new EventHandler(this.dgList_Click);
            this.dgList.DoubleClick += new EventHandler(this.dgList_DoubleClick);
            // 
            // SortDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 479);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnConfirm);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SortDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "please set sort rules";
            this.Load += new EventHandler(this.SortDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
