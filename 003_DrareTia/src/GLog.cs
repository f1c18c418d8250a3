/*
 * Appends one timestamped line per call to a per-day text file, creating its Logs folder when it
 * is missing. Every call takes the shared static lock, so lines from concurrent threads in one
 * process are written one at a time, and any exception inside is swallowed so logging never throws
 * to the caller.
 */
using System;
using System.IO;
using System.Reflection;

namespace DrareTia
{
    /// <summary>
    /// Appends timestamped lines to Logs\DrareTiaLog_yyyyMMdd.txt under the program or web base
    /// folder, so a new file starts each day.
    /// </summary>
    public class GLog
    {
        /// <summary>
        /// Chooses the base folder: the AppDomain base directory when true, or the executing
        /// assembly's folder when false; it is read again on every call.
        /// </summary>
        public static bool _isWeb = false;

        public static void WLog(string strLog)
        {
            var cL = "";
            var cFileName = "";
            var cLogPath = "";
            lock (obLock)
            {

                try
                {
                    cL = "";

                    if (_isWeb)
                    {
                        cL = AppDomain.CurrentDomain.BaseDirectory;
                    }
                    else
                    {
                        cL = Path.GetDirectoryName(
                            System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    }

                    cFileName = cL + "\\Logs\\DrareTiaLog_" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                    // Cuts at the last backslash, leaving the base folder plus \Logs.
                    cLogPath = cFileName.Substring(0, cFileName.LastIndexOf("\\"));

                    if (!Directory.Exists(cLogPath))
                    {
                        Directory.CreateDirectory(cLogPath);
                    }

                    var fs = new FileStream(cFileName, FileMode.Append, FileAccess.Write);
                    var sw = new StreamWriter(fs);

                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                    sw.Close();
                    fs.Close();
                }
                catch
                {
                }
            }

        }
        private static object obLock = new object();

    }
}
