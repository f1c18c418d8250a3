/*
 * Hosts a ComboBoxEx inside an inner panel on a user control that paints a rounded border around
 * itself through BorderTool.DrawArcBorder. RefreshFace runs on Load and on every resize. It grows
 * the control to at least the combo's height, centres the panel with 4 px side margins, and makes
 * the combo 2 px wider than the panel at offset -1, so the panel clips the combo's own edges. Font
 * and back colour changes are pushed to the inner controls. ArrowStyle is forwarded to the combo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Microsoft.WinControls
{
    public partial class ComboBoxUC : UserControl
    {
        public ComboBoxUC()
        {
            InitializeComponent();

            // The designer gives the combo its own font, so it is replaced with the control's font
            // once InitializeComponent has run.
            this.comboBox.Font = this.Font;
            SetStyle(ControlStyles.ResizeRedraw| ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region 属性

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// 箭头样式
        /// </summary>
        public ArrowStyle ArrowStyle
        {
            get { return this.comboBox.ArrowStyle; }
            set { this.comboBox.ArrowStyle = value; }
        }

        #endregion

        #region 加载时执行

        private void ComboBoxUC_Load(object sender, EventArgs e)
        {
            RefreshFace();
        }

        #endregion

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RefreshFace();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);

            // Panel and combo take the same colour, so the area inside the border looks uniform.
            this.pnlcc.BackColor = this.BackColor;
            this.comboBox.BackColor = this.BackColor;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            this.comboBox.Font = this.Font;
        }

        /// <summary>
        /// Color.Empty means no colour is saved, so enabling a control that was never disabled
        /// leaves BackColor alone.
        /// </summary>
        private Color m_enabledBackColor = Color.Empty;

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Disabling turns the colour to Control grey; enabling again restores the colour
            // saved before disabling.
            if (!this.Enabled)
            {
                m_enabledBackColor = this.BackColor;
                this.BackColor = SystemColors.Control;
            }
            else if (m_enabledBackColor != Color.Empty)
            {
                this.BackColor = m_enabledBackColor;
                m_enabledBackColor = Color.Empty;
            }
        }

        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
            Microsoft.WinControls.Common.BorderTool.DrawArcBorder(e.Graphics, r, this.BorderColor, 12);

         }


        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshFace()
        {
            if (this.Height<comboBox.Height)
            {
                this.Height = comboBox.Height;
            }

            Panel pnl = this.pnlcc;
            // Example: a height of 33 with a 22 px combo gives panel Top 5 and panel Height 20. A
            // width of 318 gives a 310 px panel and a 312 px combo at Left -1.
            int i = (this.Height - comboBox.Height) / 2;
            pnl.Top = i;
            pnl.Left = 4;
            pnl.Width = this.Width - 8;
            pnl.Height = comboBox.Height - 2;

            ComboBoxEx c =this.comboBox;
            c.Left = -1;
            c.Top = -1;
            c.Width = pnl.Width + 2;
        }
    }
}
