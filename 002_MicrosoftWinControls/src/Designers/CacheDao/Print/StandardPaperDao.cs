/*
 * Reads standard paper sizes from the print_standardPaper table of the SQLite database and has no
 * write methods. SelectById, Select and SelectPage all go through GetSQL and GetFilter to build
 * one parameterised statement ordered by PaperId. Each runs the statement on a connection opened
 * for that call and disposed in finally, then maps the rows with m_paperMapping. Failures are
 * caught and returned in the result's ErrMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Microsoft.Common;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.AppFace.Database;

namespace Microsoft.WinControls.Designers.CacheDao.Print
{
	/// <summary>
	/// 标准纸张数据对象
	/// </summary>
	public class StandardPaperDao
	{
		#region - 变量 -
		//属性对照
        private string m_paperMapping = @"ModuleCode as ModuleCode,
        PaperId as PaperId,
        PaperName as PaperName,
        Width as Width,
        Height as Height,
        Description as Description";
        //主查询SQL
        private string m_paperSQL = @"select a.*        
        from print_standardPaper a";
		#endregion
		#region -- 构造与析构 --
		public StandardPaperDao()
		{
		}
		#endregion
		#region - 公开方法 -
		/// <summary>
		/// 查单笔（按Id）
		/// </summary>
		public SQLResult<StandardPaperData> SelectById(StandardPaperQuery _paperQuery)
		{
            SQLResult<StandardPaperData> result = new SQLResult<StandardPaperData>();
			 // Each call opens its own connection, which is disposed in finally even when the
			 // query fails.
			 DbConnection conn = SysConnection.GetSQLiteConnectionSQL();
			 try
			 {
				  SQLStatementData sql = GetSQL(_paperQuery, conn);
				  DataRow row = ComEntityBase.Select(sql.SQL, sql.Parameters, conn).Row;
				 // SelectById shares the list query; the PaperId filter narrows it to the requested
				 // row.
				 result.Data = Table.ConvertRowToData<StandardPaperData>(row, m_paperMapping);
			 }
			 catch (Exception ex)
			 {
				result.ErrMessage = "error from StandardPaperDao.SelectById():" + ex.Message;
			 }
			 finally
			{
				conn.Dispose();
			}
			return result;
		}
		/// <summary>
		///  查多笔
		/// </summary>
		public SQLResult<List<StandardPaperData>> Select(StandardPaperQuery _paperQuery)
		{
			SQLResult<List<StandardPaperData>> result = new SQLResult<List<StandardPaperData>>();
			 DbConnection conn = SysConnection.GetSQLiteConnectionSQL();
			try
			{
				 SQLStatementData sql = GetSQL(_paperQuery, conn);
				  // With a null query no WHERE is built, so every standard paper is returned.
				  DataTable table = ComEntityBase.Select(sql.SQL, sql.Parameters, conn).Table;
                result.Data = Table.ConvertTableToList<StandardPaperData>(table, m_paperMapping);
			}
			catch (Exception ex)
			{
				result.ErrMessage = "error from StandardPaperDao.Select():" + ex.Message;
			}
			 finally
			 {
				 conn.Dispose();			 
			}
			return result;
		}
		/// <summary>
		/// 查多笔
		/// </summary>
		public PaginationResult<List<StandardPaperData>> SelectPage(StandardPaperQuery _paperQuery,int _pageIndex,int _pageSize,bool _isGetRecCount)
		{
			PaginationResult<List<StandardPaperData>> result = new PaginationResult<List<StandardPaperData>>();
			 DbConnection conn = SysConnection.GetSQLiteConnectionSQL();
			 try
			 {
				  SQLStatementData sql = GetSQL(_paperQuery, conn);
				  DataPage page= ComEntitySQLite.SelectPage(sql.SQL, sql.Parameters, _pageIndex, _pageSize, _isGetRecCount, conn);
				// The result object is replaced by the converted page, so the one created above is
				// returned only when an earlier step fails.
				result = Entity.ConvertToPaginationResult<StandardPaperData>(page, m_paperMapping);
			 }
			 catch (Exception ex)
			 {
				result.ErrMessage = "error from StandardPaperDao.SelectPage():" + ex.Message;
			 }
		     finally
			{
				conn.Dispose();			 
			}
			return result;
		}
		#endregion
		#region - 内部方法 -
		//生成查询SQL。
		private SQLStatementData GetSQL(StandardPaperQuery _paperQuery,DbConnection _conn)
		{
			 // The base text is used as it stands, with no placeholders to fill.
			 string sql = m_paperSQL;
			 SQLFilterData filter = GetFilter(_paperQuery, _conn);
			 if (filter != null && !string.IsNullOrEmpty(filter.Where)) sql += " WHERE " + filter.Where;
			 // Ordering by PaperId keeps lists and pages in a stable order.
			 sql += " Order By a.PaperId";
			SQLStatementData result = new SQLStatementData();
			result.SQL = sql;
			 if(filter!=null) result.Parameters = filter.Parameters;
			return result;
		}
		 //生成过滤条件
		 private SQLFilterData GetFilter(StandardPaperQuery _paperQuery, DbConnection _conn)
		 {
             // A null query means no filter; GetSQL then selects every paper.
             if (_paperQuery == null) return null;
			 SQLFilterData filter = new SQLFilterData();
			 StringBuilder builder = new StringBuilder();
			// Module code must match exactly; null or empty skips the condition.
			if (!string.IsNullOrEmpty(_paperQuery.ModuleCode))
			{
                filter.Parameters.Add(new SQLiteParameter("@moduleCode", _paperQuery.ModuleCode));
                builder.Append(" and a.moduleCode = @moduleCode");
			}
			// Zero or a negative PaperId places no limit; a positive value selects that paper.
			if (_paperQuery.PaperId > 0)
			{
                filter.Parameters.Add(new SQLiteParameter("@paperId", _paperQuery.PaperId));
                builder.Append(" and a.PaperId = @paperId");
			}
            string where = builder.ToString();
			// Every condition begins with " and", so removing the first four characters drops only
			// the leading one, e.g. " and a.moduleCode = @moduleCode" becomes " a.moduleCode =
			// @moduleCode".
			if (where != "") where = where.Substring(4);
			filter.Where = where;
			return filter;
		 }
		#endregion
    }
}
