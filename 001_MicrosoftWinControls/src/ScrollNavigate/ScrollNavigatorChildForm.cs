/*
 * Shows a ScrollNavigatorEx inside a bubble popup. ShowData binds a source with display and value
 * members and builds the items. When the navigator reports a selection, the form hides itself and
 * passes the event on through AfterSelect, with the navigator as sender. InitDefaultFace copies
 * the bubble's BackColor onto the navigator and reveals it, since the designer leaves it hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
namespace Microsoft.WinControls.Default.ScrollNavigate
{
  public class ScrollNavigatorChildForm : FlatPopupBase
  {
    ScrollNavigatorEx navigator;
    FormFaceExtensionData m_faceExtesionData = new FormFaceExtensionData();
    public ScrollNavigatorChildForm()
    {
      InitializeComponent();
      IsHideWhenDeactivate = true;
      navigator.AfterSelect = new EventHandler(navigator_afterSelect);
    }

    private void navigator_afterSelect(object sender, EventArgs e)
    {
      // Hidden before forwarding, so the popup is already gone when subscribers run.
      Visible = false;
      if (AfterSelect != null)
      {
        AfterSelect(sender, e);//向外传递事件
      }
    }

    public EventHandler AfterSelect;

    public override void InitDefaultFace()
    {
      base.InitDefaultFace();
      // FaceExtensionData must be set before InitDefaultFace; the base returns early on null, but this
      // line dereferences it.
      navigator.BackColor = this.FaceExtensionData.BackColor;
      navigator.Visible = true;
    }

    public void ShowData(object _source, ComModel.BindConfig _bindConfig)
    {
      navigator.DataSource = _source;
      navigator.DisplayMember = _bindConfig.DisplayMember;
      navigator.ValueMember = _bindConfig.ValueMemeber;
      // Called after the members are assigned, so the items are built from the new binding.
      navigator.Create(true);
    }
    #region 窗口设计
    private System.ComponentModel.IContainer components = null;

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
      this.navigator = new Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx();
      this.contentPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // contentPanel
      // 
      this.contentPanel.Controls.Add(this.navigator);
      this.contentPanel.Size = new System.Drawing.Size(700, 51);
      // 
      // navigator
      // 
      this.navigator.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
        | AnchorStyles.Left)
        | AnchorStyles.Right)));
      this.navigator.BackColor = System.Drawing.Color.Black;
      this.navigator.BorderColor = System.Drawing.Color.Transparent;
      this.navigator.ChildProperties.ArcArgsData.LeftBottom = 16;
      this.navigator.ChildProperties.ArcArgsData.LeftTop = 16;
      this.navigator.ChildProperties.ArcArgsData.RightBottom = 16;
      this.navigator.ChildProperties.ArcArgsData.RightTop = 16;
      this.navigator.ChildProperties.ArrowHeight = 13;
      this.navigator.ChildProperties.ArrowLeftDockOffsetX = 0;
      this.navigator.ChildProperties.ArrowRigthDockOffsetX = 0;
      this.navigator.ChildProperties.ArrowWidth = 20;
      this.navigator.ChildProperties.BackColor = System.Drawing.Color.Transparent;
      this.navigator.ChildProperties.Height = 49;
      this.navigator.ChildProperties.LeftDockOffsetX = 0;
      this.navigator.ChildProperties.LinkControl = null;
      this.navigator.ChildProperties.Opacity = 0.75;
      this.navigator.ChildProperties.RigthDockOffsetX = 0;
      this.navigator.ChildProperties.Width = 700;
      this.navigator.DataSource = null;
      this.navigator.DisplayMember = null;
      this.navigator.FaceStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollStyle.Flat;
      this.navigator.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
      this.navigator.ItemBackColor = System.Drawing.Color.Transparent;
      this.navigator.ItemForeColor = System.Drawing.Color.White;
      this.navigator.ItemPaddingSpace = 5;
      this.navigator.Location = new System.Drawing.Point(0, 8);
      this.navigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.navigator.Name = "navigator";
      this.navigator.Padding = new System.Windows.Forms.Padding(1);
      this.navigator.SelectedItemBackColor = System.Drawing.Color.Transparent;
      this.navigator.SelectedItemForeColor = System.Drawing.Color.Transparent;
      this.navigator.Size = new System.Drawing.Size(698, 37);
      this.navigator.TabIndex = 2;
      this.navigator.ValueMember = null;
      this.navigator.Visible = false;
      // 
      // ScrollNavigatorChildForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(700, 51);
      this.Name = "ScrollNavigatorChildForm";
      this.Text = "ScrollNavigatorChildForm";
      this.contentPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    #endregion   
  }

}
