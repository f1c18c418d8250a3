namespace Microsoft.Common.Delegates
{
    /// <summary>
    /// 数据改变时的委托
    /// </summary>
    /// <param name="_sender">发生改变的对象</param>
    /// <param name="_data">改变后的数据</param>
    public delegate void DataChangedHandler(object _sender, object _data);
}
