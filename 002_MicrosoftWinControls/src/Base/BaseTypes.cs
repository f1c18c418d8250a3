/*
 * Declares shared callback and enum types for the Base namespace. BeforeShowDialog receives the
 * form and a data object and returns a bool. PropertyValueChanged passes a sender and the new
 * value, and SetControlPropertiesHandler receives a Control to configure. The enums give block
 * title icon kinds, line styles and left, center or right panel docking.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
    #region delegate:BeforeShowDialog

    /// <summary>
    /// 显示对话框前的委托
    /// </summary>
    public delegate bool BeforeShowDialog(Form _form, object _data);

    #endregion

    #region enum:BlockTitleIconType

    /// <summary>
    /// 区块标题图标类型
    /// </summary>
    public enum BlockTitleIconType
    {
        None
    }
    #endregion

    #region enum:CustomLineStyle

    /// <summary>
    /// 自定义线条样式
    /// </summary>
    public enum CustomLineStyle
    {
        none,
        dot
    }
    #endregion

    #region enum:PanelDockStyle

    /// <summary>
    /// 面板停靠方式
    /// </summary>
    public enum PanelDockStyle
    {
        Left,
        Center,
        Right
    }
    #endregion

    #region delegate:Property

    /// <summary>
    /// 属性值改变的委托
    /// </summary>
    public delegate void PropertyValueChanged(object _sender, object _value);

    /// <summary>
    /// 设置控件属性的委托
    /// </summary>
    public delegate void SetControlPropertiesHandler(Control _control);

    #endregion
}
