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
        /// Action is not read by StandardPaperDao's filter; only ModuleCode narrows the query.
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
    }
}
