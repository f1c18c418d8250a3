namespace Microsoft.WinControls.Default.TitleBars {
    /// <summary>
    /// 标题条拖拽事件处理函数
    /// </summary>
    /// <param name="_srcBar">拖拽动作的为标题</param>
    /// <param name="_targetBar">拖拽结果处理事件</param>
    public delegate void DragDropHandler(TitleBar _srcBar, TitleBar _targetBar);
}
