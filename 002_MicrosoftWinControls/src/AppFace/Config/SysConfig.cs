using System;
using System.IO;

namespace Microsoft.WinControls.AppFace.Config
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public static class SysConfig
    {
        /// <summary>
        /// 数据库文件，默认为程序目录下的Data/Print.db
        /// </summary>
        private static string m_databaseFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Print.db");

        /// <summary>
        /// 标签、纸张和打印配置的SQLite数据库文件，不存在时第一次使用时建立
        /// </summary>
        public static string DatabaseFile
        {
            get { return m_databaseFile; }
            set { m_databaseFile = value; }
        }
    }
}
