namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 下拉列表数据类，用于下拉列表和弹出对话框的关联
    /// </summary>
    public class SelectItemData
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 数据类型
        /// </summary>
        public string DataType { get; set; }
        /// <summary>
        /// 选中状态
        /// </summary>
        public string Checked { get; set; }
        /// <summary>
        /// 自定义属性
        /// </summary>
        public object Tag { get; set; }

    }
}
