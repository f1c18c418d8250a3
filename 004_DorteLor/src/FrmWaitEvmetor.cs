/*
 * Runs one payment operation on a wait form: a scanned-code payment (trans), a refund, a QR
 * precreate, or a payment status query (payquery), chosen by the MyTradeType given to the
 * constructor. Load starts the matching BackgroundWorker, which serializes _copypay to JSON and
 * posts it to a path on payinfo.server_ip; the matching RunWorkerCompleted handler parses the
 * reply on the UI thread, sets _trade_status, RT fields and LabelReturnMsg, and closes the form.
 * An unconfirmed payment switches the form to payquery, where bwQuery reruns itself until
 * QueryRstPorc reports a final state or the operator cancels with the two-step Exit/OK buttons.
 * Before paying, the order is written to a last-order ini file and a daily JSON history file,
 * which are cleared as outcomes become final.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Threading;

namespace DorteLor
{
    public partial class FrmWaitEvmetor : Form
    {
        /// <summary>
        /// Read-only view of _trade_status. It starts as WAIT_BUYER_PAY and is changed only by a
        /// final result: TRADE_SUCCESS after a paid trade or an accepted refund, or NOTPAY,
        /// PAYERROR, TRADE_CLOSED or REVOKED from a status query.
        /// </summary>
        public EvmetorPayTradeStatus trade_status
        {
            get { return this._trade_status; }
        }
        /// <summary>
        /// payin supplies the server address and the order fields saved to disk, copypay is the
        /// request body sent to every endpoint, and rtin receives trade_no, amount and pay way on
        /// success. copypay must not be null, because its pay_way is read here.
        /// </summary>
        public FrmWaitEvmetor(EvmetorPayInfo payin, EvmetorPayInfo copypay, MyTradeType tradeType, PayReturnToProduct rtin)
        {
            InitializeComponent();
            this._copypay = copypay;
            this._TradeType = tradeType;
            this.payinfo = payin;
            this.RT = rtin;
            // Controls exist only after InitializeComponent, so the countdown label is set here
            // and shows the starting 120.
            this.lblTick.Text = this.countDown.ToString();
            // The ALI pay way gets a waiting text with one extra step in its list of what the
            // customer may be doing. That text is shown while the form is querying.
            if (copypay.pay_way == EvmetorMobilePayWay.ALI.ToString())
            {
                this._queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、绑定新银行卡\r\n3、选择开通蚂蚁花呗\r\n4、...\r\n请与顾客确认支付结果！";
            }
            else
            {
                this._queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、...\r\n请与顾客确认支付结果！";
            }
        }
        /// <summary>
        /// Serialized with DefaultValueHandling.Ignore by most requests. QueryCore nulls its
        /// auth_code, so every later request built from it leaves that member out.
        /// </summary>
        private EvmetorPayInfo _copypay;
        private bool IsProc = false;
        /// <summary>
        /// Public and mutable: bwTrans_RunWorkerCompleted and PayExpProc change it from trans to
        /// payquery. After that, the timer and DisplayLblMsg treat the form as a query window.
        /// </summary>
        public MyTradeType _TradeType;
        /// <summary>
        /// Raw reply of the tradepay call. It is written on the bwTrans thread and read in
        /// bwTrans_RunWorkerCompleted after the worker ends.
        /// </summary>
        private string strRst;
        /// <summary>
        /// Incremented once per bwQuery run on the worker thread and shown by DisplayLblMsg on each
        /// timer tick.
        /// </summary>
        private int queryCount = 0;
        /// <summary>
        /// Passes a query reply from bwQuery_DoWork to bwQuery_RunWorkerCompleted. It is reset to
        /// null before each query, so a query that throws leaves null rather than the previous
        /// reply.
        /// </summary>
        private EvmetorWxpayWCF.EvmetorPayRetInfo _queryretinfo = null;
        private DateTime dtiStart = DateTime.Now;
        //后台方法执行完后的结果
        private string QueryRst = string.Empty;
        /// <summary>
        /// Set only in bwAgainQuery_RunWorkerCompleted. A bwQuery run that finishes later sees it
        /// and sets DialogResult to Cancel instead of querying again.
        /// </summary>
        private bool _exit = false;
        private EvmetorPayInfo payinfo;
        private PayReturnToProduct RT;
        private string _preMsg = "顾客需要在手机上输入密码（或因余额不足，需要绑定新银行卡或选择蚂蚁花呗\r\n来支付），请提醒顾客。\r\n绑定或开通耗时较长，请耐心等待！正在查询交易";
        public string LabelReturnMsg { get; set; }//用作返回上一界面时，显示文本.
        /// <summary>
        /// Fixed starting value. The timer takes _flagCountDown minus countDown as the seconds
        /// elapsed since Load.
        /// </summary>
        private int _flagCountDown = 120;//超时秒数.
        private int countDown = 120;//倒数计时.
        /// <summary>
        /// Number of OK presses whose query found no final result; shown in lblLoading.
        /// </summary>
        private int _btnClick = 0;
        private string _queryingDetMsg = "";
        /// <summary>
        /// Set by the first Exit press. bwQuery_RunWorkerCompleted then stops rescheduling itself,
        /// and further queries come only from OK or the second Exit press.
        /// </summary>
        private bool _stopQueryBw = false;
        public bool ManualCancel { get; set; }//用户点击了取消按钮
        public string _EvmetorMobilePayWay { get; set; }
        public string _EvmetorPayChannel { get; set; }
        /// <summary>
        /// When set before Load in payquery mode, bwQuery skips its five-second pause, Exit is
        /// hidden, and the form closes after the first result that is not final.
        /// </summary>
        public bool QueryThenCloseWin { get; set; }
        private EvmetorPayTradeStatus _trade_status = EvmetorPayTradeStatus.WAIT_BUYER_PAY;

        /// <summary>
        /// Runs once. It lays out the panel, sets texts for the current mode, starts the countdown
        /// timer and then starts exactly one worker.
        /// </summary>
        private void FrmInitData_Load(object sender, EventArgs e)
        {
            // Maximized mode centres pnlMain by hand. With a form height of 768, y = (768 - 388) /
            // 2 = 190; the decimal division is formatted with "F0" and parsed back to int.
            if (!string.IsNullOrEmpty(GParam.WindowMax) && GParam.WindowMax == "1")
            {
                this.WindowState = FormWindowState.Maximized;
                int x = int.Parse(((decimal)(this.Width - this.pnlMain.Width) / 2).ToString("F0"));
                int y = int.Parse(((decimal)(this.Height - this.pnlMain.Height) / 2).ToString("F0"));
                pnlMain.Location = new Point(x, y);
            }
            if (this._TradeType == MyTradeType.trans)
            {
                this.lblLoading.Text = "正在创建交易，请稍等";
                this.lblMsg.Visible = true;
            }
            // Refund and precreate hide Exit, so the operator cannot cancel them from this form.
            if (this._TradeType == MyTradeType.refund)
            {
                this.lblLoading.Text = "正在退款，请稍等";
                this.btnExit.Visible = false;
            }
            if (this._TradeType == MyTradeType.precreate)
            {
                this.lblLoading.Text = "正在创建二维码交易，请稍等";
                this.btnExit.Visible = false;
            }
            if (this._TradeType == MyTradeType.payquery)
            {
                this.lblMsg.Text = this._queryingDetMsg;
                this.lblMsg.Visible = true;
                // A query meant to close after one answer shows only a plain status text and hides
                // Exit.
                if (this.QueryThenCloseWin)
                {
                    this.lblMsg.Text = "正在查询交易状态！";
                    this.lblLoading.Text = "正在查询交易状态！";
                    this.btnExit.Visible = false;
                }
            }
            // The timer starts before the worker, so the countdown and the Exit-enable delay cover
            // the request itself.
            this.timer1.Enabled = true;
            // A MyTradeType value other than these four starts no worker and leaves only the timer
            // running.
            if (this._TradeType == MyTradeType.trans)
            {
                this.bwTrans.RunWorkerAsync();
            }
            else if (this._TradeType == MyTradeType.refund)
            {
                this.bwRefund.RunWorkerAsync();
            }
            else if (this._TradeType == MyTradeType.precreate)
            {
                this.bwPrecreate.RunWorkerAsync();
            }
            else if (this._TradeType == MyTradeType.payquery)
            {
                this.bwQuery.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Called each second. countDown stops at 0, so elapsed time never exceeds 120. Exit is
        /// enabled once elapsed &gt;= trigger. With trigger 10, the tenth tick leaves countDown at
        /// 110, 120 - 110 = 10, and Exit turns on. Outside payquery, a trigger above 120 never
        /// enables it.
        /// </summary>
        public void timer1_Tick(object sender, EventArgs e)
        {
            countDown--;
            if (countDown <= 0)
            {
                countDown = 0;
            }
            // Ticks can still arrive while the form is being torn down; label updates are skipped
            // once it is disposed.
            if (!this.IsDisposed)
            {
                this.DisplayLblMsg();
            }
            int trigger = GParam.CancelButtonEnableTrigger;
            // In payquery mode a configured trigger above 31 is replaced by 15, so a query window
            // always allows cancelling after 15 seconds.
            if (this._TradeType == MyTradeType.payquery && trigger > 31)
            {
                trigger = 15;//默认开启
            }
            // The !Enabled check makes this run once; Exit stays enabled after that and gets the
            // active image and focus.
            if ((Math.Abs(_flagCountDown) - Math.Abs(countDown)) >= trigger && !this.btnExit.Enabled)
            {
                this.btnExit.Enabled = true;
                this.btnExit.BackgroundImage = DorteLor.Properties.Resources.取消_正常2;
                this.btnExit.Focus();
            }
        }
        /// <summary>
        /// Refreshes the countdown label. In payquery mode it also rewrites lblLoading with the
        /// query count on every tick, replacing the text set in Load.
        /// </summary>
        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();
            if (this._TradeType == MyTradeType.payquery)
            {
                lblLoading.Text = "正在查询交易状态(" + this.queryCount.ToString() + "次)";
                lblLoading.Visible = true;
            }
        }
        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused button. Escape and Alt+F4 are
        /// marked handled and trigger nothing. N and Y act as Exit and OK, but only while that
        /// button is visible and enabled. The handlers are called with null arguments, which they
        /// do not read.
        /// </summary>
        private void FrmWait_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                return;
            }
            else if (e.Alt && e.KeyCode == Keys.F4)
            {
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.N)
            {
                if (this.btnExit.Visible)
                {
                    if (this.btnExit.Enabled)
                    {
                        btnExit_Click(null, null);
                    }
                }
            }
            else if (e.KeyCode == Keys.Y)
            {
                if (this.btnOK.Visible)
                {
                    if (this.btnOK.Enabled)
                    {
                        btnOK_Click(null, null);
                    }
                }
            }


        }

        /// <summary>
        /// Query using the global HTTP timeout. It is used by bwQuery and by btnOK_Click, which
        /// runs it on the UI thread.
        /// </summary>
        public EvmetorWxpayWCF.EvmetorPayRetInfo QueryCore()
        {
            return QueryCore(GParam.httpTimeOut);
        }

        /// <summary>
        /// Sends one trade status query to /sisspay/tradequery and returns the parsed reply. It
        /// clears auth_code on the shared _copypay, so the Ignore setting drops it from the body.
        /// The raw reply is kept in QueryRst, and a call taking 6 seconds or more is logged
        /// separately. Nothing here catches exceptions: a failed request or unparsable JSON reaches
        /// the caller, which is e.Error for a worker or the catch in btnOK_Click.
        /// </summary>
        public EvmetorWxpayWCF.EvmetorPayRetInfo QueryCore(int httpTimeout)
        {
            _copypay.auth_code = null;
            JsonSerializerSettings jsetting = new JsonSerializerSettings();
            jsetting.DefaultValueHandling = DefaultValueHandling.Ignore;
            string strXXX = JsonConvert.SerializeObject(_copypay, jsetting);
            string ipAddr = this.payinfo.server_ip;
            this.QueryRst = string.Empty;
            GLog.WLog("查询交易开始");
            DateTime dtiStart = DateTime.Now;
            string url = "http://" + ipAddr + ":" + GParam._evmetorPayPort + "/sisspay/tradequery";
            this.QueryRst = MU.HttpReq(url, strXXX, httpTimeout);
            double t = (DateTime.Now - dtiStart).TotalSeconds;
            string msgM = " 耗时：" + t.ToString("N2") + "秒";
            GLog.WLog("查询交易结束：" + msgM + " 。" + QueryRst);
            if (t >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + msgM);
            }
            return JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(QueryRst);
        }

        /// <summary>
        /// The order is written to the last-query ini with an empty trade_status, and appended to
        /// today's history, before the request is sent, so a record exists if the request never
        /// returns. An exception from either step also ends up in e.Error.
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            this.WriteLastQueryOrderIni("");
            this.CreateTrans();
        }
        /// <summary>
        /// Decides the outcome of the payment request. The main rule is that an outcome is closed
        /// as failed only when the payment surely did not happen. Otherwise the form switches to
        /// status queries through PayExpProc or bwQuery.
        /// </summary>
        private void bwTrans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Exception ex = e.Error;
                string sMsg = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                        ex.GetType().Name, ex.Message, ex.StackTrace);
                if (ex.InnerException != null)
                {
                    sMsg += string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                        ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                }
                GLog.WLog("付款时异常：" + sMsg);
                // ConnectFailure and NameResolutionFailure mean the request never reached the
                // server, so the saved order is dropped and the form closes. Any other
                // WebException, such as a timeout, may follow a completed payment, so the state is
                // queried instead.
                if (ex is WebException)
                {
                    WebException webEx = (WebException)ex;
                    GLog.WLog("付款时Web异常：" + webEx.Message);
                    GLog.WLog("付款时Web异常,Status：" + webEx.Status.ToString());
                    if (webEx.Status == WebExceptionStatus.ConnectFailure
                        || webEx.Status == WebExceptionStatus.NameResolutionFailure)
                    {
                        this.DelLast();
                        this.LabelReturnMsg = "支付失败：无法连接服务器，请检查网络连接！";
                        GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                        this.Close();
                    }
                    else
                    {
                        GLog.WLog("准备异常处理");
                        PayExpProc();
                    }
                    return;
                }
                this.DelLast();

                //这其他的异常暂时还是执行取消操作.
                this.LabelReturnMsg = "支付失败" + ex.Message;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                this.Close();
                return;
            }

            EvmetorWxpayWCF.EvmetorPayRetInfo retinfo = null;
            try
            {
                // A reply that cannot be parsed may still follow a real payment, so it is treated
                // like a network fault and the trade is queried.
                retinfo = JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(strRst);
            }
            catch (Exception ex)
            {
                string s = "支付失败:无法接收服务器消息。" + ex.Message;
                if (!string.IsNullOrEmpty(strRst)) s += "RST:" + strRst;
                this.LabelReturnMsg = s;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                GLog.WLog(s);
                PayExpProc();
                return;
            }
        
            if ((retinfo != null))
            {
                // A non-blank channel from the server is stored in GParam and in the config ini
                // for later use. A write failure is only logged and does not affect the payment
                // result.
                if (!string.IsNullOrEmpty(retinfo.evmetor_pay_channel)
                        && !string.IsNullOrEmpty(retinfo.evmetor_pay_channel.Trim()))
                {
                    try
                    {
                        GParam.evmetor_pay_channel = retinfo.evmetor_pay_channel;
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "evmetor_pay_channel", retinfo.evmetor_pay_channel.Trim(), GParam.CfgIniFullName);
                    }
                    catch (Exception exWritePayWay)
                    {
                        GLog.WLog("exWritePayWay:" + exWritePayWay.Message);
                    }
                }
                // Immediate success, matched after Trim and ToUpper, so " success " also counts.
                // The last-order file is removed, RT is filled, and the trade number is written
                // back before closing. LabelReturnMsg is not set on this path.
                if (!string.IsNullOrEmpty(retinfo.code)
                    && retinfo.code.Trim().ToUpper()
                    == EvmetorPayReturnCode.SUCCESS.ToString())
                {
                    this.DelLast();
                    this.RT.trade_no = retinfo.trade_no;
                    this.RT.total_amount = SIString.TryDec(retinfo.total_amount);
                    this._trade_status = EvmetorPayTradeStatus.TRADE_SUCCESS;
                    this._EvmetorMobilePayWay = retinfo.pay_way;
                    this.RT.mobile_pay_way = this._EvmetorMobilePayWay;
                    EvmetorPayUtil.WriteBackTradeNo(retinfo.out_trade_no, retinfo.trade_no);
                    this.Close();//直接关闭.
                    return;
                }
                // The customer must still confirm on the phone. The form becomes a query window
                // and starts bwQuery. DelLast is not called, so the last-order file stays until a
                // final state is reached.
                if (!string.IsNullOrEmpty(retinfo.code)
                    && retinfo.code.Trim().ToUpper()
                    == EvmetorPayReturnCode.WAIT_BUYER_PAY.ToString())
                {
                    GLog.WLog("需要查询的交易，顾客需要在手机端确认付款才能交易成功，code:" + retinfo.code);
                    this._TradeType = MyTradeType.payquery;
                    this.lblMsg.Text = this._queryingDetMsg;
                    this.lblMsg.Visible = true;
                    this.bwQuery.RunWorkerAsync();
                    return;
                }
                // Messages recognised by EvmetorPayUtil.ContainsSpecMsg leave the outcome open, so
                // they lead to a query rather than a failure.
                if (EvmetorPayUtil.ContainsSpecMsg(retinfo.msg))
                {
                    GLog.WLog("服务端返回的特殊错误需要查询交易状态. msg:" + retinfo.msg);
                    PayExpProc();
                    return;
                }
                // From here the reply counts as a definite failure, so the last-order file is
                // removed. The order is also removed from today's history when the message names
                // an invalid payment code or a create-order failure. The flag
                // evmetor_create_order_fail is checked only when msg is non-empty.
                this.DelLast();
                try
                {
                    //清除掉非客户引起的错误.
                    if (!string.IsNullOrEmpty(retinfo.msg))
                    {
                        if (retinfo.msg.Contains("付款码无效")
                            || retinfo.msg.Contains("Auth code invalid")
                            || retinfo.msg.Contains("evmetor_create_order_fail")
                            || retinfo.msg.Contains("授权码无效")
                            || retinfo.msg.Contains("请扫描微信支付授权码")
                            || "1" == retinfo.evmetor_create_order_fail
                            )
                        {
                            this.DelHisOrder(this.payinfo.out_trade_no);
                        }
                    }
                }
                catch (Exception exDdd)
                {

                }
                // The failure text carries code, message and, when present, the merchant order
                // number, for the previous screen to show.
                string txt = "支付失败:" + retinfo.code + " " + retinfo.msg;
                if (!string.IsNullOrEmpty(_copypay.out_trade_no))
                { txt += System.Environment.NewLine + " 商户单号:" + _copypay.out_trade_no; }
                this.LabelReturnMsg = txt;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                GLog.WLog(txt);
            }
            else
            {
                // A reply that parses to null is treated as no connection, and the saved order is
                // dropped.
                this.DelLast();
                this.LabelReturnMsg = "支付失败:未能连接到服务。";
                GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
            }
            this.Close();
            return;
        }

        /// <summary>
        /// Runs on the bwTrans thread. It posts _copypay to /sisspay/tradepay with the global
        /// timeout, stores the raw reply in strRst for the completed handler, and also returns it.
        /// Calls taking 6 seconds or more get an extra log line.
        /// </summary>
        public string CreateTrans()
        {
            JsonSerializerSettings jsetting = new JsonSerializerSettings();
            jsetting.DefaultValueHandling = DefaultValueHandling.Ignore;
            string strXXX = JsonConvert.SerializeObject(_copypay, jsetting);
            string ipAddr = this.payinfo.server_ip;
            string url = "http://" + ipAddr + ":" + GParam._evmetorPayPort + "/sisspay/tradepay";
            GLog.WLog("创建交易，通讯开始");
            DateTime dtiStart = DateTime.Now;
            this.strRst = MU.HttpReq(url, strXXX, GParam.httpTimeOut);
            double t = (DateTime.Now - dtiStart).TotalSeconds;
            string msgM = " 耗时：" + t.ToString("N2") + "秒";
            GLog.WLog("创建交易，通讯结束:" + msgM + " 。" + this.strRst);
            if (t >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + msgM);
            }
            return this.strRst;
        }

        /// <summary>
        /// Switches an uncertain payment into query mode and shows the network-fault text. It runs
        /// on the UI thread from bwTrans_RunWorkerCompleted, where bwQuery has not been started
        /// yet; RunWorkerAsync throws if that worker is already busy.
        /// </summary>
        private void PayExpProc()
        {
            this.lblMsg.Visible = true;
            this.lblMsg.Text = "创建交易时出现网络异常，请查看客户手机是否已付款。\r\n正在查询交易状态，请稍候";
            this._TradeType = MyTradeType.payquery;
            this.bwQuery.RunWorkerAsync();
        }

        /// <summary>
        /// 查询调用
        /// </summary>
        private void bwQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            // The count rises before the wait, so the label shows the attempt in progress. Each
            // normal run pauses 5 seconds first, including the first one, which gives the customer
            // time between queries; a single-shot query skips the pause.
            queryCount++;
            if (!this.QueryThenCloseWin)
            {
                Thread.Sleep(5000);
            }
            _queryretinfo = null;
            _queryretinfo = QueryCore();
        }
        /// <summary>
        /// An exception is only logged. _queryretinfo is then null, QueryRstPorc returns false, and
        /// the loop goes on. The checks run in a fixed order: an _exit set by the final cancel
        /// query gives Cancel, a first Exit press stops the loop with the form left open, a
        /// single-shot window closes, and otherwise the worker starts again.
        /// </summary>
        private void bwQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //出现了异常。.
            if (e.Error != null)
            {
                Exception ex = e.Error;
                GLog.WLog("查询交易状态时异常:" + MU.GED(ex));
            }
            EvmetorWxpayWCF.EvmetorPayRetInfo retinfo = this._queryretinfo;
            if (!this.QueryRstPorc(retinfo))
            {
                //查询没有收到预期结果.
                if (this._exit)
                {
                    GLog.WLog("query 收到退出命令");
                    // Setting DialogResult closes the form when it was shown with ShowDialog.
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }
                if (this._stopQueryBw)
                {
                    GLog.WLog("_stopQueryBw:" + this._stopQueryBw.ToString());
                    return;
                }
                if (this.QueryThenCloseWin)
                {
                    GLog.WLog("QueryThenCloseWin:" + this.QueryThenCloseWin.ToString());
                    this.Close();
                    return;
                }
                GLog.WLog("已查询次数：" + this.queryCount.ToString());
                this.bwQuery.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Stops the countdown so no tick updates controls of a closing form.
        /// </summary>
        private void FrmWaitWx_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.timer1.Enabled = false;
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmWaitWx_FormClosing ex:" + ex.Message);
            }
        }


        /// <summary>
        /// Posts _copypay to /sisspay/traderefund with a fixed 63-second timeout in place of the
        /// global one, and keeps the raw reply in _strRefund for the completed handler.
        /// </summary>
        private void bwRefund_DoWork(object sender, DoWorkEventArgs e)
        {
            JsonSerializerSettings jsetting = new JsonSerializerSettings();
            jsetting.DefaultValueHandling = DefaultValueHandling.Ignore;
            string strXXX = JsonConvert.SerializeObject(_copypay, jsetting);
            string ipAddr = this.payinfo.server_ip;
            string url = "http://" + ipAddr + ":" + GParam._evmetorPayPort + "/sisspay/traderefund";
            GLog.WLog("退款开始");
            DateTime dtiStart = DateTime.Now;
            //退款 需要足够的等待时间.
            this._strRefund = MU.HttpReq(url, strXXX, 63);
            double t = (DateTime.Now - dtiStart).TotalSeconds;
            string msgM = " 耗时：" + t.ToString("N2") + "秒";
            GLog.WLog("退款结束：" + msgM + " 。" + this._strRefund);
            if (t >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + msgM);
            }
        }
        private string _strRefund = "";
        /// <summary>
        /// Refund outcome. Every path closes the form except one: a SYSTEMERROR from the SWIFTPASS
        /// channel, which starts bwRefundQuery and leaves the form open until that worker finishes.
        /// On success, TRADE_SUCCESS means the refund was accepted. The original pay way goes to RT
        /// and FrmMain, and the order is removed from today's history.
        /// </summary>
        private void bwRefund_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Exception ex = e.Error;
                MU.ShowOK_top(ex.Message);
                //退款时发生异常.
                this.LabelReturnMsg = "退款失败:" + ex.Message;
                GLog.WLog(ex.Message);
                Close();
                return;
            }
            EvmetorWxpayWCF.EvmetorPayRetInfo retinfo = null;
            try
            {
                retinfo = JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(this._strRefund);
            }
            catch (Exception ex)
            {
                GLog.WLog(this._strRefund);
                MU.ShowOK_top(ex.Message);
                Close();
                return;
            }
            if ((retinfo != null))
            {
                if (!string.IsNullOrEmpty(retinfo.code)
                    && retinfo.code.Trim().ToUpper()
                    == EvmetorPayReturnCode.SUCCESS.ToString())
                {
                    this._trade_status = EvmetorPayTradeStatus.TRADE_SUCCESS;
                    this._EvmetorPayChannel = retinfo.evmetor_pay_channel;
                    if (!string.IsNullOrEmpty(this.payinfo.pay_way))
                    {
                        this.RT.mobile_pay_way = this.payinfo.pay_way;
                        FrmMain._EvmetorMobilePayWay = this.payinfo.pay_way;
                    }
                    DelHisOrder(this.payinfo.out_trade_no);
                    Close();
                    return;
                }
                if (!string.IsNullOrEmpty(retinfo.msg)) { 
                    if(retinfo.msg.Contains("SYSTEMERROR"))
                    {
                        if(EvmetorPayChannel.SWIFTPASS.ToString() == retinfo.evmetor_pay_channel)
                        {
                            bwRefundQuery.RunWorkerAsync();
                            return;
                        }
                    }
                }
                string txt = "退款失败:" + retinfo.code + " " + retinfo.msg;
                // REFUND_FEE_INVALID is replaced by a text saying the refunds so far would exceed
                // the paid amount, or the amount is invalid.
                if (!string.IsNullOrEmpty(retinfo.msg) && retinfo.msg.Contains("REFUND_FEE_INVALID"))
                {
                    txt = "退款失败:" + retinfo.code + " 累计退款金额大于支付金额（或退款金额无效）,REFUND_FEE_INVALID";
                }
                this.LabelReturnMsg = txt;
                GLog.WLog(txt);
                MU.ShowOK_top(txt);
            }
            else
            {
                this.LabelReturnMsg = "退款失败:未能连接到服务。";
            }
            Close();
            return;
        }
        private string _strPrecreate = "";
        /// <summary>
        /// Posts _copypay to /sisspay/AlipayV2precreate. Unlike the other requests it serializes
        /// every member, default values included, and calls HttpReq without a timeout. The reply is
        /// kept in _strPrecreate.
        /// </summary>
        private void bwPrecreate_DoWork(object sender, DoWorkEventArgs e)
        {
            GLog.WLog("创建二维码开始");
            string strXXX = JsonConvert.SerializeObject(_copypay);
            string ipAddr = this.payinfo.server_ip;
            string url = "http://" + ipAddr + ":" + GParam._evmetorPayPort + "/sisspay/AlipayV2precreate";
            this._strPrecreate = MU.HttpReq(url, strXXX);
            GLog.WLog("创建二维码结束：" + this._strPrecreate);
        }
        private void bwPrecreate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
        /// <summary>
        /// Saves six order fields under GParam.IniSectionName in the last-query ini, then appends
        /// the order to today's history file. DelLast later deletes the whole ini. Only the history
        /// step has its own exception handling; an ini write failure reaches the caller.
        /// </summary>
        public void WriteLastQueryOrderIni(string tradeStatus)
        {
            SIIniFile.SetLocalSysParam(GParam.IniSectionName,
                    "trade_status", tradeStatus,
                    GParam.EvmetorPayLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName,
                    "out_trade_no", payinfo.out_trade_no,
                    GParam.EvmetorPayLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName,
                    "flow_no", payinfo.flow_no,
                    GParam.EvmetorPayLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName,
                    "total_amount", payinfo.total_amount,
                    GParam.EvmetorPayLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName,
                    "pay_way", payinfo.pay_way,
                    GParam.EvmetorPayLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName,
                    "OrgTradeTime", payinfo.OrgTradeTime,
                    GParam.EvmetorPayLastQueryOrderIniFname);
            WriteLastOrderTxt(payinfo);
        }
        /// <summary>
        /// Appends one history_order to a per-day JSON file, EvmetorPayHistoryOrder_ plus
        /// yyyy-MM-dd plus .txt, in an EvmetorPayHistoryOrder folder beside the assembly. The
        /// folder is created when missing. The file is read whole, the list extended, and the file
        /// rewritten in full. Any failure is logged and ignored.
        /// </summary>
        public static void WriteLastOrderTxt(EvmetorPayInfo payinfo)
        {
            try
            {
                // The ALI default is always replaced. interface_type 2 stores payinfo.pay_way as
                // is; any other type derives the way from auth_code.
                string paywayx = EvmetorMobilePayWay.ALI.ToString();
                if (payinfo.interface_type == 2)
                {
                    paywayx = payinfo.pay_way;//标准模式直接传支付类型.
                }
                else
                {
                    paywayx = EvmetorPayUtil.MobilePayWay(payinfo.auth_code);
                }

                history_order item0 = new history_order();
                item0.order_time = DateTime.Now;
                item0.out_trade_no = payinfo.out_trade_no;
                item0.flow_no = payinfo.flow_no;
                item0.total_amount = payinfo.total_amount;
                item0.pay_way = paywayx;
                item0.interface_type = payinfo.interface_type;
                List<history_order> joHis = new List<history_order>();
                string fpath = Path.Combine(Path.GetDirectoryName(
                             Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName),
                           "EvmetorPayHistoryOrder");
                if (!Directory.Exists(fpath))
                {
                    Directory.CreateDirectory(fpath);
                }
                string fn = "EvmetorPayHistoryOrder_"
                                       + DateTime.Now.ToString("yyyy-MM-dd")
                                       + ".txt";
                string fullFn = Path.Combine(fpath, fn);

                if (File.Exists(fullFn))
                {
                    //读取，追加.
                    string str1 = "";
                    using (FileStream fs = new FileStream(fullFn,
                                      FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            str1 = sr.ReadToEnd();
                        }
                    }
                    // A missing or blank file starts a new one-item list.
                    if (string.IsNullOrEmpty(str1) || string.IsNullOrEmpty(str1.Trim()))
                    {
                        joHis.Add(item0);
                    }
                    else
                    {
                        try
                        {
                            joHis = JsonConvert.DeserializeObject<List<history_order>>(str1);
                            //重复支付时会出异常.
                            joHis.Add(item0);
                        }
                        catch (Exception exDes)
                        {
                            // Content that does not parse as a list is dropped. The file is
                            // rewritten with only the new order.
                            joHis.Add(item0);
                            GLog.WLog("WriteLastQueryOrderIni exDes:" + exDes.Message);
                        }

                    }
                }
                else
                {
                    joHis.Add(item0);
                }
                string sJo = JsonConvert.SerializeObject(joHis);
                using (FileStream fs = new FileStream(fullFn,
                FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.Write(sJo);
                    }
                }
            }
            catch (Exception ex)
            {
                //不处理
                GLog.WLog("WriteLastQueryOrderIni:" + ex.Message);
            }
        }
        /// <summary>
        /// Cancelling takes two presses. The first shows OK and a text explaining both choices,
        /// stops the countdown, and sets _stopQueryBw so the query loop ends after its current run.
        /// The second press, while OK is visible, sets ManualCancel, disables Exit against a double
        /// start, and runs one final 6-second query in bwAgainQuery, which decides between a final
        /// result and Cancel.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            GLog.WLog("点击了退出");
            if (btnOK.Visible)
            {
                this.ManualCancel = true;
                //第二次查询交易: 由于涉及其它线程很多文档操作，先用一个异步进程查询.
                btnExit.Enabled = false;
                lblMsg.Text = "正在确认交易状态，请稍等……";
                this.bwAgainQuery.RunWorkerAsync();
                return;
            }

            btnOK.Visible = true;
            btnOK.Focus();
            lblMsg.Text = "顾客正在支付中，请按以下的场景选择：\r\n\r\n1、如果确认顾客交易支付成功，请选择确定键，将继续查询\r\n当前交易。\r\n\r\n2、如果确认顾客取消了当前支付交易，请选择取消键，将\r\n回到结算界面，请再次按思迅Pay付款或改用其它方式付款。\r\n";
            this.timer1.Enabled = false;
            lblTick.Visible = false;
            this._stopQueryBw = true;
        }

        /// <summary>
        /// Runs a query on the UI thread, so the window blocks for up to the global timeout. A
        /// final result lets QueryRstPorc close the form. A thrown exception, a null reply or a
        /// still-waiting state count as not found: the press is counted and shown in red.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            EvmetorWxpayWCF.EvmetorPayRetInfo retinfo = null;
            try
            {
                retinfo = QueryCore();
            }
            catch (Exception ex)
            {
                GLog.WLog("btnOK_Click:" + MU.GED(ex));
            }
            if (QueryRstPorc(retinfo))
            {
                return;
            }

            _btnClick++;
            lblLoading.Text = string.Format("没有查到支付成功交易{0}次，可继续按确定查询支付交易", _btnClick.ToString());
            lblLoading.ForeColor = Color.Red;
            return;
        }
        /// <summary>
        /// Deletes the last-query ini written by WriteLastQueryOrderIni. File.Delete does nothing
        /// when the file is missing, and any other error is ignored.
        /// </summary>
        private void DelLast()
        {
            try
            {
                GLog.WLog("D Last");
                File.Delete(GParam.EvmetorPayLastQueryOrderIniFname);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 查询队列.
        /// </summary>
        /// <returns>得到最终结果的返回true,需要继续查询的返回false</returns>
        private bool QueryRstPorc(EvmetorWxpayWCF.EvmetorPayRetInfo retinfo)
        {
            // Maps a query reply to a form outcome. It returns true after closing the form, and
            // false when querying should go on. With code SUCCESS, trade_status decides:
            // TRADE_SUCCESS fills RT and writes back the trade number; WAIT_BUYER_PAY continues;
            // NOTPAY, PAYERROR, TRADE_CLOSED and REVOKED set _trade_status and remove the
            // last-order file; any other state, including a blank one, closes with the state in
            // the text and no DelLast.
            string tradestate = "";
            if (retinfo != null)
            {
                if (!string.IsNullOrEmpty(retinfo.code)
                    && retinfo.code.Trim().ToUpper() == EvmetorPayReturnCode.SUCCESS.ToString())
                {
                    if (!string.IsNullOrEmpty(retinfo.trade_status)
                        && !string.IsNullOrEmpty(retinfo.trade_status.Trim()))
                    {
                        tradestate = retinfo.trade_status.Trim().ToUpper();
                    }
                    if (tradestate == EvmetorPayTradeStatus.TRADE_SUCCESS.ToString())
                    {
                        this.DelLast();
                        this.timer1.Enabled = false;
                        this._trade_status = EvmetorPayTradeStatus.TRADE_SUCCESS;
                        this.RT.trade_no = retinfo.trade_no;
                        this.RT.total_amount = SIString.TryDec(retinfo.total_amount);
                        this.LabelReturnMsg = "支付成功！";
                        if (!string.IsNullOrEmpty(retinfo.pay_way))
                        {
                            this.RT.mobile_pay_way = retinfo.pay_way;
                            FrmMain._EvmetorMobilePayWay = retinfo.pay_way;
                        }

                        EvmetorPayUtil.WriteBackTradeNo(retinfo.out_trade_no, retinfo.trade_no);
                        this.Close();
                        return true;
                    }
                    if (tradestate == EvmetorPayTradeStatus.WAIT_BUYER_PAY.ToString())
                    {
                        this.LabelReturnMsg = "支付失败,用户支付中(正在输入密码或绑定银行卡)";
                        //不应该关闭,可能是顾客还没有操作密码.
                        return false;
                    }
                    if (tradestate == EvmetorPayTradeStatus.NOTPAY.ToString())
                    {
                        this.DelLast();
                        this.timer1.Enabled = false;
                        this._trade_status = EvmetorPayTradeStatus.NOTPAY;
                        this.LabelReturnMsg = "支付失败，客户在手机上关闭了付款界面(密码输入界面点击了关闭)。";
                        this.Close();
                        return true;
                    }
                    if (tradestate == EvmetorPayTradeStatus.PAYERROR.ToString())
                    {
                        this.DelLast();
                        this.timer1.Enabled = false;
                        this._trade_status = EvmetorPayTradeStatus.PAYERROR;
                        this.LabelReturnMsg = "支付失败，需要重新扫码。(输错密码或其他原因，如银行返回失败。)";
                        this.Close();
                        return true;
                    }
                    if (tradestate == EvmetorPayTradeStatus.TRADE_CLOSED.ToString())
                    {
                        this.DelLast();
                        this.timer1.Enabled = false;
                        this._trade_status = EvmetorPayTradeStatus.TRADE_CLOSED;
                        this.LabelReturnMsg = "交易已关闭，顾客未付款。若要收款，请重新扫码！";
                        this.Close();
                        return true;
                    }
                    if (tradestate == EvmetorPayTradeStatus.REVOKED.ToString())
                    {
                        this.DelLast();
                        this.timer1.Enabled = false;
                        this._trade_status = EvmetorPayTradeStatus.REVOKED;
                        this.LabelReturnMsg = "交易已被撤销，顾客未付款。若要收款，请重新扫码！";
                        this.Close();
                        return true;
                    }
                    this.LabelReturnMsg = "交易失败！" + tradestate;
                    this.Close();
                    return true;
                }
                //退款交易200 空，查询交易  "code":"" ,"msg" "ERROR" ,超时编码1019
                if (!string.IsNullOrEmpty(retinfo.code))
                {
                    if (EvmetorPayUtil.ContainsSpecMsg(retinfo.msg)
                        && (GParam._curPayCliOperType == PayClientOperType.Common))
                    {
                        return false;
                    }
                    string strx = retinfo.code;
                    if (!string.IsNullOrEmpty(retinfo.msg))
                    {
                        strx += retinfo.msg;
                    }
                    this.LabelReturnMsg = strx;
                    this.Close();
                    return true;
                }
                this.LabelReturnMsg = "未知结果！";
                this.Close();
                return true;
            }
            else
            {
                this.LabelReturnMsg = "没有拿返回结果！";
                GLog.WLog(this.LabelReturnMsg);
            }
            return false;
        }

        /// <summary>
        /// Removes one order from today's history file; files from earlier days are not searched.
        /// The scan runs from the end and removes only the newest entry whose trimmed out_trade_no
        /// matches. The file is rewritten only when something was removed, and an emptied list is
        /// written as an empty string, which WriteLastOrderTxt reads as an empty history. An entry
        /// with a null out_trade_no makes Trim throw; that is logged and the file is left as it
        /// was.
        /// </summary>
        public void DelHisOrder(string out_trade_no)
        {
            try
            {
                List<history_order> joHis = new List<history_order>();
                string fpath = Path.Combine(Path.GetDirectoryName(
                             Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName),
                           "EvmetorPayHistoryOrder");
                string fn = "EvmetorPayHistoryOrder_"
                                       + DateTime.Now.ToString("yyyy-MM-dd")
                                       + ".txt";
                string fullFn = Path.Combine(fpath, fn);

                if (File.Exists(fullFn))
                {
                    //读取.
                    string str1 = "";
                    using (FileStream fs = new FileStream(fullFn,
                                      FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            str1 = sr.ReadToEnd();
                        }
                    }
                    if (!string.IsNullOrEmpty(str1) && !string.IsNullOrEmpty(str1.Trim()))
                    {
                        try
                        {
                            joHis = JsonConvert.DeserializeObject<List<history_order>>(str1);
                            if (joHis != null && joHis.Count > 0)
                            {
                                bool blPaid = false;//是否找到了.
                                for (int i = joHis.Count - 1; i >= 0; i--)
                                {

                                    if (joHis[i].out_trade_no.Trim() == out_trade_no.Trim())
                                    {
                                        blPaid = true;
                                        joHis.RemoveAt(i);
                                        break;
                                    }
                                }
                                if (blPaid)
                                {
                                    //写入文件.
                                    string sJo = "";
                                    if (joHis != null && joHis.Count > 0)
                                    {
                                        sJo = JsonConvert.SerializeObject(joHis);
                                    }
                                    using (FileStream fs = new FileStream(fullFn,
                                FileMode.Create, FileAccess.Write))
                                    {
                                        using (StreamWriter sw = new StreamWriter(fs))
                                        {
                                            sw.Write(sJo);
                                        }
                                    }
                                    GLog.WLog("DelHisOrder 商户单号从历史列表中移除:" + out_trade_no);
                                }
                            }
                        }
                        catch (Exception exDes)
                        {
                            GLog.WLog("DelHisOrder exDes:" + exDes.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //不处理
                GLog.WLog("DelHisOrder:" + ex.Message);
            }
        }

        /// <summary>
        /// Final check after the second Exit press, with a short 6-second timeout. The reply is
        /// passed through e.Result. An exception becomes e.Error instead, and reading e.Result in
        /// the completed handler then throws.
        /// </summary>
        private void bwAgainQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            EvmetorWxpayWCF.EvmetorPayRetInfo retinfoAgain = QueryCore(6);
            e.Result = retinfoAgain;
        }

        /// <summary>
        /// Re-enables Exit first. If the reply is final, QueryRstPorc has already closed the form.
        /// Any other reply, or none, sets _exit and returns Cancel, so the caller treats the
        /// payment as not made. When the worker failed, reading e.Result throws, and the catch
        /// closes the form without setting DialogResult.
        /// </summary>
        private void bwAgainQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                //其它情况视作取消.
                this.btnExit.Enabled = true;
                if (e.Result != null)
                {
                    EvmetorWxpayWCF.EvmetorPayRetInfo retinfo = e.Result as EvmetorWxpayWCF.EvmetorPayRetInfo;
                    if (!this.QueryRstPorc(retinfo))
                    {
                        this._exit = true;
                        this.DialogResult = DialogResult.Cancel;//走到这一步一般要重新输入付款码，再付一次了.
                        return;
                    }
                    else
                    {
                        //内部已经将退出.
                        return;
                    }
                }
                this._exit = true;
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                GLog.WLog("bwAgainQuery_RunWorkerCompleted ex:" + MU.GED(ex));
                this.Close();
            }
        }
        /// <summary>
        /// Runs when a SWIFTPASS refund reports SYSTEMERROR. It posts the same _copypay to
        /// /sisspay/traderefundQuery with the 63-second refund timeout, and passes the raw reply
        /// string through e.Result.
        /// </summary>
        private void bwRefundQuery_DoWork(object sender, DoWorkEventArgs e)
        {

            JsonSerializerSettings jsetting = new JsonSerializerSettings();
            jsetting.DefaultValueHandling = DefaultValueHandling.Ignore;
            string strXXX = JsonConvert.SerializeObject(_copypay, jsetting);
            string ipAddr = this.payinfo.server_ip;
            string url = "http://" + ipAddr + ":" + GParam._evmetorPayPort + "/sisspay/traderefundQuery";
            GLog.WLog("退款查询开始");
            DateTime dtiStart = DateTime.Now;
            //退款 需要足够的等待时间.
            string rfd = MU.HttpReq(url, strXXX, 63);
            e.Result = rfd;
            double t = (DateTime.Now - dtiStart).TotalSeconds;
            string msgM = " 耗时：" + t.ToString("N2") + "秒";
            GLog.WLog("退款查询结束：" + msgM + " 。" + rfd);
            if (t >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + msgM);
            }
        }

        /// <summary>
        /// Confirms the refund from the query. Every path closes the form, and every failure tells
        /// the operator to check the refund in the merchant back office. Only a SUCCESS code
        /// together with org_xml can mark success, and only after the refund list in that XML is
        /// read.
        /// </summary>
        private void bwRefundQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Exception ex = e.Error;
                MU.ShowOK_top(ex.Message);
                //退款时发生异常.
                this.LabelReturnMsg = "退款失败:请联系管理员，在商户后台确认退款状态！" + ex.Message;
                GLog.WLog(ex.Message);
                Close();
                return;
            }
            if (e.Result == null)
            {
                this.LabelReturnMsg = "退款失败:无法获取退款查询结果！请联系管理员，在商户后台确认退款状态！";
                GLog.WLog(this.LabelReturnMsg);
                MU.ShowOK_top(this.LabelReturnMsg);
                Close();
                return;
            }
            EvmetorWxpayWCF.EvmetorPayRetInfo retinfo = null;
            try
            {
                retinfo = JsonConvert.DeserializeObject<EvmetorWxpayWCF.EvmetorPayRetInfo>(e.Result.ToString());
            }
            catch (Exception ex)
            {
                GLog.WLog(e.Result.ToString());
                MU.ShowOK_top(ex.Message);
                Close();
                return;
            }
            if ((retinfo != null))
            {
                if (!string.IsNullOrEmpty(retinfo.code)
                    && retinfo.code.Trim().ToUpper()
                    == EvmetorPayReturnCode.SUCCESS.ToString()
                    && !string.IsNullOrEmpty(retinfo.org_xml))//服务器的办法返回了全部信息
                {                                
                    swiftpass.utils.ClientResponseHandler client = new swiftpass.utils.ClientResponseHandler();
                    client.setContent(retinfo.org_xml);
                    Hashtable parameters = client.getAllParameters();
                    // The XML is turned into a Hashtable. refund_count N > 0 selects the newest
                    // refund's key. With refund_count "3" the key is refund_status_2; a missing
                    // key or a count of 0 is reported as a failed query.
                    if (parameters.Contains("refund_count") && SIString.TryInt(parameters["refund_count"].ToString())>0)
                    {
                        var sts = EvmetorRefundStatus.NOTSURE;
                        var status = sts.ToString();
                        string statusKey = "refund_status_" + (SIString.TryInt(parameters["refund_count"].ToString()) - 1).ToString();
                        if (parameters.Contains(statusKey))
                        {
                            status = parameters[statusKey].ToString();
                            GLog.WLog("退款状态：" + status);
                            sts = EvmetorRefundStatus.SUCCESS;
                            
                            // SUCCESS is compared first. Only if it does not match is sts set to
                            // PROCESSING and compared again, so a refund still processing counts
                            // as done as well.
                            if (sts.ToString() == status || (sts = EvmetorRefundStatus.PROCESSING).ToString() == status)
                            {
                                this._trade_status = EvmetorPayTradeStatus.TRADE_SUCCESS;
                                this._EvmetorPayChannel = retinfo.evmetor_pay_channel;
                                if (!string.IsNullOrEmpty(retinfo.trade_no))
                                {
                                    this.RT.trade_no = retinfo.trade_no;
                                }
                                if (!string.IsNullOrEmpty(this.payinfo.pay_way))
                                {
                                    this.RT.mobile_pay_way = this.payinfo.pay_way;
                                    FrmMain._EvmetorMobilePayWay = this.payinfo.pay_way;
                                }
                                DelHisOrder(this.payinfo.out_trade_no);
                                Close();
                                return;                               
                            }
                            else
                            {
                                string txt1 = string.Format("退款状态为:{0},请联系管理员，在商户后台确认退款状态！", status);
                                this.LabelReturnMsg = txt1;
                                GLog.WLog(txt1);
                                MU.ShowOK_top(txt1);
                            }

                        }
                        else
                        {
                            string txt2 = "退款查询失败:请联系管理员，在商户后台确认退款状态！";
                            this.LabelReturnMsg = txt2;
                            GLog.WLog(txt2);
                            MU.ShowOK_top(txt2);
                        }
                    }
                    else
                    {
                        string txt3 = "退款查询失败:请联系管理员，在商户后台确认退款状态！";
                        this.LabelReturnMsg = txt3;
                        GLog.WLog(txt3);
                        MU.ShowOK_top(txt3);
                    }
                    Close();                    
                    return;
                }
                // A reply with a code other than SUCCESS, or without org_xml, ends here with code
                // and message shown to the operator.
                string txt = "退款查询失败:请联系管理员，在商户后台确认退款状态！" + retinfo.code + " " + retinfo.msg;
                this.LabelReturnMsg = txt;
                GLog.WLog(txt);
                MU.ShowOK_top(txt);
            }
            else
            {
                this.LabelReturnMsg = "退款查询失败:未能连接到服务。请联系管理员，在商户后台确认退款状态！";
            }
            Close();
            return;
        }

    }
}
