/*
 * Holds one print paper definition. PrintPaperDao fills and reads it: CreatePaperRow copies these
 * values and the tenant, branch and audit fields into a Print_PrintPaper row, and the select
 * methods map result columns back onto it by name. Summary is read-only and is rebuilt from the
 * name and size on each read.
 */
using System;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.AppFace.Config;
using Microsoft.WinControls.Designers.Common;

namespace Microsoft.WinControls.Designers.CacheDao.Print {
    /// <summary>
    /// 打印纸张定义
    /// </summary>
    [Serializable]
    public class PrintPaperData : AppBaseData {
        /// <summary>
        /// Zero means no id has been assigned yet; PrintPaperDao.CreatePaperTable generates a new
        /// id whenever PaperId is zero or negative.
        /// </summary>
        private long m_paperId = 0;
        private string m_paperName;
        private int m_width = 0;
        private int m_height = 0;
        /// <summary>
        /// Kept as a string flag, not a bool, and written unchanged to the IsStandard column, so it
        /// defaults to "0".
        /// </summary>
        private string m_isStandard = "0";

        public PrintPaperData() {
        }
#region
        /// <summary>
        /// 打印纸id
        /// </summary>
        public long PaperId {
            get { return m_paperId; }
            set { m_paperId = value; }
        }

        /// <summary>
        /// 打印纸名
        /// </summary>
        public string PaperName {
            get { return m_paperName; }
            set { m_paperName = value; }
        }

        /// <summary>
        /// 宽
        /// </summary>
        public int Width {
            get { return m_width; }
            set { m_width = value; }
        }

        /// <summary>
        /// 高
        /// </summary>
        public int Height {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Summary {
            get {
                // Width and height are shown in millimetres; for example, name A4 with 210 and 297
                // reads "A4 210mm×297mm".
                return string.Format( "{0} {1}mm×{2}mm", PaperName, Width, Height );
            }
        }

        public string IsStandard {
            get { return m_isStandard; }
            set { m_isStandard = value; }
        }
#endregion
    }
}
