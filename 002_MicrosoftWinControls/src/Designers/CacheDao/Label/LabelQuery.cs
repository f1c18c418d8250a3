/*
 * Carries the filter for LabelDao reads; GetFilter turns each field that is set into one AND
 * condition. Ids at zero or below and null or empty strings add no condition. A new query with
 * only TenantId set therefore returns every label of that tenant, ordered by name. Action is not
 * read by GetFilter.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// 标签查询条件实体
    /// </summary>
    [Serializable]
    public class LabelQuery
    {
        //Action
        private string m_action="";
        //Action
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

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


        //标签编号子表
        private string m_labelIds;
        //标签编号子表
        public string LabelIds
        {
            // Comma-separated ids, optionally single-quoted, such as "1,'2'"; items that do not
            // parse as a long are skipped.
            get { return m_labelIds; }
            set { m_labelIds = value; }
        }

        //排除编号
        private long m_exceptId;
        //排除编号
        public long ExceptId
        {
            // A positive value excludes that one label id from the result.
            get { return m_exceptId; }
            set { m_exceptId = value; }
        }
    }
}
