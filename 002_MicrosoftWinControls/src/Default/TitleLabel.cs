/*
 * A Label that acts as a window title bar. Pressing and dragging on it moves the form returned by
 * ParentForm, and releasing the mouse over the close image in its top-right corner closes that
 * form. OnMouseDown stores the grab point, OnMouseMove shifts the form by the pointer's offset
 * from that point, and OnMouseUp clears the point before the close test. OnPaintBackground draws
 * the close image and also stores it in m_closeImage, which OnMouseUp reads, so the close test can
 * only succeed after a Default-style paint has run.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default
{
    public class TitleLabel : Label
    {
        public TitleLabel()
        {
            InitializeComponent();
            //可调整窗口大小
            SetStyle(
                ControlStyles.ResizeRedraw |//调整大小时重绘
                ControlStyles.AllPaintingInWmPaint |//忽略擦出消息
                    ControlStyles.OptimizedDoubleBuffer,//双缓冲控件和所有子控件
                true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The point is relative to the label. A press at exactly (0,0) equals Point.Empty, so
            // no drag starts from that pixel.
            m_initPoint = new Point(e.X, e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Clearing the grab point first ends any drag. The close test below then applies to
            // every mouse button, and also to a drag that is released over the corner.
            m_initPoint = Point.Empty;
            if (m_closeImage != null && e.X > (Width - m_closeImage.Width) && e.Y < m_closeImage.Height)
            {
                ParentForm.Close();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_initPoint != Point.Empty)
            {
                // The label moves with the form, so the pointer's offset from the grab point is
                // the distance still to move. A grab at (100, 10) followed by a move to (105, 12)
                // shifts the form 5 right and 2 down.
                int left = e.X - m_initPoint.X;
                int top = e.Y - m_initPoint.Y;
                ParentForm.Top = ParentForm.Top + top;
                ParentForm.Left = ParentForm.Left + left;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // As in TitlePanel, the Default style draws the close image at the top-right corner
            // and stores it for the close test in OnMouseUp.
            if (m_closeButtonStyle == CloseButtonStyle.Default)
            {
                Bitmap img = Resources.close;
                img.MakeTransparent(Color.White);
                m_closeImage = img;
                e.Graphics.DrawImage(img, this.Width - img.Width, 0);
            }
        }
        #region//代码块
        private Point m_initPoint;
        private IContainer components = null;
        /// <summary>
        /// 标题栏风格
        /// </summary>
        private CloseButtonStyle m_closeButtonStyle = CloseButtonStyle.Default;
        //关闭按钮
        private Image m_closeImage;

        #region//引用窗口
        protected Form ParentForm
        {
            get
            {
                return UIAssistor.GetTopForm(this);
            }
        }
        #endregion//引用窗口
        #region//组件
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WindowTitle
            // 
            this.Name = "WindowTitle";
            this.Size = new System.Drawing.Size(726, 81);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
