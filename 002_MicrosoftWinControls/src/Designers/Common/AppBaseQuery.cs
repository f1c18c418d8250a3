/*
 * Holds the data a basic query carries: an action name, a tenant number, a branch number and a
 * module code, each in its own private field behind a plain get/set property. The class is marked
 * Serializable, so serializers that honor that attribute can store and rebuild instances.
 */
using System;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 作用：保持基础查询锁需的数据
    /// </summary>
    [Serializable]
    public class AppBaseQuery
    {
        /// <summary>
        /// Leaves every field at its declared default: both strings empty and both numbers zero.
        /// </summary>
        public AppBaseQuery() { }

        /// <summary>
        /// 操作名称
        /// </summary>
        private string m_action = "";
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        private long m_tenantId = 0;
        public long TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        /// <summary>
        /// 分支组织编号
        /// </summary>
        private long m_branchId = 0;
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        /// <summary>
        /// 模块编号
        /// </summary>
        private string m_moduleCode = "";
        public string ModuleCode
        {
            get { return m_moduleCode; }
            set { m_moduleCode = value; }
        }
    }
}
