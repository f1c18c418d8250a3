/*
 * A single-choice list panel. ShowData turns each element of the config's DataSource into a
 * full-width Label. Hovering paints one label with the system highlight color. A click raises
 * AfterItemClick with the Label itself as sender, and FrmColumnFilter reads the data element back
 * from that Label's Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class ListOne : PanelBase
    {
        public EventHandler AfterItemClick;
        private System.ComponentModel.IContainer components;

        public ListOne()
            : base()
        {
            this.InitializeComponent();
        }
        #region 事件处理器
        private void li_mouseEnter(object sender, EventArgs e)
        {
            Label l = sender as Label;
            this.SetCurrentItem(l);
        }

        private void li_mouseLeave(object sender, EventArgs e)
        {
            // Leaving a label clears every highlight. When the pointer moves straight to another
            // label, that label's MouseEnter repaints it right after.
            this.SetCurrentItem(null);
        }

        private void li_click(object sender, EventArgs e)
        {
            if (this.AfterItemClick != null)
            {
                this.AfterItemClick(sender, e);
            }
        }
        #endregion

        /// <summary>
        /// DataSource must be an IEnumerable: a null or non-enumerable value makes the foreach
        /// throw before any label is added.
        /// </summary>
        public override void ShowData(ColumnFilterConfig _cfg)
        {
            this.BackColor = _cfg.BackColor;
            foreach (object row in _cfg.DataSource as System.Collections.IEnumerable)
            {
                Label l = new Label();
                l.AutoSize = false;
                l.Dock = DockStyle.Top;
                l.Height = _cfg.LineHeight;
                l.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                l.ForeColor = _cfg.ForeColor;
                l.Font = _cfg.Font;
                l.Text = Microsoft.Common.Entity.GetValue<String>(row, _cfg.DisplayMember);
                l.MouseEnter += this.li_mouseEnter;
                // The row object itself rides on the label, so the confirm handler can hand the
                // selected row out unchanged.
                l.Tag = row;
                l.MouseLeave += this.li_mouseLeave;
                l.Click += this.li_click;
                this.Controls.Add(l);
            }
        }

        public override void ClearSelected()
        {
            this.SetCurrentItem(null);
        }

        /// <summary>
        /// Every other label is reset to the panel's back color before the given one is
        /// highlighted. Passing null therefore clears all rows, and only one row is highlighted at
        /// a time.
        /// </summary>
        private void SetCurrentItem(Label _curItem)
        {
            // The loop casts every child to Label, so the panel must contain nothing but the
            // labels ShowData adds.
            foreach (Label item in this.Controls)
            {
                if (item != _curItem)
                {
                    item.BackColor = this.BackColor;
                }
            }

            if (_curItem != null)
            {
                _curItem.BackColor = System.Drawing.SystemColors.Highlight;
            }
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
            this.SuspendLayout();
            // 
            // ListOne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ListOne";
            this.ResumeLayout(false);
        }
    }
}
