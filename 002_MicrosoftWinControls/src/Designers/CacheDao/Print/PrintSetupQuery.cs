/*
 * Holds the criteria for a print setup query: a setup id, a setup name and an id to leave out.
 */
using System;
using Microsoft.Common;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.AppFace.Environment;

namespace Microsoft.WinControls.Designers.CacheDao.Print {
    /// <summary>
    /// 打印配置查询类
    /// </summary>
    [Serializable]
    public class PrintSetupQuery : AppBaseQuery {
#region 构造方法

        public PrintSetupQuery() {
        }

#endregion

#region 成员方法

        /// <summary>
        /// The ids default to 0 and the name to null; these defaults are the unset values.
        /// </summary>
        private long m_setupId = 0;
        public long SetupId {
            get { return m_setupId; }
            set { m_setupId = value; }
        }

        private string m_setupName;
        public string SetupName {
            get { return m_setupName; }
            set { m_setupName = value; }
        }

        private long m_exceptId = 0;
        public long ExceptId {
            get { return m_exceptId; }
            set { m_exceptId = value; }
        }
#endregion
    }
}
