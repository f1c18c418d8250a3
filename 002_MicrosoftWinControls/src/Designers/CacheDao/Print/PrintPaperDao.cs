using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.Common;
using Microsoft.Common;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.AppFace.Config;
using Microsoft.WinControls.AppFace.Database;
using Microsoft.WinControls.AppFace.Environment;
#if NETCORE

#else
using System.Windows.Forms;
#endif

namespace Microsoft.WinControls.Designers.CacheDao.Print {
    public class PrintPaperDao {
        private string m_paperMapping = "TenandId as TenantId,\r\n        BranchId as BranchId,\r\n        ModuleCode as ModuleCode,\r\n        PaperId as PaperId,\r\n        PaperName as PaperName,\r\n        Width as Width,\r\n        Height as Height,\r\n        IsStandard as IsStandard,\r\n\r\n        CreatorId as CreatorId,\r\n        CreatorName as CreatorName,\r\n        CreateTime as CreateTime,\r\n        \r\n        UpdatorId as UpdatorId,\r\n        UpdatorName as UpdatorName,\r\n        UpdateTime as UpdateTime";
        private string m_paperSQL = "select a.*        \r\n        from print_PrintPaper a";

#region 基本方法

        public SQLResult<PrintPaperData> SelectById( PrintPaperQuery _paperQuery ) {
            SQLResult<PrintPaperData> _result = new SQLResult<PrintPaperData>();

            DbConnection _conn = SysConnection.GetSQLiteConnectionSQL();
            try {
                SQLStatementData _sqlStatement = GetSQL( _paperQuery, _conn );
                DataRow _row = ComEntityBase.Select( _sqlStatement.SQL,_sqlStatement.Parameters, _conn ).Row;
                _result.Data = Table.ConvertRowToData<PrintPaperData>( _row, m_paperMapping );
            } catch( Exception _ex ) {
                _result.ErrMessage = "error from PaperDao.SelectById():" + _ex.Message;
            } finally {
                _conn.Dispose();
            }

            return _result;
        }

        public SQLResult<List<PrintPaperData>> Select( PrintPaperQuery _paperQuery ) {
            SQLResult<List<PrintPaperData>> _result = new SQLResult<List<PrintPaperData>>();

            DbConnection _conn = SysConnection.GetSQLiteConnectionSQL();
            try {
                SQLStatementData _sqlStatement = GetSQL( _paperQuery, _conn );
                DataTable _tablePaper = ComEntityBase.Select( _sqlStatement.SQL, _sqlStatement.Parameters, _conn ).Table;
                _result.Data = Table.ConvertTableToList<PrintPaperData>( _tablePaper, m_paperMapping );
            } catch( Exception _ex ) {
                _result.ErrMessage = "error from PaperDao.Select():" + _ex.Message;
            } finally {
                _conn.Dispose();
            }

            return _result;
        }

        public PaginationResult<List<PrintPaperData>> SelectPage( PrintPaperQuery _paperQuery, int _pageIndex, int _pageSize, bool _isGetRecCount ) {
            PaginationResult<List<PrintPaperData>> _result = new PaginationResult<List<PrintPaperData>>();

            DbConnection _conn = SysConnection.GetSQLiteConnectionSQL();
            try {
                SQLStatementData _sqlStatement = GetSQL( _paperQuery, _conn );
                _result = ComEntitySQLite.SelectPage( _sqlStatement.SQL,_sqlStatement.Parameters, _pageIndex, _pageSize,_isGetRecCount, _conn ).ConvertToPaginationResult<PrintPaperData>( m_paperMapping );
            } catch( Exception _ex ) {
                _result.ErrMessage = "error from PaperDao.SelectPage():" + _ex.Message;
            } finally {
                _conn.Dispose();
            }

            return _result;
        }

        public SQLResult<PrintPaperData> Insert( PrintPaperData _paperData ) {
            SQLResult<PrintPaperData> _result = new SQLResult<PrintPaperData>();

            SQLiteTransaction _trans = SysConnection.GetSQLiteTransactionSQL();
            try {
                long _idSeed = NumericTool.GetId( 10000000, AppCache.LoginData.UserId );
                _paperData.PaperId = _idSeed + ComEntityBase.GetRecNum( "select Count(PaperId) from Print_PrintPaper", _trans ) + 1;
                while( ComEntityBase.GetRecNum( "select Count(PaperId) from Print_PrintPaper where PaperId = @paperId", _trans, new List<DbParameter> { new SQLiteParameter( "@paperId", _paperData.PaperId ) } ) > 0 ) _paperData.PaperId++;
                ComEntitySQLite.Insert( CreatePaperRow( _paperData, "", null, _trans ), _trans );

                _trans.Commit();

                _result.Data = _paperData;
            } catch( Exception _ex ) {
                _result.ErrMessage = "error from PaperDao.Insert()" + _ex.Message;
            } finally {
                if( _trans != null ) _trans.Dispose();
            }

            return _result;
        }

        public SQLResult<List<PrintPaperData>> InsertBatch( List<PrintPaperData> _paperList ) {
            SQLResult<List<PrintPaperData>> _result = new SQLResult<List<PrintPaperData>>();

            SQLiteTransaction _trans = SysConnection.GetSQLiteTransactionSQL();
            try {
                ComEntityBase.SaveTable( CreatePaperTable( _paperList, "", null, _trans ), _trans );

                _trans.Commit();

                _result.Data = _paperList;
            } catch( Exception _ex ) {
                _result.ErrMessage = "error from PaperDao.InsertBatch()" + _ex.Message;
            } finally {
                if( _trans != null ) _trans.Dispose();
            }

            return _result;
        }

        public SQLResult<List<PrintPaperData>> Save( List<PrintPaperData> _paperList ) {
            SQLResult<List<PrintPaperData>> _result = new SQLResult<List<PrintPaperData>>();

            SQLiteTransaction _trans = SysConnection.GetSQLiteTransactionSQL();
            try {
                DataTable _table = CreatePaperTable( _paperList, "", null, _trans, true );

                //删除旧数据
                ComEntityBase.Delete( "Print_PrintPaper", _trans );

                ComEntityBase.SaveTable( _table, _trans );

                _trans.Commit();

                _result.Data = _paperList;
            } catch( Exception _ex ) {
                _result.ErrMessage = "error from PaperDao.Save()" + _ex.Message;
            } finally {
                if( _trans != null ) _trans.Dispose();
            }

            return _result;
        }

        public SQLResult<PrintPaperData> Update( PrintPaperData _paperData ) {
            SQLResult<PrintPaperData> _result = new SQLResult<PrintPaperData>();

            SQLiteTransaction _trans = SysConnection.GetSQLiteTransactionSQL();
            try {
                string _filter = string.Format( "tenantId={0} and paperId={1}", _paperData.TenantId, _paperData.PaperId );
                ComEntityBase.Update( CreatePaperRow( _paperData, "CreatorId,CreatorName,CreateTime", null, _trans ), _filter, _trans );

                _trans.Commit();

                _result.Data = _paperData;
            } catch( Exception _ex ) {
                _result.ErrMessage = "error from PaperDao.Update()" + _ex.Message;
            } finally {
                if( _trans != null ) _trans.Dispose();
            }

            return _result;
        }

        public SQLResult<PrintPaperData> Delete( PrintPaperData _paperData ) {
            SQLResult<PrintPaperData> _result = new SQLResult<PrintPaperData>();

            SQLiteTransaction _trans = SysConnection.GetSQLiteTransactionSQL();
            try {
                String _filter = string.Format( "tenantId={0} and paperId={1}", _paperData.TenantId, _paperData.PaperId );
                ComEntityBase.Delete( "Print_PrintPaper", _filter, _trans );

                _result.Data = _paperData;
                _trans.Commit();
            } catch( Exception _ex ) {
                _result.ErrMessage = "error from PaperDao.Delete()" + _ex.Message;
            } finally {
                if( _trans != null ) _trans.Dispose();
            }

            return _result;
        }

#endregion

        /// <summary>
        /// 拼接SQL和SQL参数列表
        /// </summary>
        /// <param name="_paperQuery"></param>
        /// <returns></returns>
        private SQLStatementData GetSQL( PrintPaperQuery _paperQuery, DbConnection _conn ) {
            string _sql = string.Format( m_paperSQL, _paperQuery.TenantId );
            SQLFilterData _filterData = GetFilter( _paperQuery, _conn );

            if( _filterData != null && !string.IsNullOrEmpty( _filterData.Where ) )
                _sql += " WHERE " + _filterData.Where;
            _sql += " Order By a.tenantId,a.PaperName";

            SQLStatementData _sqlData = new SQLStatementData();
            _sqlData.SQL = _sql;
            if( _filterData != null ) _sqlData.Parameters = _filterData.Parameters;

            return _sqlData;
        }

        /// <summary>
        /// 根据查询条件创建WHERE语句及相关参数列表
        /// </summary>
        /// <param name="_paperQuery"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter( PrintPaperQuery _paperQuery, DbConnection _conn ) {
            if( _paperQuery == null ) return null;

            var _filterData = new SQLFilterData();

            StringBuilder _filter = new StringBuilder();
            if( _paperQuery.TenantId > 0 ) {
                _filterData.Parameters.Add( new SQLiteParameter( "@tenantId", _paperQuery.TenantId ) );
                _filter.Append( " and a.tenantId = @tenantId" );
            }
            if( _paperQuery.BranchId > 0 ) {
                _filterData.Parameters.Add( new SQLiteParameter( "@branchId", _paperQuery.BranchId ) );
                _filter.Append( " and a.branchId = @branchId" );
            }
            if( !string.IsNullOrEmpty( _paperQuery.ModuleCode ) ) {
                _filterData.Parameters.Add( new SQLiteParameter( "@moduleCode", _paperQuery.ModuleCode ) );
                _filter.Append( " and a.moduleCode = @moduleCode" );
            }
            if( _paperQuery.PaperId > 0 ) {
                _filterData.Parameters.Add( new SQLiteParameter( "@paperId", _paperQuery.PaperId ) );
                _filter.Append( " and a.paperId = @paperId" );
            }
            if( !string.IsNullOrEmpty( _paperQuery.PaperName ) ) {
                _filterData.Parameters.Add( new SQLiteParameter( "@paperName", _paperQuery.PaperName ) );
                _filter.Append( " and a.paperName = @paperName" );
            }
            if( _paperQuery.ExceptId > 0 ) {
                _filterData.Parameters.Add( new SQLiteParameter( "@exceptId", _paperQuery.ExceptId ) );
                _filter.Append( " and a.paperId != @exceptId" );
            }

            string _where = _filter.ToString();
            if( _where != "" ) _where = _where.Substring( 4 );

            _filterData.Where = _where;

            return _filterData;
        }

        /// <summary>
        /// 创建纸张资料表
        /// </summary>
        /// <param name="_paperList">纸张资料</param>
        /// <param name="_exFields">排除的字段</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">事务</param>
        /// <param name="_isKeepId">纸张已有编号时保留（Save）</param>
        /// <returns></returns>
        private DataTable CreatePaperTable( List<PrintPaperData> _paperList, string _exFields, SqlConnection _conn = null, DbTransaction _trans = null, bool _isKeepId = false ) {
            DataTable _resultTable = ComEntityBase.GetTableStruct( "Print_PrintPaper", "*", _conn, _trans );

            int _idStep = ComEntityBase.GetRecNum( "select Count(PaperId) from Print_PrintPaper", _trans ) + 1;
            foreach( PrintPaperData _paperData in _paperList ) {
                //获得纸张编号
                if( !_isKeepId || _paperData.PaperId <= 0 ) {
                    long _idSeed = NumericTool.GetId( 10000000, AppCache.LoginData.UserId );
                    _paperData.PaperId = _idSeed + _idStep++;
                    while( ComEntityBase.GetRecNum( "select Count(PaperId) from Print_PrintPaper where PaperId = @paperId", _trans, new List<DbParameter> { new SQLiteParameter( "@paperId", _paperData.PaperId ) } ) > 0 ) _paperData.PaperId = _idSeed + _idStep++;
                }

                DataRow _rowPaper = CreatePaperRow( _paperData, _exFields, _conn, _trans, _resultTable );
                _resultTable.Rows.Add( _rowPaper );
            }

            return _resultTable;
        }

        /// <summary>
        /// 创建纸张资料行
        /// </summary>
        /// <param name="_paperData"></param>
        /// <param name="_exFields"></param>
        /// <param name="_conn"></param>
        /// <param name="_trans"></param>
        /// <param name="_dtSrc"></param>
        /// <returns></returns>
        private DataRow CreatePaperRow( PrintPaperData _paperData, string _exFields, SqlConnection _conn = null, DbTransaction _trans = null, DataTable _dtSrc = null ) {
            DataRow _resultRow;
            if( _dtSrc == null ) {
                _resultRow = ComEntityBase.CreateRow( "Print_PrintPaper", "", _conn, _trans );
            } else {
                _resultRow = _dtSrc.NewRow();
            }

            _paperData.TenantId = AppCache.LoginData.TenantId;
            _paperData.BranchId = AppCache.LoginData.BranchId;
            _paperData.CreatorId = AppCache.LoginData.UserId;
            _paperData.CreatorName = AppCache.LoginData.UserName;
            _paperData.CreateTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" );
            _paperData.UpdatorId = AppCache.LoginData.UserId;
            _paperData.UpdatorName = AppCache.LoginData.UserName;
            _paperData.UpdateTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" );

            Table.RemoveColumns( _resultRow.Table, _exFields, null );

            Table.SetValue( _resultRow, "TenantId", _paperData.TenantId );
            Table.SetValue( _resultRow, "BranchId", _paperData.BranchId );
            Table.SetValue( _resultRow, "ModuleCode", _paperData.ModuleCode );
            Table.SetValue( _resultRow, "PaperId", _paperData.PaperId );
            Table.SetValue( _resultRow, "PaperName", _paperData.PaperName );
            Table.SetValue( _resultRow, "Width", _paperData.Width );
            Table.SetValue( _resultRow, "Height", _paperData.Height );
            Table.SetValue( _resultRow, "IsStandard", _paperData.IsStandard );
            Table.SetValue( _resultRow, "CreatorId", _paperData.CreatorId );
            Table.SetValue( _resultRow, "CreatorName", _paperData.CreatorName );
            Table.SetValue( _resultRow, "CreateTime", _paperData.CreateTime );
            Table.SetValue( _resultRow, "UpdatorId", _paperData.UpdatorId );
            Table.SetValue( _resultRow, "UpdatorName", _paperData.UpdatorName );
            Table.SetValue( _resultRow, "UpdateTime", _paperData.UpdateTime );

            return _resultRow;
        }
    }
}
