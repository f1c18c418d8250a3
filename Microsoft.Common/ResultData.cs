using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Microsoft.Common
{
    /// <summary>
    /// 数据操作的结果：成功时Data为结果，失败时ErrMessage为错误信息
    /// </summary>
    public class SQLResult<T>
    {
        /// <summary>
        /// 结果数据
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// 错误信息，为空表示成功
        /// </summary>
        public string ErrMessage { get; set; }

        /// <summary>
        /// 错误类别，如"validate"表示给用户看的校验信息
        /// </summary>
        public string ErrKey { get; set; }
    }

    /// <summary>
    /// 分页查询的结果，页码从0开始
    /// </summary>
    public class PaginationResult<T> : SQLResult<T>
    {
        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 当前页码，从0开始
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int RecNum { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount { get; set; }
    }

    /// <summary>
    /// 以数据表显示的分页内容
    /// </summary>
    public class PaginationData
    {
        /// <summary>
        /// 当前页的数据
        /// </summary>
        public DataTable Data { get; set; }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int RecNum { get; set; }

        /// <summary>
        /// 当前页码，从0开始
        /// </summary>
        public int PageIndex { get; set; }
    }

    /// <summary>
    /// 查询得到的一页数据
    /// </summary>
    public class DataPage
    {
        /// <summary>
        /// 数据表
        /// </summary>
        public DataTable Table { get; set; }

        /// <summary>
        /// 第一行，没有数据时为null
        /// </summary>
        public DataRow Row
        {
            get { return Table.Rows.Count > 0 ? Table.Rows[0] : null; }
        }

        /// <summary>
        /// 总记录数（未统计时为0）
        /// </summary>
        public int RecNum { get; set; }

        /// <summary>
        /// 当前页码，从0开始
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount { get; set; }
    }

    /// <summary>
    /// SQL语句及其参数
    /// </summary>
    public class SQLStatementData
    {
        /// <summary>
        /// SQL语句
        /// </summary>
        public string SQL { get; set; }

        /// <summary>
        /// 参数列表
        /// </summary>
        public List<DbParameter> Parameters { get; set; }
    }

    /// <summary>
    /// WHERE条件及其参数
    /// </summary>
    public class SQLFilterData
    {
        private List<DbParameter> m_parameters = new List<DbParameter>();

        /// <summary>
        /// WHERE条件（不含WHERE）
        /// </summary>
        public string Where { get; set; }

        /// <summary>
        /// 参数列表
        /// </summary>
        public List<DbParameter> Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }
    }
}
