/*
 * A borderless dialog Form whose content fills a rounded PanelEx inside a 10-pixel padding, with a
 * close label in the top-right corner. Pressing and moving the mouse on the panel drags the whole
 * form. Clicking the close label, or pressing Escape while the label is shown, sets DialogResult
 * to Cancel. RefreshFace pins the close label's position and visibility, and it runs on
 * construction, on load, on resize and whenever the label moves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;

using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Base
{
    public class FlatMaskBase : Form
    {
        private Color m_workAreaColor;

        private PanelDockStyle m_popupDockStyle = PanelDockStyle.Center;

        private bool m_isShowCloseButton;

        /// <summary>
        /// Press position within contentPanel. Point.Empty means no drag is in progress, so a press
        /// exactly at (0,0) starts none.
        /// </summary>
        private Point m_initPoint;

        private IContainer components;

        private Label btnClose;

        public PanelEx contentPanel;

        public FlatMaskBase()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.FormBorderStyle = FormBorderStyle.None;

            // Overrides the designer's false for IsIgnoreBorder.
            this.contentPanel.IsIgnoreBorder = true;

            // IsShowCloseButton is still false here, so the close label starts hidden despite its
            // designer location.
            RefreshFace();
        }

        [Browsable(false)]
        public Form TopForm { get; set; }

        [Browsable(false)]
        public Form MaskForm { get; set; }

        public bool IsHideWhenDeactivate { get; set; }

        public Color WorkAreaColor
        {
            get { return this.m_workAreaColor; }
            set { this.m_workAreaColor = value; }
        }

        public bool IsShowCloseButton
        {
            set
            {
                this.btnClose.Visible = value;

                m_isShowCloseButton = value;
            }
            get { return this.m_isShowCloseButton; }
        }

        public PanelDockStyle PopupDockStyle
        {
            get { return m_popupDockStyle; }
            set { m_popupDockStyle = value; }
        }

        #region Event

        private void frm_load(object sender, EventArgs e)
        {
            // Runs at load, after construction, so a subclass's WorkAreaColor is already set when
            // it is applied to the panel.
            InitDefaultFace();

            Application.DoEvents();

            RefreshFace();
        }

        private void frm_keyUp(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;

            // KeyPreview is on, so this sees Escape even when a child control has focus. While the
            // close label is hidden, Escape does nothing.
            if (keyCode == Keys.Escape && IsShowCloseButton)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void btnClose_click(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnClose_locationChanged(object sender, EventArgs e)
        {
            RefreshFace();
        }
        #endregion

        private void contentPanel_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_initPoint = new Point(e.X, e.Y);
        }

        private void contentPanel_MouseUp(object sender, MouseEventArgs e)
        {
            this.m_initPoint = Point.Empty;
        }

        private void contentPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.m_initPoint != Point.Empty)
            {
                // The panel moves with the form, so the pointer keeps its panel position and each
                // event adds only the new delta. For example, a press at (30,20) followed by a
                // move to (35,18) shifts the form 5 right and 2 up.
                int xOffset = e.X - this.m_initPoint.X;
                int yOffset = e.Y - this.m_initPoint.Y;

                this.Top = this.Top + yOffset;
                this.Left = this.Left + xOffset;
            }
        }

        public virtual void InitDefaultFace()
        {
            contentPanel.BackColor = WorkAreaColor;
            contentPanel.BorderColor = WorkAreaColor;
        }

        public void RefreshFace()
        {
            btnClose.Top = 10;
            // Keeps the label 10 px from the top and right. Form width 772 and label width 40 give
            // Left 722, in contentPanel coordinates.
            btnClose.Left = this.Width - btnClose.Width - 10;

            btnClose.Visible = IsShowCloseButton;
        }

        #region Event

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            RefreshFace();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {

            this.contentPanel = new Microsoft.WinControls.Default.PanelEx();
            this.btnClose = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.contentPanel.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.contentPanel.ArrowHeight = 0;
            this.contentPanel.ArrowOffset = 50;
            this.contentPanel.ArrowWidth = 0;
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.BorderColor = System.Drawing.Color.White;
            this.contentPanel.BottomBorderIndent = 0;
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Radius;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.HeaderBackColor = System.Drawing.Color.Empty;
            this.contentPanel.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.contentPanel.HeaderBottomLineOffsetWidth = 0;
            this.contentPanel.HeaderBottomLineOffsetX = 0;
            this.contentPanel.HeaderBottomLineOffsetY = 0;
            this.contentPanel.HeaderBottomLineVisible = false;
            this.contentPanel.HeaderHeight = 0;
            this.contentPanel.HeaderWidth = 0;
            this.contentPanel.IsHideBottomBorder = false;
            this.contentPanel.IsHideLeftBorder = false;
            this.contentPanel.IsHideRightBorder = false;
            this.contentPanel.IsHideTopBorder = false;
            this.contentPanel.IsIgnoreBorder = false;
            this.contentPanel.LeftBorderIndent = 0;
            this.contentPanel.Location = new System.Drawing.Point(10, 10);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(1);
            this.contentPanel.Radius = 16;
            this.contentPanel.RightBorderIndent = 0;
            this.contentPanel.ShadowColor = System.Drawing.Color.Empty;
            this.contentPanel.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.Outer;
            this.contentPanel.ShadowWidth = 0;
            this.contentPanel.Size = new System.Drawing.Size(752, 514);
            this.contentPanel.TabIndex = 1;
            this.contentPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseDown);
            this.contentPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseMove);
            this.contentPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = global::Microsoft.WinControls.Properties.Resources.btnClose2;
            this.btnClose.Location = new System.Drawing.Point(707, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(40, 38);
            this.btnClose.TabIndex = 1;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.LocationChanged += new System.EventHandler(this.btnClose_locationChanged);
            this.btnClose.Click += new System.EventHandler(this.btnClose_click);
            // 
            // FlatMaskBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(772, 534);
            this.Controls.Add(this.contentPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FlatMaskBase";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FlatDialogBase";
            this.Load += new System.EventHandler(this.frm_load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frm_keyUp);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
