using System;
using Microsoft.WinControls.Designers.Common;

namespace Microsoft.WinControls.Designers.CacheDao.Print
{
    /// <summary>
    /// 查询条件
    /// </summary>
    [Serializable]
    public class StandardPaperQuery
    {
        public StandardPaperQuery()
        {
        }
        /// <summary>
        /// Action is not read by StandardPaperDao's filter; only ModuleCode and PaperId narrow the query.
        /// </summary>
        private string m_action = "";
        /// <summary>
        /// 动作
        /// </summary>
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }
        private string m_moduleCode="";
        public string ModuleCode
        {
            get { return m_moduleCode; }
            set { m_moduleCode = value; }
        }
        /// <summary>
        /// Zero adds no paper id condition; a positive value selects that paper.
        /// </summary>
        private long m_paperId = 0;
        public long PaperId
        {
            get { return m_paperId; }
            set { m_paperId = value; }
        }
    }
}
