using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace DorteLor
{
    /// <summary>
    /// Plain helpers: the HTTP call to the servers, the UTC+8 clock, exception text and topmost
    /// message boxes.
    /// </summary>
    public static class MU
    {
        /// <summary>
        /// POSTs the JSON as UTF-8 and returns the reply text. A WebException is let out, so the
        /// caller can read its Status.
        /// </summary>
        public static string HttpReq(string url, string json, int timeoutSeconds = 30)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/json; charset=utf-8";
            req.Timeout = timeoutSeconds * 1000;
            req.ReadWriteTimeout = timeoutSeconds * 1000;
            if (!GParam.proxy_usesystemdefault)
            {
                req.Proxy = null;
            }
            byte[] body = Encoding.UTF8.GetBytes(json ?? "");
            req.ContentLength = body.Length;
            using (Stream rs = req.GetRequestStream())
            {
                rs.Write(body, 0, body.Length);
            }
            using (WebResponse resp = req.GetResponse())
            using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// The given time in UTC+8.
        /// </summary>
        public static DateTime GUTCA8(DateTime dt)
        {
            return dt.ToUniversalTime().AddHours(8);
        }

        /// <summary>
        /// Exception detail for the log: type, message and stack, with the inner exceptions.
        /// </summary>
        public static string GED(Exception ex)
        {
            return ex.ToString();
        }

        public static void ShowOK_top(string msg)
        {
            using (Form owner = new Form() { TopMost = true })
            {
                MessageBox.Show(owner, msg, "", MessageBoxButtons.OK);
            }
        }

        public static DialogResult ShowYNtop(string msg)
        {
            using (Form owner = new Form() { TopMost = true })
            {
                return MessageBox.Show(owner, msg, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
        }
    }
}
