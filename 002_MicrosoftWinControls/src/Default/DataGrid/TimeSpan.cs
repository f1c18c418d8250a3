/*
 * A filter panel for choosing a start and an end time with two HH:mm pickers. Confirm packs both
 * picker values into a DateTimeSpan, stores it in the panel's Tag and raises AfterConfirm with the
 * panel as sender. FrmColumnFilter then turns that Tag into its ReturnObject. The clear button
 * resets both pickers to midnight of the current day.
 */
using Microsoft.WinControls.Default.Buttons;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
	/// <summary>
	/// Inside this namespace this name hides System.TimeSpan, so code here that needs the system
	/// type has to qualify it.
	/// </summary>
	public class TimeSpan : PanelBase
	{
        public EventHandler AfterConfirm;

        private System.ComponentModel.IContainer components;
        private Label lblFrom;
        private Label lblTo;
        private DateTimePickerEx timeFrom;
        private DateTimePickerEx timeTo;
        private ButtonEx btnConfirm;
        private ButtonEx btnCancel;

        public TimeSpan()
        {
            this.InitializeComponent();
        }

        #region 事件处理器
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The DateTimeSpan is only built and stored in Tag when a handler is attached; with
            // none, the click does nothing.
            if (this.AfterConfirm != null)
            {
                Microsoft.WinControls.ComModel.DateTimeSpan s = new ComModel.DateTimeSpan();
                s.From = this.timeFrom.Value;
                s.To = this.timeTo.Value;
                this.Tag = s;
                this.AfterConfirm(this, e);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only the date part of the current time is kept. For example, 14:37 on some day
            // resets both pickers to 00:00 of that same day.
            DateTime d = DateTime.Now;
            this.timeFrom.Value = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0);
            this.timeTo.Value = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0);
            this.timeFrom.Refresh();
        }

        #endregion

        public override void ShowData(ColumnFilterConfig _cfg)
        {
        }

        /// <summary>
        /// Both pickers have InitFace called again on every layout pass, after the base layout has
        /// placed them.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            this.timeTo.InitFace();
            this.timeFrom.InitFace();
        }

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
            this.lblFrom = new Label();
            this.lblTo = new Label();
            this.timeFrom = new DateTimePickerEx();
            this.timeTo = new DateTimePickerEx();
            this.btnConfirm = new ButtonEx();
            this.btnCancel = new ButtonEx();
            this.SuspendLayout();
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Font = new Font("微软雅黑", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblFrom.Location = new Point(15, 30);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new Size(96, 28);
            this.lblFrom.TabIndex = 5;
            this.lblFrom.Text = "开始时间";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new Font("微软雅黑", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblTo.Location = new Point(15, 93);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new Size(96, 28);
            this.lblTo.TabIndex = 6;
            this.lblTo.Text = "结束时间";
            // 
            // timeFrom
            // 
            this.timeFrom.BackColor = Color.White;
            this.timeFrom.CustomBorderColor = Color.White;
            this.timeFrom.Font = new Font("宋体", 20F);
            this.timeFrom.Format = "HH:mm";
            this.timeFrom.IsCanSelect = false;
            this.timeFrom.IsDrawBorder = true;
            this.timeFrom.Location = new Point(127, 21);
            this.timeFrom.Margin = new Padding(7, 7, 7, 7);
            this.timeFrom.Name = "timeFrom";
            this.timeFrom.Padding = new Padding(0, 0, 4, 0);
            this.timeFrom.ReadOnly = false;
            this.timeFrom.Size = new Size(202, 39);
            this.timeFrom.TabIndex = 10;
            this.timeFrom.Value = new DateTime(2018, 3, 16, 8, 53, 22, 585);
            // 
            // timeTo
            // 
            this.timeTo.BackColor = Color.White;
            this.timeTo.CustomBorderColor = Color.White;
            this.timeTo.Font = new Font("宋体", 20F);
            this.timeTo.Format = "HH:mm";
            this.timeTo.IsCanSelect = false;
            this.timeTo.IsDrawBorder = true;
            this.timeTo.Location = new Point(127, 82);
            this.timeTo.Margin = new Padding(7, 7, 7, 7);
            this.timeTo.Name = "timeTo";
            this.timeTo.Padding = new Padding(0, 0, 4, 0);
            this.timeTo.ReadOnly = false;
            this.timeTo.Size = new Size(202, 39);
            this.timeTo.TabIndex = 20;
            this.timeTo.Value = new DateTime(2018, 3, 16, 8, 53, 22, 585);
            // 
            // btnConfirm
            // 
            this.btnConfirm.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnConfirm.BackColor = Color.FromArgb(5, 205, 114);
            this.btnConfirm.BorderColor = Color.Transparent;
            this.btnConfirm.Cursor = Cursors.Hand;
            this.btnConfirm.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnConfirm.DisabledBorderColor = Color.Silver;
            this.btnConfirm.DisableForeColor = SystemColors.GrayText;
            this.btnConfirm.FocusBackColor = Color.FromArgb(5, 205, 114);
            this.btnConfirm.FocusBorderColor = Color.Empty;
            this.btnConfirm.FocusForeColor = Color.White;
            this.btnConfirm.Font = new Font("微软雅黑", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = Color.White;
            this.btnConfirm.ImageGrayLevelWhenDisable = 255;
            this.btnConfirm.ImageOffsetX = 0;
            this.btnConfirm.ImageOffsetY = 0;
            this.btnConfirm.IsProcessImageWhenDisable = false;
            this.btnConfirm.IsProcessTransparentBackground = false;
            this.btnConfirm.Location = new Point(101, 158);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 16;
            this.btnConfirm.Size = new Size(110, 51);
            this.btnConfirm.TabIndex = 21;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.TextOffsetX = 0;
            this.btnConfirm.TextOffsetY = 0;
            this.btnConfirm.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnConfirm.Tip.Count = 0;
            this.btnConfirm.Tip.Font = new Font("微软雅黑", 9F);
            this.btnConfirm.Tip.ForeColor = Color.White;
            this.btnConfirm.Tip.OffsetY = 0;
            this.btnConfirm.Tip.OffseX = 0;
            this.btnConfirm.Tip.Radius = 8;
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.FromArgb(5, 205, 114);
            this.btnCancel.BorderColor = Color.Transparent;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnCancel.DisabledBorderColor = Color.Silver;
            this.btnCancel.DisableForeColor = SystemColors.GrayText;
            this.btnCancel.FocusBackColor = Color.FromArgb(5, 205, 114);
            this.btnCancel.FocusBorderColor = Color.Empty;
            this.btnCancel.FocusForeColor = Color.White;
            this.btnCancel.Font = new Font("微软雅黑", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.ImageGrayLevelWhenDisable = 255;
            this.btnCancel.ImageOffsetX = 0;
            this.btnCancel.ImageOffsetY = 0;
            this.btnCancel.IsProcessImageWhenDisable = false;
            this.btnCancel.IsProcessTransparentBackground = false;
            this.btnCancel.Location = new Point(226, 158);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 16;
            this.btnCancel.Size = new Size(110, 51);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "清除";
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 0;
            this.btnCancel.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // TimeSpan
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.timeTo);
            this.Controls.Add(this.timeFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.lblFrom);
            this.Name = "TimeSpan";
            this.Size = new Size(388, 301);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
