/*
 * Tab-style title bar built from four docked panels: left, center (holding the caption label),
 * right and close. Its shape is clipped to a mask image and its height is pinned at 20. Hovering
 * the label or left panel turns the caption red and raises ItemMouseEnter and ItemMouseLeave. A
 * mouse down raises ItemMouseClick and then drags the bar itself; dropping a different bar here
 * raises DragDroped with the dragged bar and this one. SetStatus switches between the normal look
 * (blue images, geometry restored from OldWidth and OldLeft, close hidden) and the clicked look
 * (yellow images, close button shown per Data.IsCanClose, width grown by CloseButtonWidth).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;

using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.TitleBars
{
    [Browsable(false)]
    public class TitleBar: UserControl
    {
        private TitleBarStatus m_status;

        private TitleData m_data;

        /// <summary>
        /// Default 15 pixels; overrides the designer's 17-pixel close panel in the constructor and
        /// is added to the width on each SetStatus(true).
        /// </summary>
        private int m_closeButtonWidth = 15;

        /// <summary>
        /// Never written by this class; SetStatus(false) copies these back into Width and Left, so
        /// callers must store the normal geometry here first.
        /// </summary>
        private int m_oldWidth;
        private int m_oldLeft;

        private ToolStripItem m_menuItem;

        /// <summary>
        /// Plain delegate fields, each invoked only after a null check; assigning with = replaces
        /// any handler already there.
        /// </summary>
        public EventHandler ItemMouseEnter;
        public EventHandler ItemMouseLeave;
        public EventHandler ItemMouseClick;
        public EventHandler CloseButtonClick;
        public DragDropHandler DragDroped;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlClose;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Label lblText;

        public TitleBar()
        {
            InitializeComponent();
            // Height is assigned before SetRegion so the bar has its fixed size when clipped.
            this.pnlClose.Width = CloseButtonWidth;
            this.Height = 20;
            this.SetRegion();
        }

        /// <summary>
        /// Reads and writes the caption label rather than the control's own Text.
        /// </summary>
        public String Text
        {
            get { return this.lblText.Text; }
            set { this.lblText.Text = value; }
        }

        /// <summary>
        /// Also recolours the label; the mouse-leave handler and SetStatus copy this value back
        /// after the red hover colour.
        /// </summary>
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                this.lblText.ForeColor = value;
            }
        }

        public TitleData Data
        {
            get{return this.m_data;}
            set{this.m_data=value;}
        }

        public Int32 OldWidth
        {
            get { return this.m_oldWidth; }
            set { this.m_oldWidth = value; }
        }

        /// <summary>
        /// Always 20: the setter ignores the value. Code holding the bar as a Control reaches the
        /// base Height instead.
        /// </summary>
        public new Int32 Height
        {
            get { return 20; }
            set { base.Height = 20; }
        }

        public Int32 OldLeft
        {
            get { return this.m_oldLeft; }
            set { this.m_oldLeft = value; }
        }

        public Int32 CloseButtonWidth
        {
            get { return m_closeButtonWidth; }
            set { m_closeButtonWidth = value; }
        }

        public ToolStripItem MenuItem
        {
            get { return m_menuItem; }
            set { m_menuItem = value; }
        }
        
        public TitleBarStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        private void TitleBar_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Also wired to the left panel, so hovering either one highlights the caption.
        /// </summary>
        private void lblText_MouseEnter(object sender, EventArgs e)
        {
            lblText.ForeColor = System.Drawing.Color.Red;
            (sender as Control).Cursor = Cursors.Hand;

            if (this.ItemMouseEnter != null)
            {
                this.ItemMouseEnter(sender, e);
            }
        }

        /// <summary>
        /// Also wired to the bar's own MouseLeave.
        /// </summary>
        private void lblText_MouseLeave(object sender, EventArgs e)
        {
            lblText.ForeColor = this.ForeColor;
            (sender as Control).Cursor = Cursors.Default;

            if (this.ItemMouseLeave != null)
            {
                this.ItemMouseLeave(sender, e);
            }
        }

        /// <summary>
        /// ItemMouseClick is raised before DoDragDrop, which does not return until the drag ends,
        /// so a plain click still reports at once; the drag data is this bar.
        /// </summary>
        private void pnlLeft_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.ItemMouseClick != null)
            {
                this.ItemMouseClick(this, null);
            }
            DoDragDrop(this, DragDropEffects.Move); 
        }

        private void pnlClose_Click(object sender, EventArgs e)
        {
            if (this.CloseButtonClick != null)
            {
                this.CloseButtonClick(this, e);
            }
            
        }

        private void pnlClose_MouseEnter(object sender, EventArgs e)
        {
            pnlClose.Cursor = Cursors.Hand;
        }

        private void pnlClose_MouseLeave(object sender, EventArgs e)
        {
            pnlClose.Cursor =Cursors.Arrow;
        }

        /// <summary>
        /// Accepts every drag as a move, whatever it carries.
        /// </summary>
        private void titleBar_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void titleBar_DragDrop(object sender, DragEventArgs e)
        {
            // Data that holds no TitleBar yields null, which differs from this, so the handler
            // then receives null as the dragged bar; a drop onto itself is ignored.
            TitleBar bar = e.Data.GetData(typeof(TitleBar)) as TitleBar;

            if (bar != this && this.DragDroped != null)
            {
                this.DragDroped(bar, this);
            }
        }

        /// <summary>
        /// With false, returns to the normal look and stored geometry; with true, shows the clicked
        /// look. Data must be set before a true call. Example: Width 100 and CloseButtonWidth 15
        /// give 115 after true; false restores OldWidth.
        /// </summary>
        public void SetStatus(Boolean _isClick)
        {
            if (_isClick == false)
            {
                this.Width = this.OldWidth;
                this.Left = this.OldLeft;
                lblText.ForeColor = this.ForeColor;
                lblText.Font = this.Font;
                this.m_status = TitleBarStatus.normal;
                 pnlLeft.BackgroundImage = Properties.Resources.blue_left;
                pnlCenter.BackgroundImage = Properties.Resources.blue_middle;
                pnlRight.BackgroundImage = Properties.Resources.blue_right;
                
                pnlClose.Visible = false;
            }
            else
            {
                lblText.ForeColor = this.ForeColor;
                this.m_status = TitleBarStatus.click;
                pnlLeft.BackgroundImage = Properties.Resources.yellow_left_click;
                pnlCenter.BackgroundImage = Properties.Resources.yellow_middle_click;
                pnlRight.BackgroundImage = Properties.Resources.yellow_right_click;
                pnlClose.Visible = this.Data.IsCanClose;
                pnlClose.Width = this.CloseButtonWidth;
                // Controls at the back of the z-order dock first, so pnlRight stays on the outer
                // right edge and the close button docks just inside it.
                pnlClose.SendToBack();
                pnlRight.SendToBack();
                this.Width +=this.CloseButtonWidth;
            }
        }

        /// <summary>
        /// The path from the mask image limits both painting and mouse hits to the tab shape.
        /// </summary>
        private void SetRegion()
        {
            GraphicsPath path = GraphicsTool.GetPath(Properties.Resources.tabMask);
            this.Region = new Region(path); 

            this.Height = 20;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Drag handlers are wired to the left panel, label and close panel so a drop anywhere
        /// visible is caught; pnlCenter is added first so it docks last and fills the leftover
        /// space.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitleBar));
            this.pnlClose = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.lblText = new System.Windows.Forms.Label();
            this.pnlCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlClose
            // 
            this.pnlClose.AllowDrop = true;
            this.pnlClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlClose.BackgroundImage")));
            this.pnlClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlClose.Location = new System.Drawing.Point(262, 0);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(17, 21);
            this.pnlClose.TabIndex = 3;
            this.pnlClose.Visible = false;
            this.pnlClose.MouseLeave += new System.EventHandler(this.pnlClose_MouseLeave);
            this.pnlClose.Click += new System.EventHandler(this.pnlClose_Click);
            this.pnlClose.DragDrop += new System.Windows.Forms.DragEventHandler(this.titleBar_DragDrop);
            this.pnlClose.DragEnter += new System.Windows.Forms.DragEventHandler(this.titleBar_DragEnter);
            this.pnlClose.MouseEnter += new System.EventHandler(this.pnlClose_MouseEnter);
            // 
            // pnlRight
            // 
            this.pnlRight.BackgroundImage = Properties.Resources.yellow_right_click;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(279, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(3, 21);
            this.pnlRight.TabIndex = 1;
            // 
            // pnlLeft
            // 
            this.pnlLeft.AllowDrop = true;
            this.pnlLeft.BackgroundImage = Properties.Resources.blue_left;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(21, 21);
            this.pnlLeft.TabIndex = 0;
            this.pnlLeft.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.pnlLeft.DragDrop += new System.Windows.Forms.DragEventHandler(this.titleBar_DragDrop);
            this.pnlLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLeft_MouseDown);
            this.pnlLeft.DragEnter += new System.Windows.Forms.DragEventHandler(this.titleBar_DragEnter);
            this.pnlLeft.MouseEnter += new System.EventHandler(this.lblText_MouseEnter);
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackgroundImage = Properties.Resources.blue_middle;
            this.pnlCenter.Controls.Add(this.lblText);
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(21, 0);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(241, 21);
            this.pnlCenter.TabIndex = 2;
            // 
            // lblText
            // 
            this.lblText.AllowDrop = true;
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(0, 0);
            this.lblText.Margin = new System.Windows.Forms.Padding(0);
            this.lblText.Name = "lblText";
            this.lblText.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblText.Size = new System.Drawing.Size(241, 21);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "tab0";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblText.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.lblText.DragDrop += new System.Windows.Forms.DragEventHandler(this.titleBar_DragDrop);
            this.lblText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLeft_MouseDown);
            this.lblText.DragEnter += new System.Windows.Forms.DragEventHandler(this.titleBar_DragEnter);
            this.lblText.MouseEnter += new System.EventHandler(this.lblText_MouseEnter);
            // 
            // TitleBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlClose);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Name = "TitleBar";
            this.Size = new System.Drawing.Size(282, 21);
            this.Load += new System.EventHandler(this.TitleBar_Load);
            this.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.pnlCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
