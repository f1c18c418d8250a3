/*
 * A folder picker made of a borderless TextBox that holds the path and a plain Control that is
 * painted to look like a button. Clicking the button opens a FolderBrowserDialog that starts at
 * the typed text and writes the chosen folder back. RefreshFace places the button at the right,
 * sized to its measured caption, and stretches the text box over the rest; it runs on load and
 * after every resize, font change or back color change. OnPaint draws the rounded background and
 * border with Common.BorderTool, and btnBrowser_paint fills and labels the button. The color
 * fields are read at paint time, so new values show on the next repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    /// <summary>
    /// 文件夹浏览器
    /// </summary>
    public class FolderBrowser : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 输入文本区域
        /// </summary>
        private System.Windows.Forms.TextBox txt;

        /// <summary>
        /// 浏览按钮
        /// </summary>
        private System.Windows.Forms.Control btnBrowser;
        /// <summary>
        /// 边框颜色
        /// </summary>
        Color m_borderColor = Color.Silver;
        /// <summary>
        /// 按钮文本颜色
        /// </summary>
        Color m_buttonForeColor = Color.White;
        /// <summary>
        /// 按钮背景颜色
        /// </summary>
        Color m_buttonBackColor = Color.FromArgb(108,139,211);

        /// <summary>
        /// One dialog instance is reused for every click; its SelectedPath is seeded from the text
        /// box each time before it is shown.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog browser;

        /// <summary>
        /// 按钮文本
        /// </summary>
        string m_buttonText = "选择文件夹";

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 构造方法
        /// </summary>
        public FolderBrowser()
        {
            InitializeComponent();
            // ResizeRedraw repaints the whole control on resize, so the rounded border is redrawn
            // at the new size instead of only the exposed strip; the other two flags double buffer
            // to avoid flicker.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Keeps the text box height in step with the control's font; RefreshFace repeats this
            // on every layout.
            txt.Font = this.Font;
            // The standard border is switched off because OnPaint draws its own rounded one.
            this.BorderStyle = BorderStyle.None;
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }
        
        /// <summary>
        /// 按钮文本颜色
        /// </summary>
        public Color ButtonForeColor
        {
            get
            {
                return m_buttonForeColor;
            }
            set
            {
                m_buttonForeColor = value;
            }
        }

        /// <summary>
        /// 按钮背景颜色
        /// </summary>
        public Color ButtonBackColor
        {
            get
            {
                return m_buttonBackColor;
            }
            set
            {
                m_buttonBackColor = value;
            }
        }
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return txt.ReadOnly;
            }
            set
            {
                txt.ReadOnly = value;
            }
        }
        /// <summary>
        /// 路径
        /// </summary>
        public String Path
        {
            get
            {
                // Returns whatever text is in the box; typed text is not checked against the file
                // system.
                return txt.Text;
            }
            set
            {
                txt.Text = value;
            }
        }


        #region 事件方法
        /// <summary>
        /// 当界面大小发生改变时发生
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RefreshFace();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // The text box takes the same color so it blends into the rounded fill that OnPaint
            // draws with BackColor.
            txt.BackColor = this.BackColor;
            RefreshFace();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            txt.Font = this.Font;
            RefreshFace();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // This goes through the BackColor setter, so OnBackColorChanged also recolors the text
            // box and lays out again.
            if (!this.Enabled)
                BackColor = SystemColors.Control;
        }

        private void folderBrowser_load(object sender, System.EventArgs e)
        {
            // This is the first layout; by this point the handle exists, so the CreateGraphics
            // call in RefreshFace can measure text.
            RefreshFace();
        }

        /// <summary>
        /// 当触发按钮时发时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowser_click(object sender, System.EventArgs e)
        {
            this.Focus();
            // The dialog opens at the current path; if it is cancelled, the text is left
            // unchanged.
            browser.SelectedPath = txt.Text;
            if (browser.ShowDialog() == DialogResult.OK)
            {
                txt.Text = browser.SelectedPath;
            }
        }

        private void btnBrowser_paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Coordinates are in the button's own space; the height comes from the whole control,
            // not from the button.
            Rectangle rect = new Rectangle(0, 0, e.ClipRectangle.Width, this.ClientRectangle.Height);
            SolidBrush brush = new SolidBrush(ButtonBackColor);
            g.FillRectangle(brush, rect);
            SizeF size = g.MeasureString(m_buttonText, this.Font);
            // The caption is centered, e.g. a 72-pixel button with a 62-pixel caption gives x = 5;
            // a wider caption would go negative, so it is clamped to 0 to keep its start visible.
            float x = (btnBrowser.Width - size.Width) / 2;
            float y = (this.Height - size.Height) / 2 + 1;
            if (x <= 0) x = 0;
            g.DrawString(m_buttonText, this.Font, new SolidBrush(m_buttonForeColor), new PointF(x, y));
            Pen pen = new Pen(BorderColor);
            int leftY = 0;
            int rightX = this.Width;
            // The button sits at Top = 1, so Height - 3 here falls at Height - 2 in control
            // coordinates, the same row as the bottom line in OnPaint.
            int crossY = this.Height - 3;
            g.DrawLine(pen, leftY, crossY, rightX, crossY);
        }

        /// <summary>
        /// 绘制用户控件的外观
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics; //定义绘图对象
            
            // The clip area is first filled with the parent's color so the corners outside the
            // rounded shape match the parent; a parent is therefore required when painting.
            g.FillRectangle(new SolidBrush(Parent.BackColor), e.ClipRectangle);
            // Width and height are reduced by one so the right and bottom border pixels fall
            // inside the control.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            Common.BorderTool.FillArcArea(g, rect, BackColor,Parent.BackColor,12);

            Common.BorderTool.DrawArcBorder(g, rect, BorderColor, 12);
            // Color.Empty falls back to BorderColor; RefreshFace applies the same rule to the
            // button's BackColor.
            Color bc = ButtonBackColor == Color.Empty ? BorderColor : ButtonBackColor;
            // A 16-pixel strip at the right edge gets its own rounded fill and border behind the
            // button.
            rect = new Rectangle(Width - 16, 0, 16, Height - 1);
            Common.BorderTool.FillArcArea(g, rect, bc, Parent.BackColor, 16);
            Common.BorderTool.ClipBorder(g, rect, bc, 12);
            Common.BorderTool.DrawArcBorder(g, rect, BorderColor, 12);
            Pen pen = new Pen(BorderColor);
            int leftY = 15;
            int rightY = 0;
            int rightX = this.Width - 10;
            int crossY = this.Height - 2;
            // Straight top and bottom edges are drawn between x = 15 and Width - 10, spanning the
            // gap between the rounded ends.
            g.DrawLine(pen, leftY, rightY, rightX, rightY);
            g.DrawLine(pen, leftY, crossY, rightX, crossY);
        }
        #endregion

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshFace()
        {
            // The control is never allowed to be shorter than the text box.
            if (Height < txt.Height)
            {
                Height = txt.Height;
            }
            // The button width is the caption width plus 10, e.g. 62 gives 72; with Width 318 the
            // button's left edge is 318 - 72 - 6 = 240.
            SizeF size = CreateGraphics().MeasureString(m_buttonText, Font);
            btnBrowser.Margin = new System.Windows.Forms.Padding(0);
            btnBrowser.Padding = new System.Windows.Forms.Padding(0);

            btnBrowser.Width = (int)size.Width+10;
            btnBrowser.Top = 1;
            btnBrowser.Left = this.Width - btnBrowser.Width-6;
            btnBrowser.Height = this.Height - 2;
            btnBrowser.BackColor = ButtonBackColor == Color.Empty ? BorderColor : ButtonBackColor;
            btnBrowser.Font = Font;
            btnBrowser.Cursor = Cursors.Hand;
            
            txt.Top = (this.Height - txt.Height) / 2;
            txt.Left = 4;
            // The text box starts at x = 4 and gets Width - buttonWidth - 10, e.g. 318 - 72 - 10 =
            // 236, so it ends at 240, exactly where the button begins.
            txt.Width = this.Width - btnBrowser.Width-10;
            txt.Height = txt.Height-2;
            txt.Font = Font;
            txt.BackColor = BackColor;
        }

        #region 无用代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txt = new System.Windows.Forms.TextBox();
            this.btnBrowser = new System.Windows.Forms.Control();
            this.browser = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // txt
            // 
            this.txt.BackColor = System.Drawing.SystemColors.Control;
            this.txt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt.Location = new System.Drawing.Point(11, 9);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(100, 14);
            this.txt.TabIndex = 1;
            // 
            // btnBrowser
            // 
            this.btnBrowser.Location = new System.Drawing.Point(253, 2);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(62, 30);
            this.btnBrowser.TabIndex = 2;
            this.btnBrowser.Text = "\u206C选择文件夹";
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_click);
            this.btnBrowser.Paint += new System.Windows.Forms.PaintEventHandler(this.btnBrowser_paint);
            // 
            // FolderBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnBrowser);
            this.Controls.Add(this.txt);
            this.Name = "FolderBrowser";
            this.Size = new System.Drawing.Size(318, 33);
            this.Load += new System.EventHandler(this.folderBrowser_load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
