using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Microsoft.Common
{
    /// <summary>
    /// SQLite数据库操作类
    /// </summary>
    public static class ComEntitySQLite
    {
        /// <summary>
        /// 分页查询（SQLite的limit/offset），页码从0开始
        /// </summary>
        /// <param name="_sql">SQL语句（可带Order By）</param>
        /// <param name="_parameters">参数列表，可为空</param>
        /// <param name="_pageIndex">页码，从0开始</param>
        /// <param name="_pageSize">每页记录数，不大于0时不分页</param>
        /// <param name="_isGetRecCount">是否统计总记录数与总页数</param>
        /// <param name="_conn">数据库连接</param>
        public static DataPage SelectPage(string _sql, List<DbParameter> _parameters, int _pageIndex, int _pageSize, bool _isGetRecCount, DbConnection _conn)
        {
            DataPage _page = new DataPage() { PageIndex = Math.Max(_pageIndex, 0), PageSize = _pageSize };
            if (_isGetRecCount)
            {
                DataTable _count = ComEntityBase.Query("select count(*) from (" + _sql + ")", _parameters, _conn, null);
                _page.RecNum = Convert.ToInt32(_count.Rows[0][0]);
                _page.PageCount = _pageSize > 0 ? (_page.RecNum + _pageSize - 1) / _pageSize : (_page.RecNum > 0 ? 1 : 0);
            }
            string _pageSQL = _sql;
            if (_pageSize > 0)
            {
                // Both numbers are ints of this method, so they go into the text as digits only.
                _pageSQL += " limit " + _pageSize + " offset " + ((long)_page.PageIndex * _pageSize);
            }
            _page.Table = ComEntityBase.Query(_pageSQL, _parameters, _conn, null);
            return _page;
        }

        /// <summary>
        /// 插入一行，表名取行所在表的TableName
        /// </summary>
        public static int Insert(DataRow _row, DbTransaction _trans)
        {
            return ComEntityBase.InsertRow(_row, _trans);
        }
    }
}
