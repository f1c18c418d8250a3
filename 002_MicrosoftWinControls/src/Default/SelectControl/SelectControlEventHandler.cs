using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.SelectControl {
    /// <summary>
    /// 数据源查找事件
    /// </summary>
    /// <param name="_action">查找动作</param>
    /// <param name="_text">查找文本</param>
    /// <returns>查找结果</returns>
    public delegate object TextSearchHandler(string _action, string _text);

    /// <summary>
    /// 弹框内查找的处理函数
    /// </summary>
    /// <param name="_dataCtrl">显示数据的控件</param>
    /// <param name="_dialog">弹框</param>
    /// <param name="_searchText">查找文本</param>
    public delegate void SearchHandler(Control _dataCtrl, Form _dialog, string _searchText);

    /// <summary>
    /// 参数初始化的处理函数
    /// </summary>
    public delegate void InitFaceHandler(Form _dialog, DataGridView _dg);

    /// <summary>
    /// 当选择完成后触发
    /// </summary>
    /// <param name="_sender">事件触发对象</param>
    /// <param name="_data">当前选择的数据</param>
    public delegate void WinSelectAfterSelected(WinSelect _sender, object _data);

    /// <summary>
    /// 弹框总控件选中数据发送变化时触发
    /// </summary>
    public delegate void SelectControlDataChangedHandler(WinSelect _sender, object _data, string _text, object _value, Object _tag);

    /// <summary>
    /// 弹框控件失去焦点
    /// </summary>
    /// <returns>true标识验证成功，false验证失败</returns>
    public delegate bool SelectControlLeaveValidating(Object _parent, WinSelect _sender, Form _dialog);
    /// <summary>
    /// 展开弹框会后发生的动作
    /// </summary>
    /// <returns>
    /// false，则不展开弹框
    /// true，则显示弹框
    /// </returns>
    public delegate bool SelectControlShowDialogHandler(Object _parent, WinSelect _sender, Form _dialog);
}
