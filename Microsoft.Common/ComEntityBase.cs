using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Microsoft.Common
{
    /// <summary>
    /// 数据库操作基础类（ADO.NET），值都以参数传入
    /// </summary>
    /// <remarks>
    /// A method runs on the open connection it is given, or else on its transaction's connection.
    /// </remarks>
    public static class ComEntityBase
    {
        /// <summary>
        /// 查询，返回全部数据（Table）及第一行（Row）
        /// </summary>
        /// <param name="_sql">SQL语句</param>
        /// <param name="_parameters">参数列表，可为空</param>
        /// <param name="_conn">数据库连接</param>
        public static DataPage Select(string _sql, List<DbParameter> _parameters, DbConnection _conn)
        {
            return new DataPage() { Table = Query(_sql, _parameters, _conn, null) };
        }

        /// <summary>
        /// 执行统计语句（如select count(*)），返回第一行第一列的值
        /// </summary>
        public static int GetRecNum(string _sql, DbTransaction _trans, List<DbParameter> _parameters = null)
        {
            using (DbCommand _cmd = CreateCommand(_sql, _parameters, null, _trans))
            {
                object _value = _cmd.ExecuteScalar();
                return _value == null || _value == DBNull.Value ? 0 : Convert.ToInt32(_value);
            }
        }

        /// <summary>
        /// 删除表中全部数据
        /// </summary>
        public static int Delete(string _tableName, DbTransaction _trans)
        {
            return Delete(_tableName, null, _trans);
        }

        /// <summary>
        /// 按条件删除表中数据
        /// </summary>
        /// <param name="_tableName">表名</param>
        /// <param name="_filter">WHERE条件（不含WHERE），为空时删除全部</param>
        /// <param name="_trans">事务</param>
        public static int Delete(string _tableName, string _filter, DbTransaction _trans)
        {
            string _sql = "delete from " + _tableName + (string.IsNullOrEmpty(_filter) ? "" : " where " + _filter);
            using (DbCommand _cmd = CreateCommand(_sql, null, null, _trans))
            {
                return _cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 以行中各列的值修改表中符合条件的数据，表名取行所在表的TableName
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_filter">WHERE条件（不含WHERE）</param>
        /// <param name="_trans">事务</param>
        public static int Update(DataRow _row, string _filter, DbTransaction _trans)
        {
            using (DbCommand _cmd = CreateCommand(null, null, null, _trans))
            {
                List<string> _sets = new List<string>();
                foreach (DataColumn _column in _row.Table.Columns)
                {
                    _sets.Add(_column.ColumnName + "=" + AddParameter(_cmd, _row[_column]));
                }
                _cmd.CommandText = "update " + _row.Table.TableName + " set " + string.Join(",", _sets)
                    + (string.IsNullOrEmpty(_filter) ? "" : " where " + _filter);
                return _cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 创建与表结构相同的新行（未加入表）
        /// </summary>
        /// <param name="_tableName">表名</param>
        /// <param name="_fields">列，以逗号分隔，为空时为全部列</param>
        /// <param name="_conn">数据库连接，为空时用事务的连接</param>
        /// <param name="_trans">事务</param>
        public static DataRow CreateRow(string _tableName, string _fields, DbConnection _conn, DbTransaction _trans)
        {
            return GetTableStruct(_tableName, _fields, _conn, _trans).NewRow();
        }

        /// <summary>
        /// 获取表结构（只有列没有行的空表，TableName为表名）
        /// </summary>
        /// <param name="_tableName">表名</param>
        /// <param name="_fields">列，如"*"或"A,B"，为空时为全部列</param>
        /// <param name="_conn">数据库连接，为空时用事务的连接</param>
        /// <param name="_trans">事务</param>
        public static DataTable GetTableStruct(string _tableName, string _fields, DbConnection _conn, DbTransaction _trans)
        {
            string _sql = "select " + (string.IsNullOrEmpty(_fields) ? "*" : _fields) + " from " + _tableName + " where 1=0";
            DataTable _table = Query(_sql, null, _conn, _trans);
            _table.TableName = _tableName;
            return _table;
        }

        /// <summary>
        /// 把表中新增的行插入到数据库，表名取TableName
        /// </summary>
        public static int SaveTable(DataTable _table, DbTransaction _trans)
        {
            int _count = 0;
            foreach (DataRow _row in _table.Rows)
            {
                if (_row.RowState == DataRowState.Added) _count += InsertRow(_row, _trans);
            }
            return _count;
        }

        #region 内部方法

        /// <summary>
        /// 插入一行，表名取行所在表的TableName
        /// </summary>
        internal static int InsertRow(DataRow _row, DbTransaction _trans)
        {
            using (DbCommand _cmd = CreateCommand(null, null, null, _trans))
            {
                List<string> _columns = new List<string>();
                List<string> _values = new List<string>();
                foreach (DataColumn _column in _row.Table.Columns)
                {
                    _columns.Add(_column.ColumnName);
                    _values.Add(AddParameter(_cmd, _row[_column]));
                }
                _cmd.CommandText = "insert into " + _row.Table.TableName + "(" + string.Join(",", _columns) + ") values(" + string.Join(",", _values) + ")";
                return _cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行查询，把结果读入数据表（列类型取自数据库）
        /// </summary>
        internal static DataTable Query(string _sql, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans)
        {
            DataTable _table = new DataTable();
            using (DbCommand _cmd = CreateCommand(_sql, _parameters, _conn, _trans))
            using (DbDataReader _reader = _cmd.ExecuteReader())
            {
                for (int i = 0; i < _reader.FieldCount; i++)
                {
                    _table.Columns.Add(_reader.GetName(i), _reader.GetFieldType(i));
                }
                object[] _values = new object[_reader.FieldCount];
                while (_reader.Read())
                {
                    _reader.GetValues(_values);
                    _table.Rows.Add(_values);
                }
            }
            _table.AcceptChanges();
            return _table;
        }

        private static DbCommand CreateCommand(string _sql, List<DbParameter> _parameters, DbConnection _conn, DbTransaction _trans)
        {
            DbCommand _cmd = (_conn ?? _trans.Connection).CreateCommand();
            _cmd.CommandText = _sql;
            _cmd.Transaction = _trans;
            if (_parameters != null)
            {
                foreach (DbParameter _parameter in _parameters) _cmd.Parameters.Add(_parameter);
            }
            return _cmd;
        }

        /// <summary>
        /// 在命令上新建以序号命名的参数，返回参数名
        /// </summary>
        private static string AddParameter(DbCommand _cmd, object _value)
        {
            DbParameter _parameter = _cmd.CreateParameter();
            _parameter.ParameterName = "@p" + _cmd.Parameters.Count;
            _parameter.Value = _value ?? DBNull.Value;
            _cmd.Parameters.Add(_parameter);
            return _parameter.ParameterName;
        }

        #endregion
    }
}
