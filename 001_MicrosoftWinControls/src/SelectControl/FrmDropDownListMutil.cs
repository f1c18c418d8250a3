/*
 * A top-most popup form for picking data, placed at a manually set position. It is laid out as a
 * toolbar strip, a prompt strip hidden by default, and a work panel filling the rest inside 12 px
 * padding. The form builds a FrmDropDownListMutilProcessor around itself right after
 * InitializeComponent. The designer wires the toolbar click, timer tick, load and visibility
 * events to the handlers here.
 */
using System;
using System.Windows.Forms;

using Microsoft.Common.Utilities;
using Microsoft.WinControls.Config;

namespace Microsoft.WinControls.SelectControl
{
    /// <summary>
    /// 弹出表单类
    /// </summary>
    public partial class FrmDropDownListMutil : SelectDialogBase
    {
        #region 变量

        // 控件属性
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlToolbar;
        /// <summary>
        /// Public, unlike the other child controls, so code outside the form can reach the toolbar.
        /// </summary>
        public System.Windows.Forms.ToolStrip toolbar;
        private System.Windows.Forms.Timer loadTimer;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.PictureBox tipIcon;
        private Panel pnlPrompt;
        private FrmDropDownListMutilProcessor processor;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmDropDownListMutil()
        {
            InitializeComponent();
            // The processor is created after InitializeComponent, so the form it is given already
            // has its controls.
            processor = new FrmDropDownListMutilProcessor(this);
        }
        #endregion

        #region 窗体事件


        private void frmList_load(object sender, System.EventArgs e)
        {
            // With Manual start position, the form appears at whatever Location the caller set.
            this.StartPosition = FormStartPosition.Manual; ;
        }

        private void frmList_visibleChanged(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region 工具条事件
        private void timerLoader_tick(object sender, System.EventArgs e)
        {
        }

        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
        #endregion

        #region 列表事件

        private void dg_doubleClick(object sender, EventArgs e)
        {
        }

        private void dg_click(object sender, EventArgs e)
        {

        }

        private void dg_keyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 设置表格格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }
        #endregion


        /// <summary>
        /// 接收数据修改回调
        /// </summary>
        /// <param name="_src"></param>
        /// <param name="_action"></param>
        /// <param name="_data"></param>
        private void dataChanged_callback(object _src, string _action, object _data, object _tag)
        {

        }
    }
}
