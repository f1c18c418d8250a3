/*
 * Shows a borderless bubble popup beside a linked control, with a triangular arrow pointing at
 * that control. InitFace undocks the content panel and applies FaceExtensionData: it sizes the
 * form and makes SystemColors.Control transparent. It then places the form through UIAssistor and
 * picks "left" or "right" by comparing the form's X with the control's screen X. Finally it lays
 * the panel below an ArrowHeight-tall strip. That direction is kept in m_dockType, and
 * OnPaintBackground draws the arrow only once it is set, so InitFace must run before the arrow
 * appears.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
namespace Microsoft.WinControls.Base
{
  /// <summary>
  /// 自定义气泡弹出窗口基类
  /// </summary>
  public class FlatPopupBase : FlatBase
  {
    /// <summary>
    /// Fills the form by default; InitFace undocks it and sizes it to the area under the arrow.
    /// </summary>
    protected PanelEx contentPanel;
    /// <summary>
    /// Layout and colour settings for the bubble; while null, InitFace only undocks the panel.
    /// </summary>
    FormFaceExtensionData m_faceExtesionData;
    /// <summary>
    /// 用户扩展到气泡窗口上的属性
    /// </summary>

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public FormFaceExtensionData FaceExtensionData
    {
      get { return m_faceExtesionData; }
      set { m_faceExtesionData = value; }
    }

    /// <summary>
    /// Leaves FaceExtensionData null, so it must be assigned before InitFace for the bubble layout
    /// to apply.
    /// </summary>
    public FlatPopupBase()
    {
      InitializeComponent();
      // ResizeRedraw repaints the whole form on resize so the arrow is redrawn, and double
      // buffering avoids flicker.
      this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    }

    public FlatPopupBase(FormFaceExtensionData _extesionPropertyData)
    {
      InitializeComponent();
      this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
      IsHideWhenDeactivate = true;
      FaceExtensionData = _extesionPropertyData;
    }
    /// <summary>
    /// 初始化气泡窗体的外观
    /// </summary>
    public virtual void InitFace()
    {
      // Undocking is needed so the explicit Top, Left, Width and Height set later take effect
      // instead of Fill.
      contentPanel.Dock = DockStyle.None;
      SetExtensionProperties();
    }
    /// <summary>
    /// Null until SetExtensionProperties runs, then "left" or "right".
    /// </summary>
    string m_dockType = null;//范围方向
    protected override void OnPaintBackground(PaintEventArgs e)
    {
      base.OnPaintBackground(e);
      // With no direction yet, only the plain background is painted.
      if (m_dockType != null)
      {
        DrawArrow(e.Graphics);
      }
    }
    /// <summary>
    /// 设置扩展属性
    /// </summary>
    private void SetExtensionProperties()
    {

      if (FaceExtensionData == null) return;
      FormFaceExtensionData data = FaceExtensionData;
      Control linkCtl = data.LinkControl;           //气泡窗口主控件
      // Size is set before Location is computed, since the form itself is passed to the location
      // helper.
      this.Width = data.Width;
      this.Height = data.Height;
      // Any area left in this colour, such as the strip beside the arrow above the panel, shows
      // through, so only the panel and arrow remain visible.
      TransparencyKey = SystemColors.Control;         //透明色处理
      Opacity = data.Opacity;                     //透明度处理
      this.BackColor = SystemColors.Control;                 //空白处背景色
      Location = Microsoft.WinControls.Common.UIAssistor.GetPopupFormLoction(linkCtl, this);  //初始化窗体位置
      //-------------------------------------表现----------------------------------------------------
      string dockType = m_dockType = GetDockStyle(this);


      PanelEx pnl = contentPanel;
      pnl.Location = new Point(0, 0);                  //区域的x,y点
      // A Control colour would match TransparencyKey and hide the panel and arrow too, so it
      // becomes white.
      if (data.BackColor == SystemColors.Control)
      {
        data.BackColor = Color.White;
      }
      pnl.BackColor = data.BackColor;

      // Example: Height 49 and ArrowHeight 13 give a panel from y 13 to 49, 36 high and full
      // width.
      Rectangle bounds = GetContentBounds(this, dockType);   //内容区域div矩形
      pnl.Top = bounds.Top;
      pnl.Left = bounds.Left;
      pnl.Width = bounds.Width;
      pnl.Height = bounds.Height;
      //------------------------设置边框颜色-----------
      pnl.BorderColor = data.BackColor;
      //------------------------设置偏移量-----------
      if (dockType == "left")
      {
        this.Left += data.LeftDockOffsetX;
      }
      else
      {
        this.Left += data.RigthDockOffsetX;
      }
    }


    /// <summary>
    /// 获取内容区域div矩形
    /// </summary>
    /// <param name="_form"></param>
    /// <param name="_dockType"></param>
    /// <returns></returns>
    private Rectangle GetContentBounds(Form _form, string _dockType)
    {
      FormFaceExtensionData data = FaceExtensionData;

      Rectangle rect = new Rectangle(0, data.ArrowHeight, _form.Width, _form.Height - data.ArrowHeight);
      return rect;
    }
    /// <summary>
    /// 绘制气泡样式
    /// </summary>
    /// <param name="_g"></param>
    private void DrawArrow(Graphics _g)
    {
      _g.SmoothingMode = SmoothingMode.HighQuality;     //画质平滑度
      _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit; //用字体本身的数据处理提升变形文字

      FormFaceExtensionData fromData = FaceExtensionData;
      Microsoft.WinControls.Common.ArcArgsData arcData = fromData.ArcArgsData;
      string dockType = m_dockType;
      Control dock = FaceExtensionData.LinkControl;

      int arrowX = 0;
      if (dockType == "left")
      {
        // Left case: the tip is centred over the linked control, measured from the form's left
        // edge; a 100-wide control with offset 0 gives arrowX 50.
        arrowX = dock.Width / 2 + fromData.ArrowLeftDockOffsetX;
      }
      else
      {
        // Right case: measured back from the form's right edge; form width 700 and control width
        // 100 give 650.
        arrowX = Width - dock.Width / 2 + fromData.ArrowRigthDockOffsetX;
      }


      // The base lies on y = ArrowHeight and the apex at y = 0; width 20, height 13, arrowX 50
      // give (40,13), (50,0), (60,13). Odd widths lose a pixel to integer division.
      var left = new Point(arrowX - fromData.ArrowWidth / 2, fromData.ArrowHeight);
      var mid = new Point(arrowX, 0);
      var righ = new Point(arrowX + fromData.ArrowWidth / 2, fromData.ArrowHeight);
      GraphicsPath arrow = new GraphicsPath();
      arrow.AddLine(left, mid);
      arrow.AddLine(mid, righ);
      arrow.AddLine(righ, left);
      SolidBrush brush = new SolidBrush(fromData.BackColor);
      // Same BackColor as the panel, so arrow and panel read as one shape.
      _g.FillPath(brush, arrow);



    }
    /// <summary>
    /// 判断气泡窗口弹出方向
    /// </summary>
    /// <param name="_form"></param>
    /// <returns></returns>
    private string GetDockStyle(Form _form)
    {
      Point formPoint = _form.Location;
      Point controlPoint = Microsoft.WinControls.Common.UIAssistor.GetScreenLoction(FaceExtensionData.LinkControl);
      string dockType = "";
      // Exact equality is required; any other X, even one pixel off, counts as "right".
      if (formPoint.X == controlPoint.X)
      {
        dockType = "left";
      }
      else
      {
        dockType = "right";
      }
      return dockType;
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
      this.contentPanel = new Microsoft.WinControls.PanelEx();
      this.SuspendLayout();
      // 
      // contentPanel
      // 
      this.contentPanel.ArcAnchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
        | AnchorStyles.Left)
        | AnchorStyles.Right));
      this.contentPanel.BackColor = System.Drawing.Color.White;
      this.contentPanel.BorderColor = System.Drawing.Color.White;
      this.contentPanel.CustomBoderStyle = CustomBorderStyle.Radius;
      this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.contentPanel.Location = new System.Drawing.Point(0, 0);
      this.contentPanel.Name = "contentPanel";
      this.contentPanel.Padding = new System.Windows.Forms.Padding(1);
      this.contentPanel.Radius = 16;
      this.contentPanel.Size = new System.Drawing.Size(700, 192);
      this.contentPanel.TabIndex = 3;
      // 
      // FlatPopupBase
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(700, 192);
      this.Controls.Add(this.contentPanel);
      this.Name = "FlatPopupBase";
      this.Text = "PopupFormBase";
      this.ResumeLayout(false);

    }
    #endregion
    #endregion
  }
}
