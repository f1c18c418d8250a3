namespace Microsoft.WinControls.Default.ListView {
    /// <summary>
    /// 页面索引发生变化
    /// </summary>
    /// <param name="sender">The event sender</param>
    /// <param name="_pageIndex">当前的页面索引</param>
    public delegate void PageIndexChangedHandler(object sender, int _pageIndex);
}
