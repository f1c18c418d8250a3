namespace Microsoft.WinControls.Default.ListView {
    #region 列表项显示前处理函数
    /// <summary>
    /// 显示前验证值
    /// </summary>
    /// <param name="_data">正在显示的数据</param>
    /// <param name="_cfg">显示内容配置项</param>
    /// <returns>
    /// 返回ture即可显示该数据，返回false即取消显示该数据
    /// </returns>
    public delegate bool BeforeShowItemHandler(object _data, ContentItemConfig _cfg);
    #endregion

    #region 绘制内容开始前触发的函数
    /// <summary>
    /// 绘制开始前出发的函数
    /// </summary>
    /// <param name="_item">正在显示的数据</param>
    /// <param name="_para">显示内容配置项</param>
    public delegate void BeforeDrawContentHandler(object _item, DrawEventArgs _para);
    #endregion

    #region 获取内容后处理函数
    /// <summary>
    /// Lets the caller replace the content read for an item; whatever this returns is used in place
    /// of the original content.
    /// </summary>
    public delegate object AfterGetContentHandler(object _item, ContentItemConfig _para, object _content);

    #endregion
}
