namespace Microsoft.Common.DataSource
{
    /// <summary>
    /// 数据源的查询配置
    /// </summary>
    public class DataSourceQuery
    {
    }

    /// <summary>
    /// 数据源配置
    /// </summary>
    public class DataSourceData
    {
    }
}
