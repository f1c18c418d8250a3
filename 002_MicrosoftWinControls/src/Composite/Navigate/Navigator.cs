/*
 * Builds a filter panel that stacks configured option and tree blocks in its body, each docked to
 * the top in the order it was added. AddBlock creates a block from a BlockConfig, styles its
 * header from that config, hooks its expand/collapse and selection events, and fills its content.
 * m_blocks holds the same blocks in creation order. GetFilter, ClearFilter and GetFilterSummary
 * walk the blocks to collect, reset or describe their filters. Whenever the panel is resized or a
 * block expands or collapses, the first block marked IsAutoFill is stretched to take the body
 * height the other blocks leave.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Composite.BaseBlock;

namespace Microsoft.WinControls.Composite.Navigate
{
    public class Navigator : BlockBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This creation-order list is read by InitEcStatus, GetFilterSummary and
        /// ResetAutoStretchBlock, while GetFilter and ClearFilter walk bannerBody.Controls instead.
        /// </summary>
        private List<BlockBase> m_blocks = new List<BlockBase>();
        public Navigator()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 单一检索窗体的控件需要在Onload实践中加载。确保参数绑定成功
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
        }
        /// <summary>
        /// CreateBlock attaches this handler to each block's AfterEc, so expanding or collapsing
        /// any block re-stretches the auto-fill block.
        /// </summary>
        private void blk_afterEc(object sender, EventArgs e)
        {
            this.ResetAutoStretchBlock();
        }
        /// <summary>
        /// Re-raises a block's selection change on this navigator's AfterSelectChanged with the
        /// block as sender; nothing happens when no handler is attached.
        /// </summary>
        private void item_afterSelectChanged(object sender, EventArgs e)
        {
            if (this.AfterSelectChanged != null) AfterSelectChanged(sender, e);
        }

        public void AddBlock(BlockConfig _cfg, object _data)
        {
            // IsIniting is static, so it is raised for every BlockBase while this block is
            // created, refreshed and filled, and lowered afterwards.
            BlockBase.IsIniting = true;

            BlockBase blk = CreateBlock(_cfg);
            blk.RefreshFace(true, true);
            blk.CreateContent(_cfg, _data);
            // With Dock = Top the front-most control is placed lowest, so bringing each new block
            // to the front stacks the blocks top to bottom in the order they are added.
            blk.BringToFront();

            BlockBase.IsIniting = false;
        }

        public void InitEcStatus()
        {
            foreach (BlockBase blk in m_blocks)
            {
                // Only blocks configured as initially expanded get SetStatus(false); after the
                // loop the auto-fill block is re-stretched against the resulting heights.
                if (blk.Config.IsInitExpanded)
                {
                    blk.SetStatus(false);
                }
            }
            this.ResetAutoStretchBlock();
        }

        public List<Object> GetFilter()
        {
            List<Object> lstItemData = new List<object>();
            // Children that are not blocks are skipped, and blocks that return null add nothing,
            // so the list can come back empty.
            foreach (Object blk in this.bannerBody.Controls)
            {
                if (blk is BlockBase)
                {
                    Common.FilterItemData item = (blk as BlockBase).GetFilter();
                    if (item != null)
                        lstItemData.Add(item);
                }
            }
            return lstItemData;
        }

        public override void ClearFilter()
        {
            // Every child of bannerBody is cast to BlockBase, so the body is expected to hold only
            // blocks.
            foreach (Object blk in this.bannerBody.Controls)
            {
                ((BlockBase)blk).ClearFilter();
            }
        }

        public override string GetFilterSummary()
        {
            StringBuilder sb = new StringBuilder();
            // Each non-empty summary gets a " ■" prefix: summaries "A", "" and "B" give " ■A ■B",
            // which the trim turns into "■A ■B".
            foreach (BlockBase blk in this.m_blocks)
            {
                string summary = blk.GetFilterSummary();
                if (!string.IsNullOrEmpty(summary))
                {
                    sb.Append(" ■" + summary);
                }
            }
            return sb.ToString().Trim();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.ResetAutoStretchBlock();
        }
        private void InitFace()
        {
            this.SetBlockStyle(ApplyStyle.Default, false);
            this.RefreshFace(false, true);
        }
        private BlockBase CreateBlock(BlockConfig _cfg)
        {
            // Layout is suspended and the block is kept hidden while it is configured; it is shown
            // and layout resumes only after it has joined bannerBody and m_blocks.
            this.SuspendLayout();

            BlockBase blk = null;
            // _cfg.BlockType must be Option or Tree, the only types that create a block here.
            switch (_cfg.BlockType)
            {
                case BlockType.Option:
                    blk = new OptionBlock();
                    break;
                case BlockType.Tree:
                    blk = new TreeBlock();
                    break;
            }
            blk.Visible = false;
            blk.Dock = DockStyle.Top;
            // The block starts at the height of its configured header.
            blk.Height = _cfg.Header.Height;

            blk.Config = _cfg;
            blk.CancelBorder();
            blk.bannerHead.Height = _cfg.Header.Height;
            blk.bannerHead.BackgroundImageLayout = ImageLayout.Tile;
            blk.bannerHead.Font = _cfg.Header.Font;

            blk.lblTitle.OffsetX = 0;
            blk.lblTitle.TitleIcon = Base.BlockTitleIconType.None;
            blk.lblTitle.CollapseIcon = Base.CollapseIconType.CharArrow;
            blk.lblTitle.CollapseIconPosition = Base.CollapseIconPosition.Right;
            blk.lblTitle.IsShowSplitLine = true;
            blk.lblTitle.SplitLineColor = _cfg.Body.BorderColor;
            blk.lblTitle.BackColor = System.Drawing.Color.Transparent;
            blk.bannerBody.Padding = new Padding(0, 0, 0, 3);
            
            blk.EmptyText = "没有数据！";
            blk.EmptyHeight = 25;
            //处理展开\收缩,自动重设尺寸需要的事件
            blk.AfterEc = new EventHandler(blk_afterEc);

            //处理当切换查询范围时，刷新外部关联需要的事件
            blk.AfterSelectChanged = new EventHandler(item_afterSelectChanged);

            // Adding the block to both collections keeps bannerBody.Controls and m_blocks in step,
            // so the filter methods and the summary cover the same blocks.
            this.bannerBody.Controls.Add(blk);
            this.m_blocks.Add(blk);

            blk.Visible = true;
            this.ResumeLayout();

            return blk;
        }

        private void ResetAutoStretchBlock()
        {
            // Only the first IsAutoFill block is stretched; if none is found, or that block is
            // collapsed, every height stays as it is.
            BlockBase autoStretchBlock = null;
            foreach (BlockBase blk in m_blocks)
            {
                if (blk.Config.IsAutoFill)
                {
                    autoStretchBlock = blk;
                    break;
                }
            }
            if (autoStretchBlock == null)
                return;
            if (autoStretchBlock.lblTitle.IsCollapsed) return;

            int blockLabelHeights = 0;

            foreach (BlockBase blk in m_blocks)
            {
                if (blk != autoStretchBlock) 
                    blockLabelHeights += blk.Height;
            }
            // Example: a body 540 high with two other blocks of 35 and 120 gives the auto-fill
            // block 540 - 155 = 385.
            autoStretchBlock.Height = this.bannerBody.Height - blockLabelHeights;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when managed resources are being released;
            // base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerHead.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerHead
            // 
            this.bannerHead.Location = new System.Drawing.Point(1, 1);
            this.bannerHead.Size = new System.Drawing.Size(321, 35);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.OffsetY = 1;
            this.lblTitle.Size = new System.Drawing.Size(321, 35);
            this.lblTitle.Text = " 筛选条件";
            // 
            // bannerBody
            // 
            this.bannerBody.BackColor = System.Drawing.SystemColors.Control;
            this.bannerBody.Location = new System.Drawing.Point(1, 61);
            this.bannerBody.Size = new System.Drawing.Size(321, 540);
            // 
            // Navigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Config.Body.BackColor = System.Drawing.SystemColors.Control;
            this.Config.Body.BorderColor = System.Drawing.Color.Silver;
            this.Config.Body.Font = new System.Drawing.Font("宋体", 9F);
            this.Config.Body.ForeColor = System.Drawing.Color.Black;
            this.Config.Body.Height = 35;
            this.Config.Header.BackColor = System.Drawing.SystemColors.Control;
            this.Config.Header.Font = new System.Drawing.Font("宋体", 9F);
            this.Config.Header.ForeColor = System.Drawing.Color.Black;
            this.Config.Header.Height = 35;
            this.Config.Header.Indent = 0;
            this.Config.Header.OffsetY = 0;
            this.Config.IsAutoFill = false;
            this.Config.IsInitExpanded = false;
            this.Config.Title = "";
            this.Name = "RichSlectNavigator";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(323, 602);
            this.bannerHead.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }

}
