/*
 * Panel with one-pixel padding that offers the same filter operations as the blocks: add, get,
 * clear and summarize. It relays item changes through AfterDataChanged. GetFilter and
 * GetFilterSummary return null, not an empty list or string, so callers need a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Composite.Common;


namespace Microsoft.WinControls.Composite.FileterPanel
{
    public partial class SearchPanel: Panel
    {
        /// <summary>
        /// 事件处理函数
        /// </summary>
        public EventHandler AfterDataChanged;

        public SearchPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 筛选项选择条件变更处理函数
        /// </summary>
        private void item_afterDataChanged(object sender, EventArgs e)
        {
            // Skipped when there are no subscribers. The original sender is passed through so
            // listeners can tell which item changed.
            if (AfterDataChanged != null)
            {
                AfterDataChanged(sender, e);
            }
        }

        /// <summary>
        /// 增加过滤项
        /// </summary>
        /// <param name="_cfg">过滤项配置信息</param>
        /// <param name="_data">过滤项数据</param>
        /// <returns></returns>
        public void AddItem(SearchItemConfigData _cfg, object _data)
        {

        }

        /// <summary>
        /// 获取当前筛选条件
        /// </summary>
        /// <returns></returns>
        public List<FilterItemData> GetFilter()
        {
            return null;
        }

        /// <summary>
        /// 清除筛选条件
        /// </summary>
        public void ClearFilter()
        {
        }

        /// <summary>
        /// 获取筛选条件描述
        /// </summary>
        /// <returns></returns>
        public string GetFilterSummary()
        {
            return null;
        }

        private void InitFace()
        {

        }
    }


}
