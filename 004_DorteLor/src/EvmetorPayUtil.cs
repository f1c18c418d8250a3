using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;

namespace DorteLor
{
    /// <summary>
    /// Trade numbers, the copy of a request that is sent, pay way of a scanned code, the history
    /// file's trade_no and QR images.
    /// </summary>
    public static class EvmetorPayUtil
    {
        private static readonly Random ran = new Random();

        /// <summary>
        /// As FrmMain.MakeOutTradeNo: the lock id (8 zeros when blank, cut to 8), branch_no,
        /// flow_no and GParam.RandomNoLen digits.
        /// </summary>
        public static string MakeOutTradeNo(EvmetorPayInfo payinfo)
        {
            string softdog_id = payinfo.softdog_id;
            if (string.IsNullOrEmpty(softdog_id) || string.IsNullOrEmpty(softdog_id.Trim()))
            {
                softdog_id = "00000000";
            }
            if (softdog_id.Length > 8)
            {
                softdog_id = softdog_id.Substring(0, 8);
            }
            string ranNum = string.Empty;
            for (int i = 1; i <= GParam.RandomNoLen; i++)
            {
                ranNum += ran.Next(9);
            }
            return softdog_id + payinfo.branch_no + payinfo.flow_no + ranNum;
        }

        /// <summary>
        /// The copy of the request that is sent (and printed); the caller's request stays as it is.
        /// </summary>
        public static EvmetorPayInfo MakeModel(EvmetorPayInfo payinfo)
        {
            return payinfo.ShallowCopy();
        }

        /// <summary>
        /// WX for a scanned code starting 10 to 15, ALI for 25 to 30, else empty (also for null).
        /// </summary>
        public static string MobilePayWay(string authCode)
        {
            int head = (authCode != null && authCode.Trim().Length >= 2) ? SIString.TryInt(authCode.Trim().Substring(0, 2)) : 0;
            if (head >= 10 && head <= 15)
            {
                return EvmetorMobilePayWay.WX.ToString();
            }
            if (head >= 25 && head <= 30)
            {
                return EvmetorMobilePayWay.ALI.ToString();
            }
            return "";
        }

        /// <summary>
        /// Sets trade_no on the out_trade_no entry of today's history file.
        /// </summary>
        public static void WriteBackTradeNo(string outTradeNo, string tradeNo)
        {
            try
            {
                string fullFn = Path.Combine(AppPath(), "EvmetorPayHistoryOrder",
                    "EvmetorPayHistoryOrder_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
                if (string.IsNullOrEmpty(outTradeNo) || !File.Exists(fullFn))
                {
                    return;
                }
                List<history_order> joHis = JsonConvert.DeserializeObject<List<history_order>>(File.ReadAllText(fullFn));
                history_order item = joHis == null ? null : joHis.Find(h => h.out_trade_no != null && h.out_trade_no.Trim() == outTradeNo.Trim());
                if (item != null)
                {
                    item.trade_no = tradeNo;
                    File.WriteAllText(fullFn, JsonConvert.SerializeObject(joHis));
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("WriteBackTradeNo:" + ex.Message);
            }
        }

        /// <summary>
        /// Saves the url as a QR image EvmetorPayQrCode\{outTradeNo}.png beside the assembly.
        /// </summary>
        public static void GenQrCodeFromUrl(string url, string outTradeNo, out string imgFullName)
        {
            string fpath = Path.Combine(AppPath(), "EvmetorPayQrCode");
            if (!Directory.Exists(fpath))
            {
                Directory.CreateDirectory(fpath);
            }
            imgFullName = Path.Combine(fpath, outTradeNo + ".png");
            QRCodeEncoder encoder = new QRCodeEncoder();
            encoder.QRCodeScale = 4;
            using (Bitmap bmp = encoder.Encode(url, Encoding.UTF8))
            {
                bmp.Save(imgFullName, ImageFormat.Png);
            }
        }

        /// <summary>
        /// Messages after which the result is unknown and the trade must be queried.
        /// </summary>
        public static bool ContainsSpecMsg(string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return false;
            }
            string m = msg.ToUpper();
            return m.Contains("USERPAYING") || m.Contains("SYSTEMERROR") || m.Contains("SYSTEM_ERROR")
                || m.Contains("BANKERROR") || m.Contains("TIMEOUT") || msg.Contains("超时");
        }

        private static string AppPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
        }
    }
}
