/*
 * Builds a collapsible block from four docked panels: a title bar, an optional toolbar row, a body
 * and an optional footer. Clicking the title fires block_statusChanged, which calls SetStatus and
 * ResetHeight to resize the control from the heights of the visible panels, then raises AfterEc
 * and repaints the body. Subclasses put one content control in bannerBody through CreateContent
 * and report filters through GetFilter, ClearFilter and GetFilterSummary. ResetHeight asks that
 * first child for its needed height. RefreshFace and SetBlockStyle copy fonts and colors from
 * Config onto the panels, and OnPaint draws a one-pixel border unless CustomBorderStyle is None.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Composite.Common;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 基础的筛选块
    /// </summary>
    public partial class BlockBase : UserControl
    {
        #region Field
        /// <summary>
        /// Raised at the end of a title toggle with this block as sender, after the height has been
        /// recalculated.
        /// </summary>
        public EventHandler AfterEc;
        /// <summary>
        /// Not raised in this class; subclasses raise it when the user changes the selection in
        /// their content control.
        /// </summary>
        public EventHandler AfterSelectChanged;

        //是否显示顶部功能条
        bool m_isShowToolbar;

        /// <summary>
        /// Read by DrawBorder and ResetPadding; None turns off both the drawn border and the
        /// minimum padding of 1.
        /// </summary>
        CustomBorderStyle m_customBorderStyle = CustomBorderStyle.Default;
        Color m_borderColor = Color.Silver;

        bool m_isShowFooter = false;

        /// <summary>
        /// Supplies the header and body settings read by RefreshFace and SetBlockStyle, and the
        /// IsAutoFill flag read by ResetHeight.
        /// </summary>
        BlockConfigBase m_config = new BlockConfigBase();

        /// <summary>
        /// Painted in silver inside an empty body by RefreshBody; EmptyHeight is the body height
        /// ResetHeight uses when the body has no controls.
        /// </summary>
        string m_emptyText = "";
        int m_emptyHeight = 20;

        /// <summary>
        /// Location of the title label, recorded at the end of RefreshFace.
        /// </summary>
        Point m_lastPoint = new Point();

        /// <summary>
        /// Last non-zero heights of the toolbar row and footer. ResetHeight sets those panels to 0
        /// on collapse and needs these values to restore them on expand.
        /// </summary>
        int m_actionHeight;
        int m_footerHeight;
        #endregion

        #region Constructor and Destructor
        public BlockBase()
        {
            // Must run first, because the next lines use lblTitle and bannerAction, which are
            // created here.
            InitializeComponent();
            lblTitle.ParentObject = this;
            // Routes the title's collapse toggles to block_statusChanged, which is what resizes
            // the block.
            lblTitle.AfterStatusChanged = new EventHandler(block_statusChanged);
            // m_isShowToolbar is still false here, so the toolbar row starts hidden.
            bannerAction.Visible = IsShowToolbar;
        }
        #region Properties
        public string EmptyText
        {
            get { return m_emptyText; }
            set { m_emptyText = value; }
        }

        public int EmptyHeight
        {
            get { return m_emptyHeight; }
            set { m_emptyHeight = value; }
        }

        /// <summary>
        /// Static, so one flag is shared by every block. While it is true, OnLocationChanged does
        /// not repaint the parent on each move.
        /// </summary>
        public static bool IsIniting
        {
            get;
            set;
        }

        public CustomBorderStyle CustomBorderStyle
        {
            get { return m_customBorderStyle;}
            set { m_customBorderStyle = value;}
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// 控件四周填充距离
        /// </summary>
        public new Padding Padding
        {
            get{ return base.Padding; }
            // Goes through ResetPadding, so while a border is drawn any side set to 0 is raised to
            // 1.
            set
            {
                base.Padding = value;
                ResetPadding();
            }
        }

        /// <summary>
        /// 是否显示顶部的功能条
        /// </summary>
        public bool IsShowToolbar
        {
            get {  return m_isShowToolbar;}
            // Changes only visibility. The block height follows on the next ResetHeight call,
            // which reads bannerAction.Visible.
            set {
                m_isShowToolbar = value;
                bannerAction.Visible = value;
            }
        }

        /// <summary>
        /// 是否显示块底部
        /// </summary>
        public bool IsShowFooter
        {
            get { return m_isShowFooter; }
            set 
            { 
                m_isShowFooter = value;
                this.bannerFooter.Visible = value;
            }
        }

        /// <summary>
        /// 是否显示分隔线
        /// </summary>
        public bool IsShowSplitLine
        {
            get { return lblTitle.IsShowSplitLine; }
            set { lblTitle.IsShowSplitLine = value; }
        }

        /// <summary>
        /// 分隔线颜色
        /// </summary>
        public Color SplitLineColor
        {
            get { return lblTitle.SplitLineColor; }
            set { lblTitle.SplitLineColor = value; }
        }


        /// <summary>
        /// 块配置信息
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BlockConfigBase Config
        {
            get { return m_config; }
            set { m_config = value; }
        }
        #endregion
        #endregion

        #region Event
        /// <summary>
        /// 块标题点击换状态事件处理
        /// </summary>
        void block_statusChanged(object sender, EventArgs e)
        {
            // The height is recalculated before Refresh, so the repaint and the AfterEc
            // subscribers see the final size. RefreshBody runs last and draws the empty text and
            // split line over the body directly.
            SetStatus(lblTitle.IsCollapsed);
            ResetHeight();
            this.Refresh();
            if (AfterEc != null)
            {
                AfterEc(this, e);
            }

            this.RefreshBody();
        }
 

        /// <summary>
        /// 画块体区域分隔线，以及无数据提示
        /// </summary>
        void bannerBody_paint(object sender, PaintEventArgs e)
        {
            // Draws through a Graphics created from bannerBody, not through e.Graphics.
            RefreshBody();
        }

        /// <summary>
        /// 画块体底部分隔线
        /// </summary>
        void bannerFooter_paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel line across the top row of the footer in the title's split line
            // color. The footer's top padding of 1 keeps its children off that row.
            Graphics g = e.Graphics;
            Pen p = new Pen(lblTitle.SplitLineColor);
            g.DrawLine(p, 0, 0, e.ClipRectangle.Width, 0);
            p.Dispose();
        }

 
        #endregion

        #region Method
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The body is docked Fill. Bringing it to the front makes it dock last, so the Top and
            // Bottom panels take their space first and the body fills what remains.
            bannerBody.BringToFront();
        }

        /// <summary>
        /// 刷块的外观
        /// </summary>
        public virtual void RefreshFace(bool _isBringFront = false, bool _isSetBackground = true)
        {
            // Copies the header settings to bannerHead and the title label, and the body settings
            // to bannerBody. Passing _isSetBackground false keeps the body's current background
            // color, and _isBringFront raises the block over its siblings.
            BlockConfigBase cfg = this.Config;
            BlockHeaderConfig hd = cfg.Header;
            BlockBodyConfig bd = cfg.Body;

            //设置块标题
            this.bannerHead.Height = hd.Height;
            this.bannerHead.BackColor = hd.BackColor;

            Graphics g = this.CreateGraphics();
            SizeF size = g.MeasureString(this.lblTitle.Text, hd.Font);

            CollapseLabel lbl = this.lblTitle;
            lbl.OffsetX = hd.Indent;
            lbl.OffsetY = hd.OffsetY;
            lbl.ForeColor = hd.ForeColor;
            lbl.Font = hd.Font;
            // An empty config Title leaves the label's current text in place.
            if (!string.IsNullOrEmpty(cfg.Title))
            {
                lbl.Text = cfg.Title;
            }

            this.bannerBody.ForeColor = bd.ForeColor;
            if (_isSetBackground)
            {
                this.bannerBody.BackColor = bd.BackColor;
            }
            this.bannerBody.Font = bd.Font;

            if (_isBringFront)
            {
                this.BringToFront();
            }

            m_lastPoint = lbl.Location;
        }


        /// <summary>
        /// Sets the title's collapsed state and resizes the block to match. It does not raise
        /// AfterEc.
        /// </summary>
        public void SetStatus(bool _isCollapsed)
        {
            lblTitle.IsCollapsed = _isCollapsed;
            ResetHeight();
        }

        /// <summary>
        /// 根据切换后的状态重设高度
        /// </summary>
        public virtual void ResetHeight()
        {
            // Worked example: header 30, padding 1 on top and bottom, collapsed gives Height 32.
            // Expanded with an empty body, a visible 24-pixel toolbar and EmptyHeight 20 gives 30
            // + 24 + 20 = 74.
            int hdH = this.bannerHead.Height;
            // Only non-zero heights are remembered. Without this guard, expanding after a collapse
            // would restore the zeros that the collapse branch wrote.
            if (bannerAction.Height > 0) m_actionHeight = bannerAction.Height;
            if (bannerFooter.Height > 0) m_footerHeight = bannerFooter.Height;
            // Hidden bars add nothing to the total, but their remembered heights are kept for when
            // they are shown again.
            int actH = bannerAction.Visible ? m_actionHeight : 0;
            int bomH = bannerFooter.Visible ? m_footerHeight : 0;

            if (lblTitle.IsCollapsed)//收缩状态
            {
                this.Height = hdH+Padding.Top+Padding.Bottom;
                bannerAction.Height = 0;
                bannerBody.Height = 0;
                bannerFooter.Height = 0;
            }
            else
            {
                bannerAction.Height = m_actionHeight;
                bannerFooter.Height = m_footerHeight;
                if (bannerBody.Controls.Count == 0)//无内容
                {
                    this.Height = this.bannerHead.Height + actH + this.EmptyHeight;
                    bannerBody.Height = this.EmptyHeight;
                    bannerFooter.Height = 0;
                }
                else//块内有实际内容，高度自适应
                {
                    // With IsAutoFill true, only the toolbar and footer heights are restored; the
                    // body and block heights are left unchanged.
                    if (!this.Config.IsAutoFill)
                    {
                        int dHeight = GetContentHeight();

                        //当块所有在的容器的父容器是OptionBlock时，自动扩充最后一个块的高度
                        if (bannerBody.Parent.Name == "OptionBlock")
                        {
                            // bannerBody's parent is this block, so the name test above checks
                            // this block's own Name, which OptionBlock's designer sets. The cap is
                            // the container's height less 24 pixels per control in it. Example: a
                            // 400-pixel container with 5 blocks gives maxH 280, so content of 350
                            // is capped.
                            int maxH = bannerBody.Parent.Parent.Height - bannerBody.Parent.Parent.Controls.Count * 24;
                            if (dHeight > maxH)
                            {
                                // The body is docked Fill, so layout overrides this body height.
                                // The block itself takes the capped total and the container's
                                // width.
                                this.bannerBody.Height = maxH + hdH + actH + bomH;
                                this.Height = maxH + hdH + actH + bomH;
                                this.Width = bannerBody.Parent.Width;
                            }
                            else
                            {
                                this.bannerBody.Height = dHeight;
                                this.Height = hdH + actH + bomH + dHeight;
                            }
                        }
                        else//当块内有自已定义的行高设置或具体块内没有其它相同给定高度块，高度自适应
                        {

                            this.bannerBody.Height = dHeight;
                            this.Height = hdH + actH + bomH + dHeight;
                        }
                    }
                }
            }

            lblTitle.Refresh();
        }

        /// <summary>
        /// 根据块的配置和数据创建块对象
        /// </summary>
        public virtual Control CreateContent(BlockConfig _cfg, object _data)
        {
            // Returns null in the base class. Subclasses build a control, add it to bannerBody and
            // call ResetHeight.
            return null;
        }

        /// <summary>
        /// 根据当前块状态获取过滤条件项
        /// </summary>
        public virtual FilterItemData GetFilter()
        {
            // Returns null in the base class, meaning this block contributes no filter.
            return null;
        }

        /// <summary>
        /// 清除过滤条件
        /// </summary>
        public virtual void ClearFilter()
        {
        }

        public virtual string GetFilterSummary()
        {
            return "";
        }

        /// <summary>
        /// 应用站点感知样式
        /// </summary>
        /// <param name="_style">el默认样式 tablet平板样式, phone手机样式</param>
        public void SetBlockStyle(ApplyStyle _style = ApplyStyle.Default, bool _isShowToolbar = true)
        {
            // Only the Default style changes the border, header image, split line and toolbar
            // visibility. Every style gets the fonts below, and the toolbar uses the body font.
            if (_style == ApplyStyle.Default)
            {
                this.CustomBorderStyle = CustomBorderStyle.Default;
                bannerHead.BackgroundImage = Properties.Resources.titleBlock;
                this.IsShowSplitLine = true;
                IsShowToolbar = _isShowToolbar;
            }

            //每个风格统一块和块中内容字体
            bannerHead.Font = this.Config.Header.Font;
            toolbar.Font = this.Config.Body.Font;
            this.bannerBody.Font = this.Config.Body.Font;
        }

        //取消块边框
        public void CancelBorder()
        {
            // The style is set to None before Padding, so ResetPadding returns early and the zero
            // padding is kept.
            this.CustomBorderStyle = CustomBorderStyle.None;
            this.Padding = new Padding(0);
            this.bannerBody.Padding = new Padding(0);
        }
        #endregion
        #region Protected
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            // Moving a block repaints its parent unless the static IsIniting flag is set.
            if (this.Parent != null && !IsIniting)
                this.Parent.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Drawn after base painting, so the border sits on top of the background.
            DrawBorder(e.Graphics);
        }
        #endregion

        #region Private
        private void lblTitle_sizeChanged(object sender, EventArgs e)
        {
            // Keeps the title label exactly as tall as the header whenever the label's size
            // changes.
            lblTitle.Height = this.bannerHead.Height;
            this.lblTitle.Refresh();
        }
        /// <summary>
        /// 画自定义边线
        /// </summary>
        /// <param name="_g"></param>
        private void DrawBorder(Graphics _g)
        {
            if (CustomBorderStyle == CustomBorderStyle.None)
                return;

            int x = 0;
            int y = 0;
            // Width and height are reduced by 1 because DrawRectangle with a one-pixel pen covers
            // one pixel more than the rectangle's size. A 393×384 block draws the rectangle
            // 0,0,392,383, and both the right and bottom edges stay visible.
            int w = this.Width - 1;
            int h = this.Height - 1;

            Rectangle r = new Rectangle(x, y, w, h);
            Pen p = new Pen(BorderColor);
            _g.DrawRectangle(p, r);
        }


        /// <summary>
        /// 如果边框显示，修正接下来的Padding的值不能小于1
        /// </summary>
        private void ResetPadding()
        {
            if (CustomBorderStyle == CustomBorderStyle.None)
                return;

            // Example: Padding(0, 5, 0, 0) becomes left 1, top 5, right 1, bottom 1, which keeps
            // the docked panels off the border line.
            int left = Padding.Left > 0 ? Padding.Left : 1;
            int right = Padding.Right > 0 ? Padding.Right : 1;
            int top = Padding.Top > 0 ? Padding.Top : 1;
            int bottom = Padding.Bottom > 0 ? Padding.Bottom : 1;
            base.Padding = new Padding(left, top, right, bottom);
        }

        /// <summary>
        /// 返回CheckBoxList，TreeBlock等内容实际需要的高度
        /// </summary>
        /// <returns></returns>
        private int GetContentHeight()
        {
            // Assumes at least one child, which ResetHeight checks first. The type is matched by
            // its simple name, so any other type, including a subclass with another name, gives 0.
            // The body's top and bottom padding are added to the content height.
            Control ctrl = this.bannerBody.Controls[0];
            string typeName = ctrl.GetType().Name;
            int height = 0;

            switch (typeName)
            {
                case "CheckBoxListEx":
                    height = (ctrl as CheckBoxListEx).GetContentHeight() + this.bannerBody.Padding.Top + this.bannerBody.Padding.Bottom;
                    break;
                case "TreeViewEx":
                    height = (ctrl as TreeViewEx).ResetToFitHeight() + this.bannerBody.Padding.Top + this.bannerBody.Padding.Bottom;
                    break;
                default:
                    break;
            }

            return height;
        }

        /// <summary>
        /// 刷新块体内容
        /// </summary>
        private void RefreshBody()
        {
            // Draws outside the normal paint pass. Example: a 20-pixel body with 12-pixel text
            // puts the text at y 4 and x 2. When expanded, the split line goes on the body's last
            // row.
            Graphics g = bannerBody.CreateGraphics();
            if (bannerBody.Controls.Count == 0)
            {
                SolidBrush br = new SolidBrush(Color.Silver);
                float txtHeight = g.MeasureString(this.m_emptyText, this.Font).Height;
                float textY = (bannerBody.Height - txtHeight) / 2;
                g.DrawString(this.m_emptyText, this.Font, br, 2, textY);
                br.Dispose();
            }
            if (!lblTitle.IsCollapsed)
            {
                Pen pn = new Pen(lblTitle.SplitLineColor);
                Point p1 = new Point(0, bannerBody.Height - 1);
                Point p2 = new Point(this.Width, bannerBody.Height - 1);
                g.DrawLine(pn, p1, p2);
                pn.Dispose();
            }
            g.Dispose();

        }

        #endregion



    }
}
