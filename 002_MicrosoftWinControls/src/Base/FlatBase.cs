/*
 * A borderless Form base that gives its window a shadow, lets the user drag it from anywhere in
 * the client area, and can hide itself when it loses activation. CreateParams is read when the
 * window handle is created and records whether desktop composition is on. If it is off, the window
 * class gets the classic drop-shadow style. If it is on, WndProc asks DWM for a shadow on each
 * non-client paint while IsShowShadow is set. OnDeactivate and OnVisibleChanged raise the
 * AfterDeactivate and AfterHide delegates, unless IsDelayLeave holds off deactivation handling.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WinControls.Common;
using System.Runtime.InteropServices;

namespace Microsoft.WinControls.Base
{
    public class FlatBase : Form
    {
        #region Win32 API
        /// <summary>
        /// Set only inside CreateParams, so it stays false until the handle exists, and WndProc
        /// draws no DWM shadow before that.
        /// </summary>
        private bool m_shadowEnabled;

        private const int CS_DROPSHADOW = 131072;
        private const int WM_NCPAINT = 133;
        private const int WM_NCHITTEST = 132;
        private const int HTCLIENT = 1;
        private const int HTCAPTION = 2;

        private bool m_isDelayLeave;

        /// <summary>
        /// Public delegate fields rather than events, so any holder can assign or invoke them
        /// directly.
        /// </summary>
        public EventHandler AfterDeactivate;

        public EventHandler AfterHide;

        [DllImport("dwmapi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);

        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        [DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(ref int pfEnabled);

        public struct MARGINS
        {
            public int leftWidth;    
            public int rightWidth;   
            public int topHeight;   
            public int bottomHeight; 

        }
        #endregion

        public FlatBase()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region properties

        public bool IsShowShadow { get; set; }

        protected override CreateParams CreateParams
        {
            get
            {
                m_shadowEnabled = GetShadowEnabledStatus();

                CreateParams cp = base.CreateParams;

                if (!m_shadowEnabled)
                {
                    cp.ClassStyle |= CS_DROPSHADOW;
                }

                return cp;
            }
        }

        public bool IsCustomBackground { get; set; }

        public bool IsFocused { get; set; }

        public bool IsDelayLeave
        {
            get { return m_isDelayLeave; }
            set { m_isDelayLeave = value; }
        }

        public bool IsHideWhenDeactivate { get; set; }

        internal bool IsSupspendDrawing { get; set; }
        #endregion

        #region Event

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCPAINT && m_shadowEnabled && IsShowShadow)
            {
                DrawShadow(ref m);
            }

            base.WndProc(ref m);

            // Runs after the default handler so its answer can be read. Reporting HTCAPTION for
            // client-area hits makes Windows treat a press anywhere in the client area as a
            // title-bar drag, which moves the borderless window.
            if (m.Msg == WM_NCHITTEST && (int)m.Result == HTCLIENT)
            {
                m.Result = (IntPtr)HTCAPTION;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // IsFocused is set only here and only while IsDelayLeave is on; this class never
            // clears it.
            if (this.m_isDelayLeave)
            {
                this.IsFocused = true;
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            // With IsDelayLeave on, losing activation neither hides the form nor raises
            // AfterDeactivate. Hiding here triggers OnVisibleChanged, so AfterHide fires before
            // AfterDeactivate.
            if (!this.IsDelayLeave)
            {
                if (this.IsHideWhenDeactivate)
                {
                    this.Visible = false;
                }

                if (this.AfterDeactivate != null)
                {
                    this.AfterDeactivate(this, e);
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (!this.Visible)
            {
                if (this.AfterHide != null)
                {
                    this.AfterHide(this, e);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Skipping base.OnPaint also skips raising the Paint event, so subscribers draw
            // nothing while IsSupspendDrawing is set.
            if (!IsSupspendDrawing)
            {
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// Empty virtual hook that subclasses override to handle a key.
        /// </summary>
        public virtual void ProcessKey(Keys _key)
        {

        }
        #endregion

        private void DrawShadow(ref Message m)
        {
            int attrDwmUseHostbackdropbrush = 2;
            int value = 2; //DWMNCRP_ENABLED = 2,
            int attrSize = sizeof(int);

            DwmSetWindowAttribute(this.Handle, attrDwmUseHostbackdropbrush, ref value, attrSize);

            // One-pixel margins on every side extend the DWM frame into the client area, which
            // lets DWM draw its shadow around the borderless window.
            MARGINS margins = new MARGINS()
            {
                bottomHeight = 1,
                leftWidth = 1,
                topHeight = 1,
                rightWidth = 1
            };

            DwmExtendFrameIntoClientArea(this.Handle, ref margins);
        }

        private bool GetShadowEnabledStatus()
        {
            // dwmapi.dll exists only on Windows from major version 6 onward, so older systems and
            // other platforms (Mono on Linux reports a higher version too) report no composition.
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT && System.Environment.OSVersion.Version.Major >= 6)
            {
                int enabled = 0;
                DwmIsCompositionEnabled(ref enabled);

                // Any value other than exactly 1 counts as off, including the initial 0 when the
                // call writes nothing.
                return enabled == 1 ? true : false;
            }

            return false;
        }

        #region Designer
        private IContainer components = null;
		protected override void Dispose(bool disposing) {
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
            // FlatBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 476);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FlatBase";
            this.Text = "FlatShadowBase";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
