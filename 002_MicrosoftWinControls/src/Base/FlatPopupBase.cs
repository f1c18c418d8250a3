/*
 * A popup form built on FlatBase that sizes and positions itself next to a linked control using a
 * FormFaceExtensionData. The constructor taking that data also turns on hiding when the popup
 * loses activation. InitDefaultFace undocks contentPanel and then applies the data. That covers
 * size and opacity, a location from UIAssistor.GetPopupFormPositionInfo plus per-side offsets, the
 * arrow offset for the chosen side, and the panel's colors, border, arrow and shadow. The form's
 * own background is made transparent so only the rounded panel shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Base
{
    public class FlatPopupBase : FlatBase
    {
        private IContainer components;

        public PanelEx contentPanel;

        public FlatPopupBase()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public FlatPopupBase(FormFaceExtensionData _extesionPropertyData)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.IsHideWhenDeactivate = true;
            this.FaceExtensionData = _extesionPropertyData;
        }

        public bool IsIgnoreLocationOverflow { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormFaceExtensionData FaceExtensionData { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            this.BringToFront();
        }

        public virtual void InitDefaultFace()
        {
            // Undocking first keeps DockStyle.Fill from overriding the bounds set by
            // SetExtensionProperties.
            this.contentPanel.Dock = DockStyle.None;
            SetExtensionProperties();
        }

        private void SetExtensionProperties()
        {
            // Without data the form keeps its designer size and position.
            if (this.FaceExtensionData == null)
            {
                return;
            }

            PanelEx contentPanel = this.contentPanel;
            FormFaceExtensionData faceExtensionData = this.FaceExtensionData ;
            Control linkControl = faceExtensionData.LinkControl;

            this.Width = faceExtensionData.Width;
            this.Height = faceExtensionData.Height;
            this.BackColor = SystemColors.Control;
			
    
			// BackColor and TransparencyKey match, so the form's own background is see-through
			// around the panel.
			this.TransparencyKey = SystemColors.Control;
			// Opacity is applied only when strictly between 0 and 1; 0, 1 or anything outside
			// leaves the form's current opacity.
			if (faceExtensionData.Opacity > 0 && faceExtensionData.Opacity < 1)
            {
				this.Opacity = faceExtensionData.Opacity;
			}
            // The alignment read back from posInfo, not the requested one, picks which offsets are
            // applied below.
            PopupFormPositionInfo posInfo = UIAssistor.GetPopupFormPositionInfo(linkControl, this, faceExtensionData.FormHorizontalAlign, faceExtensionData.FormVerticalAlign, this.IsIgnoreLocationOverflow);

            int x = posInfo.Point.X;
            int y = posInfo.Point.Y;
            if (posInfo.HorizontalAlign == FormHorizontalAlign.Right)
            {
                x += faceExtensionData.OffsetRight;
                // A right-aligned arrow is measured from the right edge. Width 300, ArrowWidth 20
                // and ArrowRigthOffset -10 give ArrowOffset 270.
                contentPanel.ArrowOffset = this.Width - faceExtensionData.ArrowWidth + faceExtensionData.ArrowRigthOffset;
            }
            else
            {
                x += faceExtensionData.OffsetLeft;

                contentPanel.ArrowOffset = faceExtensionData.ArrowLefOffset;
            }
            if (posInfo.VerticalAlign == FormVerticalAlign.Bottom)
            {
                y += faceExtensionData.OffsetBottom;
            }
            else
            {
                y += faceExtensionData.OffsetTop;
            }

            this.Location = new Point(x, y);
    
                    contentPanel.Location = new System.Drawing.Point(0,0);
				

            // A panel color equal to the TransparencyKey would make the panel see-through too, so
            // that color becomes White. This also changes the FaceExtensionData object itself.
            if (faceExtensionData.BackColor == SystemColors.Control)
            {
                faceExtensionData.BackColor = Color.White ;
            }
            contentPanel.BackColor = faceExtensionData.BackColor;
    
 
				// GetContentBounds returns (0, 0, Width, Height) of the form, so the panel covers
				// the whole form.
				Rectangle contentBounds = GetContentBounds(this);
				contentPanel.Top = contentBounds.Top;
				contentPanel.Left = contentBounds.Left;
				contentPanel.Width = contentBounds.Width;
				contentPanel.Height = contentBounds.Height;
 

            contentPanel.BorderColor = faceExtensionData.BorderColor;
            contentPanel.ArrowDockStyle = faceExtensionData.ArrowDockStyle;
            contentPanel.ArrowWidth = faceExtensionData.ArrowWidth;
            contentPanel.ArrowHeight = faceExtensionData.ArrowHeight;
            contentPanel.ShadowWidth = faceExtensionData.ShadowWidth;
            contentPanel.ShadowColor = faceExtensionData.ShadowColor;
        }

        private Rectangle GetContentBounds(Form _form)
        {
            FormFaceExtensionData extensionData = this.FaceExtensionData;
            Rectangle rect = new Rectangle(0, 0, _form.Width, _form.Height);
    
            return rect;
        }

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
            this.contentPanel = new Microsoft.WinControls.Default.PanelEx();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.contentPanel.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.contentPanel.ArrowHeight = 20;
            this.contentPanel.ArrowOffset = 50;
            this.contentPanel.ArrowWidth = 20;
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.BorderColor = System.Drawing.Color.White;
            this.contentPanel.BottomBorderIndent = 0;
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
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(20);
            this.contentPanel.Radius = 16;
            this.contentPanel.RightBorderIndent = 0;
            this.contentPanel.ShadowColor = System.Drawing.Color.Black;
            this.contentPanel.ShadowWidth = 0;
            this.contentPanel.Size = new System.Drawing.Size(700, 192);
            this.contentPanel.TabIndex = 3;
            // 
            // FlatPopupBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 192);
            this.Controls.Add(this.contentPanel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FlatPopupBase";
            this.Text = "PopupFormBase";
            this.ResumeLayout(false);

        }
    }
}
