/*
 * A block whose content is a vertical checkbox list bound to the given data through the config's
 * DisplayMember and ValueMember. Each check made in the list is passed on through
 * AfterSelectChanged.
 */
using System;

namespace Microsoft.WinControls.Composite.DataBlock
{
    public partial class OptionBlock : Composite.BaseBlock.BlockBase
    {
        public OptionBlock():base()
        {
            InitializeComponent();
        }

        #region 控件事件

        private void chkList_afterChecked(object sender, EventArgs e)
        {
            if (AfterSelectChanged != null)
            {
                // The sender passed on is the checkbox list, not the block.
                AfterSelectChanged(sender, e);
            }
        }

        #endregion

        #region 函数

        public override System.Windows.Forms.Control CreateContent(BaseBlock.BlockConfig _cfg, object _data)
        {
            CheckBoxListEx chk = new CheckBoxListEx();
            chk.Dock = System.Windows.Forms.DockStyle.Fill;
            chk.Align = System.Windows.Forms.HorizontalAlignment.Left;
            chk.ArrangeMode = ArrangeMode.Vertical;
            chk.IsAllowEmpty = true;
            chk.SelectedBackColor = System.Drawing.Color.Transparent;
            chk.MouseOverBackColor = System.Drawing.Color.FromArgb(0xe6, 0xe6, 0xe6);
            chk.DisplayMember = _cfg.DisplayMember;
            chk.ValueMember = _cfg.ValueMember;
            chk.DataSource = _data;
            chk.ItemMagin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            chk.ItemHeight = 30;
            chk.ItemBackColor = System.Drawing.Color.Transparent;
            chk.ItemStyle = CheckBoxList.CheckBoxCustomStyle.Default;
            // The list is added to the body before Create and ResetHeight, so GetContentHeight
            // finds it as the body's first child and measures it.
            this.bd.Controls.Add(chk);

            chk.Create();
            chk.AfterChecked = new EventHandler(chkList_afterChecked);
            ResetHeight();
            return chk;
        }

        #endregion
    }
}
