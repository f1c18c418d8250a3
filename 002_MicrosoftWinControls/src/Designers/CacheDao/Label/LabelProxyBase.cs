/*
 * Gives overridable entry points for label data. The query and change methods each create a new
 * LabelDao and pass the call through unchanged. GetPresent and GetDesignerFields return null until
 * a subclass overrides them. No paging method is passed through here.
 */
using System.Collections.Generic;
using Microsoft.Common;
using Microsoft.WinControls.ComModel;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// 标签数据代理类,提供数据库相关操作 
    /// 标签，通常是指对字段的描述
    /// </summary>
    public class LabelProxyBase
    {
        #region SQL函数

        /// <summary>
        /// 取得字段列表表格简报属性列--主要用于Grid显示
        /// </summary>
        /// <returns></returns>
        public virtual SQLResult<LabelPresentConfigData> GetPresent()
        {
            // Returns null rather than LabelDao.GetPresent's result, so callers must handle a null
            // result unless a subclass overrides this.
            return null;
        }

        /// <summary>
        /// 取得设计器的字段配置项
        /// </summary>
        /// <returns>返回列属性列表</returns>
        public virtual SQLResult<List<FieldElementConfigData>> GetDesignerFields()
        {
           return null;
        }

        /// <summary>
        /// 根据查询条件，查询单条数据
        /// </summary>
        /// <param name="_labelQuey">查询的条件</param>
        /// <returns>返回实体数据</returns>
        public virtual SQLResult<LabelData> SelectById(LabelQuery _labelQuey)
        {
            // LabelDao keeps no connection between calls, so creating one per call costs only the
            // object itself.
            LabelDao _dao = new LabelDao();
            return _dao.SelectById(_labelQuey);
        }

        /// <summary>
        /// 获取无翻页的数据
        /// </summary>
        /// <param name="_labelQuey">查询条件</param>
        /// <returns>返回请求的数据</returns>
        public virtual SQLResult<List<LabelData>> Select(LabelQuery _labelQuey)
        {
            LabelDao _dao = new LabelDao();
            return _dao.Select(_labelQuey);
        }

        #region 插入与修改方法，及其他操作方法

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_labelData"></param>
        /// <returns></returns>
        public virtual SQLResult<LabelData> Insert(LabelData _labelData)
        {
            LabelDao _dao = new LabelDao();
            return _dao.Insert(_labelData);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="_labelData"></param>
        /// <returns></returns>
        public virtual SQLResult<LabelData> Update(LabelData _labelData)
        {
            LabelDao _dao = new LabelDao();
            return _dao.Update(_labelData);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="_labelData"></param>
        /// <returns></returns>
        public virtual SQLResult<LabelData> Delete(LabelData _labelData)
        {
            LabelDao _dao = new LabelDao();
            return _dao.Delete(_labelData);
        }
        #endregion


        #endregion
    }
}
