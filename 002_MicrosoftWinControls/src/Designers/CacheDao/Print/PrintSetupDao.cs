/*
 * Reads and writes print setup records in the Print_PrintSetup table of the SQLite database,
 * turning flat rows into PrintSetupData objects with nested paper and label setups. The three
 * select methods share GetSQL and GetFilter to build one parameterised statement. They convert
 * rows with m_setupMapping plus the nested mappings from GetCollapseConfig, then call
 * AttachLabelInfo to load the referenced LabelData through LabelDao. Insert, Update, Delete and
 * Save each open their own transaction, build rows through CreateSetupRow (Save goes through
 * CreateSetupTable), commit on success and dispose the transaction in finally. The select and
 * write methods catch exceptions and return the message in the result's ErrMessage instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Text;
using Microsoft.Common;
using Microsoft.WinControls.AppFace.Environment;
using Microsoft.WinControls.AppFace.Database;
using Microsoft.WinControls.Designers.CacheDao.Label;

namespace Microsoft.WinControls.Designers.CacheDao.Print
{
	/// <summary>
	/// 打印配置数据对象
	/// </summary>
	public class PrintSetupDao
	{
		#region - 变量 -
		//基本属性对照
        private string m_setupMapping = @"TenandId as TenantId,
        BranchId as BranchId,
        ModuleCode as ModuleCode,
        SetupId as SetupId,  
        SetupName as SetupName,  
        CreatorId as CreatorId,
        CreatorName as CreatorName,
        CreateTime as CreateTime,        
        UpdatorId as UpdatorId,
        UpdatorName as UpdatorName,
        UpdateTime as UpdateTime";
        //纸张属性对照
        private string m_setup_paperMapping = @"Paper_Width as Width,
        Paper_Height as Height,
        Paper_Margin as Margin,
        Paper_Direction as Direction";
        //标签属性对照
        private string m_setup_labelMapping = @"Label_LabelId as LabelId,
        Label_RowCount as RowCount,
        Label_RowSpace as RowSpace,
        Label_ColCount as ColCount,
        Label_ColSpace as ColSpace,
        Label_ReverseAngle as ReverseAngle";
        //主查询SQL
        private string m_setupSQL = @"select a.*        
        from Print_PrintSetup a";
		#endregion
		#region -- 构造与析构 --
		public PrintSetupDao()
		{
		}
		#endregion
		#region - 公开方法 -
		/// <summary>
		/// 查单笔（按Id）
		/// </summary>
		public SQLResult<PrintSetupData> SelectById(PrintSetupQuery _setupQuery)
		{
			 // Runs the same statement as Select, so the query's filters, usually SetupId, decide
			 // which row comes back as the Row of the select result.
			 SQLResult<PrintSetupData> result = new SQLResult<PrintSetupData>();
			 // Each call opens its own connection and disposes it in finally, whether or not the
			 // query or label lookup fails.
			 DbConnection conn = SysConnection.GetSQLiteConnectionSQL();
			 try
			 {
				 // The collapse config tells the converter to fill PaperSetupData from the Paper_*
				 // columns and LabelSetupData from the Label_* columns, alongside the flat fields
				 // in m_setupMapping.
				 List<CollapseData> collapseConfig = GetCollapseConfig();
				  SQLStatementData sql = GetSQL(_setupQuery, conn);
				  DataRow row = ComEntityBase.Select(sql.SQL, sql.Parameters, conn).Row;
				 result.Data = Table.ConvertRowToData<PrintSetupData>(row, m_setupMapping, null, collapseConfig);
                 // Label details are attached after conversion because the LabelId is read from
                 // the converted data.
                 AttachLabelInfo(_setupQuery, result.Data, null, conn);
			 }
			 catch (Exception ex)
			 {
				// If AttachLabelInfo throws, Data has already been set, so callers get both Data
				// and ErrMessage and must check ErrMessage first.
				result.ErrMessage = "error from PrintSetupDao.SelectById():" + ex.Message;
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
		public SQLResult<List<PrintSetupData>> Select(PrintSetupQuery _setupQuery)
		{
			SQLResult<List<PrintSetupData>> result = new SQLResult<List<PrintSetupData>>();
			 DbConnection conn = SysConnection.GetSQLiteConnectionSQL();
			try
			{
				List<CollapseData> collapseConfig = GetCollapseConfig();
				 SQLStatementData sql = GetSQL(_setupQuery, conn);
				  DataTable table = ComEntityBase.Select(sql.SQL, sql.Parameters, conn).Table;
				result.Data = Table.ConvertTableToList<PrintSetupData>(table, m_setupMapping, null, collapseConfig);
                // Passing the whole list lets every item's LabelSetupData be filled from a single
                // label query.
                AttachLabelInfo(_setupQuery, null, result.Data, conn);
            }
			catch (Exception ex)
			{
				result.ErrMessage = "error from PrintSetupDao.Select():" + ex.Message;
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
		public PaginationResult<List<PrintSetupData>> SelectPage(PrintSetupQuery _setupQuery,int _pageIndex,int _pageSize,bool _isGetRecCount)
		{
			PaginationResult<List<PrintSetupData>> result = new PaginationResult<List<PrintSetupData>>();
			 DbConnection conn = SysConnection.GetSQLiteConnectionSQL();
			 try
			 {
				 List<CollapseData> collapseConfig = GetCollapseConfig();
				  SQLStatementData sql = GetSQL(_setupQuery, conn);
				  DataPage page= ComEntitySQLite.SelectPage(sql.SQL, sql.Parameters, _pageIndex, _pageSize, _isGetRecCount, conn);
				// The result object is replaced by the converted page, so the one created above is
				// returned only when an earlier step fails.
				result = Entity.ConvertToPaginationResult<PrintSetupData>(page, m_setupMapping, collapseConfig);
                AttachLabelInfo(_setupQuery, null, result.Data, conn);
            }
			catch (Exception ex)
			{
				result.ErrMessage = "error from PrintSetupDao.SelectPage():" + ex.Message;
			}
		     finally
			{
				conn.Dispose();			 
			}
			return result;
		}
		/// <summary>
		/// 增加
		/// </summary>
		public SQLResult<PrintSetupData> Insert(PrintSetupData _setupData)
		{
			 SQLResult<PrintSetupData> result = new SQLResult<PrintSetupData>();
			  SQLiteTransaction trans = SysConnection.GetSQLiteTransactionSQL();
			 
			 try
			 {
				  // The new Id is seed plus existing row count plus one, read inside the
				  // transaction; for example, seed S with 5 rows starts at S+6, and the loop below
				  // moves on to S+7 if S+6 is taken.
				  long seedId = Microsoft.Common.NumericTool.GetId(10000000, AppCache.LoginData.UserId);
				  int recCount = ComEntityBase.GetRecNum("select Count(SetupId) from Print_PrintSetup", trans);
				// Deleted rows lower the count, so the Id is moved past any that already exists.
				long newId = seedId + recCount + 1;
				while (ComEntityBase.GetRecNum("select Count(SetupId) from Print_PrintSetup where SetupId=@setupId", trans, new List<DbParameter> { new SQLiteParameter("@setupId", newId) }) > 0) newId++;
				_setupData.SetupId = newId;
				 // Creator fields are set only here; Update removes these columns from its row so
				 // they keep the values written now.
				 _setupData.CreatorId = AppCache.LoginData.UserId;
				 _setupData.CreatorName = AppCache.LoginData.UserName;
				 _setupData.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				// No columns are excluded, and CreateSetupRow also stamps the updater fields onto
				// _setupData.
				DataRow row = CreateSetupRow(_setupData, "", null, trans);
				ComEntitySQLite.Insert(row, trans);
				// Commit is reached only when the insert succeeds; an exception skips it and the
				// transaction is disposed in finally without committing.
				trans.Commit();
				// Data is the same object that was passed in, now carrying the new SetupId and
				// audit fields.
				result.Data = _setupData;
			}
			catch (Exception ex)
			{
				result.ErrMessage = "error from PrintSetupDao.Insert()" + ex.Message;
			}
			finally 
			{
				if (trans != null) trans.Dispose();
			}
			return result;
		}
		/// <summary>
		/// 更新
		/// </summary>
		public SQLResult<PrintSetupData> Update(PrintSetupData _setupData)
        {
            SQLResult<PrintSetupData> result = new SQLResult<PrintSetupData>();
            SQLiteTransaction trans = SysConnection.GetSQLiteTransactionSQL();
            try
            {
                // Rows are matched by tenant and setup Id, formatted into the filter text rather
                // than passed as parameters.
                string filter = string.Format("tenantId={0} and setupId={1}", _setupData.TenantId, _setupData.SetupId);
				// Dropping CreatorId, CreatorName and CreateTime from the row's table stops Update
				// from overwriting the values stored by Insert.
				DataRow row = CreateSetupRow(_setupData, "CreatorId,CreatorName,CreateTime", null, trans);
				ComEntityBase.Update(row, filter, trans);
				trans.Commit();
				result.Data = _setupData;
			}
			catch (Exception ex)
			{
				result.ErrMessage = "error from PrintSetupDao.Update()" + ex.Message;
			}
			finally 
			{
				if (trans != null) trans.Dispose();
			}
			return result;
		}
		/// <summary>
		/// 删除
		/// </summary>
		public SQLResult<PrintSetupData> Delete(PrintSetupData _setupData)
		{
			 SQLResult<PrintSetupData> result = new SQLResult<PrintSetupData>();
			SQLiteTransaction trans = SysConnection.GetSQLiteTransactionSQL();
			try
			{
				string filter = string.Format("tenantId={0} and setupId={1}", _setupData.TenantId, _setupData.SetupId);
				ComEntityBase.Delete("Print_PrintSetup", filter, trans);
				// Data is set before Commit, so if the commit fails the result carries both the
				// input object and an ErrMessage.
				result.Data = _setupData;
				trans.Commit();
			}
			catch (Exception ex)
			{
				result.ErrMessage = "error from PrintSetupDao.Delete()" + ex.Message;
			}
			finally 
			{
				if (trans != null) trans.Dispose();
			}
			return result;
		}
		/// <summary>
		/// 保存（修改）
		/// </summary>
		public SQLResult<List<PrintSetupData>> Save(List<PrintSetupData> _setupList)
		{
			 SQLResult<List<PrintSetupData>> result = new SQLResult<List<PrintSetupData>>();
			 SQLiteTransaction trans = SysConnection.GetSQLiteTransactionSQL();
			 try
			 {
				  // The table is built before the Delete call, so the row count CreateSetupTable
				  // uses for new Ids is read while the old rows are still present.
				  DataTable table = CreateSetupTable(_setupList, "", null, trans);
				// This Delete overload gets no filter; it and the SaveTable call share one
				// transaction, so a failure in either step leaves Commit unreached.
				ComEntityBase.Delete("Print_PrintSetup", trans);
				ComEntityBase.SaveTable(table, trans);
				trans.Commit();
				result.Data = _setupList;
			}
			catch (Exception ex)
			{
				result.ErrMessage = "error from PrintSetupDao.Save()" + ex.Message;
			}
			finally 
			{
				if (trans != null) trans.Dispose();
			}
			return result;
		}
		#endregion
		#region - 内部方法 -
		//生成查询SQL。
		private SQLStatementData GetSQL(PrintSetupQuery _setupQuery,DbConnection _conn)
		{
			 // m_setupSQL holds no placeholder, so the format call returns it unchanged; TenantId
			 // only narrows the result through GetFilter.
			 string sql = string.Format(m_setupSQL, _setupQuery.TenantId);
			 SQLFilterData filter = GetFilter(_setupQuery, _conn);
			 // With a null query or no conditions set, no WHERE is added and every row is
			 // returned.
			 if (filter != null && !string.IsNullOrEmpty(filter.Where)) sql += " WHERE " + filter.Where;
			 // Results are ordered by tenant and then by setup name.
			 sql += " Order By a.tenantId,a.setupName";
			SQLStatementData result = new SQLStatementData();
			result.SQL = sql;
			 // Parameters are copied only when a filter exists; they carry the @ names used in its
			 // Where text.
			 if(filter!=null) result.Parameters = filter.Parameters;
			return result;
		}
		 //生成过滤条件
		 private SQLFilterData GetFilter(PrintSetupQuery _setupQuery, DbConnection _conn)
		 {
			 // A null query means no filter at all, which GetSQL treats as an unfiltered select.
			 if (_setupQuery == null) return null;
			 SQLFilterData filter = new SQLFilterData();
			 StringBuilder builder = new StringBuilder();

			 // Numeric conditions apply only when above zero, so 0 or a negative value places no
			 // limit on that column.
			 if (_setupQuery.TenantId>0)
			 {
				 filter.Parameters.Add(new SQLiteParameter("@tenantId", _setupQuery.TenantId));
				 builder.Append(" and a.tenantId = @tenantId");
			}
			 if (_setupQuery.BranchId>0)
			 {
				 filter.Parameters.Add(new SQLiteParameter("@branchId", _setupQuery.BranchId));
				 builder.Append(" and a.branchId = @branchId");
			 }
			 if (_setupQuery.SetupId>0)
			 {
				 filter.Parameters.Add(new SQLiteParameter("@setupId", _setupQuery.SetupId));
				 builder.Append(" and a.setupId = @setupId");
			}
			// The name must match exactly; null or empty skips the condition.
			if (!string.IsNullOrEmpty(_setupQuery.SetupName))
			{
				 filter.Parameters.Add(new SQLiteParameter("@setupName", _setupQuery.SetupName));
				 builder.Append(" and a.setupName = @setupName");
			}
			 if (_setupQuery.ExceptId>0)
			{
				 // ExceptId removes one setup from the results and can be combined with the other
				 // conditions, such as SetupName.
				 filter.Parameters.Add(new SQLiteParameter("@exceptId", _setupQuery.ExceptId));
				 builder.Append(" and a.setupId != @exceptId");
			}
			string where = builder.ToString();
			// Every condition begins with " and", so dropping the first four characters removes
			// only the leading one: " and a.tenantId = @tenantId and a.setupId = @setupId" becomes
			// " a.tenantId = @tenantId and a.setupId = @setupId".
			if (where != "") where = where.Substring(4);
			filter.Where = where;
			return filter;
		 }
		 //获取属性对象嵌套的字段对照
		 private List<CollapseData> GetCollapseConfig()
		 {
			 // PropertyName names the nested property to fill and Mapping lists its column
			 // aliases; a fresh list is built on every call.
			 List<CollapseData> configs = new List<CollapseData>(){
			  new CollapseData() {PropertyName="PaperSetupData",Mapping=m_setup_paperMapping,EmptyField="",EmptyValue=""}
			, new CollapseData() {PropertyName="LabelSetupData",Mapping=m_setup_labelMapping,EmptyField="",EmptyValue=""}
			 };
			 return configs;
		 }
		#endregion
		#region - 辅助工具 -
		//使用DataTable形式保存。
		private DataTable CreateSetupTable(List<PrintSetupData> _setupList, string _exFields, SqlConnection _conn, DbTransaction _trans)
		{
			// Fetches the column layout of Print_PrintSetup so each new row is created from, and
			// added to, this one table that SaveTable receives.
			DataTable result = ComEntityBase.GetTableStruct("Print_PrintSetup", "*", _conn, _trans);
			// Counting starts at existing rows plus one and goes up by one for each item without
			// an Id; items that already have an Id keep it.
			int recCount = ComEntityBase.GetRecNum("select Count(SetupId) from Print_PrintSetup", _trans)+1;
			foreach (PrintSetupData item in _setupList)
			{
				if (item.SetupId <= 0)
				{
					// Example: seed S with 3 existing rows starts recCount at 4; the first item
					// without an Id gets S+4, the next S+5, and a value already used by another
					// item in the list is skipped.
					long seedId = Microsoft.Common.NumericTool.GetId(10000000, AppCache.LoginData.UserId);
					long newId = seedId + recCount++;
					while (_setupList.Exists(x => x.SetupId == newId)) newId = seedId + recCount++;
					item.SetupId = newId;
				}
				// Passing result makes CreateSetupRow use result.NewRow, so every row shares this
				// table's columns and the same _exFields are removed from it.
				DataRow row = CreateSetupRow(item, _exFields, _conn, _trans, result);
				result.Rows.Add(row);
			}
			return result;
		}
		//使用DataRow形式保存。
        private DataRow CreateSetupRow(PrintSetupData _setupData, string _exFields, SqlConnection _conn, DbTransaction _trans, DataTable _dtSrc = null)
        {
            DataRow row;
			// Without a source table a new row with the table's layout is created; with one, the
			// row comes from that table and the caller must add it to Rows.
			if (_dtSrc == null)
            {
				row = ComEntityBase.CreateRow("Print_PrintSetup", "", _conn, _trans);
			}
			else
			{
				row = _dtSrc.NewRow();
			}
			// Updater fields are written back to _setupData as well as to the row, so the caller
			// sees the stamped values.
			_setupData.UpdatorId = AppCache.LoginData.UserId;
			_setupData.UpdatorName = AppCache.LoginData.UserName;
			_setupData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Excluded columns are removed from the row's table before any value is set, so they
            // are left out of the write.
            Microsoft.Common.Table.RemoveColumns(row.Table, _exFields);
			Table.SetValue(row, "TenantId", _setupData.TenantId);
			Table.SetValue(row, "BranchId", _setupData.BranchId);
			Table.SetValue(row, "ModuleCode", _setupData.ModuleCode);
			Table.SetValue(row, "SetupId", _setupData.SetupId);
			Table.SetValue(row, "SetupName", _setupData.SetupName);
			
			// PaperSetupData and LabelSetupData must not be null here; PrintSetupData creates both
			// by default.
			Table.SetValue(row, "Paper_Width", _setupData.PaperSetupData.Width);
            Table.SetValue(row, "Paper_Height", _setupData.PaperSetupData.Height);
            // Margin is stored as serialized JSON in a single column, unlike the other paper
            // fields.
            Table.SetValue(row, "Paper_Margin", AjaxJsonEx.JsonTool.Serialize(_setupData.PaperSetupData.Margin));
            Table.SetValue(row, "Paper_Direction", _setupData.PaperSetupData.Direction);

            Table.SetValue(row, "Label_LabelId", _setupData.LabelSetupData.LabelId);
			Table.SetValue(row, "Label_RowCount", _setupData.LabelSetupData.RowCount);
			Table.SetValue(row, "Label_RowSpace", _setupData.LabelSetupData.RowSpace);
			Table.SetValue(row, "Label_ColCount", _setupData.LabelSetupData.ColCount);
			Table.SetValue(row, "Label_ColSpace", _setupData.LabelSetupData.ColSpace);
			Table.SetValue(row, "Label_ReverseAngle", _setupData.LabelSetupData.ReverseAngle);

            Table.SetValue(row, "CreatorId", _setupData.CreatorId);
            Table.SetValue(row, "CreatorName", _setupData.CreatorName);
            Table.SetValue(row, "CreateTime", _setupData.CreateTime);
            Table.SetValue(row, "UpdatorId", _setupData.UpdatorId);
            Table.SetValue(row, "UpdatorName", _setupData.UpdatorName);
            Table.SetValue(row, "UpdateTime", _setupData.UpdateTime);
			return row;
		}
        //附加标签信息
        public void AttachLabelInfo(PrintSetupQuery _printSetupQuery, PrintSetupData _printSetupData,List<PrintSetupData> _printSetupList, DbConnection _conn)
        {
            // There is nothing to attach when the single item is null and the list is null or
            // empty.
            if (_printSetupData == null && (_printSetupList == null || _printSetupList.Count == 0)) return;
            // labelSetupList is built from the list argument; the Id lookup below is given both
            // the single item's LabelSetupData.LabelId path and this list.
            List<PrintLabelSetupData> labelSetupList = Entity.GetChildList<PrintSetupData, PrintLabelSetupData>(_printSetupList, "LabelSetupData");
            LabelQuery labelQuery = new LabelQuery();
            // Labels are looked up for the query's tenant, so _printSetupQuery must not be null
            // here.
            labelQuery.TenantId = _printSetupQuery.TenantId;
            labelQuery.LabelIds = Entity.GetChildIds(_printSetupData, "LabelSetupData.LabelId", labelSetupList, "LabelId");
            LabelDao setupDao = new LabelDao();
            SQLResult<List<LabelData>> queryResult = setupDao.Select(labelQuery);
            // A label query error is rethrown, so the calling select method reports it in its own
            // ErrMessage.
            if (!string.IsNullOrEmpty(queryResult.ErrMessage)) throw new Exception(queryResult.ErrMessage);
            List<LabelData> labelList = queryResult.Data;
            if (_printSetupData != null)
            {
                // The label is attached only when exactly one label comes back; none or several
                // leave LabelData null.
                _printSetupData.LabelSetupData.LabelData = labelList.Count == 1 ? labelList[0] : null;
            }
            else
            {
                // For a list, labels are joined to each label setup with LabelId as the key on
                // both sides, and the match is placed in its LabelData property.
                Entity.JoinPrimaryChild<PrintLabelSetupData, LabelData>(labelSetupList, labelList, "LabelData", "LabelId", "LabelId");
            }
        }
		#endregion
    }
}
