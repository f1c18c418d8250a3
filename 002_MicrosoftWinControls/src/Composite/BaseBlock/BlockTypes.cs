/*
 * Declares the block enums: ApplyStyle, which has only Default, and BlockType, which tells option
 * blocks from tree blocks.
 */
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Composite.BaseBlock
{   
    #region class:BlockStyle

    /// <summary>
    /// 区块样式
    /// </summary>
    public enum ApplyStyle
    {
        Default
    }

	#endregion

    #region enum:BlockType

    /// <summary>
    /// 区块类型
    /// </summary>
    public enum BlockType
    {
        Option,Tree
    }
    #endregion

}
