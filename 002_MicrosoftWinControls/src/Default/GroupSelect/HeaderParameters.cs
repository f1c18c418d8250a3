/*
 * Accumulates the widest header title and tail widths across all groups in one ShowData call.
 */
namespace Microsoft.WinControls.Default.GroupSelect
{
    /// <summary>
    /// 标题参数
    /// </summary>
    class HeaderParameters
    {
        public int TitleWidth { get; set; }

        public int TailWidth { get; set; }
    }
}
