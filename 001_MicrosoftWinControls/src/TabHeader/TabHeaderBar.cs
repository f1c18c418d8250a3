/*
 * One tab header item: a UserControl filled by a docked Label whose Paint handler draws the whole
 * item. Status marks the item as selected. SetStatus switches the label and control colors between
 * the item pair and the selected pair, records the status and repaints. A click on the label is
 * re-raised as this control's Click through UIAssistor.CallEvent. IsFirst and IsEnd make the paint
 * handler shape the left or right end of the item.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.Common;
using System.ComponentModel;

namespace Microsoft.WinControls.TabHeader
{
    /// <summary>
    /// 标签抬头选择项
    /// </summary>
    [Browsable(false)]
    public class TabHeaderBar : UserControl
    {
        System.Drawing.Color m_itemForeColor = Color.White;
        System.Drawing.Color m_itemBackColor = Color.FromArgb(108, 139, 211);

        System.Drawing.Color m_selectedForeColor = Color.White;
        System.Drawing.Color m_selectedBackColor = Color.FromArgb(108, 139, 211);

        public TabHeaderBar() {
            InitializeComponent();
        }

        /// <summary>
        /// Read by the paint handler. The Status setter only stores it, without recoloring or
        /// repainting; SetStatus does both.
        /// </summary>
        private bool m_status = false;
        private TabHeaderData m_data = null;
        private bool m_isFirst = false;
        private bool m_isEnd = false;
        private Label lblText;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 属性
        /// <summary>
        /// Hides Control.Text, so Text reads and writes the label's text, which is the text the
        /// paint handler draws.
        /// </summary>
        public new string Text {
            get { return lblText.Text; }
            set { lblText.Text = value; }
        }

        /// <summary>
        /// True:亮；False:灭
        /// </summary>
        public bool Status {
            get { return m_status; }
            set { m_status = value; }
        }

        public TabHeaderData Data {
            get { return m_data; }
            set { m_data = value; }
        }

        public bool IsFirst {
            get { return m_isFirst; }
            set { m_isFirst = value; }
        }

        public bool IsEnd {
            get { return m_isEnd; }
            set { m_isEnd = value; }
        }

        public System.Drawing.Color ItemForeColor {
            get { return m_itemForeColor; }
            // Also sets the label's fore color at once, even while the item is selected.
            set { m_itemForeColor = value; lblText.ForeColor = value; }
        }
        public System.Drawing.Color ItemBackColor {
            get { return m_itemBackColor; }
            // Also sets the control's BackColor at once; the paint handler uses it for unselected
            // items.
            set { m_itemBackColor = value; this.BackColor = value; }
        }

        public System.Drawing.Color SelectedForeColor {
            get { return m_selectedForeColor; }
            // Stored only; it takes effect on the next SetStatus(true) or repaint.
            set { m_selectedForeColor = value; }
        }
        public System.Drawing.Color SelectedBackColor {
            get { return m_selectedBackColor; }
            set { m_selectedBackColor = value; }
        }
        #endregion

        #region 方法
        private void TabHeaderBar_Load(object sender, EventArgs e) {

        }

        private void lblText_MouseEnter(object sender, EventArgs e) {
            // Hovering adds one pixel of padding at the top and left. Leaving the label, or the
            // control itself, resets it to zero.
            lblText.Padding = new Padding(1, 1, 0, 0);
        }

        private void lblText_MouseLeave(object sender, EventArgs e) {
            lblText.Padding = new Padding(0);
        }

        private void lblText_click(object sender, EventArgs e) {
            // Handlers attached to this TabHeaderBar's Click run with this control as sender and
            // the label's EventArgs.
            UIAssistor.CallEvent(this, e, "EventClick");
        }
          
        private void lblText_Paint(object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;
            //绘底部线条
            int bottom = this.Bounds.Bottom;
            int width = this.Bounds.Width;
            int height = this.Bounds.Height;
            SolidBrush sb = new SolidBrush(SelectedBackColor);
            // Selected items fill with SelectedBackColor; unselected ones fill with the control's
            // current BackColor.
            SolidBrush sb2 = new SolidBrush(this.Status?SelectedBackColor:this.BackColor);
            g.FillRectangle(sb2, e.ClipRectangle);
            // First item: unselected draws an arc outline, and selected fills the arc area against
            // the parent's back color; both pass 8 to BorderTool. Everything right of x = 4 is
            // then refilled, so only the left end keeps the arc drawing.
            if (this.IsFirst) {
				if (!this.Status) {
				 	BorderTool.DrawArcBorder(g, lblText.ClientRectangle, this.SelectedBackColor, 8);
				} else {
					BorderTool.FillArcArea(g, lblText.ClientRectangle, this.SelectedBackColor, this.Parent.BackColor, 8);
				}
                g.FillRectangle(sb2, 4, 0, width - 4, height);
            }
            // End item: same choice of outline or fill. Everything left of width - 8 is then
            // refilled, so only the right end keeps the arc drawing.
            if (this.IsEnd) {
                if (!this.Status) {
                    BorderTool.DrawArcBorder(g, lblText.ClientRectangle, this.SelectedBackColor, 8);
                } else {
                    BorderTool.FillArcArea(g, lblText.ClientRectangle, this.SelectedBackColor, this.Parent.BackColor, 8);
                    Rectangle rect = new Rectangle(e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width, e.ClipRectangle.Height);
                    BorderTool.ClipBorder(g, lblText.ClientRectangle, this.SelectedBackColor, 8);
                }
                g.FillRectangle(sb2, 0, 0, width - 8, height);
            }
            Pen p = new Pen(this.SelectedBackColor);
            int x = 0;
            int y = 0;
            int width2 = width - 1;
            int height2 = height - 1;
            // Top and bottom lines start 4 pixels in on a first item and stop 8 pixels short on an
            // end item, to meet the arc pieces.
            if (this.IsFirst) x += 4;
            if (this.IsEnd) width2 -= 8;
            g.DrawLine(p, x, y, width2, y);
            g.DrawLine(p, x, height2, width2, height2);
            // Every item except the first draws a left edge and none draws a right edge, so
            // adjacent items share one separator line.
            if (!this.IsFirst) g.DrawLine(p, x, y, x, height2);


            SolidBrush sb3 = new SolidBrush(this.Status ? this.SelectedForeColor : this.ItemForeColor);
            StringFormat sf = new StringFormat();
            SizeF fz = g.MeasureString(this.Text, this.Font);
            // Centers the text; for example, a control 100 wide with text measuring 40 gives x =
            // 30. The y value gets one extra pixel.
            x = (int)(this.Width - fz.Width) / 2;
            y = (int)(this.Height - fz.Height) / 2 + 1;
            g.DrawString(lblText.Text, this.Font, sb3, x, y);
        }

        /// <summary>
        /// 控制状态
        /// </summary>
        /// <param name="_isClick"></param>
        public void SetStatus(bool _isClick) {
            // Applies the matching color pair to the label and the control, stores the status,
            // then calls Refresh to repaint at once so the new state shows immediately.
            if (!_isClick) {
                lblText.ForeColor = this.ItemForeColor;
                this.BackColor = this.ItemBackColor;
            } else {
                lblText.ForeColor = this.SelectedForeColor;
                this.BackColor = this.SelectedBackColor;
            }
            m_status = _isClick;
            this.Refresh();
        }

        /// <summary>
        /// The label fills the control, so clicks, hover and painting all go through it. The
        /// control's own MouseLeave is wired to the same padding reset as the label's.
        /// </summary>
        private void InitializeComponent() {
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(0, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(282, 21);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "tabName";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblText.Click += new System.EventHandler(this.lblText_click);
            this.lblText.Paint += new System.Windows.Forms.PaintEventHandler(this.lblText_Paint);
            this.lblText.MouseEnter += new System.EventHandler(this.lblText_MouseEnter);
            this.lblText.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Name = "TabHeaderBar";
            this.Size = new System.Drawing.Size(282, 21);
            this.Load += new System.EventHandler(this.TabHeaderBar_Load);
            this.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
