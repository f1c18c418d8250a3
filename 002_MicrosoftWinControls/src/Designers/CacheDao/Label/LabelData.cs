/*
 * Holds one label as LabelDao reads and writes it. It carries the tenant, branch and label ids and
 * the name. Its PaperData settings are stored as JSON in the Content column. Creator and updater
 * details are kept with their times as "yyyy-MM-dd HH:mm:ss" text. A new instance takes TenantId
 * and BranchId from the logged-in user, so an object built for Insert gets the current tenant and
 * branch unless the caller overwrites them.
 */
using System;
using Microsoft.WinControls.Designers.Common;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// 标签概要数据
    /// </summary>
    [Serializable]
    public class LabelData
    {
        //租户编号
        private long m_tenantId;
        //租户编号
        public long TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        //公司编号
        private long m_branchId;
        //公司编号
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        //标签编号
        private long m_labelId;
        //标签编号
        public long LabelId
        {
            get { return m_labelId; }
            set { m_labelId = value; }
        }

        //标签名称
        private string m_labelName;
        //标签名称
        public string LabelName
        {
            get { return m_labelName; }
            set { m_labelName = value; }
        }


        //创建者编号
        private long m_creatorId;
        //创建者编号
        public long CreatorId
        {
            get { return m_creatorId; }
            set { m_creatorId = value; }
        }

        //创建者
        private string m_creatorName;
        //创建者
        public string CreatorName
        {
            get { return m_creatorName; }
            set { m_creatorName = value; }
        }

        //创建时间
        private string m_createTime;
        //创建时间
        public string CreateTime
        {
            // Plain text, not a DateTime; LabelDao fills it on insert and leaves it out of
            // updates.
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

        //更新人
        private string m_updatorName;
        //更新人
        public string UpdatorName
        {
            get { return m_updatorName; }
            set { m_updatorName = value; }
        }

        //更新时间
        private string m_updateTime;
        //更新时间
        public string UpdateTime
        {
            get { return m_updateTime; }
            set { m_updateTime = value; }
        }

        //标签纸配置数据
        private PaperData m_paperData = new PaperData();
        //标签纸配置数据
        public PaperData PaperData
        {
            // Starts as an empty PaperData rather than null, so CreateLabelRow has an object to
            // serialize unless a caller sets null.
            get { return m_paperData; }
            set { m_paperData = value; }
        }

         //异动类型
        private bool m_isNew;
        //异动类型
        public bool IsNew
        {
            // IsNew is neither written by CreateLabelRow nor named in the read mapping, so it
            // exists only in memory.
            get { return m_isNew; }
            set { m_isNew = value; }
        }

        public LabelData()
        {
            // Reads the login cache on every construction, so the login data must be loaded before
            // any LabelData is created.
            this.TenantId = Microsoft.WinControls.AppFace.Environment.AppCache.LoginData.TenantId;
            this.BranchId = Microsoft.WinControls.AppFace.Environment.AppCache.LoginData.BranchId;
        }
    }
}
