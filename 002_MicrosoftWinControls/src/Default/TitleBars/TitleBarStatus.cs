/*
 * Two title bar states with lowercase names: normal at 0, the default, and click.
 */
namespace Microsoft.WinControls.Default.TitleBars
{
    /// <summary>
    /// 状态枚举
    /// </summary>
    public enum TitleBarStatus
    {
        normal = 0,
        click = 1,
    }
}
