using System;
using System.Collections.Generic;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// tree view
    /// </summary>
    public class TreeViewStateData
    {
        /// <summary>
        /// 光标经过项
        /// </summary>
        public int CandidateId { get; set; }
        /// <summary>
        /// 选中的项
        /// </summary>
        public int SelectedId { get; set; }
        /// <summary>
        /// 选中的项目
        /// </summary>
        public Object SelectedData { get; set; }
        /// <summary>
        /// 展开状态
        /// </summary>
        public Dictionary<int, Boolean> ExpandedList { get; set; }
    }
}
