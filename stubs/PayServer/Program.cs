// Small working replacement of the payment server (/sisspay/<op>) and the merchant server
// (/api/mchinfo) that DorteLor calls; the real ones can't be had here. It listens on 127.0.0.1
// only, keeps the trades in memory by out_trade_no and computes each reply from the request.
//   mono PayServer.exe [port]      (payment port, 18100 by default; the merchant port is 18110)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PayServer
{
    class Trade
    {
        public string out_trade_no, trade_no, pay_way, trade_status, trade_time, attach;
        public decimal total_amount, refunded;
        public List<string[]> refunds = new List<string[]>(); // out_request_no, amount, status
    }

    static class Program
    {
        const string Sep = "|";
        static readonly Dictionary<string, Trade> trades = new Dictionary<string, Trade>();
        static int tradeCount;
        static string folder;

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18100;
            folder = AppDomain.CurrentDomain.BaseDirectory;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/sisspay/");
            // The client calls the merchant server by the name merchant.example, which the hosts
            // file points at 127.0.0.1.
            listener.Prefixes.Add("http://merchant.example:18110/api/");
            listener.Start();
            Console.WriteLine("PayServer on 127.0.0.1:" + port + " (/sisspay/) and merchant.example:18110 (/api/mchinfo)");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string reply;
                try
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    string op = ctx.Request.Url.AbsolutePath.Trim('/').ToLowerInvariant();
                    JObject req = body.Trim().Length > 0 ? JObject.Parse(body) : new JObject();
                    lock (trades)
                    {
                        reply = Handle(op, req, ctx.Request).ToString(Formatting.None);
                    }
                    Console.WriteLine(op + " " + reply);
                }
                catch (Exception ex)
                {
                    reply = Fail(ex.Message).ToString(Formatting.None);
                    Console.WriteLine("error " + ex.Message);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        static JObject Handle(string op, JObject req, HttpListenerRequest http)
        {
            Trade t = Find(req);
            switch (op)
            {
                case "sisspay/tradepay":
                    return Pay(req, Str(req, "auth_code"));
                case "sisspay/tradewxgzh":
                    // Official-account and mini-program pay: the buyer is known by sub_openid.
                    if (Str(req, "sub_openid") == "")
                        return Fail("sub_openid不能为空");
                    return Pay(req, null);
                case "sisspay/tradeprecreate":
                case "sisspay/alipayv2precreate":
                case "sisspay/tradeqr":
                    if (t != null)
                        return Fail("out_trade_no重复");
                    t = New(req, Str(req, "pay_way").ToUpperInvariant(), "NOTPAY");
                    if (t.total_amount <= 0)
                        return Fail("total_amount无效");
                    trades[t.out_trade_no] = t;
                    JObject qr = Reply(t);
                    qr["qr_code"] = "http://" + http.Url.Authority + "/sisspay/scan?out_trade_no=" + Uri.EscapeDataString(t.out_trade_no);
                    return qr;
                case "sisspay/scan":
                    // The buyer's phone opening the QR code's address pays the trade.
                    t = t ?? Find(new JObject { ["out_trade_no"] = http.QueryString["out_trade_no"] });
                    if (t == null || t.trade_status != "NOTPAY")
                        return Fail("ORDERNOTEXIST");
                    t.pay_way = t.pay_way == "" ? "WX" : t.pay_way;
                    t.trade_status = "TRADE_SUCCESS";
                    return Reply(t);
                case "sisspay/tradequery":
                    if (t == null)
                        return Fail("ORDERNOTEXIST 订单不存在");
                    // A buyer confirming on the phone: the next query finds the trade paid.
                    if (t.trade_status == "WAIT_BUYER_PAY")
                        t.trade_status = "TRADE_SUCCESS";
                    return Reply(t);
                case "sisspay/tradecancel":
                    if (t == null)
                        return Fail("ORDERNOTEXIST 订单不存在");
                    t.trade_status = "REVOKED";
                    return Reply(t);
                case "sisspay/tradeclose":
                    if (t == null)
                        return Fail("ORDERNOTEXIST 订单不存在");
                    if (t.trade_status != "NOTPAY" && t.trade_status != "WAIT_BUYER_PAY")
                        return Fail("ORDERPAID 订单状态为" + t.trade_status + "，不能关闭");
                    t.trade_status = "TRADE_CLOSED";
                    return Reply(t);
                case "sisspay/traderefund":
                    return Refund(t, req);
                case "sisspay/traderefundquery":
                    if (t == null)
                        return Fail("ORDERNOTEXIST 订单不存在");
                    StringBuilder xml = new StringBuilder("<xml><refund_count>" + t.refunds.Count + "</refund_count>");
                    for (int i = 0; i < t.refunds.Count; i++)
                        xml.AppendFormat("<out_refund_no_{0}>{1}</out_refund_no_{0}><refund_fee_{0}>{2}</refund_fee_{0}><refund_status_{0}>{3}</refund_status_{0}>",
                            i, t.refunds[i][0], t.refunds[i][1], t.refunds[i][2]);
                    JObject rq = Reply(t);
                    rq["org_xml"] = xml.Append("</xml>").ToString();
                    return rq;
                case "sisspay/wxadddevconfig":
                    string[] dev = Decrypt(Str(req, "request_data"));
                    if (dev == null || dev[1] != Str(req, "evmetor_pay_id"))
                        return Fail("request_data无效");
                    return new JObject { ["code"] = "SUCCESS", ["msg"] = "配置成功" };
                case "api/mchinfo":
                    string[] mch = Decrypt(Str(req, "request_data"));
                    if (mch == null)
                        return Fail("request_data无效");
                    string id = mch[1];
                    foreach (string line in File.ReadAllLines(Path.Combine(folder, "merchants.txt"), Encoding.UTF8))
                    {
                        string[] cols = line.Split('\t');
                        if (!line.StartsWith("#") && cols.Length >= 3 && cols[0] == id)
                            return new JObject { ["code"] = "SUCCESS", ["evmetor_pay_id"] = id, ["merchant_name"] = cols[1], ["evmetor_pay_channel"] = cols[2] };
                    }
                    return new JObject { ["code"] = "SUCCESS", ["evmetor_pay_id"] = id, ["merchant_name"] = "" };
            }
            return Fail("unknown operation " + op);
        }

        // tradepay (authCode given) and TradeWxGzh (authCode null).
        static JObject Pay(JObject req, string authCode)
        {
            string payWay = "WX";
            if (authCode != null)
            {
                int head = authCode.Length == 18 && ulong.TryParse(authCode, out _) ? int.Parse(authCode.Substring(0, 2)) : 0;
                payWay = head >= 10 && head <= 15 ? "WX" : head >= 25 && head <= 30 ? "ALI" : null;
                if (payWay == null)
                    return Fail("付款码无效 Auth code invalid", true);
            }
            if (Find(req) != null)
                return Fail("out_trade_no重复");
            Trade t = New(req, payWay, "TRADE_SUCCESS");
            if (t.total_amount <= 0)
                return Fail("total_amount无效", true);
            trades[t.out_trade_no] = t;
            JObject r = Reply(t);
            if (t.total_amount >= 1000M)
            {
                t.trade_status = "WAIT_BUYER_PAY";
                r["code"] = "WAIT_BUYER_PAY";
                r["msg"] = "USERPAYING 需要用户输入支付密码";
            }
            if (authCode == null)
                r["wft_pay_info"] = "0|0.00|" + Amt(t.total_amount) + "|0.00";
            return r;
        }

        static JObject Refund(Trade t, JObject req)
        {
            if (t == null)
                return Fail("ORDERNOTEXIST 订单不存在");
            decimal amount = Dec(Str(req, "refund_amount"));
            if (t.trade_status != "TRADE_SUCCESS" || amount <= 0 || amount > t.total_amount - t.refunded)
                return Fail("REFUND_FEE_INVALID 可退金额" + Amt(t.trade_status == "TRADE_SUCCESS" ? t.total_amount - t.refunded : 0));
            t.refunded += amount;
            t.refunds.Add(new[] { Str(req, "out_request_no"), Amt(amount), "SUCCESS" });
            JObject r = Reply(t);
            r["msg"] = "退款成功，退款金额" + Amt(amount);
            return r;
        }

        static Trade New(JObject req, string payWay, string status)
        {
            return new Trade
            {
                out_trade_no = Str(req, "out_trade_no"),
                trade_no = "4200" + DateTime.Now.ToString("yyyyMMdd") + (++tradeCount).ToString("D8"),
                pay_way = payWay,
                trade_status = status,
                trade_time = DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss"),
                attach = Str(req, "attach"),
                total_amount = Dec(Str(req, "total_amount"))
            };
        }

        // The trade named by out_trade_no, else by trade_no; null when there is none.
        static Trade Find(JObject req)
        {
            string no = Str(req, "out_trade_no");
            if (no != "" && trades.ContainsKey(no))
                return trades[no];
            string tradeNo = Str(req, "trade_no");
            foreach (Trade t in trades.Values)
                if (tradeNo != "" && t.trade_no == tradeNo)
                    return t;
            return null;
        }

        static JObject Reply(Trade t)
        {
            return new JObject
            {
                ["code"] = "SUCCESS",
                ["msg"] = "",
                ["out_trade_no"] = t.out_trade_no,
                ["trade_no"] = t.trade_no,
                ["total_amount"] = Amt(t.total_amount),
                ["pay_way"] = t.pay_way,
                ["trade_status"] = t.trade_status,
                ["trade_time"] = t.trade_time,
                ["attach"] = t.attach,
                ["evmetor_pay_channel"] = "SWIFTPASS"
            };
        }

        static JObject Fail(string msg, bool createFail = false)
        {
            JObject r = new JObject { ["code"] = "FAIL", ["msg"] = msg };
            if (createFail)
                r["evmetor_create_order_fail"] = "1";
            return r;
        }

        // request_data: the client's "time|evmetor_pay_id", encrypted with this server's public
        // key; null when it can't be read.
        static string[] Decrypt(string data)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(File.ReadAllText(Path.Combine(folder, "MchPriKey.xml")));
                    string[] parts = Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(data), false)).Split(new[] { Sep }, StringSplitOptions.None);
                    DateTime sent;
                    return parts.Length == 2 && DateTime.TryParse(parts[0], out sent) ? parts : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        static string Str(JObject o, string name)
        {
            JToken v = o[name];
            return v == null || v.Type == JTokenType.Null ? "" : v.ToString().Trim();
        }

        static decimal Dec(string s)
        {
            decimal d;
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0M;
        }

        static string Amt(decimal d)
        {
            return d.ToString("F2", CultureInfo.InvariantCulture);
        }
    }
}
