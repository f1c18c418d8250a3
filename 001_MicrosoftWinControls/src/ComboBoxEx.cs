/*
 * Owner-draws a combo box whose list items can be DataRowViews, strings or other objects, each
 * reduced to a text/value pair. An item whose value is "-999999" is drawn in blue. After every
 * WM_PAINT (0xf) the window procedure paints an arrow bitmap, chosen by ArrowStyle, over the right
 * edge of the control. BorderColor and GridParameter are only stored by this class.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Microsoft.Common;
using Microsoft.WinControls.Properties;


namespace Microsoft.WinControls
{
    /// <summary>
    /// 单选列表类
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // InitializeComponent sets DrawMode to OwnerDrawFixed, which is what routes item
            // painting through OnDrawItem.
            InitializeComponent();
        }

        #region 属性

        private GridParameterData m_gridParameter;
        /// <summary>
        /// 网格参数
        /// </summary>
        public GridParameterData GridParameter
        {
            get { return m_gridParameter; }
            set { m_gridParameter = value; }
        }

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
            get { return m_arrowStyle; }
            set { m_arrowStyle = value; }
        }

        #endregion


        /// <summary>
        /// A DataRowView is read by the column names in DisplayMember and ValueMember. A string
        /// serves as both text and value, so the item "324" gives Text "324" and Value "324". Any
        /// other object is passed to Entity.GetProperty with the same member names.
        /// </summary>
        public OptionSummaryData GetOptionSummary(object _optionData)
        {
            string t = "";
            string v = "";
            if (_optionData is DataRowView)
            {
                DataRowView dr = _optionData as DataRowView;
                t = dr[this.DisplayMember].ToString();
                v = dr[this.ValueMember].ToString();
            }
            else if (_optionData is string)
            {
                t = _optionData.ToString();
                v = _optionData.ToString();
            }
            else
            {
                t = Entity.GetProperty(_optionData, this.DisplayMember).ToString();
                v = Entity.GetProperty(_optionData, this.ValueMember).ToString();
            }

            OptionSummaryData r = new OptionSummaryData();
            r.Text = t;
            r.Value = v;
            return r;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // 0xf is WM_PAINT; the arrow is painted after the base handler so it lands on top of
            // what the system drew.
            if (m.Msg == 0xf)
            {
                // The window DC is used here only as a non-zero check and then released; DrawIcon
                // draws through its own Graphics.
                IntPtr hDC = GetWindowDC(m.HWnd);

                if (hDC.ToInt32() != 0)
                {
                    DrawIcon();

                    m.Result = IntPtr.Zero;

                    ReleaseDC(m.HWnd, hDC);
                }
            }
        }

        /// <summary>
        /// 自定义绘制内容
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The background is drawn before the index check, so the edit area still gets its
            // background when Index is -1.
            e.DrawBackground();

            if (e.Index < 0) return;

            ComboBoxEx cb = this;
            OptionSummaryData os = GetOptionSummary(cb.Items[e.Index]);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;

            // The disabled state wins over the blue marker, so a disabled control draws every item
            // in silver.
            Color c = os.Value == "-999999" ? Color.Blue : e.ForeColor;
            if (!this.Enabled)
                c = Color.Silver;

            e.Graphics.DrawString(os.Text, e.Font, new SolidBrush(c), e.Bounds, sf);
            e.DrawFocusRectangle();
        }


        /// <summary>
        /// 绘制图标
        /// </summary>
        private void DrawIcon()
        {
            // Covers the right edge with a strip at least 20 px wide in the back colour (Control
            // grey when disabled), then draws the arrow bitmap at the left of that strip, centred
            // vertically.
            Graphics g = this.CreateGraphics();
            Bitmap bmp = Resources.arrow_s4_down;

            switch (this.ArrowStyle)
            {
                case ArrowStyle.TextArrow_Left:
                    // The default bitmap is disposed before being swapped; Icon and any style not
                    // listed keep the default down arrow.
                    bmp.Dispose();
                    bmp = Resources.arrow_s1_left;
                    break;
                case ArrowStyle.TextArrow_Down:
                    bmp.Dispose();
                    bmp = Resources.arrow_s1_down;
                    break;
            }

            int iw = bmp.Width;
            // Example: a 16x16 bitmap on a 120x22 control gives iw 20, x 100 and y 3. The strip is
            // then filled at x 99, y 1, 20 wide and 20 high.
            if (iw < 20)
            {
                iw = 20;
            }

            int x = this.Width - iw;
            int y = (this.Height - bmp.Height) / 2;
            // A bitmap taller than the control would give a negative y; it is pinned to 1 instead.
            if (y < 0) y = 1;


            int ch = Height;
            Color c = this.Enabled ? this.BackColor : SystemColors.Control;
            SolidBrush sb = new SolidBrush(c);
            // Starting one pixel in from the top and stopping one pixel short of the bottom leaves
            // the top and bottom edge rows unpainted.
            g.FillRectangle(sb, x - 1, 1, iw, ch - 2);
            g.DrawImage(bmp, x, y);
            sb.Dispose();
            bmp.Dispose();
            g.Dispose();
        }

        private Color m_borderColor = Color.Silver;
        private ArrowStyle m_arrowStyle = ArrowStyle.Icon;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components = null;
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
