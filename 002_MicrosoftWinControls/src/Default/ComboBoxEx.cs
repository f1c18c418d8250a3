/*
 * An owner-drawn combo box that draws each item's text itself and paints its own drop-down arrow
 * over its right edge. GetOptionSummary turns an item of any kind into a text and value pair, and
 * OnDrawItem uses that pair for each entry it draws. WndProc keeps some messages from the base
 * handler, and on message 0x000F it calls DrawIcon to paint the arrow image chosen by ArrowStyle.
 * OptionSummaryData and GridParameterData only carry values; GridParameter is only stored here.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 用于在界面中表示“单选项”的组合框
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        private ArrowStyle m_arrowStyle;
        private Color m_borderColor = Color.Silver;
        public ComboBoxEx()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 为了实现实体关系类型要素对应的引用实体的缓存信息
        /// </summary>
        public GridParameterData GridParameter { get; set; }


        /// <summary>
        /// 边线颜色
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// 下拉箭头的样式
        /// </summary>
        public ArrowStyle ArrowStyle
        {
            get { return m_arrowStyle; }
            set { m_arrowStyle = value; }
        }

        /// <summary>
        /// Reads an item according to its kind. A DataRowView is indexed by DisplayMember and
        /// ValueMember. A string is used as both text and value. Any other object has those two
        /// members read through Entity.GetProperty. For example, the string item "324" gives Text
        /// and Value both "324". Each value read is converted with ToString.
        /// </summary>
        public OptionSummaryData GetOptionSummary(object _optionData)
        {
            ComboBoxEx combox = this;
            string text = "";
            string value = "";
            if (_optionData is DataRowView)
            {
                DataRowView dr = _optionData as DataRowView;
                text = dr[combox.DisplayMember].ToString();

                value = dr[combox.ValueMember].ToString();
            }
            else if (_optionData is String)
            {
                text = _optionData.ToString();
                value = _optionData.ToString();
            }
            else
            {
                text = Microsoft.Common.Entity.GetProperty(_optionData, combox.DisplayMember).ToString();

                value = Microsoft.Common.Entity.GetProperty(_optionData, combox.ValueMember).ToString(); ;
            }
            OptionSummaryData summary = new OptionSummaryData() { Text = text, Value = value };
            return summary;
        }

        #region 相关的Windows消息对象
        //该消息会导致边框的消失
        protected override void OnNotifyMessage(Message m)
        {
            // Only message 0x14 is kept from the base notification handler; every other message is
            // passed on.
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The four listed messages never reach the base handler. For every other message the
            // base runs first, and then a Graphics is created and disposed at once.
            if (m.Msg != 0x0014 && m.Msg != 0x200 && m.Msg != 0x02A3 && m.Msg != 0x02A1)
            {
                base.WndProc(ref m);
                this.CreateGraphics().Dispose();
            }
            // For message 0x000F the arrow is drawn after the base has handled the message, so the
            // arrow lies on top of the standard face.
            if (m.Msg == 0x000F)
            {
                // Mono has no user32 window DC to test: the arrow is drawn straight away there
                if (Environment.OSVersion.Platform != PlatformID.Win32NT) { this.DrawIcon(); return; }
                // The window DC is only tested to see whether one can be obtained. DrawIcon draws
                // through CreateGraphics, not through this handle, and the handle is released
                // right after.
                IntPtr hdc = GetWindowDC(m.HWnd);
                if (hdc.ToInt32() != 0)
                {
                    this.DrawIcon();
                    m.Result = IntPtr.Zero;
                    ReleaseDC(m.HWnd, hdc);
                }
                return;
            }
        }
        [DllImport("user32.dll")]
        static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        #endregion

        /// <summary>
        /// Draws one entry: first the background, then the item's text from GetOptionSummary,
        /// left-aligned and vertically centred in the entry bounds, and last the focus rectangle. A
        /// negative index has no item to read, so it gets only the background.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
            {
                return;
            }
            ComboBoxEx combox = this;
            OptionSummaryData summary = this.GetOptionSummary(combox.Items[e.Index]);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            // An item whose value text is exactly "-999999" is drawn in blue, and other items use
            // the colour supplied in the event arguments. A disabled control overrides both with
            // silver.
            Color foreColor = (summary.Value == "-999999") ? Color.Blue : e.ForeColor;
            if (!this.Enabled)
            {
                foreColor = Color.Silver;
            }
            e.Graphics.DrawString(summary.Text, e.Font, new SolidBrush(foreColor),
                e.Bounds, format);
            e.DrawFocusRectangle();
        }


        #region 绘制下拉箭头
        /// <summary>
        /// Starts from the down-arrow resource. For the two text-arrow styles it disposes that
        /// image and uses a transparent-background copy of the left or down arrow instead. The
        /// arrow area is at least 20 pixels wide and sits at the right edge. The image is centred
        /// vertically, or placed at y = 1 if it is taller than the control. Example: a
        /// 22-pixel-high control with a 16×16 image gives x = Width − 20 and y = 3.
        /// </summary>
        private void DrawIcon()
        {
            Bitmap image = Microsoft.WinControls.Properties.Resources.arrow_s4_down;
            switch (this.ArrowStyle)
            {
                case ArrowStyle.TextArrow_Left:
                    image.Dispose();
                    image = Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage(Microsoft.WinControls.Properties.Resources.arrow_s1_left);
                    break;
                case ArrowStyle.TextArrow_Down:
                    image.Dispose();
                    image = Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage(Microsoft.WinControls.Properties.Resources.arrow_s1_down);
                    break;
            }

            int width = image.Width;
            if (width < 20)
            {
                width = 20;
            }
            int x = this.Width - width;
            int y = (this.Height - image.Height) / 2;
            if (y < 0)
            {
                y = 1;
            }
            int height = this.Height;

            Graphics g = this.CreateGraphics();
            SolidBrush brush = new SolidBrush(this.Enabled ? this.BackColor : SystemColors.Control);
            // The area is filled with the back colour, or with the system control colour when
            // disabled. The fill starts one pixel left of x and stays inside the top and bottom
            // pixel rows, so whatever was painted there is hidden under the image.
            g.FillRectangle(brush, x - 1, 1, width, height - 2);
            g.DrawImage(image, x, y);
            brush.Dispose();
            image.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Fills the rightmost 20 pixels, inside the top and bottom rows, with the same colour
        /// DrawIcon uses. This clears the arrow area without drawing an image.
        /// </summary>
        private void ClearIcon()
        {
            int width = 20;
            int height = this.Height;

            Graphics g = this.CreateGraphics();
            SolidBrush brush = new SolidBrush(this.Enabled ? this.BackColor : SystemColors.Control);
            g.FillRectangle(brush, this.Width - width, 1, width, height - 2);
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
            this.SuspendLayout();
            // 
            // ComboBoxEx
            // 
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// 代表逻辑选项属性的信息
    /// </summary>
    public class OptionSummaryData
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// 代表Grid列对象关联的界面元素数据
    /// </summary>
    public class GridParameterData
    {
        /// <summary>
        /// 表格对象
        /// </summary>
        public DataGridView Grid { get; set; }

        /// <summary>
        /// 表格当前行
        /// </summary>
        public DataGridViewRow Row { get; set; }

        /// <summary>
        /// 表格当前列
        /// </summary>
        public DataGridViewColumn Column { get; set; }

        /// <summary>
        /// 是否正在编辑界面元素( ComboBox SelectedValueChanged)
        /// </summary>
        public bool IsProcessing { get; set; }
    }
}
