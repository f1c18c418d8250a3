/*
 * Plain serializable base record for tenant-owned data. It holds the tenant and branch, a module
 * code, and creator and updater ids, names and times. Times are kept as strings. The class has no
 * logic of its own, so every value is whatever the caller or a loader assigns.
 */
using System;

using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 基于微软标准数据库模型的基础实体
    /// </summary>
    [Serializable]
    public class AppBaseData
    {
        /// <summary>
        /// The empty constructor leaves ids at zero and names and times null, while ModuleCode
        /// starts as an empty string.
        /// </summary>
        public AppBaseData() { }

        //租户号
        private long m_tenantId;
        //租户号
        public long TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        //公司号
        private long m_branchId;
        //公司号
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        //应用编码
        private string m_moduleCode = "";
        //应用编码
        public string ModuleCode
        {
            set { m_moduleCode = value; }
            get { return m_moduleCode; }
        }


        //创建人编号
        private long m_creatorId;
        //创建人编号
        public long CreatorId
        {
            get { return m_creatorId; }
            set { m_creatorId = value; }
        }

        //创建人名称
        private string m_creatorName;
        //创建人名称
        public string CreatorName
        {
            get { return m_creatorName; }
            set { m_creatorName = value; }
        }

        //创建日期
        private string m_createTime;
        //创建日期
        public string CreateTime
        {
            get { return m_createTime; }
            set { m_createTime = value; }
        }

        //更新人编号
        private long m_updatorId;
        //更新人编号
        public long UpdatorId
        {
            get { return m_updatorId; }
            set { m_updatorId = value; }
        }

        //更新人名称
        private string m_updatorName;
        //更新人名称
        public string UpdatorName
        {
            get { return m_updatorName; }
            set { m_updatorName = value; }
        }

        //更新日期
        private string m_updateTime;
        //更新日期
        public string UpdateTime
        {
            get { return m_updateTime; }
            set { m_updateTime = value; }
        }
    }
}
