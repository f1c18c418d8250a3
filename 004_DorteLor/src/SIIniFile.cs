using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DorteLor
{
    /// <summary>
    /// Reads and writes key=value lines under [section] headers of an ini file.
    /// </summary>
    public static class SIIniFile
    {
        public static string GetLocalSysParam(string section, string key, string defaultValue, string iniFullName)
        {
            if (!File.Exists(iniFullName))
            {
                return defaultValue;
            }
            string cur = "";
            foreach (string line in File.ReadAllLines(iniFullName, Encoding.UTF8))
            {
                string t = line.Trim();
                if (t.StartsWith("[") && t.EndsWith("]"))
                {
                    cur = t.Substring(1, t.Length - 2).Trim();
                }
                else if (string.Equals(cur, section, StringComparison.OrdinalIgnoreCase) && t.IndexOf('=') > 0
                    && string.Equals(t.Substring(0, t.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return t.Substring(t.IndexOf('=') + 1).Trim();
                }
            }
            return defaultValue;
        }

        public static void SetLocalSysParam(string section, string key, string value, string iniFullName)
        {
            List<string> lines = File.Exists(iniFullName) ? new List<string>(File.ReadAllLines(iniFullName, Encoding.UTF8)) : new List<string>();
            string entry = key + "=" + (value ?? "");
            string cur = "";
            int sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string t = lines[i].Trim();
                if (t.StartsWith("[") && t.EndsWith("]"))
                {
                    cur = t.Substring(1, t.Length - 2).Trim();
                    if (string.Equals(cur, section, StringComparison.OrdinalIgnoreCase))
                    {
                        sectionEnd = i + 1;
                    }
                }
                else if (string.Equals(cur, section, StringComparison.OrdinalIgnoreCase))
                {
                    if (t.IndexOf('=') > 0 && string.Equals(t.Substring(0, t.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        lines[i] = entry;
                        File.WriteAllLines(iniFullName, lines.ToArray(), Encoding.UTF8);
                        return;
                    }
                    if (t.Length > 0)
                    {
                        sectionEnd = i + 1;
                    }
                }
            }
            if (sectionEnd < 0)
            {
                lines.Add("[" + section + "]");
                sectionEnd = lines.Count;
            }
            lines.Insert(sectionEnd, entry);
            File.WriteAllLines(iniFullName, lines.ToArray(), Encoding.UTF8);
        }
    }
}
