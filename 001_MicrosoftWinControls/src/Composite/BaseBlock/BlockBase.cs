/*
 * A collapsible block made of a header panel holding a CollapseLabel title, above a body panel
 * that holds one content control. The title label gets this block as ParentObject and calls
 * block_statusChanged after its state changes. That handler re-applies the state, resizes the
 * block and raises AfterEc. RefreshFace copies colours, fonts and the title from BlockStyle.
 * ResetHeight chooses the height from the collapsed state, an empty body, or the content's
 * measured height. Subclasses build the content by overriding CreateContent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Microsoft.WinControls.Config;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    public partial class BlockBase : UserControl
    {
        public BlockBase()
        {
            InitializeComponent();
            // The label is handed its owner and a status callback; without the callback, toggling
            // the title would not resize the block.
            lblTitle.ParentObject = this;
            lblTitle.AfterStatusChanged = new EventHandler(block_statusChanged);
        }

        /// <summary>
        /// 展开/折叠后回调
        /// </summary>
        public EventHandler AfterEc;

        /// <summary>
        /// 选择改变后回调
        /// </summary>
        public EventHandler AfterSelectChanged;

        #region 属性

        /// <summary>
        /// Content serialisation makes the designer write the inner settings of BlockStyle rather
        /// than replacing the object.
        /// </summary>
        private BlockConfigBase m_blockStyle = new BlockConfigBase();
        /// <summary>
        /// 区块样式
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BlockConfigBase BlockStyle
        {
            get { return m_blockStyle; }
            set { m_blockStyle = value; }
        }

        private string m_emptyText = "";
        /// <summary>
        /// 空白提示词
        /// </summary>
        public string EmptyText
        {
            get { return m_emptyText; }
            set { m_emptyText = value; }
        }

        /// <summary>
        /// Body height used while the body has no child control, e.g. a header of 35 gives a block
        /// 55 high.
        /// </summary>
        private int m_emptyHeight = 20;

        /// <summary>
        /// 空白高度
        /// </summary>
        public int EmptyHeight
        {
            get { return m_emptyHeight; }
            set { m_emptyHeight = value; }
        }

        #endregion

        #region 事件

        private void block_statusChanged(object sender, EventArgs e)
        {
            // SetStatus already calls ResetHeight, so the sizing runs twice before AfterEc is
            // raised.
            SetStatus(lblTitle.IsCollapsed);
            ResetHeight();
            
            if (AfterEc != null)
            {
                AfterEc(this, e);
            }
        }

        /// <summary>
        /// 画边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bd_paint(object sender, PaintEventArgs e)
        {
            // The empty-text hint is painted only while the body has no children. It is drawn in
            // silver at x 2 and centred vertically: a body 20 high with text 12 high puts the text
            // at y 4.
            if (bd.Controls.Count == 0)
            {
                Graphics g = e.Graphics;
                SolidBrush sb = new SolidBrush(Color.Silver);
                float h = g.MeasureString(m_emptyText, this.Font).Height;
                float y = (bd.Height - h) / 2;
                g.DrawString(m_emptyText, this.Font, sb, 2, y);
                sb.Dispose();
            }
        }

        #endregion

        #region 函数

        /// <summary>
        /// 刷新界面
        /// </summary>
        public virtual void RefreshFace(bool _isBringFront=false)
        {
            #region 标题区域

            // Header height and back colour come first, because the title's vertical position is
            // computed from the header height.
            BlockConfigBase bcb = this.BlockStyle;
            BlockHeaderConfig hcfg = bcb.Header;
            hd.Height = hcfg.Height;
            hd.BackColor = hcfg.BackColor;

            Graphics g = this.CreateGraphics();
            SizeF sf = g.MeasureString(this.lblTitle.Text, hcfg.Font);

            int x = hcfg.Indent;
            // The cast applies before the division: header 35 with text height 17.5 gives
            // (int)17.5 = 17, then 17 / 2 = 8, plus OffsetY.
            int y = (int)(hd.Height - sf.Height) / 2 + hcfg.OffsetY;

            CollapseLabel lbl = this.lblTitle;
            lbl.ForeColor = hcfg.ForeColor;
            lbl.Location = new Point(x, y);
            lbl.Font = hcfg.Font;

            // An empty Title leaves the label's existing text, the designer's three spaces,
            // unchanged.
            if (!string.IsNullOrEmpty( bcb.Title))
            {
                lbl.Text = bcb.Title;
            }
            #endregion

            #region 内容区域

            BlockBodyConfig bdcfg = bcb.Body;
            bd.BorderColor = bdcfg.BorderColor;
            bd.ForeColor = bdcfg.ForeColor;
            bd.BackColor = bdcfg.BackColor;
            bd.Font = bdcfg.Font;

            #endregion


            if (_isBringFront) this.BringToFront();
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="_isCollapsed"></param>
        public void SetStatus(bool _isCollapsed)
        {
            lblTitle.IsCollapsed = _isCollapsed;
            ResetHeight();
        }

        /// <summary>
        /// 调整高度
        /// </summary>
        public virtual void ResetHeight()
        {
            // Collapsed shows only the header. With a body child and IsAutoFill on, no branch
            // runs, so the current height is kept.
            if (lblTitle.IsCollapsed)
            {
                this.Height = this.hd.Height;
                bd.Height = 0;
            }
            else 
            {
                if (bd.Controls.Count == 0)//空白状态
                {
                    this.Height = hd.Height + EmptyHeight;
                    bd.Height = EmptyHeight;
                }
                else if (!BlockStyle.IsAutoFill)//自动伸展状态
                {
                    int th = GetContentHeight();
                    this.Height = hd.Height + th;
                    bd.Height = th;
                }
            }

            // The title is refreshed after resizing so it repaints in its new collapsed or
            // expanded state.
            lblTitle.Refresh();
        }


        /// <summary>
        /// 创建内容
        /// </summary>
        /// <param name="_cfg">配置</param>
        /// <param name="_data">数据集</param>
        /// <returns></returns>
        public virtual Control CreateContent(BlockConfig _cfg, object _data)
        {
            return null;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        /// <summary>
        /// 取内容区高度
        /// </summary>
        /// <returns></returns>
        private int GetContentHeight()
        {
            // Only the first body child is measured, chosen by its runtime type name. Any type
            // other than CheckBoxListEx or TreeViewEx yields 0, which sizes the body to zero
            // height. Callers must ensure the body has at least one child.
            Control c = this.bd.Controls[0];
            string cName = c.GetType().Name;
            int h = 0;
            switch (cName)
            {
                case "CheckBoxListEx":
                    h = (c as CheckBoxListEx).GetContentHeight();
                    break;
                case "TreeViewEx":
                    h = (c as TreeViewEx).ResetToFitHeight();
                    break;
            }
            return h;
        }

        #endregion
    }
}
