/*
 * Lets the user pick a folder: a borderless text box holds the path and a painted button opens a
 * FolderBrowserDialog. RefreshFace places the button on the right at the measured width of its
 * caption and fits the text box into the rest; it runs on load, resize, font and back color
 * changes. OnPaint draws the rounded outline and the colored right end behind both children, and
 * btnBrowser_paint draws the button face and caption itself.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using System.ComponentModel;


namespace Microsoft.WinControls.Default.FloderBrowser
{
    public partial class FolderBrowserEx:UserControl
    {
        /// <summary>
        /// Used for the outline and lines, and as the button color when ButtonBackColor is
        /// Color.Empty.
        /// </summary>
        private System.Drawing.Color m_borderColor=Color.Silver;

        /// <summary>
        /// 按钮前端
        /// </summary>
        private Color m_buttonForeColor=Color.White;

        /// <summary>
        /// 按钮背景颜色
        /// </summary>
        private Color m_buttonBackColor=Color.FromArgb(108,139,211);

        /// <summary>
        /// 按钮文本
        /// </summary>
        private string m_buttonText="选择文件夹";

        public FolderBrowserEx()
        {
            InitializeComponent();

            //设置双重绘制架构
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer|ControlStyles.AllPaintingInWmPaint|ControlStyles.ResizeRedraw,true);

            // The text box follows the control's font here, and its font and back color again in
            // RefreshFace.
            this.txt.Font=this.Font;
            this.BorderStyle=System.Windows.Forms.BorderStyle.None;//不显示边框;
        }

        /// <summary>
        /// 边框色
        /// </summary>
        public System.Drawing.Color BorderColor
        {
            // The color setters only store the value; the change shows at the next repaint or
            // RefreshFace.
            set
            {
                this.m_borderColor=value;
            }
            get
            {
                return this.m_borderColor;
            }
        }

        /// <summary>
        /// 按钮前端
        /// </summary>
        public Color ButtonForeColor
        {
            get
            {
                return this.m_buttonForeColor;
            }
            set
            {
                this.m_buttonForeColor=value;
            }
        }

        /// <summary>
        /// 按钮背景色
        /// </summary>
        public Color ButtonBackColor
        {
            get
            {
                return this.m_buttonBackColor;
            }
            set
            {
                this.m_buttonBackColor=value;
            }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly
        {
            // ReadOnly and Path pass straight through to the text box and hold no state of their
            // own.
            set
            {
                txt.ReadOnly=value;
            }
            get
            {
                return txt.ReadOnly;
            }
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string Path
        {
            get
            {
                return txt.Text;
            }
            set
            {
                txt.Text=value;
            }
        }

        private void folderBrowser_load(object sender,EventArgs e)
        {
            this.RefreshFace();
        }

        private void btnBrowser_click(object sender,EventArgs e)
        {
            this.Focus();//不取消焦点会无法刷新
            // The dialog opens at the current path; only OK writes the chosen folder back, so
            // Cancel leaves the text as it was.
            browser.SelectedPath=txt.Text;
            if (browser.ShowDialog()==DialogResult.OK)
            {
                this.txt.Text=browser.SelectedPath;
            }

        }

        private void btnBrowser_paint(object sender,PaintEventArgs e)
        {
            Graphics g=e.Graphics;

            // Fills the button from its left edge across the clipped width, using the parent
            // control's client height, in ButtonBackColor without the Empty fallback.
            System.Drawing.Rectangle cr=new System.Drawing.Rectangle(0,0,e.ClipRectangle.Width,this.ClientRectangle.Height);
            SolidBrush sb=new SolidBrush(this.ButtonBackColor);
            g.FillRectangle(sb,cr);

            SizeF sf=g.MeasureString(this.m_buttonText,this.Font);
            float x=(btnBrowser.Width-sf.Width)/2;
            // The caption is centered on the button width and on the control's height, one pixel
            // lower; a caption wider than the button starts at x 0.
            float y=(this.Height-sf.Height)/2+1;
            if (x<=0)
            {
                x=0;
            }
            g.DrawString(this.m_buttonText,
                this.Font,
                new SolidBrush(m_buttonForeColor),
                                            new PointF(x,y));

            Pen pen=new Pen(this.BorderColor);
            int left=0;
            int width=this.Width;
            int height=this.Height-3;
            // A line near the bottom, across the whole control width in the button's coordinates.
            g.DrawLine(pen,left,height,width,height);
        }

        /// <summary>
        /// 显示属性发生变化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            this.RefreshFace();
        }

        protected override void OnBackColorChanged(System.EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (this.txt!=null)
            {
                // The text box takes the control's back color so it blends into the rounded fill
                // from OnPaint.
                this.txt.BackColor=this.BackColor;
            }

            this.RefreshFace();
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);

            if (this.txt!=null)
            {
                this.txt.Font=this.Font;
            }

            this.RefreshFace();
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Disabling sets the system Control color, which reaches the text box through
            // OnBackColorChanged; enabling again leaves that color in place.
            if (!this.Enabled)
            {
                this.BackColor=SystemColors.Control;
            }
        }
        
        /// <summary>
        /// 绘制显示细节
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g=e.Graphics;
            // Parent.BackColor fills the clip first so the corners outside the rounded shape match
            // the container, which means the control needs a parent when it paints.
            g.FillRectangle(new SolidBrush(Parent.BackColor),e.ClipRectangle);
            System.Drawing.Rectangle bounds=new System.Drawing.Rectangle(0,0,this.Width-1,this.Height-1);
            BorderTool.FillArcArea(g,bounds,this.BackColor,Parent.BackColor,12);
            BorderTool.DrawArcBorder(g,bounds,BorderColor,12,1,false);

            System.Drawing.Color color=this.ButtonBackColor==Color.Empty?BorderColor:this.ButtonBackColor;
            // A 16-pixel strip at the right end is filled with the button color to form the
            // rounded end behind the button.
            bounds=new System.Drawing.Rectangle(this.Width-16,0,16,this.Height-1);
            BorderTool.FillArcArea(g,bounds,
                                                        color,Parent.BackColor,16);
            BorderTool.ClipBorder(g,bounds,
                                                        color,12);
            BorderTool.DrawArcBorder(g,bounds,BorderColor,12,1,false);

            Pen pen=new Pen(BorderColor);
            // The straight top and bottom edges run from x 15 to Width-10, between the rounded
            // ends.
            int left=15;
            int top=0;
            int right=this.Width-10;
            int bottom=this.Height-2;
            g.DrawLine(pen,left,top,right,top);
            g.DrawLine(pen,left,bottom,right,bottom);
        }


        /// <summary>
        /// 刷新外观
        /// </summary>
        private void RefreshFace()
        {
            // The control is never shorter than the text box.
            if (this.Height<txt.Height)
            {
                this.Height=txt.Height;
            }
            SizeF sf=this.CreateGraphics().MeasureString(m_buttonText,this.Font);
            this.btnBrowser.Margin=new Padding(0);
            this.btnBrowser.Padding=new Padding(0);
            // Example: a control 318 wide and a caption 60 wide give a button 70 wide at Left
            // 318-70-6 = 242, and a text box 318-70-10 = 238 wide starting at x 4.
            this.btnBrowser.Width=(int)sf.Width+10;
            this.btnBrowser.Top=1;
            this.btnBrowser.Left=this.Width-btnBrowser.Width-6;
            // The button spans the control height minus 2, starting at y 1.
            this.btnBrowser.Height=this.Height-2;
            this.btnBrowser.BackColor=this.ButtonBackColor==Color.Empty?BorderColor:this.ButtonBackColor;
            this.btnBrowser.Font=this.Font;
            this.btnBrowser.Cursor=Cursors.Hand;

                // Centers the text box vertically in the control.
                this.txt.Top=(this.Height - this.txt.Height) / 2+0;
            this.txt.Left=4;
            this.txt.Width=this.Width-btnBrowser.Width-10;
            this.txt.Height=txt.Height-2;
            this.txt.Font=this.Font;
            this.txt.BackColor=this.BackColor;
        }


    }

}
