using System.Collections.Generic;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 保持树菜单状态信息
    /// 1.候选中的key
    /// 2.确定选中的key
    /// 3.选中的数据
    /// 4.已展开项字典
    /// </summary>
    public class TreeViewStateData
    {
        /// <summary>
        /// 候选中的key
        /// </summary>
        public int CandidateId { get; set; }

        /// <summary>
        /// 选中项
        /// </summary>
        public int SelectedId { get; set; }

        /// <summary>
        /// 选中的数据
        /// </summary>
        public object SelectedData { get; set; }

        /// <summary>
        /// 已展开项字典
        /// </summary>
        public Dictionary<int, bool> ExpandedList { get; set; }
    }
}
