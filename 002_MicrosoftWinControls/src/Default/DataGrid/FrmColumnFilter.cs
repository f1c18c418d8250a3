/*
 * A top-most popup form that hosts one filter panel inside a rounded PanelEx that fills it. On
 * Load, InitFace reads the ColumnFilterConfig held in Config and creates a ListOne or a TimeSpan
 * panel, which it fills from the config and remembers. When that panel confirms, the sender's Tag
 * becomes ReturnObject, the form hides and AfterConfirm fires. Each hide also clears the panel's
 * highlight, so a reshown list starts with no row marked.
 */
using Microsoft.WinControls.Default.SelectControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    public class FrmColumnFilter : SelectDialogBase
    {
        #region 成员变量
        private PanelBase m_curPanel;
        private Color m_foreColor = Color.Empty;
        private System.ComponentModel.IContainer components;
        private PanelEx icc;
        #endregion

        #region Constructors

        public FrmColumnFilter()
        {
            this.InitializeComponent();
        }
        #endregion

        #region 外观

        private Color m_arcBackColor = Color.Empty;
        /// <summary>
        /// One color is pushed into the host panel's back, border and shadow so the rounded frame
        /// shows as a single solid shape.
        /// </summary>
        public Color ArcBackColor
        {
            get { return m_arcBackColor; }
            set
            {
                m_arcBackColor = value;
                this.icc.BackColor = value;
                this.icc.BorderColor = value;
                this.icc.ShadowColor = value;
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// Raised on every show and every hide, before the current panel's highlight is cleared.
        /// </summary>
        public EventHandler AfterVisibleChanged;
        public EventHandler AfterConfirm;
        #endregion

        #region 事件处理器
        /// <summary>
        /// 窗体Load事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_load(object sender, EventArgs e)
        {
            this.InitFace();
        }

        /// <summary>
        /// For a list, the sender is the clicked Label, whose Tag is the data row; for a time span,
        /// it is the panel, whose Tag is a DateTimeSpan. ReturnObject is set before hiding, so
        /// anything reacting to the visibility change already sees the result.
        /// </summary>
        private void panel_afterConfirm(object sender, EventArgs e)
        {
            this.ReturnObject = (sender as Control).Tag;
            this.Visible = false;
            if (this.AfterConfirm != null)
            {
                this.AfterConfirm(this, e);
            }
        }
        #endregion

        #region override 方法
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (AfterVisibleChanged != null)
            {
                this.AfterVisibleChanged(this, e);
            }
            // The highlight is reset only on hide, and only once a panel has been created.
            if (this.m_curPanel != null && !this.Visible)
            {
                this.m_curPanel.ClearSelected();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 私有方法
        private void InitFace()
        {
            // Config must hold a ColumnFilterConfig by the time Load runs, or this cast is null
            // and the property access throws. Any other panel type creates no panel, leaving
            // m_curPanel null.
            switch ((this.Config as ColumnFilterConfig).PanelType)
            {
                case ColumnFilterPanelType.ListSelectOne:
                    this.CreatePanel_List();
                    break;
                case ColumnFilterPanelType.TimeSpan:
                    this.CreatePanel_timeSpan();
                    break;
            }
        }

        private void CreatePanel_List()
        {
            ListOne list = new ListOne();
            list.Dock = DockStyle.Fill;
            list.AfterItemClick += panel_afterConfirm;
            this.icc.Controls.Add(list);
            list.ShowData(this.Config as ColumnFilterConfig);
            this.m_curPanel = list;
        }

        private void CreatePanel_timeSpan()
        {
            // The full name is needed because the file also imports System, whose TimeSpan would
            // otherwise clash with this panel class.
            Microsoft.WinControls.Default.DataGrid.TimeSpan panel = new Microsoft.WinControls.Default.DataGrid.TimeSpan();
            panel.Dock = DockStyle.Fill;
            panel.AfterConfirm += panel_afterConfirm;
            this.icc.Controls.Add(panel);
            panel.ShowData(this.Config as ColumnFilterConfig);
            this.m_curPanel = panel;
        }

        /// <summary>
        /// The extra 6 pixels of bottom padding on the host panel keep the docked filter panel
        /// clear of the rounded lower corners.
        /// </summary>
        private void InitializeComponent()
        {
            this.icc = new PanelEx();
            this.SuspendLayout();
            // 
            // icc
            // 
            this.icc.ArcAnchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.icc.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.icc.ArrowHeight = 0;
            this.icc.ArrowWidth = 0;
            this.icc.ArrowOffset = 50;
            this.icc.BackColor = Color.Black;
            this.icc.BorderColor = Color.Black;
            this.icc.CustomBoderStyle = CustomBorderStyle.Radius;
            this.icc.Dock = DockStyle.Fill;
            this.icc.Location = new Point(0, 0);
            this.icc.Margin = new Padding(0);
            this.icc.Name = "icc";
            this.icc.Padding = new Padding(1, 1, 1, 6);
            this.icc.Radius = 16;
            this.icc.ShadowColor = Color.Black;
            this.icc.ShadowWidth = 0;
            this.icc.Size = new Size(415, 288);
            this.icc.TabIndex = 0;
            // 
            // FrmColumnFilter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(415, 288);
            this.Controls.Add(this.icc);
            this.Name = "FrmSelectSource";
            this.Text = "FrmSelectSource";
            this.TopMost = true;
            this.Load += new EventHandler(this.frm_load);
            this.ResumeLayout(false);
        }
        #endregion

        #region 公共 - 业务相关方法
        public void Confirm()
        {
        }
        #endregion
    }
}
