/*
 * Receives one EvmetorPayInfo from the host product, checks it, loads proxy, server and channel
 * settings from files next to the assembly, then dispatches on interface_type to one handler. Each
 * network handler follows the same path: it builds a request model (or, for WxAddDevConfig, uses
 * payinfo itself), serializes it to JSON, passes it to MU.HttpReq for a path on the configured
 * server, and maps the JSON reply into the shared PayReturnToProduct. The handlers depend on
 * static GParam values that Main sets first (timeouts, pay channel, ini path, random length), so
 * calling a handler directly skips that setup. Outcomes reach the caller through rt.tradeflag
 * and/or rt.code and rt.msg. Any interface type without a handler opens the FrmMain dialog
 * instead.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Net;
using System.Drawing.Imaging;
using ThoughtWorks.QRCode.Codec;
using System.Xml;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;

namespace DorteLor
{
    /// <summary>
    /// ClassInterfaceType.None stops .NET from generating a class interface, so COM clients reach
    /// this class only through the interfaces it implements. The fixed Guid keeps its COM class ID
    /// the same across builds.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(DorteLor.IPayMain))]
    [Guid("C80BAA7C-0597-4723-8658-0B9A55EDA674")]
	public class PayMain:DorteLor.IPayMain
    {
		/// <summary>
		/// Entry point for every call. It validates first, then applies settings from files, then
		/// routes on interface_type. Types 8 and 14 are routed early; the rest are routed after all
		/// setup. Each handled type returns its own rt from inside the try, so the code after the
		/// try/catch only runs after the FrmMain dialog or after an exception.
		/// </summary>
		public DorteLor.PayReturnToProduct Main(EvmetorPayInfo payinfo)
        {
            // Created before the try so that the catch block can still write rt.msg, and the same
            // object is what the caller gets back on every path.
            DorteLor.PayReturnToProduct rt = new DorteLor.PayReturnToProduct();
            try
            {
                // GLog._isWeb is static, so once a web call sets it, it stays true for later calls
                // in the same process; nothing in this class sets it back to false.
                if (payinfo.is_web == 1)
                {
                    GLog._isWeb = true;
                }
                GLog.WLog("--------------------------------");
                
                // ServicePointManager.DefaultConnectionLimit is process-wide and caps concurrent
                // HTTP connections per host for client applications. Raising it here affects every
                // later request made through the framework's HTTP stack in this AppDomain, not
                // just this call.
                ServicePointManager.DefaultConnectionLimit = 2000;
                
                GLog.WLog("ValidParam before");
                // On failure ValidParam has already reported the reason (rt.msg for web callers, a
                // MessageBox for desktop ones). rt is returned without tradeflag or code being
                // set, and without any network call.
                if (ValidParam(payinfo, rt) == false)
                {
                    return rt;
                }
                GLog.WLog("ValidParam end");

                // The directory of the assembly's own module file, not of the host executable. The
                // proxy config, the server override file and the ini file are all looked up here.
                string apppath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);//路径
                GLog.MyDocLog("apppath:" + apppath);
                GLog.WLog("apppath:" + apppath);
                
                // Reset to true on each call before the config is read. Without this, a false
                // value from an earlier call would carry over after the config file was removed or
                // changed.
                GParam.proxy_usesystemdefault = true;
                #region 读取代理配置
                // Only one attribute of this .NET-style config file is used: usesystemdefault on
                // configuration/system.net/defaultProxy/proxy. The value "false" (trimmed, any
                // case) turns the flag off. A missing file, node or attribute, or any other value,
                // keeps it true.
                string downgrade_cfg_name = Path.Combine(apppath, "EvmetorPayCR.exe.config");

                if (File.Exists(downgrade_cfg_name))
                {
                    try
                    {
                        XmlDocument xdoc = new XmlDocument();
                        // With no resolver the loader does not fetch DTDs or external entities
                        // referenced by the file, so loading depends only on the file itself.
                        xdoc.XmlResolver = null;
                        xdoc.Load(downgrade_cfg_name);
                        var xmlnode = xdoc.SelectSingleNode("configuration/system.net/defaultProxy/proxy");
                        if (xmlnode != null)
                        {
                            if (xmlnode.Attributes["usesystemdefault"] != null)
                            {
                                if (xmlnode.Attributes["usesystemdefault"].Value.Trim().ToLower() == "false")
                                {
                                    GParam.proxy_usesystemdefault = false;
                                    GLog.WLog("proxy_usesystemdefault false");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A malformed or unreadable config is only logged. The proxy flag keeps
                        // the true value set above and the call continues.
                        GLog.WLog("读取exReadOrgCfg出错：" + ex);
                    }
                }
                #endregion 读取代理配置

                //主扫添加
                if (payinfo.interface_type == 8)
                {
                    // Types 8 and 14 return here, before payc_ver, the branch and softdog
                    // defaults, RandomNoLen, the server override file and the ini channel settings
                    // are applied. These two handlers therefore run without any of that setup.
                    rt = this.GetMchName(payinfo, rt);
                    return rt;
                }

                if (payinfo.interface_type == 14)
                {
                    // WxAddDevConfig sends to payinfo.server_ip exactly as the caller passed it,
                    // because the EvmetorPayReqIp.txt override further down has not run yet.
                    rt = this.WxAddDevConfig(payinfo, rt);
                    return rt;
                }
                
                // Overwrites whatever the caller put in payc_ver with this assembly's file
                // version, so the request model carries the library's own version.
                payinfo.payc_ver = GetAppVer();
                if (string.IsNullOrEmpty(payinfo.branch_no))
                    payinfo.branch_no = "99";
                if (string.IsNullOrEmpty(payinfo.softdog_id))
                    payinfo.softdog_id = "00000000";

                // Only lengths above 2 replace the shared GParam.RandomNoLen. For example, 6 sets
                // it to 6, while 0, 1 or 2 leave the current value. Because GParam is static, a
                // value set by one call persists into later calls that pass 2 or less.
                if (payinfo.RandomNoLen > 2)
                    GParam.RandomNoLen = payinfo.RandomNoLen;

                // This only logs when the caller passes a host other than the built-in default;
                // server_ip itself is not changed here.
                if (payinfo.server_ip.Trim().ToLower() != "api.example")
                {
                    GLog.WLog("传入的server_ip:" + payinfo.server_ip);
                }

                string filename_ip = "EvmetorPayReqIp.txt";
                string PayReqIpFullName = System.IO.Path.Combine(apppath, filename_ip);
                if (File.Exists(PayReqIpFullName))
                {
                    GLog.WLog("存在文件:" + filename_ip);
                    payinfo.server_ip = File.ReadAllText(PayReqIpFullName).Trim();
                    GLog.WLog(" server_ip被改为:" + payinfo.server_ip);//可以直接将IP内容写在SissPayReqIp.txt--不需要再去修改主程序集内容
                }

                
                // Builds a one-line log summary of the non-empty identifying fields. goods_detail
                // is summarized by its count only.
                string paraStr = "";
                if (string.IsNullOrEmpty(payinfo.out_trade_no) == false)
                {
                    paraStr = paraStr + " out_trade_no:" + payinfo.out_trade_no;
                }
                if (string.IsNullOrEmpty(payinfo.total_amount) == false)
                {
                    paraStr = paraStr + " total_amount:" + payinfo.total_amount;
                }
                if (string.IsNullOrEmpty(payinfo.refund_amount) == false)
                {
                    paraStr = paraStr + " refund_amount:" + payinfo.refund_amount;
                }
                
                if (string.IsNullOrEmpty(payinfo.softdog_id) == false)
                {
                    paraStr = paraStr + " softdog_id:" + payinfo.softdog_id;
                }
                if (string.IsNullOrEmpty(payinfo.branch_no) == false)
                {
                    paraStr = paraStr + " branch_no:" + payinfo.branch_no;
                }
                if (string.IsNullOrEmpty(payinfo.evmetor_posid) == false)
                {
                    paraStr = paraStr + " evmetor_posid:" + payinfo.evmetor_posid;
                }
                if (string.IsNullOrEmpty(payinfo.evmetor_oper_id) == false)
                {
                    paraStr = paraStr + " evmetor_oper_id:" + payinfo.evmetor_oper_id;
                }
                if (string.IsNullOrEmpty(payinfo.flow_no) == false)
                {
                    paraStr = paraStr + " flow_no:" + payinfo.flow_no;
                }
                if (string.IsNullOrEmpty(payinfo.lock_serial_no) == false)
                {
                    paraStr = paraStr + " lock_serial_no:" + payinfo.lock_serial_no;
                }

           
                if (payinfo.goods_detail != null)
                {
                    paraStr = paraStr + " goods_detail count:" + payinfo.goods_detail.Count.ToString();
                }

                GLog.WLog("传入的:" + paraStr);
                
                // Stored as the string form of the caller's EnableQueryOrderBtn value in the
                // shared GParam, where other parts of the program read it.
                GParam.EnableQueryOrderBtn = payinfo.EnableQueryOrderBtn.ToString();

                #region 设置ini的参数时使用
                // The ini path must be set before any handler runs, because Precreate writes the
                // pay channel returned by the server back into this same file.
                GParam.CfgIniFullName = Path.Combine(apppath, GParam.CfgIniName);
                // The channel read from the ini is also copied to GParam for other readers. "IPS"
                // sets both the cancel-button trigger and the HTTP timeout to 63; any other
                // non-empty value sets both to 30. An empty value leaves whatever GParam already
                // held. Only BarcodePay and WxGzhPay use httpTimeOut; the other handlers pass a
                // fixed 30.
                string evmetor_pay_channel = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "evmetor_pay_channel", "", GParam.CfgIniFullName);
                GParam.evmetor_pay_channel = evmetor_pay_channel; 
                if (!string.IsNullOrEmpty(evmetor_pay_channel) && evmetor_pay_channel != "IPS")
                {
                    GParam.CancelButtonEnableTrigger = 30;
                    GParam.httpTimeOut = 30;
                }
                else if (!string.IsNullOrEmpty(evmetor_pay_channel) && evmetor_pay_channel == "IPS")
                {
                    GParam.CancelButtonEnableTrigger = 63;
                    GParam.httpTimeOut = 63;
                }
                #endregion

                // Each branch hands the same rt to its handler and returns the handler's result at
                // once, skipping the message logging after the try.
                if (payinfo.interface_type == 2)//Precreate
                {
                    rt = this.Precreate(payinfo, rt);
                    return rt;
                }
                else if (payinfo.interface_type == 3)//OrderQuery
                {
                    rt = this.OrderQuery(payinfo, rt);
                    return rt;
                }
                else if (payinfo.interface_type == 6)//BarcodePay
                {
                    rt = this.BarcodePay(payinfo, rt);
                    return rt;
                }
                else if (payinfo.interface_type == 5)//OrderCancel
                {
                    rt = this.OrderCancel(payinfo, rt);
                    return rt;
                }

                else if (payinfo.interface_type == 9)//OrderClose
                {
                    rt = this.OrderClose(payinfo, rt);
                    return rt;
                }
                else if (payinfo.interface_type == 10)//QrOrder
                {
                    rt = this.QrOrder(payinfo, rt);
                    return rt;
                }
                else if (payinfo.interface_type == 11)//RefundNoUI
                {
                    rt = this.RefundNoUI(payinfo, rt);
                    return rt;
                }
                else if (payinfo.interface_type == 12)//WxGzhPay
                {
                    rt = this.WxGzhPay(payinfo, rt);
                    return rt;
                }
                else if (payinfo.interface_type == 13)//RefundQuery
                {
                    rt = this.RefundQuery(payinfo, rt);
                    return rt;
                }
                else
                {
                    // Any other interface_type, including 0, 1, 4 and 7, opens FrmMain as a modal
                    // dialog. rt is passed into the form and is returned by this method after the
                    // dialog closes. Visual styles are enabled first so the form's controls are
                    // drawn with the current theme.
                    Application.EnableVisualStyles();
                    FrmMain ffm = new FrmMain(payinfo, rt);
                    ffm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept. It becomes rt.msg, and tradeflag and code are left as
                // they were.
                GLog.WLog("main ex:" + ex.Message);
                rt.msg = ex.Message;
            }
            // Reached only after the dialog path or an exception, because every handled type
            // returns earlier. It logs whatever message the dialog or the catch left in rt.
            if (string.IsNullOrEmpty(rt.msg) == false)
            {
                GLog.WLog("RT.msg:" + rt.msg);
            }
            return rt;
        }
        /// <summary>
        /// Checks run in a fixed order and the first failure wins, so the caller sees one reason at
        /// a time. For web callers (is_web == 1) the reason goes into rt.msg. For desktop callers
        /// most checks show a MessageBox and leave rt.msg empty; the decryption and type 14 checks
        /// fill rt.msg in both modes.
        /// </summary>
        private bool ValidParam(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            bool isweb = false;
            if (payinfo.is_web == 1)
                isweb = true;
            if (payinfo == null)
            {
                if (isweb)
                    rt.msg = "主参数不能为null";
                else
                    MessageBox.Show("主参数不能为null");
                return false;
            }

            // SwfitpassMchNo, mch_pri_key and plat_pub_key are required for every interface type,
            // including 8 and 14.
            if (string.IsNullOrEmpty(payinfo.SwfitpassMchNo))
            {
                if (isweb)
                    rt.msg = "SwfitpassMchNo不能为空！";
                else
                    MessageBox.Show("SwfitpassMchNo不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.mch_pri_key))
            {
                if (isweb)
                    rt.msg = "mch_pri_key不能为空！";
                else
                    MessageBox.Show("mch_pri_key不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.plat_pub_key))
            {
                if (isweb)
                    rt.msg = "plat_pub_key不能为空！";
                else
                    MessageBox.Show("plat_pub_key不能为空！");
                return false;
            }

            // When an encrypted amount is supplied, its decrypted value from DllChecker.RSADecrypt
            // overwrites total_amount before any amount check below. Any exception from decryption
            // rejects the whole call.
            if (string.IsNullOrEmpty(payinfo.total_amount_enc) == false)
            {
                try
                {
                    payinfo.total_amount = DllChecker.RSADecrypt(payinfo.total_amount_enc);
                    GLog.WLog("金额_enc处理");
                }
                catch (Exception)
                {
                    rt.msg = "金额_enc处理错误！";
                    if (!isweb)
                        MessageBox.Show(rt.msg);
                    return false;
                }
            }

            // Type 8 needs only the three credential fields above (and a decryptable amount if one
            // was sent), so none of the trade fields below are required for it.
            if (payinfo.interface_type == 8)//主扫的参数处理
            {
                return true;
            }
            // For type 14, path and appid are mutually exclusive, and at least one of path, appid
            // and subscribeAppid must be set. For example, path alone passes; appid plus
            // subscribeAppid passes; path plus appid fails; all three empty fails.
            if (payinfo.interface_type == 14)//微信子商户配置开发目录
            {
                if (string.IsNullOrEmpty(payinfo.path) == false && string.IsNullOrEmpty(payinfo.appid) == false )
                {
                    rt.msg = "path和appid不能同时请求！";
                    if (!isweb)
                        MessageBox.Show(rt.msg);
                    return false;
                }
                else if (string.IsNullOrEmpty(payinfo.path) == true && string.IsNullOrEmpty(payinfo.appid) == true && string.IsNullOrEmpty(payinfo.subscribeAppid) == true)
                {
                    rt.msg = "path,appid,subscribeAppid不能同时为空！";
                    if (!isweb)
                        MessageBox.Show(rt.msg);
                    return false;
                }     
                return true;
            }

            // Every check from here on applies to all interface types other than 8 and 14.
            if (string.IsNullOrEmpty(payinfo.server_ip))
            {
                if (isweb)
                    rt.msg = "server_ip不能为空";
                else
                    MessageBox.Show("server_ip不能为空");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.app_name))
            {
                if (isweb)
                    rt.msg = "app_name 产品简称不能为空";
                else
                    MessageBox.Show("app_name 产品简称不能为空");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.softdog_id))
            {
                if (isweb)
                    rt.msg = "softdog_id 锁号不能为空，取不到请传8个0。‘00000000’";
                else
                    MessageBox.Show("softdog_id 锁号不能为空，取不到请传8个0。‘00000000’");
                return false;
            }

            if (string.IsNullOrEmpty(payinfo.flow_no))
            {
                if (isweb)
                    rt.msg = "flow_no 流水号不能为空";
                else
                    MessageBox.Show("flow_no 流水号不能为空");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.branch_no))
            {
                if (isweb)
                    rt.msg = "branch_no 门店号(机构号)不能为空";
                else
                    MessageBox.Show("branch_no 门店号(机构号)不能为空");
                return false;
            }


            // For types 0, 1, 11, 2 and 3, the amount as parsed by SIString.TryDec must be above
            // zero. For example, "12.50" passes, and "0" or "-1" is rejected.
            if (payinfo.interface_type == 0 || payinfo.interface_type == 1 || payinfo.interface_type == 11 || payinfo.interface_type == 2 || payinfo.interface_type == 3 )
            {
                decimal amountDec = SIString.TryDec(payinfo.total_amount);
                if (amountDec <= 0)
                {
                    if (isweb)
                        rt.msg = "total_amount不能为0";
                    else
                        MessageBox.Show("total_amount不能为0");
                    return false;
                }

            }

            // Types 1, 11 and 3 must carry both the original trade time and pay_way.
            if (payinfo.interface_type == 1 || payinfo.interface_type == 11 || payinfo.interface_type == 3)
            {
                if (string.IsNullOrEmpty(payinfo.OrgTradeTime) || string.IsNullOrEmpty(payinfo.pay_way))
            {
                if (isweb)
                        rt.msg = "OrgTradeTime,pay_way不能为空";
                else
                    MessageBox.Show("OrgTradeTime,pay_way不能为空！");
                return false;
            }
            }
            // Only emptiness is checked here; the required prefix named in the message is not
            // enforced by this code.
            if (string.IsNullOrEmpty(payinfo.order_title))
            {
                if (isweb)
                    rt.msg = "订单标题不能为空，以'条码支付-'开头";
                else
                    MessageBox.Show("  订单标题不能为空，以'条码支付-'开头");
                return false;
            }

            if (string.IsNullOrEmpty(payinfo.branch_name))
            {
                if (isweb)
                    rt.msg = "门店名称branch_name不能为空！";
                else
                    MessageBox.Show("  门店名称branch_name不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.evmetor_posid))
            {
                if (isweb)
                    rt.msg = "evmetor_posid不能为空！";
                else
                    MessageBox.Show("  evmetor_posid不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.evmetor_oper_id))
            {
                if (isweb)
                    rt.msg = "操作员ID,evmetor_oper_id不能为空！";
                else
                    MessageBox.Show("  操作员ID,evmetor_oper_id不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.evmetor_oper_name))
            {
                if (isweb)
                    rt.msg = "操作员姓名，evmetor_oper_name不能为空！";
                else
                    MessageBox.Show("  操作员姓名，evmetor_oper_name不能为空！");
                return false;
            }

            // For types 2 and 3, pay_way is upper-cased and compared with the names of
            // EvmetorMobilePayWay.ALI and EvmetorMobilePayWay.WX. So "wx" or "Ali" pass, and any
            // other value fails. The empty check comes first because ToUpper would throw on null.
            if (payinfo.interface_type == 2 || payinfo.interface_type == 3)
            {
                if (string.IsNullOrEmpty(payinfo.pay_way))
                {
                    if (isweb)
                        rt.msg = "pay_way不能为空！";
                    else
                        MessageBox.Show("  pay_way不能为空！");
                    return false;
                }
                if (payinfo.pay_way.ToUpper() == EvmetorMobilePayWay.ALI.ToString() || payinfo.pay_way.ToUpper() == EvmetorMobilePayWay.WX.ToString())
                {
                    //不需要提示
                }
                else
                {
                    if (isweb)
                        rt.msg = "pay_way值必须为WX或ALI！";
                    else
                        MessageBox.Show("  pay_way值必须为WX或ALI！");
                    return false;
                }
            }

            // A query needs at least one key to find the order: either out_trade_no or trade_no.
            if (payinfo.interface_type == 3)
            {
                if (string.IsNullOrEmpty(payinfo.out_trade_no) && string.IsNullOrEmpty(payinfo.trade_no))
                {
                    if (isweb)
                        rt.msg = "out_trade_no和trade_no不能同时为空！";
                    else
                        MessageBox.Show("out_trade_no和trade_no不能同时为空！");
                    return false;
                }
            }
            // Type 6 needs auth_code; BarcodePay sends it and also reads the pay way from it.
            if (payinfo.interface_type == 6)
            {
                if (string.IsNullOrEmpty(payinfo.auth_code))
                {
                    if (isweb)
                        rt.msg = "auth_code不能为空！";
                    else
                        MessageBox.Show("  auth_code不能为空！");
                    return false;
                }
            }
            // Cancel (5) and close (9) identify the order only by out_trade_no, so it must be
            // present.
            if (payinfo.interface_type == 5 || payinfo.interface_type == 9)
            {
                if (string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    if (isweb)
                        rt.msg = "out_trade_no不能为空！";
                    else
                        MessageBox.Show("out_trade_no不能为空！");
                    return false;
                }
            }
            // Types that reach this point with no failure pass, including types without a handler
            // that go on to the dialog.
            return true;
        }
        /// <summary>
        /// 获取产品的版本
        /// </summary>
        /// <returns></returns>
        public static string GetAppVer()
        {
            string ss = "1.0.0.0";
            try
            {
                Object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyFileVersionAttribute fileVersion = (AssemblyFileVersionAttribute)attributes[0];
                    ss = fileVersion.Version;
                }
            }
            catch
            {

            }
            return ss;
        }
        /// <summary>
        /// 添加商品详情
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="goods_id"></param>
        /// <param name="goods_name"></param>
        /// <param name="quantity"></param>
        /// <param name="price"></param>
        /// <returns>返回1表示成功</returns>
        public int AddGoodsDetail(EvmetorPayInfo payinfo, string goods_id, string goods_name, string quantity, string price)
        {
            // Returns 0 only when payinfo is null and 1 otherwise. The list is created lazily, and
            // each call appends one entry, so adding the same goods_id twice gives two entries.
            // All four values are trimmed and kept as strings; a null argument makes Trim throw,
            // and that exception is not caught here.
            if (payinfo == null)
                return 0;
            if (payinfo.goods_detail == null)
            {
                payinfo.goods_detail = new List<goods_detail>();
            }

            goods_detail gd = new goods_detail()
                {
                    goods_id = goods_id.Trim(),
                    goods_name = goods_name.Trim(),
                    quantity = quantity.Trim(),
                    price = price.Trim()
                };
            payinfo.goods_detail.Add(gd);

            return 1;
        }
        /// <summary>
        /// 获取子商户名称
        /// </summary>
        public PayReturnToProduct GetMchName(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            // Builds a plaintext string of the current time from MU.GUTCA8 (formatted "yyyy-MM-dd
            // HH:mm:ss"), then GParam._spay_sp, then evmetor_pay_id. RsaHelper turns it into
            // request_data, and the result is posted with a timeout of 10. tradeflag is 1 when the
            // reply names a merchant, 2 when the reply parses but has no name, and 0 when anything
            // throws, including a reply that is not valid JSON.
            try
            {
                string md_str = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                MchInfoIn mchinfoin = new MchInfoIn();
                string strReq = md_str + GParam._spay_sp + payinfo.evmetor_pay_id;

                StringBuilder str_s = new StringBuilder(2000);
                // RsaHelper.GetVer fills the builder, and the version is copied out before the
                // same builder is handed to GetEnc. Reversing these two steps would lose the
                // version text.
                RsaHelper.GetVer(str_s, 2000);
                mchinfoin.version = str_s.ToString();

                RsaHelper.GetEnc(strReq, str_s, 2000);
                mchinfoin.request_data = str_s.ToString();

                GLog.WLog("GetMchName");

                #region json序列化
                string param_json = "";

                param_json = JsonConvert.SerializeObject(mchinfoin);

                string str1 = MU.HttpReq("http://merchant.example:18110/api/mchinfo", param_json, 10);
                GLog.WLog("GetMchName结束：" + str1);

                // Channel is copied only together with a non-empty merchant name; an empty name
                // leaves both rt fields untouched.
                var mchinfoout = JsonConvert.DeserializeObject<MchInfoOut>(str1);
                if (mchinfoout != null && string.IsNullOrEmpty(mchinfoout.merchant_name) == false)
                {
                    rt.merchant_name = mchinfoout.merchant_name;
                    rt.evmetor_pay_channel = mchinfoout.evmetor_pay_channel;
                    rt.tradeflag = 1;
                }
                else
                {
                    rt.tradeflag = 2;
                }
                #endregion
            }

            catch (Exception ex)
            {
                GLog.WLog("GetMchName结束：" + ex.Message);
                rt.tradeflag = 0;
            }

            return rt;
        }
        /// <summary>
        /// 预下单，返回二维码
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct Precreate(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            // Always generates a new out_trade_no and ignores cust_out_trade_no, unlike BarcodePay
            // and QrOrder. The number is stored in both payinfo and rt before the request, so the
            // caller has it even when the call fails. rt.code and rt.msg are not filled from the
            // reply. Only a SUCCESS reply sets tradeflag to 1; any other code leaves it unchanged.
            try
            {
                payinfo.out_trade_no = EvmetorPayUtil.MakeOutTradeNo(payinfo);
                rt.out_trade_no = payinfo.out_trade_no;

                EvmetorPayInfo model = EvmetorPayUtil.MakeModel(payinfo);
                GLog.WLog("创建二维码开始");
                #region json序列化
                string param_json = "";

                param_json = JsonConvert.SerializeObject(model);

                string ip = payinfo.server_ip;
                string str1 = MU.HttpReq("http://" + ip + ":" + GParam._evmetorPayPort + "/sisspay/tradeprecreate", param_json, 30);

                GLog.WLog("创建二维码结束：" + str1);

                EvmetorWxpayWCF.EvmetorPayRetInfo sissret = null;

                try
                {
                    sissret = Newtonsoft.Json.JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(str1);
                    // A channel is only written back when it has text after trimming. Blank or
                    // whitespace-only values keep the current GParam and ini setting.
                    if (sissret != null && !string.IsNullOrEmpty(sissret.evmetor_pay_channel) && !string.IsNullOrEmpty(sissret.evmetor_pay_channel.Trim()))
                    {
                        try
                        {
                            GParam.evmetor_pay_channel = sissret.evmetor_pay_channel;
                            // Persisting the channel to the ini means the next Main call picks the
                            // 30 or 63 timeout from it. A failed write is only logged and does not
                            // affect the payment result.
                            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "evmetor_pay_channel", sissret.evmetor_pay_channel.Trim(), GParam.CfgIniFullName);
                        }
                        catch (Exception ex)
                        {
                            GLog.WLog("exWritePayWay:" + ex.Message);
                        }
                    }
                    if (sissret != null)
                    {
                        // If the reply has no code, ToUpper throws, and the inner catch sets
                        // tradeflag to 0.
                        if (sissret.code.ToUpper() == EvmetorPayReturnCode.SUCCESS.ToString())
                        {
                            rt.out_trade_no = payinfo.out_trade_no;

                            rt.qr_code = sissret.qr_code;

                            string saveqrpicname = "";
                            // The QR image is generated from the returned qr_code for every caller
                            // here, web included. GenQrCodeFromUrl returns the saved image path
                            // through the out parameter.
                            EvmetorPayUtil.GenQrCodeFromUrl(sissret.qr_code, payinfo.out_trade_no, out saveqrpicname);
                            rt.qr_code_img_full_name = saveqrpicname;

                            rt.tradeflag = 1;

                            // The order is written out for a receipt only after a successful
                            // precreate.
                            FrmWaitEvmetor.WriteLastOrderTxt(payinfo);//写小票
                        }
                    }

                }
                catch (Exception ex)
                {
                    GLog.WLog("Precreate转换结果时出错:" + ex.Message);
                    rt.tradeflag = 0;
                }
                #endregion
            }


            catch (Exception ex)
            {
                GLog.WLog("创建二维码时出错：" + ex.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// 订单查询
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct OrderQuery(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            // Sends the caller's identifiers as given; no new trade number is made. code and msg
            // are copied whenever the reply parses. tradeflag becomes 1 only when code is SUCCESS
            // and the trimmed, upper-cased trade_status equals TRADE_SUCCESS. Any other status is
            // still stored in rt.trade_status, but leaves the flag unchanged.
            try
            {
                bool isweb = false;
                if (payinfo.is_web == 1)
                    isweb = true;
                EvmetorPayInfo model = EvmetorPayUtil.MakeModel(payinfo);
                GLog.WLog("查询开始");

                #region json序列化
                string param_json = "";

                param_json = JsonConvert.SerializeObject(model);

                string ip = payinfo.server_ip;
                string str1 = MU.HttpReq("http://" + ip + ":" + GParam._evmetorPayPort + "/sisspay/tradequery", param_json, 30);
                GLog.WLog("查询结束：" + str1);

                EvmetorWxpayWCF.EvmetorPayRetInfo sissret = null;

                try
                {
                    sissret = Newtonsoft.Json.JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(str1);
                    if (sissret != null)
                    {
                        rt.code = sissret.code;
                        rt.msg = sissret.msg;
                    }
                    if (sissret != null)
                    {
                        if (sissret.code.ToUpper() == EvmetorPayReturnCode.SUCCESS.ToString() && !string.IsNullOrEmpty(sissret.trade_status) && !string.IsNullOrEmpty(sissret.trade_status.Trim()))
                        {
                            // Normalized before comparison and storage, so a reply of "
                            // trade_success " is stored as "TRADE_SUCCESS" and counts as paid.
                            string tradestatus = sissret.trade_status.Trim().ToUpper();
                            rt.trade_status = tradestatus;
                            if (tradestatus == EvmetorPayTradeStatus.TRADE_SUCCESS.ToString())
                            {
                                // Each reply field overwrites rt only when it is non-empty, so
                                // values already in rt survive when the server omits them.
                                if (!string.IsNullOrEmpty(sissret.trade_no))
                                {
                                    rt.trade_no = sissret.trade_no;
                                }
                                if (!string.IsNullOrEmpty(sissret.out_trade_no))
                                {
                                    rt.out_trade_no = sissret.out_trade_no;
                                }
                                if (!string.IsNullOrEmpty(sissret.total_amount))
                                {
                                    rt.total_amount = SIString.TryDec(sissret.total_amount);
                                }
                                if (!string.IsNullOrEmpty(sissret.pay_way))
                                {
                                    rt.mobile_pay_way = sissret.pay_way;
                                }
                                if (!string.IsNullOrEmpty(sissret.third_trade_no))
                                {
                                    rt.third_trade_no = sissret.third_trade_no;
                                }
                                if (!string.IsNullOrEmpty(sissret.attach))
                                {
                                    rt.attach = sissret.attach;
                                }
                                if (!string.IsNullOrEmpty(sissret.trade_time))
                                {
                                    rt.OrgTradeTime = sissret.trade_time;
                                }
                                // Desktop callers also record the out_trade_no and trade_no pair
                                // through EvmetorPayUtil.WriteBackTradeNo; web callers only get
                                // them in rt.
                                if (isweb == false)
                                {
                                    EvmetorPayUtil.WriteBackTradeNo(sissret.out_trade_no, sissret.trade_no);
                                }
                                rt.tradeflag = 1;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    GLog.WLog("OrderQuery转换结果时出错:" + ex.Message);
                    rt.tradeflag = 0;
                }
                #endregion
            }

            catch (Exception ex)
            {
                GLog.WLog("OrderQuery时出错：" + ex.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// 条码支付
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct BarcodePay(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            // Reports the result only through rt.code and rt.msg; tradeflag is never set in this
            // method. Both exception paths set code to FAIL and msg to the exception message. The
            // timeout is GParam.httpTimeOut (30 or 63 from the ini channel), unlike the fixed 30
            // used for queries.
            try
            {
                // Only the exact string "1" keeps the caller's out_trade_no; any other value,
                // including null, replaces it with a generated number.
                if (payinfo.cust_out_trade_no != "1")
                {
                    payinfo.out_trade_no = EvmetorPayUtil.MakeOutTradeNo(payinfo);
                }

                EvmetorPayInfo model = EvmetorPayUtil.MakeModel(payinfo);
                rt.out_trade_no = payinfo.out_trade_no;
                // This value comes from the auth code before the request is sent. If the reply
                // parses, it is replaced by the server's pay_way, even when that is empty.
                rt.mobile_pay_way = EvmetorPayUtil.MobilePayWay(payinfo.auth_code);
                GLog.WLog("创建条码支付开始");

                #region json序列化
                string param_json = "";

                param_json = JsonConvert.SerializeObject(model);

                string ip = payinfo.server_ip;
                string str1 = MU.HttpReq("http://" + ip + ":" + GParam._evmetorPayPort + "/sisspay/tradepay", param_json, GParam.httpTimeOut);

                GLog.WLog("创建条码支付结束：" + str1);

                EvmetorWxpayWCF.EvmetorPayRetInfo sissret = null;

                try
                {

                    sissret = Newtonsoft.Json.JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(str1);
                    if (sissret != null)
                    {
                        rt.code = sissret.code;
                        rt.msg = sissret.msg;

                        rt.mobile_pay_way = sissret.pay_way;
                        rt.out_trade_no = payinfo.out_trade_no;
                        // Falls back to the requested amount and to the current time when the
                        // server omits them, so rt always has an amount and a trade time once the
                        // reply parses. For example, a reply without total_amount for a request of
                        // "8.80" gives 8.80.
                        if (!string.IsNullOrEmpty(sissret.total_amount))
                        {
                            rt.total_amount = SIString.TryDec(sissret.total_amount);
                        }
                        else
                        {
                            rt.total_amount = SIString.TryDec(payinfo.total_amount);
                        }
                        if (!string.IsNullOrEmpty(sissret.trade_time))
                        {
                            rt.OrgTradeTime = sissret.trade_time;
                        }
                        else
                        {
                            rt.OrgTradeTime = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        rt.trade_no = sissret.trade_no;

                    }
                }
                catch (Exception ex)
                {
                    GLog.WLog("转换结果时出错:" + ex.Message);
                    rt.code = EvmetorPayReturnCode.FAIL.ToString();
                    rt.msg = ex.Message;
                }
                #endregion


            }


            catch (Exception ex)
            {
                GLog.WLog("创建条码支付时出错：" + ex.Message);
                rt.code = EvmetorPayReturnCode.FAIL.ToString();
                rt.msg = ex.Message;
            }
            return rt;
        }
        /// <summary>
        /// 订单撤销
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct OrderCancel(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            // code and msg are copied from any parsed reply. tradeflag becomes 1 only for a
            // SUCCESS code and 0 on exceptions; a non-success reply leaves it unchanged.
            try
            {
                EvmetorPayInfo model = EvmetorPayUtil.MakeModel(payinfo);
                GLog.WLog("撤销订单 s");
                #region json序列化
                string param_json = "";

                param_json = JsonConvert.SerializeObject(model);

                string ip = payinfo.server_ip;
                string str1 = MU.HttpReq("http://" + ip + ":" + GParam._evmetorPayPort + "/sisspay/tradecancel", param_json, 30);
                GLog.WLog("撤销订单 e：" + str1);

                EvmetorWxpayWCF.EvmetorPayRetInfo sissret = null;

                try
                {

                    sissret = Newtonsoft.Json.JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(str1);
                    if (sissret != null)
                    {
                        rt.code = sissret.code;
                        rt.msg = sissret.msg;
                    }
                    if (sissret != null)
                    {
                        if (sissret.code.ToUpper() == EvmetorPayReturnCode.SUCCESS.ToString())
                        {
                            rt.tradeflag = 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    GLog.WLog("OrderCancel转换结果时出错:" + ex.Message);
                    rt.tradeflag = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                GLog.WLog("OrderCancel时出错：" + ex.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// 订单关闭
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct OrderClose(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            // Same flow as OrderCancel, but posts to the close path. The order is identified by
            // the out_trade_no that ValidParam required for type 9.
            try
            {
                EvmetorPayInfo model = EvmetorPayUtil.MakeModel(payinfo);
                GLog.WLog("关闭订单 s");
                #region json序列化
                string param_json = "";

                param_json = JsonConvert.SerializeObject(model);

                string ip = payinfo.server_ip;
                string str1 = MU.HttpReq("http://" + ip + ":" + GParam._evmetorPayPort + "/sisspay/tradeclose", param_json, 30);
                GLog.WLog("关闭订单 e：" + str1);

                EvmetorWxpayWCF.EvmetorPayRetInfo sissret = null;

                try
                {

                    sissret = Newtonsoft.Json.JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(str1);
                    if (sissret != null)
                    {
                        rt.code = sissret.code;
                        rt.msg = sissret.msg;
                    }
                    if (sissret != null)
                    {
                        if (sissret.code.ToUpper() == EvmetorPayReturnCode.SUCCESS.ToString())
                        {
                            rt.tradeflag = 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    GLog.WLog("关闭订单 转换结果时出错:" + ex.Message);
                    rt.tradeflag = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                GLog.WLog("关闭订单 时出错：" + ex.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// 多合一二维码，返回二维码
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct QrOrder(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            // Same numbering rule as BarcodePay: cust_out_trade_no "1" keeps the caller's number.
            // On SUCCESS, web callers get only qr_code and the trade number. Desktop callers also
            // get a saved QR image and the receipt text. On exceptions, rt.msg is replaced by a
            // prefixed error text, so any server message copied earlier is lost.
            try
            {
                bool isweb = false;
                if (payinfo.is_web == 1)
                    isweb = true;

                if (payinfo.cust_out_trade_no != "1")
                {
                    payinfo.out_trade_no = EvmetorPayUtil.MakeOutTradeNo(payinfo);
                }

                GLog.WLog("商户单号:" + payinfo.out_trade_no);

                EvmetorPayInfo model = EvmetorPayUtil.MakeModel(payinfo);
                GLog.WLog("多合一二维码 s");

                #region json序列化
                string param_json = "";

                param_json = JsonConvert.SerializeObject(model);

                string ip = payinfo.server_ip;
                string str1 = MU.HttpReq("http://" + ip + ":" + GParam._evmetorPayPort + "/sisspay/tradeqr", param_json, 30);

                GLog.WLog("多合一二维码 e：" + str1);

                EvmetorWxpayWCF.EvmetorPayRetInfo sissret = null;

                try
                {

                    sissret = Newtonsoft.Json.JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(str1);
                    if (sissret != null)
                    {
                        rt.code = sissret.code;
                        rt.msg = sissret.msg;
                    }
                    if (sissret != null)
                    {
                        if (sissret.code.ToUpper() == EvmetorPayReturnCode.SUCCESS.ToString())
                        {
                            rt.out_trade_no = payinfo.out_trade_no;
                            rt.qr_code = sissret.qr_code;
                            // The image file and receipt are local desktop artifacts, so they are
                            // skipped for web callers.
                            if (isweb == false)
                            {
                                string saveqrpicname = "";
                                EvmetorPayUtil.GenQrCodeFromUrl(sissret.qr_code, payinfo.out_trade_no, out saveqrpicname);
                                rt.qr_code_img_full_name = saveqrpicname;
                                FrmWaitEvmetor.WriteLastOrderTxt(payinfo);//写小票
                            }
                            rt.tradeflag = 1;
                        }
                    }
                }

                catch (Exception ex)
                {
                    rt.msg = "多合一二维码 转换结果时出错:" + ex.Message;
                    GLog.WLog("多合一二维码 转换结果时出错:" + ex.Message);
                    rt.tradeflag = 0;
                }
                #endregion

            }


            catch (Exception ex)
            {
                rt.msg = "多合一二维码 时出错：" + ex.Message;
                GLog.WLog("多合一二维码 时出错：" + ex.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// 退款，直接执行
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct RefundNoUI(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                // The generated number goes into out_request_no, which identifies this refund
                // request. out_trade_no stays as the caller's original order number. With
                // cust_out_trade_no "1", the caller's out_request_no is sent unchanged.
                if (payinfo.cust_out_trade_no != "1")
                {
                    payinfo.out_request_no = EvmetorPayUtil.MakeOutTradeNo(payinfo);
                }

                EvmetorPayInfo model = EvmetorPayUtil.MakeModel(payinfo);
                GLog.WLog("退款 s");
                #region json序列化
                string param_json = "";

                param_json = JsonConvert.SerializeObject(model);

                string ip = payinfo.server_ip;
                string str1 = MU.HttpReq("http://" + ip + ":" + GParam._evmetorPayPort + "/sisspay/traderefund", param_json, 30);

                GLog.WLog("退款 e：" + str1);

                EvmetorWxpayWCF.EvmetorPayRetInfo sissret = null;

                try
                {

                    sissret = Newtonsoft.Json.JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(str1);
                    if (sissret != null)
                    {
                        rt.code = sissret.code;
                        rt.msg = sissret.msg;
                    }
                    if (sissret != null)
                    {
                        if (sissret.code.ToUpper() == EvmetorPayReturnCode.SUCCESS.ToString())
                        {
                            // Prefers the order number echoed by the server and falls back to the
                            // caller's original out_trade_no.
                            if (!string.IsNullOrEmpty(sissret.out_trade_no))
                            {
                                rt.out_trade_no = sissret.out_trade_no;
                            }
                            else
                            {
                                rt.out_trade_no = payinfo.out_trade_no;
                            }
                            if (!string.IsNullOrEmpty(sissret.trade_no))
                            {
                                rt.trade_no = sissret.trade_no;
                            }
                            rt.tradeflag = 1;
                        }
                    }
                }

                catch (Exception ex)
                {
                    rt.msg = "退款 转换结果时出错:" + ex.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }

                #endregion

            }


            catch (Exception ex)
            {
                rt.msg = "退款 时出错：" + ex.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// 微信公众号支付
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct WxGzhPay(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            // Same numbering and result rules as BarcodePay: rt.code and rt.msg carry the outcome,
            // and tradeflag is not set. This method also returns wft_pay_info from the reply.
            try
            {
                if (payinfo.cust_out_trade_no != "1")
                {
                    payinfo.out_trade_no = EvmetorPayUtil.MakeOutTradeNo(payinfo);
                }

                EvmetorPayInfo model = EvmetorPayUtil.MakeModel(payinfo);
                rt.out_trade_no = payinfo.out_trade_no;

                JsonSerializerSettings jsetting =
                   new JsonSerializerSettings();

                // DefaultValueHandling.Ignore leaves out every property equal to its type default
                // (null, 0, false). So this request carries only the fields that were actually
                // set, unlike the other handlers, which send every property.
                jsetting.DefaultValueHandling = DefaultValueHandling.Ignore;

                GLog.WLog("创建微信公众号支付开始");
                string param_json = JsonConvert.SerializeObject(model, jsetting);

                string ip = payinfo.server_ip;
                string str1 = MU.HttpReq("http://" + ip + ":" + GParam._evmetorPayPort + "/sisspay/TradeWxGzh", param_json, GParam.httpTimeOut);
                GLog.WLog("创建微信公众号支付结束：" + str1);

                EvmetorWxpayWCF.EvmetorPayRetInfo sissret = null;

                try
                {

                    sissret = Newtonsoft.Json.JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(str1);
                    if (sissret != null)
                    {

                        rt.code = sissret.code;
                        rt.msg = sissret.msg;

                        rt.mobile_pay_way = sissret.pay_way;
                        rt.out_trade_no = payinfo.out_trade_no;
                        if (!string.IsNullOrEmpty(sissret.total_amount))
                        {
                            rt.total_amount = SIString.TryDec(sissret.total_amount);
                        }
                        else
                        {
                            rt.total_amount = SIString.TryDec(payinfo.total_amount);
                        }
                        if (!string.IsNullOrEmpty(sissret.trade_time))
                        {
                            rt.OrgTradeTime = sissret.trade_time;
                        }
                        else
                        {
                            // Uses the same time source and format as the timestamps in the
                            // encrypted request strings.
                            rt.OrgTradeTime = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        rt.trade_no = sissret.trade_no;
                        rt.wft_pay_info = sissret.wft_pay_info;
                    }
                }
                catch (Exception ex)
                {
                    GLog.WLog("转换结果时出错:" + ex.Message);
                    rt.code = EvmetorPayReturnCode.FAIL.ToString();
                    rt.msg = ex.Message;
                }


            }
            catch (Exception ex)
            {
                GLog.WLog("创建微信公众号支付时出错：" + ex.Message);
                rt.code = EvmetorPayReturnCode.FAIL.ToString();
                rt.msg = ex.Message;
            }
            return rt;
        }

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct RefundQuery(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            // On SUCCESS it fills out_trade_no (from the reply, else from the caller) and trade_no
            // when present. This method only sets tradeflag to 0 on exceptions; the refund outcome
            // itself is read from rt.code and rt.msg.
            try
            {
                EvmetorPayInfo model = EvmetorPayUtil.MakeModel(payinfo);

                GLog.WLog("退款查询 s");
                #region json序列化
                string param_json = "";

                param_json = JsonConvert.SerializeObject(model);

                string ip = payinfo.server_ip;
                string str1 = MU.HttpReq("http://" + ip + ":" + GParam._evmetorPayPort + "/sisspay/traderefundQuery", param_json, 30);

                GLog.WLog("退款查询 e：" + str1);

                EvmetorWxpayWCF.EvmetorPayRetInfo sissret = null;

                try
                {

                    sissret = Newtonsoft.Json.JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(str1);
                    if (sissret != null)
                    {
                        rt.code = sissret.code;
                        rt.msg = sissret.msg;
                    }
                    if (sissret != null)
                    {
                        if (sissret.code.ToUpper() == EvmetorPayReturnCode.SUCCESS.ToString())
                        {
                            if (!string.IsNullOrEmpty(sissret.out_trade_no))
                            {
                                rt.out_trade_no = sissret.out_trade_no;
                            }
                            else
                            {
                                rt.out_trade_no = payinfo.out_trade_no;
                            }
                            if (!string.IsNullOrEmpty(sissret.trade_no))
                            {
                                rt.trade_no = sissret.trade_no;
                            }
                        }
                    }
                }

                catch (Exception ex)
                {
                    rt.msg = "退款 转换结果时出错:" + ex.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
                #endregion


            }


            catch (Exception ex)
            {
                rt.msg = "退款 时出错：" + ex.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// 微信子商户配置开发目录
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct WxAddDevConfig(EvmetorPayInfo payinfo, PayReturnToProduct rt)
        {
            // Unlike the other handlers, this one serializes the caller's payinfo object itself
            // rather than a model from MakeModel. version and request_data are therefore written
            // onto the caller's object and stay there after the call. The encrypted string has the
            // same layout as in GetMchName: time, GParam._spay_sp, evmetor_pay_id. The result is
            // carried only in rt.code and rt.msg.
            try
            {
                string md_str = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss") + GParam._spay_sp + payinfo.evmetor_pay_id;

                StringBuilder str_s = new StringBuilder(2000);
                // The version is read out of the builder before GetEnc reuses it, in the same
                // order as GetMchName.
                RsaHelper.GetVer(str_s, 2000);
                payinfo.version = str_s.ToString();

                RsaHelper.GetEnc(md_str, str_s, 2000);
                payinfo.request_data = str_s.ToString();


                GLog.WLog("WxAddDevConfig s");
                #region json序列化
                string param_json = "";

                param_json = JsonConvert.SerializeObject(payinfo);

                string ip = payinfo.server_ip;
                string str1 = MU.HttpReq("http://" + ip + ":" + GParam._evmetorPayPort + "/sisspay/WxAddDevConfig", param_json, 30);

                GLog.WLog("WxAddDevConfig e：" + str1);

                EvmetorWxpayWCF.EvmetorPayRetInfo sissret = null;

                try
                {

                    sissret = Newtonsoft.Json.JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(str1);
                    if (sissret != null)
                    {
                        rt.code = sissret.code;
                        rt.msg = sissret.msg;
                    }
                }

                catch (Exception ex)
                {
                    rt.msg = "WxAddDevConfig 转换结果时出错:" + ex.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
                #endregion


            }


            catch (Exception ex)
            {
                rt.msg = "WxAddDevConfig 时出错：" + ex.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }

        #region  读取外部文件
        /// <summary>
        /// 取文件的MD5
        /// </summary>
        /// <param name="pathName">文件绝对路径</param>
        /// <returns>MD5值</returns>
        private static string GetMd5Hash(string pathName)
        {
            // Returns the MD5 of the file's bytes as 32 upper-case hex characters. BitConverter
            // gives pairs like "0A-1F", and the dashes are stripped. Any failure, such as a
            // missing or locked file, returns the empty string instead of throwing.
            string strResult = "";
            string strHashData = "";

            System.IO.FileStream objFile = null;
            System.Security.Cryptography.MD5CryptoServiceProvider md5Hasher
                = new System.Security.Cryptography.MD5CryptoServiceProvider();
            try
            {
                // FileShare.Read lets other readers open the file at the same time but blocks
                // writers until the stream is closed in the finally block.
                objFile = new System.IO.FileStream(pathName, System.IO.FileMode.Open,
                    System.IO.FileAccess.Read, System.IO.FileShare.Read);
                strHashData = BitConverter.ToString(md5Hasher.ComputeHash(objFile)).Replace("-", "");
                strResult = strHashData;

                return strResult;
            }
            catch (Exception)
            {
                return strResult;
            }
            finally
            {
                if (objFile != null)
                {
                    objFile.Close();
                }
            }
        }

        #endregion 读取外部文件
    }
}
