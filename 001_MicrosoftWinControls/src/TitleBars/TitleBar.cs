/*
 * A tab header control built from left, centre and right image panels plus a hidden close panel,
 * cut to shape by a region taken from the tabMask bitmap. SetStatus switches it between the normal
 * blue look, which restores OldWidth and OldLeft, and the clicked yellow look, which widens it by
 * CloseButtonWidth and shows the close panel when Data allows closing. Mouse-down on the left
 * panel or the text raises ItemMouseClick and starts a drag of this bar. Dropping it on another
 * bar raises DragDroped with the dragged bar and the target. Hover and close clicks are passed out
 * through the public delegate fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Microsoft.WinControls.Common;
using System.Drawing.Drawing2D;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.TitleBars
{
    [Browsable(false)]
    public partial class TitleBar : UserControl
    {
        #region - properties - 
        /// <summary>
        /// Set only by SetStatus or the Status setter; the setter changes the value without
        /// changing the images.
        /// </summary>
        TitleBarStatus m_status = TitleBarStatus.normal;
        /// <summary>
        /// Text
        /// </summary>
        public new string Text
        {
            // Text is kept only in lblText; the hidden base Text is not changed.
            get
            {
                return lblText.Text;
            }
            set
            {
                lblText.Text = value;
            }
        }
        /// <summary>
        /// ForeColor
        /// </summary>
        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // Both are set so the label's colour can be restored from ForeColor after the red
                // hover colour.
                base.ForeColor = value;
                lblText.ForeColor = value;
            }
        }
        TitleData m_data;
        /// <summary>
        /// 相关联标签的数据
        /// </summary>
        public TitleData Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        int m_oldWidth = 0;
        /// <summary>
        /// 原来的宽度（自动调整后保存的宽度）
        /// </summary>
        public int OldWidth
        {
            get { return m_oldWidth; }
            set { m_oldWidth = value; }
        }

        /// <summary>
        /// Height
        /// </summary>
        public new int Height
        {
            get
            {
                // Always reports 20 and the setter ignores its value; code that sees this object
                // as a Control reads and writes base.Height instead.
                return 20;
            }
            set
            {
                base.Height = 20;
            }
        }
        /// <summary>
        /// Stored so that SetStatus(false) can move the bar back after a clicked state changed its
        /// position.
        /// </summary>
        int m_oldLeft = 0;
        /// <summary>
        /// 原来的开始位置（找将标签置于无闭合按钮的标签之右）
        /// </summary>
        public int OldLeft
        {
            get { return m_oldLeft; }
            set { m_oldLeft = value; }
        }

        int m_closeButtonWidth = 15;
        /// <summary>
        /// 关闭按钮宽度
        /// </summary>
        public int CloseButtonWidth
        {
            get{return m_closeButtonWidth;}
            set{m_closeButtonWidth=value;}
        }

        ToolStripItem m_menuItem = null;
        /// <summary>
        /// 对应的菜单项
        /// </summary>
        public ToolStripItem MenuItem
        {
            get { return m_menuItem; }
            set { m_menuItem = value; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public TitleBarStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
        #endregion

        #region - events -

        /// <summary>
        /// Public delegate fields, so assigning one replaces the previous handler.
        /// </summary>
        public EventHandler ItemMouseEnter = null;
        public EventHandler ItemMouseLeave = null;
        public EventHandler ItemMouseClick = null;
        public EventHandler CloseButtonClick = null;
        public DragDropHandler DragDroped = null;
        #endregion
        #region - construction function -
        public TitleBar()
        {
            InitializeComponent();

            //原始数据
            pnlClose.Width = CloseButtonWidth;
            
            Height = 20;
            // The region is cut before first display, so the bar takes the mask's shape rather
            // than a rectangle.
            SetRegion();
        }
        #endregion
        private void TitleBar_Load(object sender, EventArgs e)
        {

        }
        #region - user control procedure -

        private void lblText_MouseEnter(object sender, EventArgs e)
        {            
            // Hover marks the text red and shows a hand cursor on whichever part raised the event.
            lblText.ForeColor = Color.Red;
            Control control1  = sender as Control;
            control1.Cursor = Cursors.Hand;
            if (ItemMouseEnter != null)
            {
                // The sender passed on is the inner panel or label, not this TitleBar.
                ItemMouseEnter.Invoke(sender, e);
            }
        }
        private void lblText_MouseLeave(object sender, EventArgs e)
        {            
            lblText.ForeColor = ForeColor;

            Control control1 = sender as Control;
            control1.Cursor = Cursors.Default;
            if (ItemMouseLeave != null)
            {
                ItemMouseLeave.Invoke(sender, e);
            }
        }
        private void pnlLeft_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.ItemMouseClick != null)
            {
                // Raised with this bar as sender and null arguments, before the drag begins.
                this.ItemMouseClick(this, null);
            }

            // The bar offers itself as the drag data, which titleBar_DragDrop reads back by type.
            this.DoDragDrop(this, DragDropEffects.Move);
        }
        private void pnlClose_Click(object sender, EventArgs e)
        {
            if (CloseButtonClick != null)
            {
                CloseButtonClick(this, e);
            }
        }
        private void pnlClose_MouseEnter(object sender, EventArgs e)
        {
            pnlClose.Cursor = Cursors.Hand;
        }
        private void pnlClose_MouseLeave(object sender, EventArgs e)
        {
            pnlClose.Cursor = Cursors.Arrow;
        }
        private void titleBar_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        private void titleBar_DragDrop(object sender, DragEventArgs e)
        {
            // If the dropped data is not a TitleBar the cast gives null, and that null is passed
            // as the first argument.
            TitleBar titleBar = e.Data.GetData(typeof(TitleBar)) as TitleBar;
            // Dropping a bar onto itself raises nothing.
            if (titleBar != this && DragDroped != null)
            {
                DragDroped(titleBar, this);
            }
        }
        public void SetStatus(bool _isClick)
        {
            if (!_isClick)
            {
                // Returning to normal restores the saved width and left position, undoing the
                // width added in the clicked branch.
                this.Width = OldWidth;
                this.Left = OldLeft;

                lblText.ForeColor = ForeColor;
                lblText.Font = this.Font;

                m_status = TitleBarStatus.normal;
                pnlLeft.BackgroundImage = Resources.blue_left;
                pnlCenter.BackgroundImage = Resources.blue_middle;
                pnlRight.BackgroundImage = Resources.blue_right;
                pnlClose.Visible = false;
            }
            else
            {
                lblText.ForeColor = ForeColor;

                m_status = TitleBarStatus.click;

                pnlLeft.BackgroundImage = Resources.yellow_left_click;
                pnlCenter.BackgroundImage = Resources.yellow_middle_click;
                pnlRight.BackgroundImage = Resources.yellow_right_click;

                // Data must be set before SetStatus(true) is called, since its IsCanClose decides
                // whether the close panel shows.
                pnlClose.Visible = Data.IsCanClose;

                pnlClose.Width = CloseButtonWidth;
                // Sending both right-docked panels to back makes them dock before the others, so
                // the close panel sits just left of pnlRight.
                pnlClose.SendToBack();
                pnlRight.SendToBack();
                // Each call with true adds CloseButtonWidth again; a call with false sets the
                // width back to OldWidth.
                this.Width += CloseButtonWidth;
            }
        }
        private void SetRegion()
        {
            Bitmap bmp = Resources.tabMask;

            // The outline is built from the bitmap by GraphicsTool.GetPath and applied as the
            // control's region.
            GraphicsPath path = GraphicsTool.GetPath(bmp);
            this.Region = new Region(path);
            Height = 20;
        }
        #endregion

        
    }
}
