/*
 * Calls PayMain.Main with requests built by Request, one interface_type per kind of call, then
 * checks the returned PayReturnToProduct, the day's history file and the day's log. Many tests
 * first pay a barcode trade of type 6 and then query, cancel, close or refund it through its
 * out_trade_no. QR results are checked by reading the written image back with ZXing. The class is
 * in the "PayServer" xUnit collection, so its tests do not run in parallel with other tests of
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Xunit;
using ZXing;
using global::DorteLor;

namespace Enterprise.Tests.DorteLor
{
    // PayMain.Main as a host calls it, against the replacement server.
    [Collection("PayServer")]
    public class PayMainTests
    {
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Request increments this before using it, so each request gets a new flow_no, starting at
        /// "1001", and with it a new out_trade_no.
        /// </summary>
        static int flowNo = 1000;

        /// <summary>
        /// Returns a request that has every field the validation checks filled in; the validation
        /// test then clears or changes one field at a time.
        /// </summary>
        internal static EvmetorPayInfo Request(int type)
        {
            return new EvmetorPayInfo
            {
                interface_type = type,
                server_ip = "127.0.0.1",
                SwfitpassMchNo = "100520000001",
                mch_pri_key = "demo-merchant-key",
                plat_pub_key = "demo-platform-key",
                app_name = "POS",
                softdog_id = "00000000",
                branch_no = "01",
                branch_name = "一号店",
                flow_no = (++flowNo).ToString(),
                evmetor_posid = "01",
                evmetor_oper_id = "1001",
                evmetor_oper_name = "收银员",
                order_title = "条码支付-一号店",
                total_amount = "12.50",
                auth_code = "134567890123456789",
                pay_way = "WX",
                OrgTradeTime = "2026-01-01 10:00:00"
            };
        }

        internal static PayReturnToProduct Main(EvmetorPayInfo payinfo)
        {
            return new PayMain().Main(payinfo);
        }

        // A paid barcode trade, and a request of the given type for it.
        static EvmetorPayInfo ForPaid(int type, out PayReturnToProduct paid)
        {
            // Type 6 pays the trade at once; its out_trade_no is copied into the follow-up
            // request, and the paid result is handed back for comparison.
            paid = Main(Request(6));
            var req = Request(type);
            req.out_trade_no = paid.out_trade_no;
            return req;
        }

        internal static history_order History(string outTradeNo)
        {
            // The history file for today holds a JSON array of every order line; Find returns null
            // when no line has this out_trade_no.
            var file = Path.Combine(Bin, "EvmetorPayHistoryOrder", "EvmetorPayHistoryOrder_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
            return JsonConvert.DeserializeObject<List<history_order>>(File.ReadAllText(file)).Find(h => h.out_trade_no == outTradeNo);
        }

        static string Decode(string imageFile)
        {
            using (var bmp = (Bitmap)Image.FromFile(imageFile))
            {
                var reader = new BarcodeReader();
                // PureBarcode tells ZXing the image holds nothing but the code and its margin,
                // which is how the encoder draws it.
                reader.Options.PureBarcode = true;
                reader.Options.PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE };
                return reader.Decode(bmp).Text;
            }
        }

        [Theory]
        [InlineData(6, "SwfitpassMchNo", null, "SwfitpassMchNo不能为空！")]
        [InlineData(6, "mch_pri_key", null, "mch_pri_key不能为空！")]
        [InlineData(6, "plat_pub_key", null, "plat_pub_key不能为空！")]
        [InlineData(6, "server_ip", "", "server_ip不能为空")]
        [InlineData(6, "app_name", null, "app_name 产品简称不能为空")]
        [InlineData(6, "softdog_id", "", "softdog_id 锁号不能为空，取不到请传8个0。‘00000000’")]
        [InlineData(6, "flow_no", null, "flow_no 流水号不能为空")]
        [InlineData(6, "branch_no", null, "branch_no 门店号(机构号)不能为空")]
        [InlineData(2, "total_amount", "0", "total_amount不能为0")]
        [InlineData(11, "OrgTradeTime", null, "OrgTradeTime,pay_way不能为空")]
        [InlineData(6, "order_title", null, "订单标题不能为空，以'条码支付-'开头")]
        [InlineData(6, "branch_name", null, "门店名称branch_name不能为空！")]
        [InlineData(6, "evmetor_posid", null, "evmetor_posid不能为空！")]
        [InlineData(6, "evmetor_oper_id", null, "操作员ID,evmetor_oper_id不能为空！")]
        [InlineData(6, "evmetor_oper_name", null, "操作员姓名，evmetor_oper_name不能为空！")]
        [InlineData(2, "pay_way", "CARD", "pay_way值必须为WX或ALI！")]
        [InlineData(3, "out_trade_no", "", "out_trade_no和trade_no不能同时为空！")]
        [InlineData(6, "auth_code", null, "auth_code不能为空！")]
        [InlineData(9, "out_trade_no", "", "out_trade_no不能为空！")]
        [InlineData(14, "appid", "wx0001", "path和appid不能同时请求！")]
        [InlineData(14, "path", null, "path,appid,subscribeAppid不能同时为空！")]
        public void AWebRequestMissingAFieldGetsTheMessageInMsg(int type, string field, string value, string msg)
        {
            var req = Request(type);
            // is_web is set, and path is given so that type 14 passes its own checks; each row
            // then breaks one field and expects its message in msg, tradeflag 0 and an empty
            // out_trade_no. For type 14, setting appid alongside path gives one message, and
            // clearing path with no appid gives another.
            req.is_web = 1;
            req.path = "/pages/pay/";
            // The property is set by name, so one Theory row can blank or change any field.
            typeof(EvmetorPayInfo).GetProperty(field).SetValue(req, value);
            var rt = Main(req);
            Assert.Equal(msg, rt.msg);
            Assert.Equal(0, rt.tradeflag);
            Assert.Equal("", rt.out_trade_no);
        }

        [Fact]
        public void BarcodePayWithGoodsPaysOnTheServer()
        {
            var log = Path.Combine(Bin, "Logs", "DorteLorLog_" + DateTime.Today.ToString("yyyyMMdd") + ".txt");
            // Other tests append to the same daily log, so only the text written after this point
            // is searched.
            var before = File.Exists(log) ? File.ReadAllText(log).Length : 0;
            var req = Request(6);
            var pay = new PayMain();
            // AddGoodsDetail returns 1 for each goods line it adds: 2 × 2.50 + 1 × 7.50 = 12.50,
            // which equals total_amount.
            Assert.Equal(1, pay.AddGoodsDetail(req, "6901", "矿泉水", "2", "2.50"));
            Assert.Equal(1, pay.AddGoodsDetail(req, "6902", "面包", "1", "7.50"));
            var rt = pay.Main(req);
            Assert.Equal("SUCCESS", rt.code);
            Assert.Equal("WX", rt.mobile_pay_way);
            Assert.Equal(12.50M, rt.total_amount);
            // out_trade_no begins with softdog_id "00000000", branch_no "01" and then flow_no.
            Assert.StartsWith("00000000" + "01" + req.flow_no, rt.out_trade_no);
            Assert.StartsWith("4200", rt.trade_no);
            Assert.Contains("goods_detail count:2", File.ReadAllText(log).Substring(before));
        }

        [Fact]
        public void QueryOfAPaidQrTradeWritesTheTradeNoBack()
        {
            var pre = Main(Request(2));
            using (var wc = new WebClient())
            {
                // Fetching the qr_code URL has the server mark the trade as paid, so the trade_no
                // only reaches the history line through the later query.
                wc.DownloadString(pre.qr_code); // the buyer scans and pays
            }
            Assert.Null(History(pre.out_trade_no).trade_no);
            var req = Request(3);
            req.out_trade_no = pre.out_trade_no;
            var rt = Main(req);
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal("TRADE_SUCCESS", rt.trade_status);
            Assert.Equal("WX", rt.mobile_pay_way);
            Assert.Equal(rt.trade_no, History(pre.out_trade_no).trade_no);
        }

        [Fact]
        public void QueryOfAnUnknownTradeFails()
        {
            var req = Request(3);
            req.out_trade_no = "NO-SUCH-TRADE";
            var rt = Main(req);
            Assert.Equal(0, rt.tradeflag);
            Assert.Equal("FAIL", rt.code);
        }

        [Fact]
        public void PrecreateGivesAQrImageAndAHistoryLine()
        {
            var req = Request(2);
            req.pay_way = "ALI";
            var rt = Main(req);
            Assert.Equal(1, rt.tradeflag);
            Assert.Contains(rt.out_trade_no, rt.qr_code);
            Assert.Equal(rt.qr_code, Decode(rt.qr_code_img_full_name));
            var line = History(rt.out_trade_no);
            Assert.Equal("ALI", line.pay_way);
            Assert.Equal("12.50", line.total_amount);
            Assert.Equal(2, line.interface_type);
        }

        [Fact]
        public void AllInOneQrGivesAQrImageAndAHistoryLine()
        {
            var rt = Main(Request(10));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(rt.qr_code, Decode(rt.qr_code_img_full_name));
            Assert.Equal(10, History(rt.out_trade_no).interface_type);
        }

        [Fact]
        public void CancelRevokesTheTrade()
        {
            PayReturnToProduct paid;
            var rt = Main(ForPaid(5, out paid));
            Assert.Equal(1, rt.tradeflag);
            var query = Request(3);
            query.out_trade_no = paid.out_trade_no;
            // After the cancel, querying the trade reports it as REVOKED.
            Assert.Equal("REVOKED", Main(query).trade_status);
        }

        [Fact]
        public void CloseClosesAnUnpaidTrade()
        {
            var pre = Main(Request(2));
            var req = Request(9);
            req.out_trade_no = pre.out_trade_no;
            Assert.Equal(1, Main(req).tradeflag);
        }

        [Fact]
        public void CloseAfterPayFails()
        {
            PayReturnToProduct paid;
            var rt = Main(ForPaid(9, out paid));
            Assert.Equal(0, rt.tradeflag);
            // The server refuses to close a paid trade, and its ORDERPAID code is passed on in
            // msg.
            Assert.Contains("ORDERPAID", rt.msg);
        }

        [Fact]
        public void RefundWithoutAWindowRefunds()
        {
            PayReturnToProduct paid;
            var req = ForPaid(11, out paid);
            req.refund_amount = "12.50";
            var rt = Main(req);
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(paid.trade_no, rt.trade_no);
        }

        [Fact]
        public void ARefundOverWhatIsLeftFails()
        {
            PayReturnToProduct paid;
            var req = ForPaid(11, out paid);
            // The same request is sent twice: the first 10.00 leaves 2.50 of the 12.50 trade, so
            // the second 10.00 is over what is left and fails.
            req.refund_amount = "10.00";
            Assert.Equal(1, Main(req).tradeflag);
            var rt = Main(req);
            Assert.Equal(0, rt.tradeflag);
            Assert.Contains("REFUND_FEE_INVALID", rt.msg);
        }

        [Fact]
        public void RefundQueryAnswersForTheTrade()
        {
            PayReturnToProduct paid;
            var rt = Main(ForPaid(13, out paid));
            Assert.Equal("SUCCESS", rt.code);
            Assert.Equal(paid.trade_no, rt.trade_no);
        }

        [Fact]
        public void OfficialAccountPayFillsThePayInfo()
        {
            var req = Request(12);
            req.sub_openid = "oUpF8uMuAJO_M2pxb1Q9zNjWeS6o";
            var rt = Main(req);
            Assert.Equal("SUCCESS", rt.code);
            // The whole pay info text must match exactly as given.
            Assert.Equal("0|0.00|12.50|0.00", rt.wft_pay_info);
            Assert.StartsWith("4200", rt.trade_no);
        }

        /// <summary>
        /// A known pay id gives tradeflag 1 and the merchant name, and an unknown one gives
        /// tradeflag 2 and an empty name.
        /// </summary>
        [Theory]
        [InlineData("td", 1, "演示商户")]
        [InlineData("nobody", 2, "")]
        public void MerchantNameComesFromTheEncryptedId(string payId, int tradeflag, string name)
        {
            var req = Request(8);
            req.evmetor_pay_id = payId;
            var rt = Main(req);
            Assert.Equal(tradeflag, rt.tradeflag);
            Assert.Equal(name, rt.merchant_name);
        }

        [Fact]
        public void DevPathConfigIsAccepted()
        {
            var req = Request(14);
            req.path = "/pages/pay/";
            var rt = Main(req);
            Assert.Equal("SUCCESS", rt.code);
            Assert.Equal("配置成功", rt.msg);
        }

        [Fact]
        public void AnEncryptedAmountIsPaid()
        {
            var req = Request(6);
            req.total_amount = null;
            using (var rsa = new RSACryptoServiceProvider())
            {
                // The key XML is read from the output folder. Encrypt with false uses PKCS#1 v1.5
                // padding, and with total_amount null the amount arrives only in total_amount_enc.
                rsa.FromXmlString(File.ReadAllText(Path.Combine(Bin, "EvmetorPayAmtKey.xml")));
                req.total_amount_enc = Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes("8.80"), false));
            }
            var rt = Main(req);
            Assert.Equal("SUCCESS", rt.code);
            Assert.Equal(8.80M, rt.total_amount);
        }

        [Fact]
        public void AnAmountThatDoesNotDecryptIsRefused()
        {
            var req = Request(6);
            req.is_web = 1;
            // Text that is not ciphertext must give this message and leave code empty.
            req.total_amount_enc = "not-rsa";
            var rt = Main(req);
            Assert.Equal("金额_enc处理错误！", rt.msg);
            Assert.Equal("", rt.code);
        }
    }
}
