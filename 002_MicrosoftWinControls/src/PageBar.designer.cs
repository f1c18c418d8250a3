using System;
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    partial class PageBar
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
            this.cc = new System.Windows.Forms.Panel();
            this.lblcc = new System.Windows.Forms.Panel();
            this.lblRecNumTail = new System.Windows.Forms.Label();
            this.lblRecNum = new System.Windows.Forms.Label();
            this.lblRecNumPrefix = new System.Windows.Forms.Label();
            this.lblPageCountTail = new System.Windows.Forms.Label();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.lblPageCountPrefix = new System.Windows.Forms.Label();
            this.btnLast = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.txtCurrentIndexcc = new System.Windows.Forms.Panel();
            this.txtCurrentIndex = new System.Windows.Forms.TextBox();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.cc.SuspendLayout();
            this.lblcc.SuspendLayout();
            this.txtCurrentIndexcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // cc
            // 
            this.cc.Controls.Add(this.lblcc);
            this.cc.Controls.Add(this.btnLast);
            this.cc.Controls.Add(this.btnNext);
            this.cc.Controls.Add(this.txtCurrentIndexcc);
            this.cc.Controls.Add(this.btnPrevious);
            this.cc.Controls.Add(this.btnFirst);
            this.cc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cc.Location = new System.Drawing.Point(0, 0);
            this.cc.Name = "cc";
            this.cc.Padding = new System.Windows.Forms.Padding(2);
            this.cc.Size = new System.Drawing.Size(460, 23);
            this.cc.TabIndex = 28;
            // 
            // lblcc
            // 
            this.lblcc.Controls.Add(this.lblRecNumTail);
            this.lblcc.Controls.Add(this.lblRecNum);
            this.lblcc.Controls.Add(this.lblRecNumPrefix);
            this.lblcc.Controls.Add(this.lblPageCountTail);
            this.lblcc.Controls.Add(this.lblPageCount);
            this.lblcc.Controls.Add(this.lblPageCountPrefix);
            this.lblcc.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblcc.Location = new System.Drawing.Point(176, 2);
            this.lblcc.Name = "lblcc";
            this.lblcc.Size = new System.Drawing.Size(210, 19);
            this.lblcc.TabIndex = 37;
            // 
            // lblRecNumTail
            // 
            this.lblRecNumTail.AutoSize = true;
            this.lblRecNumTail.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRecNumTail.Location = new System.Drawing.Point(93, 0);
            this.lblRecNumTail.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblRecNumTail.Name = "lblRecNumTail";
            this.lblRecNumTail.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.lblRecNumTail.Size = new System.Drawing.Size(41, 13);
            this.lblRecNumTail.TabIndex = 38;
            this.lblRecNumTail.Text = "条记录";
            this.lblRecNumTail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRecNum
            // 
            this.lblRecNum.AutoSize = true;
            this.lblRecNum.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRecNum.Location = new System.Drawing.Point(82, 0);
            this.lblRecNum.Name = "lblRecNum";
            this.lblRecNum.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.lblRecNum.Size = new System.Drawing.Size(11, 14);
            this.lblRecNum.TabIndex = 37;
            this.lblRecNum.Text = "0";
            this.lblRecNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRecNumPrefix
            // 
            this.lblRecNumPrefix.AutoSize = true;
            this.lblRecNumPrefix.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRecNumPrefix.Location = new System.Drawing.Point(55, 0);
            this.lblRecNumPrefix.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblRecNumPrefix.Name = "lblRecNumPrefix";
            this.lblRecNumPrefix.Padding = new System.Windows.Forms.Padding(10, 1, 0, 0);
            this.lblRecNumPrefix.Size = new System.Drawing.Size(27, 13);
            this.lblRecNumPrefix.TabIndex = 39;
            this.lblRecNumPrefix.Text = "共";
            this.lblRecNumPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPageCountTail
            // 
            this.lblPageCountTail.AutoSize = true;
            this.lblPageCountTail.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPageCountTail.Location = new System.Drawing.Point(38, 0);
            this.lblPageCountTail.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblPageCountTail.Name = "lblPageCountTail";
            this.lblPageCountTail.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.lblPageCountTail.Size = new System.Drawing.Size(17, 13);
            this.lblPageCountTail.TabIndex = 35;
            this.lblPageCountTail.Text = "页";
            this.lblPageCountTail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPageCount
            // 
            this.lblPageCount.AutoSize = true;
            this.lblPageCount.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPageCount.Location = new System.Drawing.Point(27, 0);
            this.lblPageCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.lblPageCount.Size = new System.Drawing.Size(11, 14);
            this.lblPageCount.TabIndex = 34;
            this.lblPageCount.Text = "0";
            this.lblPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPageCountPrefix
            // 
            this.lblPageCountPrefix.AutoSize = true;
            this.lblPageCountPrefix.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPageCountPrefix.Location = new System.Drawing.Point(0, 0);
            this.lblPageCountPrefix.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblPageCountPrefix.Name = "lblPageCountPrefix";
            this.lblPageCountPrefix.Padding = new System.Windows.Forms.Padding(10, 1, 0, 0);
            this.lblPageCountPrefix.Size = new System.Drawing.Size(27, 13);
            this.lblPageCountPrefix.TabIndex = 33;
            this.lblPageCountPrefix.Text = "共";
            this.lblPageCountPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLast
            // 
            this.btnLast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnLast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLast.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLast.Enabled = false;
            this.btnLast.FlatAppearance.BorderSize = 0;
            this.btnLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLast.Location = new System.Drawing.Point(146, 2);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(30, 19);
            this.btnLast.TabIndex = 29;
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Location = new System.Drawing.Point(116, 2);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(30, 19);
            this.btnNext.TabIndex = 28;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // txtCurrentIndexcc
            // 
            this.txtCurrentIndexcc.Controls.Add(this.txtCurrentIndex);
            this.txtCurrentIndexcc.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtCurrentIndexcc.Location = new System.Drawing.Point(62, 2);
            this.txtCurrentIndexcc.Name = "txtCurrentIndexcc";
            this.txtCurrentIndexcc.Size = new System.Drawing.Size(54, 19);
            this.txtCurrentIndexcc.TabIndex = 38;
            // 
            // txtCurrentIndex
            // 
            this.txtCurrentIndex.AcceptsReturn = true;
            this.txtCurrentIndex.AcceptsTab = true;
            this.txtCurrentIndex.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCurrentIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCurrentIndex.Enabled = false;
            this.txtCurrentIndex.Location = new System.Drawing.Point(0, 0);
            this.txtCurrentIndex.Margin = new System.Windows.Forms.Padding(0);
            this.txtCurrentIndex.Name = "txtCurrentIndex";
            this.txtCurrentIndex.Size = new System.Drawing.Size(54, 14);
            this.txtCurrentIndex.TabIndex = 36;
            this.txtCurrentIndex.Text = "1";
            this.txtCurrentIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPrevious.FlatAppearance.BorderSize = 0;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.Location = new System.Drawing.Point(32, 2);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(30, 19);
            this.btnPrevious.TabIndex = 26;
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFirst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFirst.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnFirst.FlatAppearance.BorderSize = 0;
            this.btnFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirst.Location = new System.Drawing.Point(2, 2);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(30, 19);
            this.btnFirst.TabIndex = 25;
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // PageBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cc);
            this.Name = "PageBar";
            this.Size = new System.Drawing.Size(460, 23);
            this.cc.ResumeLayout(false);
            this.lblcc.ResumeLayout(false);
            this.lblcc.PerformLayout();
            this.txtCurrentIndexcc.ResumeLayout(false);
            this.txtCurrentIndexcc.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel cc;
        private Button btnPrevious;
        private Button btnFirst;
        private Button btnNext;
        private Button btnLast;
        private Panel lblcc;
        private Label lblRecNumTail;
        private Label lblRecNum;
        private Label lblRecNumPrefix;
        private Label lblPageCountTail;
        private Label lblPageCount;
        private Label lblPageCountPrefix;
        private Panel txtCurrentIndexcc;
        private TextBox txtCurrentIndex;
    }
}
