/*
 * Holds the criteria that PrintPaperDao.GetFilter turns into AND clauses with SQLite parameters. A
 * zero id or an empty name adds no clause.
 */
using System;
using Microsoft.Common;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.AppFace.Environment;

namespace Microsoft.WinControls.Designers.CacheDao.Print {
    /// <summary>
    /// 纸张查询类
    /// </summary>
    [Serializable]
    public class PrintPaperQuery : AppBaseQuery {
#region 构造方法

        public PrintPaperQuery() {
        }

#endregion

#region 成员方法

        private long m_paperId = 0;
        public long PaperId {
            get { return m_paperId; }
            set { m_paperId = value; }
        }

        private string m_paperName;
        public string PaperName {
            get { return m_paperName; }
            set { m_paperName = value; }
        }

        private long m_exceptId = 0;
        public long ExceptId {
            get { return m_exceptId; }
            set { m_exceptId = value; }
        }
#endregion
    }
}
