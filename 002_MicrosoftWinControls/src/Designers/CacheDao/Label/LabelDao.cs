/*
 * Reads and writes label rows of the Print_Label table in the SQLite system database, and supplies
 * grid display settings for label lists. Read methods open one connection per call, which is
 * disposed in finally. They build a single statement through GetSQL, which takes its WHERE clause
 * and parameters from GetFilter. The returned columns are then mapped onto LabelData with
 * m_labelMapping. Insert, Update and Delete each run in their own transaction and commit only
 * after their write succeeds. Insert and Update build the row through CreateLabelRow. Errors
 * raised inside the try blocks are returned in ErrMessage instead of thrown, with ErrKey
 * "validate" for a duplicate label name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Common;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// 标签,数据操作类
    /// </summary>
    public class LabelDao
    {
        /// <summary>
        /// Column-to-property mapping passed to the Table and Entity converters on every read;
        /// notably it maps the stored Content column onto the PaperData property.
        /// </summary>
        private string m_labelMapping = @"tenandId as TenantId,
        LabelId as LabelId,
        LabelName as LabelName,
        Content as PaperData,

        CreatorId as CreatorId,
        CreatorName as CreatorName,
        CreateTime as CreateTime,
        
        UpdatorId as UpdatorId,
        UpdatorName as UpdatorName,
        UpdateTime as UpdateTime";

        /// <summary>
        /// Base query that every read extends; GetSQL appends the WHERE clause and a fixed ordering
        /// to it.
        /// </summary>
        private string m_labelSQL = @"select a.*        
        from Print_Label a";

        public LabelDao()
        {
        }
        #region 获取GridPresent属性列

        //取得标签列表表格简报属性列--主要用于Grid显示
        public SQLResult<LabelPresentConfigData> GetPresent()
        {
            // PrimaryName and DisplayName tell the grid which LabelData property holds the value
            // and which is shown as text.
            SQLResult<LabelPresentConfigData> _result = new SQLResult<LabelPresentConfigData>() 
            { 
                Data = new LabelPresentConfigData() 
                { 
                    ListStyle = new ComModel.GridPresentData(),
                    PrimaryName = "LabelId",
                    DisplayName = "LabelName",
                    DataType = typeof(LabelData)
                }
            }; 
            // cols is the same list object held by ListStyle, so each Add below fills the returned
            // result directly.
            List<ComModel.GridColumnData> cols = _result.Data.ListStyle.Columns;
            ComModel.GridColumnData col;

            //定义列标题信息
            col = new ComModel.GridColumnData() { HeaderText = "标签名称", DataType = typeof(string), DataPropertyName = "LabelName", MinWidth = 100, ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleLeft };
            cols.Add(col);

            col = new ComModel.GridColumnData() { HeaderText = "更新时间",  DataType = typeof(string), DataPropertyName = "UpdateTime", MinWidth = 135, ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter };
            cols.Add(col);

            col = new ComModel.GridColumnData() { HeaderText = "更新人", DataType = typeof(string), DataPropertyName = "UpdatorName", MinWidth = 70, ReadOnly = true,
                ContentAlign = DataGridViewContentAlignment.MiddleCenter };
            cols.Add(col);

            return _result;
        }

        #endregion

        #region 按主键查询,并直接返回实体数据

        /// <summary>
        /// 根据查询条件，查询单条数据
        /// </summary>
        /// <param name="_labelQuery">查询的条件</param>
        /// <returns>返回实体数据</returns>
        public SQLResult<LabelData> SelectById(LabelQuery _labelQuery)
        {
            // On failure Data is left unassigned and only ErrMessage is filled, so callers must
            // check ErrMessage before using Data.
            SQLResult<LabelData> _result = new SQLResult<LabelData>();
            DbConnection _conn = AppFace.Database.SysConnection.GetSQLiteConnectionSQL();
            try
            {
                SQLStatementData _sql = this.GetSQL(_labelQuery, _conn);
                // Uses the same statement as Select, including its name ordering, but takes the
                // Row from the shared helper's result rather than the Table.
                DataRow _row = ComEntityBase.Select(_sql.SQL, _sql.Parameters, _conn).Row; 
                
                //将DateRow对像转成实体对像返回
                _result.Data = Table.ConvertRowToData<LabelData>(_row, m_labelMapping);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from LabelDao.SelectById():" + ex.Message;
            }
            finally
            {
                // Disposed in finally, so the connection is released on success and on error
                // alike.
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// 获取当前数据集(不带分页的)
        /// </summary>
        /// <param name="_labelQuery">查询条件</param>
        /// <returns>返回列表数据</returns>
        public SQLResult<List<LabelData>> Select(LabelQuery _labelQuery)
        {
            SQLResult<List<LabelData>> _result = new SQLResult<List<LabelData>>();
            DbConnection _conn = AppFace.Database.SysConnection.GetSQLiteConnectionSQL();
            try
            {
                //组织自定义查询 根据客户端的查询条件
                SQLStatementData _sql = this.GetSQL(_labelQuery, _conn);
                // Every returned row is mapped with the same mapping as SelectById; list order
                // follows the tenantId, LabelName ordering that GetSQL appends.
                DataTable _table = ComEntityBase.Select(_sql.SQL, _sql.Parameters, _conn).Table;

                //将Table对像转成列表对像返回
                _result.Data = Table.ConvertTableToList<LabelData>(_table, m_labelMapping);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from LabelDao.Select():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        #endregion

        #region 分页查询,适用于GridView

        /// <summary>
        /// 根据页数和当前页查询,返回当前页的和分页信息
        /// </summary>
        /// <param name="_labelQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<LabelData>> SelectPage(LabelQuery _labelQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<LabelData>> _result = new PaginationResult<List<LabelData>>();
            DbConnection _conn = AppFace.Database.SysConnection.GetSQLiteConnectionSQL();
            try
            {
                //组织自定义查询 根据客户端的查询条件
                SQLStatementData _sql = this.GetSQL(_labelQuery, _conn);
                // The paging helper receives the full ordered statement plus the page index, the
                // page size and whether to count all records. Its converted result replaces
                // _result, so an exception before this point leaves the initial empty result with
                // only ErrMessage set.
                _result = Entity.ConvertToPaginationResult<LabelData>(
                    ComEntitySQLite.SelectPage(_sql.SQL, _sql.Parameters, _pageIndex, _pageSize, _isGetRecCount, _conn), m_labelMapping, null);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from LabelDao.SelectPage():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        #endregion

        #region 增加，修改，删除对应的方法

        #region Insert

        /// <summary>
        /// 插入数据,返回修改成功后的数据
        /// </summary>
        /// <param name="_labelData"></param>
        /// <returns></returns>
        public SQLResult<LabelData> Insert(LabelData _labelData)
        {
            SQLResult<LabelData> _result = new SQLResult<LabelData>();
            SQLiteTransaction _trans = AppFace.Database.SysConnection.GetSQLiteTransactionSQL();
            try
            {
                // The new id is one above the largest existing id in the per-user block of ten
                // million ids from the base, or the base plus one when there is none. For example,
                // a base of 50000000 and a largest id of 50000012 gives 50000013.
                long _minId = NumericTool.GetId(10000000, AppFace.Environment.AppCache.LoginData.UserId);
                // The lookup runs inside the same transaction so it sees the rows as this insert
                // does.
                _labelData.LabelId = _minId + ComEntityBase.GetRecNum("select ifnull(max(LabelId), @minId) - @minId from Print_Label where LabelId >= @minId and LabelId < @maxId", _trans,
                    new List<DbParameter> { new SQLiteParameter("@minId", _minId), new SQLiteParameter("@maxId", _minId + 10000000) }) + 1;
                // Creator fields are set on the caller's object before the row is built, so the
                // returned Data carries them too.
                _labelData.CreatorId = AppFace.Environment.AppCache.LoginData.UserId;
                _labelData.CreatorName = AppFace.Environment.AppCache.LoginData.UserName;
                _labelData.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // No excluded fields are passed, so every column, including the creator ones, is
                // filled in the new row.
                ComEntitySQLite.Insert(CreateLabelRow(_labelData, "", null, _trans), _trans);
                _trans.Commit();

                _result.Data = _labelData;
            }
            catch (Exception ex)
            {
                // The lowercased message is matched in two ways: either the exact phrase, or both
                // words "unique" and "labelname" anywhere in it. Either wording of a unique-name
                // failure becomes a validation error.
                string _err = ex.Message.ToLower();
                if (_err.IndexOf("labelname are not unique") >= 0 ||
                    (_err.IndexOf("unique") >= 0 && _err.IndexOf("labelname") >= 0))
                {
                    // ErrKey "validate" lets callers tell a duplicate name apart from other
                    // failures, whose ErrKey is left unset.
                    _result.ErrKey = "validate";
                    _result.ErrMessage = string.Format("【{0}】已经存在！", _labelData.LabelName);
                }
                else
                {
                    _result.ErrMessage = "error from LabelDao.Insert()" + ex.Message;
                }
            }
            finally
            {
                // Dispose runs on every path. After Commit it only releases the transaction;
                // without a commit, disposing rolls back the uncommitted work.
                if (_trans != null)
                {
                    _trans.Dispose();
                }
            }
            return _result;
        }

        #endregion

        #region Update

        /// <summary>
        /// 修改数据,返回修改成功后的数据
        /// </summary>
        /// <param name="_labelData"></param>
        /// <returns></returns>
        public SQLResult<LabelData> Update(LabelData _labelData)
        {
            SQLResult<LabelData> _result = new SQLResult<LabelData>();
            SQLiteTransaction _trans = AppFace.Database.SysConnection.GetSQLiteTransactionSQL();
            try
            {
                // The row is found by the tenant and label id carried in the passed data, so both
                // must still hold the stored values for any row to match.
                string _where = string.Format("tenantId={0} and labelId={1}", _labelData.TenantId, _labelData.LabelId);

                // The creator columns are passed as excluded fields, which CreateLabelRow removes
                // from the row before filling it. This keeps the creator details out of what is
                // written.
                ComEntityBase.Update(CreateLabelRow(_labelData, "CreatorId,CreatorName,CreateTime", null, _trans), _where, _trans);
                _trans.Commit();

                _result.Data = _labelData;
            }
            catch (Exception ex)
            {
                string _err = ex.Message.ToLower();
                // Same duplicate-name check as Insert, since renaming a label can collide with an
                // existing name.
                if (_err.IndexOf("labelname are not unique") >= 0 ||
                    (_err.IndexOf("unique") >= 0 && _err.IndexOf("labelname") >= 0))
                {
                    _result.ErrKey = "validate";
                    _result.ErrMessage = string.Format("【{0}】已经存在！", _labelData.LabelName);
                }
                else
                {
                    _result.ErrMessage = "error from LabelDao.Update()" + ex.Message;
                }
            }
            finally
            {
                if (_trans != null)
                {
                    _trans.Dispose();
                }
            }
            return _result;
        }

        #endregion

        #region Delete

        /// <summary>
        /// 删除数据,返回成功与否
        /// </summary>
        /// <param name="_labelData"></param>
        /// <returns></returns>
        public SQLResult<LabelData> Delete(LabelData _labelData)
        {
            SQLResult<LabelData> _result = new SQLResult<LabelData>();
            SQLiteTransaction _trans = AppFace.Database.SysConnection.GetSQLiteTransactionSQL();
            try
            {
                // Only TenantId and LabelId of the passed data are used to pick the row to delete.
                string _where = string.Format("tenantId={0} and labelId={1}", _labelData.TenantId, _labelData.LabelId);

                ComEntityBase.Delete("Print_Label", _where, _trans);
                // Data is set before Commit, and an exception from Commit is caught below, so
                // callers must check ErrMessage rather than Data to know whether the delete took
                // effect.
                _result.Data = _labelData;
                _trans.Commit();
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from LabelDao.Delete()" + ex.Message;
            }
            finally
            {
                if (_trans != null)
                {
                    _trans.Dispose();
                }
            }
            return _result;
        }

        #endregion

        #region 辅助的方法

        /// <summary>
        /// 获取数据的SQL语句
        /// </summary>
        /// <param name="_labelQuery">条件实体</param>
        /// <returns>返回获取当前的SQL</returns>
        private SQLStatementData GetSQL(LabelQuery _labelQuery, DbConnection _conn)
        {
            // m_labelSQL contains no format placeholders, so Format returns it as is; the tenant
            // condition comes from GetFilter as a parameter instead.
            string _sql = string.Format(m_labelSQL, _labelQuery.TenantId);
            SQLFilterData _filterData = GetFilter(_labelQuery, _conn);

            //构造语句
            if (_filterData != null && !string.IsNullOrEmpty(_filterData.Where))
            {
                // The filter text has already lost its leading "and", so it can follow WHERE
                // directly.
                _sql = _sql + " WHERE " + _filterData.Where;
            }

            //增加默认排序
            _sql += " Order By a.tenantId,a.LabelName";

            SQLStatementData _dataObj = new SQLStatementData();
            _dataObj.SQL = _sql;
            // With a null query there is no filter, so Parameters keeps whatever default
            // SQLStatementData gives it.
            if (_filterData != null)
            {
                _dataObj.Parameters = _filterData.Parameters;
            }

            return _dataObj;
        }

        /// <summary>
        /// 获取数据前的过渡操作
        /// </summary>
        /// <param name="_labelQuery">查询条件实体</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>返回过渡需要的数据格式</returns>
        private SQLFilterData GetFilter(LabelQuery _labelQuery, DbConnection _conn)
        {
            // A null query means no filter at all, so every label row is read.
            if (_labelQuery == null)
            {
                return null;
            }

            SQLFilterData _filterData = new SQLFilterData();
            System.Text.StringBuilder _builder = new System.Text.StringBuilder();

            // Each condition applies only when its field is set. Ids of zero or below and null or
            // empty strings add neither a clause nor a parameter.
            if (_labelQuery.TenantId > 0)
            {
                _filterData.Parameters.Add(new SQLiteParameter("@tenantId", _labelQuery.TenantId));
                _builder.Append(" and a.tenantId = @tenantId");
            }

            if (_labelQuery.BranchId > 0)
            {
                _filterData.Parameters.Add(new SQLiteParameter("@branchId", _labelQuery.BranchId));
                _builder.Append(" and a.branchId = @branchId");
            }

            if (_labelQuery.LabelId > 0)
            {
                _filterData.Parameters.Add(new SQLiteParameter("@labelId", _labelQuery.LabelId));
                _builder.Append(" and a.labelId = @labelId");
            }

            // LabelIds is a comma list whose items may be single-quoted. Each item is trimmed and
            // kept only if it parses as a long, so "1, '2',x" becomes in(1,2). The numbers are
            // written into the SQL text rather than passed as parameters.
            if (!string.IsNullOrEmpty(_labelQuery.LabelIds))
            {
                List<string> _ids = new List<string>();
                foreach (string _id in _labelQuery.LabelIds.Split(','))
                {
                    long _value;
                    if (long.TryParse(_id.Trim().Trim('\''), out _value))
                    {
                        _ids.Add(_value.ToString());
                    }
                }
                _builder.AppendFormat(" and a.labelId in({0}) ", string.Join(",", _ids));
            }

            if (!string.IsNullOrEmpty(_labelQuery.LabelName))
            {
                _filterData.Parameters.Add(new SQLiteParameter("@labelName", _labelQuery.LabelName));
                _builder.Append(" and a.labelName = @labelName");
            }
            // A positive ExceptId leaves that one label out of the result.
            if (_labelQuery.ExceptId > 0)
            {
                _filterData.Parameters.Add(new SQLiteParameter("@exceptId", _labelQuery.ExceptId));
                _builder.Append(" and a.labelId != @exceptId");
            }
            string _where = _builder.ToString();
            if (_where != "")
            {
                // Every clause begins with " and", so removing the first four characters turns "
                // and a.tenantId = @tenantId" into " a.tenantId = @tenantId".
                _where = _where.Substring(4);
            }
            _filterData.Where = _where;

            return _filterData;
        }

        /// <summary>
        /// 创建标签备表的数据行
        /// </summary>
        /// <param name="_labelData">标签数据实体</param>
        /// <param name="_exFields">标签的附加表</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库事物</param>
        /// <returns>返回创建好的行</returns>
        private DataRow CreateLabelRow(LabelData _labelData, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            const string _tableName = "Print_Label";
            // A fresh row shaped like Print_Label is created within the caller's transaction; both
            // callers in this class pass a null SqlConnection.
            DataRow _row = ComEntityBase.CreateRow(_tableName, "", _conn, _trans);

            //设定修改者信息
            _labelData.UpdatorId = AppFace.Environment.AppCache.LoginData.UserId;
            // The updater fields are written back onto the caller's object, so both Insert and
            // Update return data with the new updater and time.
            _labelData.UpdatorName = AppFace.Environment.AppCache.LoginData.UserName;
            _labelData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            #region 这段程序代码可以直接重用!
            //删除附加表
            Table.RemoveColumns(_row.Table, _exFields);

            //处理PaperData附加字段
            string _content = Microsoft.AjaxJsonEx.JsonTool.Serialize(_labelData.PaperData);
            // Columns are removed before any value is set. The JSON made from PaperData goes into
            // Content, which reads map back to PaperData through m_labelMapping.
            Table.SetValue(_row, "TenantId", _labelData.TenantId);
            Table.SetValue(_row, "BranchId", _labelData.BranchId);
            Table.SetValue(_row, "LabelId", _labelData.LabelId);
            Table.SetValue(_row, "LabelName", _labelData.LabelName);
            Table.SetValue(_row, "Content", _content);
            Table.SetValue(_row, "CreatorId", _labelData.CreatorId);
            Table.SetValue(_row, "CreatorName", _labelData.CreatorName);
            Table.SetValue(_row, "CreateTime", _labelData.CreateTime);
            Table.SetValue(_row, "UpdatorId", _labelData.UpdatorId);
            Table.SetValue(_row, "UpdatorName", _labelData.UpdatorName);
            Table.SetValue(_row, "UpdateTime", _labelData.UpdateTime);
            #endregion

            return _row;
        }

        #endregion

        #endregion
    }
}
