using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using Microsoft.WinControls.AppFace.Config;

namespace Microsoft.WinControls.AppFace.Database
{
    /// <summary>
    /// 数据库连接：SysConfig.DatabaseFile指定的SQLite文件，不存在时按库中的PrintDatabase.sql建立
    /// </summary>
    public static class SysConnection
    {
        /// <summary>
        /// 建库脚本（嵌入的资源）
        /// </summary>
        private const string m_schemaName = "Microsoft.WinControls.AppFace.Database.PrintDatabase.sql";

        /// <summary>
        /// 写数据共用的连接及其文件
        /// </summary>
        private static SQLiteConnection m_sharedConnection;
        private static string m_sharedFile;

        /// <summary>
        /// 打开一个新的连接，由调用者释放
        /// </summary>
        public static DbConnection GetSQLiteConnectionSQL()
        {
            return Open(GetDatabaseFile());
        }

        /// <summary>
        /// 在共用的连接上开始一个事务（写数据用），数据库文件改变时换用新文件的连接
        /// </summary>
        public static SQLiteTransaction GetSQLiteTransactionSQL()
        {
            string _file = GetDatabaseFile();
            if (m_sharedConnection == null || m_sharedFile != _file)
            {
                if (m_sharedConnection != null)
                {
                    m_sharedConnection.Dispose();
                }
                m_sharedConnection = Open(_file);
                m_sharedFile = _file;
            }
            return m_sharedConnection.BeginTransaction();
        }

        /// <summary>
        /// 数据库文件的完整路径，文件不存在时先建库
        /// </summary>
        private static string GetDatabaseFile()
        {
            string _file = Path.GetFullPath(SysConfig.DatabaseFile);
            if (!File.Exists(_file))
            {
                CreateDatabase(_file);
            }
            return _file;
        }

        private static SQLiteConnection Open(string _file)
        {
            SQLiteConnectionStringBuilder _builder = new SQLiteConnectionStringBuilder();
            _builder.DataSource = _file;
            SQLiteConnection _conn = new SQLiteConnection(_builder.ConnectionString);
            _conn.Open();
            return _conn;
        }

        /// <summary>
        /// 建库：执行建库脚本，建表并写入标准纸张
        /// </summary>
        private static void CreateDatabase(string _file)
        {
            string _directory = Path.GetDirectoryName(_file);
            if (!string.IsNullOrEmpty(_directory))
            {
                Directory.CreateDirectory(_directory);
            }
            using (Stream _stream = typeof(SysConnection).Assembly.GetManifestResourceStream(m_schemaName))
            using (StreamReader _reader = new StreamReader(_stream))
            using (SQLiteConnection _conn = Open(_file))
            using (SQLiteCommand _cmd = _conn.CreateCommand())
            {
                _cmd.CommandText = _reader.ReadToEnd();
                _cmd.ExecuteNonQuery();
            }
        }
    }
}
