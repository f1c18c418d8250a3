using System;
using System.IO;
using System.Reflection;

namespace DorteLor
{
    /// <summary>
    /// Appends timestamped lines to Logs\DorteLorLog_yyyyMMdd.txt under the program or web base
    /// folder, so a new file starts each day. MyDocLog writes the same line to a log under the
    /// user's documents folder.
    /// </summary>
    public class GLog
    {
        public static bool _isWeb = false;

        public static void WLog(string strLog)
        {
            string cL;
            if (_isWeb)
            {
                cL = AppDomain.CurrentDomain.BaseDirectory;
            }
            else
            {
                cL = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            }
            Write(Path.Combine(cL, "Logs"), strLog);
        }

        public static void MyDocLog(string strLog)
        {
            Write(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "DorteLorLog"), strLog);
        }

        private static void Write(string cLogPath, string strLog)
        {
            // One shared lock keeps concurrent callers in this process from interleaving writes.
            lock (obLock)
            {
                try
                {
                    if (!Directory.Exists(cLogPath))
                    {
                        Directory.CreateDirectory(cLogPath);
                    }
                    string cFileName = Path.Combine(cLogPath, "DorteLorLog_" + DateTime.Today.ToString("yyyyMMdd") + ".txt");
                    File.AppendAllText(cFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog + Environment.NewLine);
                }
                catch
                {
                }
            }
        }
        private static object obLock = new object();
    }
}
