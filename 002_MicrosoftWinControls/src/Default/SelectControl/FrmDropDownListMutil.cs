using System;
using Microsoft.WinControls.Common;
using System.Web;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.Common;
using Microsoft.Common.Extensoin;

namespace Microsoft.WinControls.Default.SelectControl
{
    public partial class FrmDropDownListMutil : SelectDialogBase
    {
        /// <summary>
        /// 处理对象.
        /// </summary>
        private FrmDropDownListMutilProcessor processor;

        /// <summary>
        /// 
        /// </summary>
        public FrmDropDownListMutil()
        {
            InitializeComponent();
            // The processor keeps this form as its Face. It is built after InitializeComponent, so
            // the designer controls already exist if the processor reads them.
            processor = new FrmDropDownListMutilProcessor(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmList_load(object sender, EventArgs e)
        {
            // The designer already sets Manual; setting it again on load keeps the Location chosen
            // by the caller instead of letting Windows place the dialog.
            this.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmList_visibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerLoader_tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_doubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_keyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// invoked,when data had changed!
        /// </summary>
        /// <param name="_src"></param>
        /// <param name="_action"></param>
        /// <param name="_data"></param>
        /// <param name="_tag"></param>
        private void dataChanged_callback(object _src, string _action, object _data, object _tag)
        {

        }

    }
}
