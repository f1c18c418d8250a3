/*
 * Places a ComboBoxEx inside a panel that is smaller than the combo box, so the panel clips the
 * combo box's edges. The user control then paints its own rounded border around them. RefreshFace
 * lays out the panel and the combo box on load and on each resize. Back colour, font and enabled
 * state are passed down to the inner controls.
 */
using Microsoft.Common;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 用于在界面中表示“单选项”的组合框
    /// </summary>
    public class ComboBoxUC : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Drawing.Color m_borderColor = System.Drawing.Color.Silver;
        /// <summary>
        /// Corner radius handed to BorderTool.DrawArcBorder on each paint.
        /// </summary>
        private int m_radius = 12;
        /// <summary>
        /// Holds the back colour from before the control was disabled. Color.Empty means nothing is
        /// saved, so enabling the control without an earlier disable leaves the back colour
        /// unchanged.
        /// </summary>
        private System.Drawing.Color m_enabledBackColor = System.Drawing.Color.Empty;

        public ComboBoxUC()
        {
            InitializeComponent();
            // The combo box takes this control's font now, and OnFontChanged keeps the two equal
            // later. The combo box's height, which RefreshFace lays out around, therefore follows
            // this font.
            this.comboBox.Font = this.Font;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region 属性
        /// <summary>
        /// 边线颜色
        /// </summary>
        public System.Drawing.Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// 圆角大小
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        /// <summary>
        /// 下拉箭头的样式
        /// </summary>
        public ArrowStyle ArrowStyle
        {
            // There is no field of its own here: the property reads and writes the inner combo
            // box, so the arrow drawn by ComboBoxEx.DrawIcon follows it.
            get { return comboBox.ArrowStyle; }
            set { comboBox.ArrowStyle = value; }
        }

        /// <summary>
        /// y偏移值
        /// </summary>
        public int OffsetY { get; set; }
        #endregion

        #region Base Function
        private void ComboBoxUC_Load(object sender, System.EventArgs e)
        {
            this.RefreshFace();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.RefreshFace();
        }


        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            pnlcc.BackColor = this.BackColor;
            comboBox.BackColor = this.BackColor;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.comboBox.Font = this.Font;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Disabling switches the back colour to the system control colour, and
            // OnBackColorChanged passes it to the panel and combo box. Enabling again restores
            // the colour saved before disabling.
            if (!this.Enabled)
            {
                m_enabledBackColor = this.BackColor;
                this.BackColor = System.Drawing.SystemColors.Control;
            }
            else if (m_enabledBackColor != System.Drawing.Color.Empty)
            {
                this.BackColor = m_enabledBackColor;
                m_enabledBackColor = System.Drawing.Color.Empty;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, this.Width, this.Height);
            // The border covers the full client rectangle with a line width of 1. The inner panel
            // sits 4 pixels in from the left and right sides, so it does not cover the line.
            Microsoft.WinControls.Common.BorderTool.DrawArcBorder(e.Graphics, rect, this.BorderColor,
              this.Radius, 1, false);
        }
        #endregion


        #region 界面元素

        /// <summary>
        /// First grows the control to at least the combo box's height. Then it centres the panel
        /// vertically, shifted by OffsetY, with 4-pixel margins at left and right. The panel is 2
        /// pixels shorter than the combo box, and the combo box sits at (−1, −1) and is 2 pixels
        /// wider than the panel, so one pixel of the combo box falls outside the panel on every
        /// side. Example: a 318×33 control with a 22-pixel combo box gives a panel with top 5,
        /// width 310 and height 20, and a combo box width of 312.
        /// </summary>
        private void RefreshFace()
        {
            if (this.Height < comboBox.Height)
            {
                this.Height = comboBox.Height;
            }
            Panel pnl = pnlcc;
            int top = (this.Height - comboBox.Height) / 2 + this.OffsetY;
            pnl.Top = top;
            pnl.Left = 4;
            pnl.Width = this.Width - 8;
            pnl.Height = comboBox.Height - 2;

            ComboBoxEx cb = comboBox;
            cb.Left = -1;
            cb.Top = -1;
            cb.Width = pnl.Width + 2;
            cb.ForeColor = this.ForeColor;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlcc = new System.Windows.Forms.Panel();
            this.comboBox = new Microsoft.WinControls.Default.ComboBoxEx();
            this.pnlcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlcc
            // 
            this.pnlcc.Controls.Add(this.comboBox);
            this.pnlcc.Location = new System.Drawing.Point(3, 5);
            this.pnlcc.Name = "pnlcc";
            this.pnlcc.Size = new System.Drawing.Size(304, 25);
            this.pnlcc.TabIndex = 2;
            // 
            // comboBox
            // 
            this.comboBox.BackColor = System.Drawing.Color.White;
            this.comboBox.BorderColor = System.Drawing.Color.Silver;
            this.comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox.FormattingEnabled = true;
            this.comboBox.GridParameter = null;
            this.comboBox.Items.AddRange(new object[] {
            "-999999",
            "32324342",
            "23342234",
            "342324",
            "23423",
            "324"});
            this.comboBox.Location = new System.Drawing.Point(18, 0);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(255, 22);
            this.comboBox.TabIndex = 1;
            // 
            // ComboBoxUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlcc);
            this.Name = "ComboBoxUC";
            this.Size = new System.Drawing.Size(318, 33);
            this.Load += new System.EventHandler(this.ComboBoxUC_Load);
            this.pnlcc.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public ComboBoxEx comboBox;
        private System.Windows.Forms.Panel pnlcc;
    }
}
