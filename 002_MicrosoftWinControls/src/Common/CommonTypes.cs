/*
 * Holds shared types for the Common namespace. Placement enums cover an arrow's docking side and a
 * form's horizontal and vertical alignment. GetRichItemContentHandler hands a handler the
 * Graphics, caller, RichLabelItem, a data object, a default value and a line count, and returns an
 * object for that item. RichLabelType lists the kinds of rich label items. HotAreaClickHandler
 * reports which HotArea was clicked, and LoadDataHandler passes a caller, an action string and a
 * data object. TreeClearCheckExceptionType names what is exempted when a tree clears its checks.
 */
using System.Drawing;

namespace Microsoft.WinControls.Common
{
    #region enum:ArrowDockStyle

    /// <summary>
    /// 箭头停靠位置
    /// </summary>
    public enum ArrowDockStyle
    {
        None,
        Top,
        Bottom,
        Left,
        Right
    }
    #endregion

    #region enum:FormAlign

    /// <summary>
    /// 窗体水平对齐方式
    /// </summary>
    public enum FormHorizontalAlign
    {
        Left,
        Right
    }

    /// <summary>
    /// 窗体垂直对齐方式
    /// </summary>
    public enum FormVerticalAlign
    {
        Top,
        Bottom
    }
    #endregion

    #region class:RichLabel

    /// <summary>
    /// 获取富文本标签项内容的委托
    /// </summary>
    public delegate object GetRichItemContentHandler(Graphics _g, object _caller, RichLabelItem _item, object _data, object _defaultValue, int _lineCount);

    /// <summary>
    /// 热区点击事件
    /// </summary>
    public delegate void HotAreaClickHandler(object sender, HotArea _area);

    /// <summary>
    /// 富文本标签项类型
    /// </summary>
    public enum RichLabelType
    {
        Text,
        Image,
        List,
        NumericTip,
        TextTip,
        CircleAdd,
        CircleSubtract,
        ArrowSubtract,
        Button,
        ButtonClear,
        BottomLine,
        NumericSpinner
    }
    #endregion

    #region delegate:LoadDataHandler

    /// <summary>
    /// 加载数据的委托
    /// </summary>
    public delegate void LoadDataHandler(object _caller, string _action, object _data);

    #endregion

    #region enum:TreeClearCheckExceptionType

    /// <summary>
    /// 树清除选中时的例外类型
    /// </summary>
    public enum TreeClearCheckExceptionType
    {
        parent,
        node,
        none
    }
    #endregion
}
