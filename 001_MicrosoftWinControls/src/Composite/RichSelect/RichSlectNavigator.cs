/*
 * Builds a vertical stack of option and tree blocks inside flowPanel from BlockConfig entries and
 * relays their selection changes through its own AfterSelectChanged. Each added block is also kept
 * in m_blocks. Whenever a block re-renders, the first block configured to auto fill is resized to
 * take the panel height the other blocks leave free.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Composite.DataBlock;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Composite.RichSelect
{
    /// <summary>
    /// 导航条件组合显示控件
    /// </summary>
    public partial class RichSlectNavigator : BlockBase
    {
        //数据区
        private List<BlockBase> m_blocks = new List<BlockBase>();


        public RichSlectNavigator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 块重新渲染事件
        /// </summary>
        private void blk_afterEc(object sender, EventArgs e)
        {
            RefreshBlocks();
        }

        /// <summary>
        /// 单项选择的事件
        /// </summary>
        private void item_afterSelectChanged(object sender, EventArgs e)
        {
            if (AfterSelectChanged != null)
            {
                AfterSelectChanged(sender, e);
            }
        }

        /// <summary>
        /// Order matters here: the block is created and placed in the panel first, then its header
        /// is drawn, and only then is its content filled from _data.
        /// </summary>
        public void AddBlock(BlockConfig _cfg, Object _data)
        {
            BlockBase blk = CreateBlock(_cfg);
            blk.RefreshFace(true);
            blk.CreateContent(_cfg, _data);
        }

        private BlockBase CreateBlock(BlockConfig _cfg)
        {
            this.SuspendLayout();

            BlockBase blk = null;
            switch (_cfg.BlockType)
            {
                case BlockType.Option:
                    blk = new OptionBlock();
                    break;
                case BlockType.Tree:
                    blk = new TreeBlock();
                    break;
            }

            // The block stays hidden while it is configured and docked, and is shown only once it
            // sits in flowPanel.
            blk.Visible = false;
            blk.Height = _cfg.Header.Height;
            blk.BlockStyle = _cfg;
            blk.lblTitle.OffsetX = 2;
            blk.lblTitle.TitleIcon = BlockTitleIconType.None;
            blk.lblTitle.CollapseIcon = CollapseIconType.CharArrow;
            blk.lblTitle.CollapseIconPosition = CollapseIconPosition.Right;
            blk.lblTitle.IsShowSplitLine = true;
            blk.EmptyText = "没有数据！";
            blk.EmptyHeight = 25;
            blk.AfterEc = blk_afterEc;

            // Selection changes go through item_afterSelectChanged, so handlers attached after
            // AddBlock are reached too.
            blk.AfterSelectChanged = item_afterSelectChanged;

            flowPanel.Controls.Add(blk);
            // m_blocks keeps add order, which RefreshBlocks walks to pick the first auto-fill
            // block and to sum the others' heights.
            m_blocks.Add(blk);

            blk.Dock = DockStyle.Top;
            blk.Visible = true;

            this.ResumeLayout();
            return blk;
        }

        private void RefreshBlocks()
        {
            BlockBase blk00 = null;
            foreach (BlockBase blk0 in m_blocks)
            {
                if (blk0.BlockStyle.IsAutoFill)
                {
                    blk00 = blk0;
                    break;
                }
            }

            // Nothing is resized when no block auto fills or when that block is collapsed; it is
            // left at its current height.
            if (blk00 == null || blk00.lblTitle.IsCollapsed) return;


            int height = 0;
            foreach (BlockBase blk in m_blocks)
            {
                if (blk != blk00) height += blk.Height;
            }
            // For example, with flowPanel 567 high and two other blocks of 35 each, the auto-fill
            // block becomes 567 - 70 - 2 = 495.
            blk00.Height = flowPanel.Height - height - 2;
        }
    }
}
