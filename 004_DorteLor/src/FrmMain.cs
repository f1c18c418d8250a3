/*
 * Runs a modal window that takes one EvmetorPayInfo document through a barcode payment or a
 * refund, and reports the result through the PayReturnToProduct object passed in. The constructor
 * builds file paths beside the assembly. FrmMain_Load picks pay or refund mode from interface_type
 * and may offer to resume an unfinished query. btnOk_Click checks the amount and barcode, then
 * hands the document to a FrmWaitEvmetor dialog. A second panel lists stored orders from today and
 * yesterday so one can be re-queried by hand, and every finishing path sets _isCancel before
 * calling EnvExit.
 */
namespace DorteLor
{
    using ICSharpCode.SharpZipLib.Zip;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    public class FrmMain : Form
    {
        /// <summary>
        /// Set by btnOk_Click and cleared after an Enter-triggered btnOk_Click returns. While it is
        /// set, Enter, Escape and the cancel picture are ignored, so a payment in progress is
        /// neither started again nor aborted from this window.
        /// </summary>
        private bool isBusy = false;
        /// <summary>
        /// Starts true, so any exit that does not first record a success reports tradeflag 0
        /// through EnvExit.
        /// </summary>
        public bool _isCancel = true;
        private EvmetorPayInfo payinfo;//主传入单据--基本上永久不变
        /// <summary>
        /// Rebuilt by EvmetorPayUtil.MakeModel from the outgoing document just before each wait
        /// dialog opens. It is passed to that dialog alongside the document.
        /// </summary>
        private EvmetorPayInfo _copyPay = new EvmetorPayInfo();//付款或者退款的cop，会打印，退款会修改此单据的内容。
        /// <summary>
        /// Result object supplied by the caller. EnvExit writes the trade flag and identifying
        /// fields into it, and it is also handed to every FrmWaitEvmetor that this form opens.
        /// </summary>
        private PayReturnToProduct RT;
        private decimal _returnMoney = 0.0M;

        private string lblChkRstInitMsg = "上下键选择，回车或点击核销键(F3)。按F4后输入单号，按F5检索订单（可模糊查询）。F1返回支付。";
        private Panel pnlBarcode;
        private Panel pnlMain;
        /// <summary>
        /// Upper limit for a typed amount. It holds the total the document arrived with, captured
        /// in the constructor when IsManualAmt is "1", so later rewrites of payinfo.total_amount do
        /// not raise the limit.
        /// </summary>
        private decimal _cachedTotAmt;

        /// <summary>
        /// Static, so it keeps its value across FrmMain instances in the same process. It is set
        /// from the scanned barcode, from a grid row in CheckOder, or from the last-query ini in
        /// FrmMain_Load. EnvExit copies it to RT.mobile_pay_way when it is not empty.
        /// </summary>
        public static string _EvmetorMobilePayWay = ""; //普通付款时才有用，手工核销不会用到此变量
        /// <summary>
        /// Stores both arguments for the life of the form before any file path or amount setup
        /// runs.
        /// </summary>
        public FrmMain(EvmetorPayInfo payin, PayReturnToProduct rtin)
        {
            this.InitializeComponent();
            this.payinfo = payin;
            this.RT = rtin;
            try
            {
                GLog.WLog("开始 -----------------------------");

                // Every GParam path is built from the folder of the running assembly, so the ini,
                // txt and xml files are looked for beside the executable, not in the working
                // directory. These statics must be filled before FrmMain_Load reads
                // EvmetorPayLastQueryOrderIniFname.
                string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                GParam.InputIniFullName = Path.Combine(filePath, GParam.InputIniName);
                GParam.ResultIniFullName = Path.Combine(filePath, GParam.ResultIniName);
                GParam.InputTXTFullName = Path.Combine(filePath, GParam.InputTXTName);
                GParam.EvmetorPayLastQueryOrderIniFname = Path.Combine(filePath, GParam.EvmetorPayLastQueryOrderIni);
                GParam.InputXmlFullName = Path.Combine(filePath, GParam.InputXmlName);

                // The amount box becomes editable only in this mode. The incoming total is cached
                // first as the ceiling that both btnOk_Click and the Enter key enforce.
                if ("1" == this.payinfo.IsManualAmt)
                {
                    this._cachedTotAmt = SIString.TryDec(payinfo.total_amount);
                    this.txtAmt.ReadOnly = false;
                }
            }
            catch (Exception ex_l)
            {
                GLog.WLog("FrmMain  " + ex_l.Message);
            }
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            //退出
            EnvExit();
        }

        /// <summary>
        /// Turns _isCancel into RT.tradeflag (true gives 0, false gives 1) and copies the merchant
        /// number, current operation type, mobile pay way and OrgTradeTime onto RT before closing.
        /// Callers must set _isCancel first. Source values that are null or empty are skipped, so
        /// RT keeps whatever it held for those fields.
        /// </summary>
        public void EnvExit()
        {
            try
            {
                if (this._isCancel)
                {
                    GLog.WLog("tradeflag：0");
                    RT.tradeflag = 0;
                }
                else
                {
                    GLog.WLog("tradeflag：1");
                    RT.tradeflag = 1;
                }

                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    RT.out_trade_no = payinfo.out_trade_no;
                }

                // Copied without a check. It reflects the last operation started here: Common is
                // set by btnOk_Click and QueryOrder by CheckOder.
                RT.PayClientOperType = GParam._curPayCliOperType;

                if (!string.IsNullOrEmpty(_EvmetorMobilePayWay))
                {
                    RT.mobile_pay_way = _EvmetorMobilePayWay; //手工核销不会用到此变量
                }

                if (!string.IsNullOrEmpty(payinfo.OrgTradeTime))
                {
                    RT.OrgTradeTime = payinfo.OrgTradeTime;
                }
            }
            catch (Exception ex)
            {
                // The message names the result ini file so the operator can remove it by hand if
                // copying the result failed.
                var str = "EnvExit时异常：" + ex.Message + "请手动删除文件：" + GParam.ResultIniFullName;
                GLog.WLog(str);
                MU.ShowOK_top(str);
            }
            finally
            {
                GLog.WLog("程序退出");
                // Placed in finally so the window closes even when filling RT throws.
                Close();
            }
        }

        private Panel pnlQueryOrder;
        Label lblChkRst;
        Button btnCheckOrder;
        private DataGridView dgvMain;
        private Button btnGoPay;
        private Label label5;
        private TextBox lblMessage;
        private PictureBox pbxCancel;
        private Label lblVer;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btnGoQueryOrder;
        private PictureBox picTopLeft;
        private DataGridViewTextBoxColumn col_out_trade_no;
        private DataGridViewTextBoxColumn col_total_amount;
        private DataGridViewTextBoxColumn col_order_time;
        private DataGridViewTextBoxColumn col_trade_no;
        private DataGridViewTextBoxColumn col_interface_type;
        private Label label2;
        private DataGridViewTextBoxColumn col_pay_way;
        private Button btnQueryHisOrder;
        private TextBox txtQueryHisOrder;
        private TextBox txtBarCode;
        private TextBoxEx txtAmt;
        private NumKeyBoard numKeyBoard1;
        private IContainer components;
        private PictureBox picClose;

        /// <summary>
        /// Reached from Escape and from the cancel picture. It marks the outcome as cancelled and
        /// sets DialogResult to Cancel before EnvExit fills RT and closes.
        /// </summary>
        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {
            //通知上游支付取消了
            _isCancel = true;
            this.DialogResult = DialogResult.Cancel;
            EnvExit();
        }

        /// <summary>
        /// Validates input, stamps the document, generates a new merchant number and opens the wait
        /// dialog for a pay or a refund. A check that fails writes a message, selects the offending
        /// box and returns before any trade starts.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.isBusy = true;
            lblMessage.Visible = false;
            GParam._curPayCliOperType = PayClientOperType.Common;
            GParam.isLastOrderQuery = false;

            bool isPayFlow = true;//退货时不为true
            // interface_type 1 means refund. Any other value follows the pay flow, which needs a
            // barcode and a positive amount.
            if (GParam.interface_type == 1)
            {//退款时不需要扫码！
                isPayFlow = false;//退款模式
            }

            string barCode = this.txtBarCode.Text.Trim();
            if (isPayFlow && string.IsNullOrEmpty(barCode))
            {//退款不需要扫码
                lblMessage.Text = "手机条码不能为空！";
                lblMessage.Visible = true;
                txtBarCode.Focus();
                txtBarCode.SelectAll();
                return;
            }

            // The pay way is derived from the barcode only when one was scanned. A refund without
            // a barcode keeps the document's existing pay_way.
            if (!string.IsNullOrEmpty(barCode))
            {
                _EvmetorMobilePayWay = EvmetorPayUtil.MobilePayWay(barCode);
                payinfo.pay_way = _EvmetorMobilePayWay;
            }
            //组织此次交易时间戳
            if (string.IsNullOrEmpty(payinfo.OrgTradeTime))
            {
                payinfo.OrgTradeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            // Pay needs a value above zero and refund a value below zero. For example, "-12.50"
            // passes in refund mode, while "0" is refused in both modes.
            decimal curTotalAmt = SIString.TryDec(txtAmt.Text.Trim());
            if (isPayFlow && curTotalAmt <= 0.0M)
            {
                lblMessage.Text = "销售付款金额不能小于等于0";
                lblMessage.Visible = true;
                txtAmt.Focus();
                txtAmt.SelectAll();
                return;
            }

            if (!isPayFlow)
            {//退款模式
                if (curTotalAmt >= 0.0M)
                {
                    lblMessage.Text = "退货付款金额不能大于等于0";
                    lblMessage.Visible = true;
                    txtAmt.Focus();
                    txtAmt.SelectAll();
                    return;
                }
            }

            // Example: with a cached total of 100.00, typing 120 is refused with the limit shown
            // as 100.00. Typing 80 rewrites total_amount to "80.00", so the wait dialog and later
            // RT readers see the reduced amount.
            if ("1" == this.payinfo.IsManualAmt) //手工输入面值
            {
                if (isPayFlow && curTotalAmt > this._cachedTotAmt)
                {
                    lblMessage.Text = "付款金额不能大于" + this._cachedTotAmt.ToString("F2");
                    lblMessage.Visible = true;
                    txtAmt.Focus();
                    txtAmt.SelectAll();
                    return;
                }
                this.payinfo.total_amount = curTotalAmt.ToString("F2");
            }
            try
            {
                // A fresh number is made on every attempt. Pay overwrites out_trade_no, so each
                // retry is a new trade. Refund writes it to out_request_no instead, so
                // out_trade_no still names the trade being refunded.
                string out_trade_no = EvmetorPayUtil.MakeOutTradeNo(payinfo);
                payinfo.auth_code = barCode;
                if (isPayFlow)
                {
                    payinfo.out_trade_no = out_trade_no;//此处直接替换原始单据--付款流程
                }
                else
                {//退款流程
                    payinfo.out_request_no = out_trade_no;
                }
                // The copy is made after the numbers and barcode are assigned, so it carries them.
                this._copyPay = EvmetorPayUtil.MakeModel(payinfo);//com 口需要产生的打印单据
                if (isPayFlow)
                {//付款流程
                    //付款模式
                    this.BarCodePay(payinfo, this._copyPay);
                }
                else
                {
                    //退货模式
                    //进入支付界面
                    this.BarCodeReturn(payinfo, this._copyPay);
                }

            }
            catch (Exception ex_b)
            {
                GLog.WLog("btnok:" + ex_b.Message);
                MU.ShowOK_top(ex_b.Message);
            }
        }

        /// <summary>
        /// Joins the first eight characters of softdog_id, branch_no, flow_no and
        /// GParam.RandomNoLen random digits. Example: softdog_id "ABCDEFGHIJ", branch_no "01",
        /// flow_no "123" and RandomNoLen 3 give "ABCDEFGH01123" plus three digits, each from
        /// Random.Next(9) and so between 0 and 8.
        /// </summary>
        public string MakeOutTradeNo()
        {
            Random ran = new Random();
            string softdog_id = payinfo.softdog_id;
            // A blank or whitespace-only softdog_id is replaced by eight zeros, so the prefix
            // always has eight characters.
            if (string.IsNullOrEmpty(softdog_id) || string.IsNullOrEmpty(softdog_id.Trim()))
            {
                softdog_id = "00000000";
            }
            if (softdog_id.Length > 8)
            {
                softdog_id = softdog_id.Substring(0, 8);
            }
            string vTranNumber = payinfo.flow_no;
            //生成随机数 
            string ranNum = string.Empty;
            for (int i = 1; i <= GParam.RandomNoLen; i++)
            {
                ranNum += ran.Next(9);
            }
            return softdog_id + payinfo.branch_no + vTranNumber + ranNum;
        }

        /// <summary>
        /// Runs one barcode payment through a modal FrmWaitEvmetor in trans mode, then decides from
        /// its outcome whether this window closes or stays for another attempt.
        /// </summary>
        public void BarCodePay(EvmetorPayInfo payinfo, EvmetorPayInfo copyPay)
        {
            try
            {
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    GLog.WLog(" 商户单号：" + payinfo.out_trade_no);
                }
                // TopMost is dropped so the modal wait form can sit above this window. It is
                // restored once the dialog returns.
                this.TopMost = false;
                FrmWaitEvmetor waitFrm = new FrmWaitEvmetor(payinfo, this._copyPay, MyTradeType.trans, RT);
                waitFrm.TopMost = true;
                waitFrm.ShowDialog();
                // The barcode box is emptied so the next attempt starts from a new scan.
                txtBarCode.Clear();
                this.TopMost = true;
                txtBarCode.Clear();
                txtBarCode.Focus();
                GLog.WLog("重新顶置本窗口");
                // The window is found by its caption, which InitializeComponent sets to "FrmMain",
                // and brought back to the foreground after the dialog closes.
                IntPtr fHwnd = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(fHwnd);
                // A success exits with tradeflag 1, and a manual cancel in the dialog exits with
                // 0. Any other outcome leaves this window open with the dialog's message, so the
                // cashier can rescan.
                if (waitFrm.trade_status == EvmetorPayTradeStatus.TRADE_SUCCESS)
                {
                    _isCancel = false;
                    EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(waitFrm.LabelReturnMsg))
                    {
                        lblMessage.Visible = true;
                        lblMessage.Text = waitFrm.LabelReturnMsg;
                    }
                    if (waitFrm.ManualCancel)
                    {
                        _isCancel = true;
                        EnvExit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the window stays open.
                GLog.WLog("barcodepay:" + ex.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Runs one refund through FrmWaitEvmetor in refund mode. Unlike the pay flow, any outcome
        /// other than success closes the window with tradeflag 0, so each form attempts at most one
        /// refund.
        /// </summary>
        public void BarCodeReturn(EvmetorPayInfo payinfo, EvmetorPayInfo copyPay)
        {
            try
            {
                if (!string.IsNullOrEmpty(payinfo.out_request_no))
                {
                    GLog.WLog("商户退款单号：" + payinfo.out_request_no);
                }
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    GLog.WLog(" out_trade_no：" + payinfo.out_trade_no);
                }
                this.TopMost = false;
                FrmWaitEvmetor waitFrm = new FrmWaitEvmetor(payinfo, this._copyPay, MyTradeType.refund, RT);
                waitFrm.TopMost = true;
                waitFrm.ShowDialog();
                // The barcode box is not cleared here because it is disabled in refund mode.
                this.TopMost = true;
                if (waitFrm.trade_status == EvmetorPayTradeStatus.TRADE_SUCCESS)
                {
                    GLog.WLog("退货成功！赋值给产品级返回单据---");
                    //产品级单据赋值
                    _isCancel = false;
                    EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(waitFrm.LabelReturnMsg))
                    {
                        lblMessage.Visible = true;
                        lblMessage.Text = waitFrm.LabelReturnMsg;
                    }
                    if (waitFrm.ManualCancel)
                    {
                        _isCancel = true;
                        EnvExit();
                    }
                    else
                    {
                        _isCancel = true;
                        EnvExit();
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("barcodereturn:" + ex.Message);
            }
            finally
            {
            }
        }

        #region 查询订单

        /// <summary>
        /// Shows the manual check panel and reloads the grid each time, so orders written since the
        /// last visit appear.
        /// </summary>
        private void btnGoQueryOrder_Click(object sender, EventArgs e)
        {
            btnGoQueryOrder.Visible = false;
            pnlMain.Visible = false;
            pnlQueryOrder.Visible = true;
            lblChkRst.Text = this.lblChkRstInitMsg;
            this.LoadHistoryOrder();
            dgvMain.Focus();
        }

        /// <summary>
        /// 加载最近两天的历史订单
        /// </summary>
        private void LoadHistoryOrder()
        {
            try
            {
                List<history_order> histList3 = new List<history_order>();
                List<history_order> histList2 = new List<history_order>();

                // Today's file is read first and yesterday's is appended. The final order comes
                // from the sort below, not from this list.
                histList3 = this.LoadHistoryOrder3(DateTime.Now);

                histList2 = this.LoadHistoryOrder3(DateTime.Now.AddDays(-1));

                if (histList2 != null && histList2.Count > 0)
                {
                    histList3.AddRange(histList2);
                }

                // A DataTable is used as the source because btnQueryHisOrder_Click casts it back
                // to apply a RowFilter. The descending order_time sort puts the newest order on
                // the first row.
                dgvMain.DataSource = histList3.ToDataTable();
                ////注意：按降序（即最新订单放到最上面）
                dgvMain.Sort(dgvMain.Columns["col_order_time"], ListSortDirection.Descending);
            }
            catch (Exception ex)
            {
                GLog.WLog("LoadHistoryOrder ex:" + ex.Message);
            }
        }

        /// <summary>
        /// Returns to the pay panel and applies the same query-button visibility rule as
        /// FrmMain_Load.
        /// </summary>
        private void btnGoPay_Click(object sender, EventArgs e)
        {
            if (payinfo.EnableQueryOrderBtn == 1)
            {//false代表不返回该按钮
                btnGoQueryOrder.Visible = true;
            }
            else
            {
                btnGoQueryOrder.Visible = false;
            }

            pnlMain.Visible = true;
            pnlQueryOrder.Visible = false;
            txtBarCode.Focus();
            lblMessage.Text = "";
        }
        #endregion

        private void btnCheckOrder_Click(object sender, EventArgs e)
        {
            CheckOder();
        }

        /// <summary>
        /// Re-queries the order in the selected grid row through a payquery wait dialog. It closes
        /// the window when the trade is confirmed or the cashier cancels, and otherwise shows the
        /// reason in lblChkRst.
        /// </summary>
        private void CheckOder()
        {
            GParam._curPayCliOperType = PayClientOperType.QueryOrder;
            try
            {
                // With no rows, whether none were loaded or the filter hid them all, a message is
                // shown and no dialog opens.
                if (dgvMain.Rows.Count < 1)
                {
                    lblChkRst.Visible = true;
                    lblChkRst.Text = "无任何记录！";
                    return;
                }

                // A shallow copy is used so payinfo keeps its own number and time unless the query
                // succeeds. The evmetor_is_checkorder flag marks this copy as a manual check.
                EvmetorPayInfo pay0 = this.payinfo.ShallowCopy();
                pay0.evmetor_is_checkorder = "1";
                //强制商户单号传入
                pay0.out_trade_no = dgvMain.CurrentRow.Cells[this.col_out_trade_no.Name].Value.ToString().Trim();
                // An order time that cannot be parsed falls back to the current time.
                pay0.OrgTradeTime = SIString.TryDateTime(dgvMain.CurrentRow.Cells[this.col_order_time.Name].Value, DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                pay0.total_amount = dgvMain.CurrentRow.Cells[this.col_total_amount.Name].Value.ToString().Trim();
                // pay_way and interface_type come from hidden grid columns. They are looked up by
                // column name, which must match the names set in InitializeComponent.
                _EvmetorMobilePayWay = dgvMain.CurrentRow.Cells[this.col_pay_way.Name].Value.ToString().Trim();//返回的view属性
                pay0.pay_way = _EvmetorMobilePayWay;//平台级统一大写形式
                string interface_type = dgvMain.CurrentRow.Cells[this.col_interface_type.Name].Value.ToString().Trim();

                if (string.IsNullOrEmpty(pay0.out_trade_no))
                {
                    lblChkRst.Visible = true;
                    lblChkRst.Text = "商户单号不能为空！";
                    return;
                }

                GLog.WLog($"手工核销，商户单号：{pay0.out_trade_no}");
                this._copyPay = EvmetorPayUtil.MakeModel(pay0);//com 口需要产生的打印单据
                this.TopMost = false;
                FrmWaitEvmetor waitFrm = new FrmWaitEvmetor(pay0, this._copyPay, MyTradeType.payquery, RT);
                waitFrm.TopMost = true;
                waitFrm.QueryThenCloseWin = true;
                waitFrm.ShowDialog();
                this.TopMost = true;//--
                //交易成功就直接退出了
                if (waitFrm.trade_status == EvmetorPayTradeStatus.TRADE_SUCCESS)
                {
                    // These are copied back because EnvExit reads out_trade_no and OrgTradeTime
                    // from payinfo, not from pay0.
                    payinfo.out_trade_no = pay0.out_trade_no;//这两个参数只在这个时候才用得到
                    payinfo.OrgTradeTime = pay0.OrgTradeTime;
                    _isCancel = false;
                    EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(waitFrm.LabelReturnMsg))
                    {
                        lblChkRst.Visible = true;
                        lblChkRst.Text = waitFrm.LabelReturnMsg;
                    }
                    // For a NOTPAY result on a row whose interface_type is "2", this fixed text
                    // replaces the dialog's message.
                    if (waitFrm.trade_status == EvmetorPayTradeStatus.NOTPAY && interface_type == "2")
                    {//付款进行中
                        lblChkRst.Text = "支付失败，顾客还未完成付款！";
                    }

                    // Without a manual cancel, the window stays on the grid so another row can be
                    // tried.
                    if (waitFrm.ManualCancel)
                    {
                        _isCancel = true;
                        EnvExit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as a missing cell value are shown to the cashier instead of being
                // logged.
                lblChkRst.Visible = true;
                lblChkRst.Text = ex.Message;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Empty search text reloads both days from disk, which replaces the DataTable and so drops
        /// any earlier filter. Otherwise the current table is filtered in place.
        /// </summary>
        private void btnQueryHisOrder_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtQueryHisOrder.Text))
            {
                this.LoadHistoryOrder();
            }
            else
            {
                try
                {
                    //查询条件为商户单号，模糊查询先这样做了，未来遇到性能问题看怎么优化（2019-11-22）
                    DataTable myDt = (DataTable)dgvMain.DataSource;
                    // The typed text is matched anywhere in three columns. For example, 2019 gives
                    // "out_trade_no LIKE '%2019%' OR total_amount LIKE '%2019%' OR trade_no LIKE
                    // '%2019%'".
                    var str = string.Format(" out_trade_no LIKE '%{0}%' OR total_amount LIKE '%{0}%' OR trade_no LIKE '%{0}%'", EscapeFilterValue(this.txtQueryHisOrder.Text));
                    myDt.DefaultView.RowFilter = str;//查询
                }
                catch (Exception ex)
                {
                    GLog.WLog("btnQueryHisOrder_Click ex:" + ex.Message);
                }
            }
            dgvMain.Focus();
        }

        /// <summary>
        /// Makes typed text a literal inside a DataColumn expression LIKE string. A single quote is
        /// doubled so it stays inside the quoted literal, and [, ], * and % are wrapped in brackets
        /// so they match themselves instead of acting as wildcards. Example: a'b% becomes a''b[%].
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\'':
                        sb.Append("''");
                        break;
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        sb.Append('[').Append(c).Append(']');
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        private void FrmMain_Paint(object sender, PaintEventArgs e)
        {
            RoundFormPainter.Paint(this.lblMessage, e);
        }

        /// <summary>
        /// Reads one day's order list from a JSON file. It returns an empty list when the file is
        /// missing, blank or not valid JSON, and logs errors instead of throwing them.
        /// </summary>
        private List<history_order> LoadHistoryOrder3(DateTime dtiDate)
        {
            List<history_order> histList = new List<history_order>();
            try
            {
                var tmpFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string hisFullFld = Path.Combine(tmpFolder, "EvmetorPayHistoryOrder");
                // The folder is created even on a read, so later writers find it in place.
                if (!Directory.Exists(hisFullFld))
                {
                    Directory.CreateDirectory(hisFullFld);
                }

                // The file name pattern is EvmetorPayHistoryOrder_yyyy-MM-dd.txt in a folder next
                // to the assembly, and the folder is created if missing.
                var fiqn = "EvmetorPayHistoryOrder_" + dtiDate.ToString("yyyy-MM-dd") + ".txt";
                var fiFullName = Path.Combine(hisFullFld, fiqn);

                if (File.Exists(fiFullName))
                {
                    string sContent = "";
                    using (FileStream fs = new FileStream(fiFullName, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            sContent = sr.ReadToEnd();
                        }
                    }

                    if (!string.IsNullOrEmpty(sContent) && !string.IsNullOrEmpty(sContent.Trim()))
                    {
                        //为空字符直接 DeserializeObject会报异常
                        try
                        {
                            histList = JsonConvert.DeserializeObject<List<history_order>>(sContent);
                        }
                        catch (Exception ex)
                        {
                            GLog.WLog("LoadHistoryOrder3 exDes:" + ex.Message);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("LoadHistoryOrder3 ex:" + ex.Message);
            }
            return histList;
        }

        /// <summary>
        /// Ignored while a payment started by btnOk_Click is marked busy. Otherwise it cancels the
        /// same way Escape does.
        /// </summary>
        private void pbxCancel_Click(object sender, EventArgs e)
        {//取消按钮
            GLog.WLog("主窗口'取消'被按下");
            if (isBusy)
            {
                return;
            }
            GLog.WLog("主窗口isBusy pass");
            btnEsc_Click(sender, e);
        }

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. The grid columns bind to history_order property names through
        /// DataPropertyName, and the pay_way and interface_type columns are hidden. KeyPreview lets
        /// FrmMain_KeyDown see keys before the focused control, and the caption "FrmMain" is what
        /// FindWindow searches for.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.pnlMain = new Panel();
            this.pbxCancel = new PictureBox();
            this.lblMessage = new TextBox();
            this.pnlBarcode = new Panel();
            this.txtBarCode = new TextBox();
            this.pnlQueryOrder = new Panel();
            this.btnQueryHisOrder = new Button();
            this.txtQueryHisOrder = new TextBox();
            this.label2 = new Label();
            this.lblChkRst = new Label();
            this.btnCheckOrder = new Button();
            this.dgvMain = new DataGridView();
            this.col_out_trade_no = new DataGridViewTextBoxColumn();
            this.col_total_amount = new DataGridViewTextBoxColumn();
            this.col_order_time = new DataGridViewTextBoxColumn();
            this.col_pay_way = new DataGridViewTextBoxColumn();
            this.col_trade_no = new DataGridViewTextBoxColumn();
            this.col_interface_type = new DataGridViewTextBoxColumn();
            this.btnGoPay = new Button();
            this.label5 = new Label();
            this.lblVer = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.picTopLeft = new PictureBox();
            this.picClose = new PictureBox();
            this.btnGoQueryOrder = new Button();
            this.txtAmt = new TextBoxEx(this.components);
            this.numKeyBoard1 = new NumKeyBoard();
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)(this.pbxCancel)).BeginInit();
            this.pnlBarcode.SuspendLayout();
            this.pnlQueryOrder.SuspendLayout();
            ((ISupportInitialize)(this.dgvMain)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)(this.picTopLeft)).BeginInit();
            ((ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = Color.Transparent;
            this.pnlMain.BackgroundImageLayout = ImageLayout.None;
            this.pnlMain.Controls.Add(this.pbxCancel);
            this.pnlMain.Controls.Add(this.lblMessage);
            this.pnlMain.Controls.Add(this.pnlBarcode);
            this.pnlMain.Controls.Add(this.numKeyBoard1);
            this.pnlMain.Location = new Point(0, 18);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(694, 489);
            this.pnlMain.TabIndex = 31;
            // 
            // pbxCancel
            // 
            this.pbxCancel.BackColor = Color.Transparent;
            this.pbxCancel.Image = (Image)resources.GetObject("pbxCancel.Image");
            this.pbxCancel.Location = new Point(453, 298);
            this.pbxCancel.Name = "pbxCancel";
            this.pbxCancel.Size = new Size(73, 69);
            this.pbxCancel.TabIndex = 23;
            this.pbxCancel.TabStop = false;
            this.pbxCancel.Visible = false;
            this.pbxCancel.Click += new EventHandler(this.pbxCancel_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.BorderStyle = BorderStyle.None;
            this.lblMessage.Font = new Font("宋体", 10F);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(163, 174);
            this.lblMessage.Multiline = true;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.ReadOnly = true;
            this.lblMessage.ScrollBars = ScrollBars.Both;
            this.lblMessage.Size = new Size(360, 48);
            this.lblMessage.TabIndex = 22;
            this.lblMessage.Visible = false;
            // 
            // pnlBarcode
            // 
            this.pnlBarcode.BackgroundImage = (Image)resources.GetObject("pnlBarcode.BackgroundImage");
            this.pnlBarcode.BackgroundImageLayout = ImageLayout.Center;
            this.pnlBarcode.Controls.Add(this.txtBarCode);
            this.pnlBarcode.Controls.Add(this.txtAmt);
            this.pnlBarcode.Location = new Point(163, 49);
            this.pnlBarcode.Name = "pnlBarcode";
            this.pnlBarcode.Size = new Size(360, 119);
            this.pnlBarcode.TabIndex = 25;
            // 
            // txtBarCode
            // 
            this.txtBarCode.BorderStyle = BorderStyle.None;
            this.txtBarCode.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtBarCode.Location = new Point(83, 72);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new Size(277, 25);
            this.txtBarCode.TabIndex = 19;
            //查询订单模块
            // 
            // pnlQueryOrder
            // 
            this.pnlQueryOrder.BackColor = Color.Transparent;
            this.pnlQueryOrder.Controls.Add(this.btnQueryHisOrder);
            this.pnlQueryOrder.Controls.Add(this.txtQueryHisOrder);
            this.pnlQueryOrder.Controls.Add(this.label2);
            this.pnlQueryOrder.Controls.Add(this.lblChkRst);
            this.pnlQueryOrder.Controls.Add(this.btnCheckOrder);
            this.pnlQueryOrder.Controls.Add(this.dgvMain);
            this.pnlQueryOrder.Controls.Add(this.btnGoPay);
            this.pnlQueryOrder.Controls.Add(this.label5);
            this.pnlQueryOrder.Location = new Point(6, 3);
            this.pnlQueryOrder.Name = "pnlQueryOrder";
            this.pnlQueryOrder.Size = new Size(688, 489);
            this.pnlQueryOrder.TabIndex = 58;
            this.pnlQueryOrder.Visible = false;
            // 
            // btnQueryHisOrder
            // 
            this.btnQueryHisOrder.BackColor = Color.Transparent;
            this.btnQueryHisOrder.BackgroundImage = (Image)resources.GetObject("btnQueryHisOrder.BackgroundImage");
            this.btnQueryHisOrder.BackgroundImageLayout = ImageLayout.Center;
            this.btnQueryHisOrder.FlatAppearance.BorderSize = 0;
            this.btnQueryHisOrder.FlatStyle = FlatStyle.Flat;
            this.btnQueryHisOrder.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnQueryHisOrder.Location = new Point(312, 56);
            this.btnQueryHisOrder.Name = "btnQueryHisOrder";
            this.btnQueryHisOrder.Size = new Size(107, 48);
            this.btnQueryHisOrder.TabIndex = 36;
            this.btnQueryHisOrder.UseVisualStyleBackColor = false;
            this.btnQueryHisOrder.Click += new EventHandler(this.btnQueryHisOrder_Click);
            // 
            // txtQueryHisOrder
            // 
            this.txtQueryHisOrder.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtQueryHisOrder.Location = new Point(76, 65);
            this.txtQueryHisOrder.Name = "txtQueryHisOrder";
            this.txtQueryHisOrder.Size = new Size(207, 26);
            this.txtQueryHisOrder.TabIndex = 35;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.WhiteSmoke;
            this.label2.Location = new Point(13, 69);
            this.label2.Name = "label2";
            this.label2.Size = new Size(69, 15);
            this.label2.TabIndex = 34;
            this.label2.Text = "检索(F4)";
            // 
            // lblChkRst
            // 
            this.lblChkRst.AutoSize = true;
            this.lblChkRst.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblChkRst.ForeColor = Color.WhiteSmoke;
            this.lblChkRst.Location = new Point(4, 33);
            this.lblChkRst.Name = "lblChkRst";
            this.lblChkRst.Size = new Size(687, 15);
            this.lblChkRst.TabIndex = 33;
            this.lblChkRst.Text = "上下键选择，回车或点击核销键(F3)。按F4后输入单号，按F5检索订单（可模糊查询）。F1返回支付。";
            // 
            // btnCheckOrder
            // 
            this.btnCheckOrder.BackColor = Color.Transparent;
            this.btnCheckOrder.BackgroundImage = (Image)resources.GetObject("btnCheckOrder.BackgroundImage");
            this.btnCheckOrder.BackgroundImageLayout = ImageLayout.Center;
            this.btnCheckOrder.FlatAppearance.BorderSize = 0;
            this.btnCheckOrder.FlatStyle = FlatStyle.Flat;
            this.btnCheckOrder.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCheckOrder.Location = new Point(430, 56);
            this.btnCheckOrder.Name = "btnCheckOrder";
            this.btnCheckOrder.Size = new Size(107, 48);
            this.btnCheckOrder.TabIndex = 32;
            this.btnCheckOrder.UseVisualStyleBackColor = false;
            this.btnCheckOrder.Click += new EventHandler(this.btnCheckOrder_Click);
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToResizeRows = false;
            this.dgvMain.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.dgvMain.BackgroundColor = Color.FromArgb(243, 251, 227);
            this.dgvMain.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(50, 204, 254);
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(50, 204, 254);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(50, 204, 254);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.Columns.AddRange(new DataGridViewColumn[] {
            this.col_out_trade_no,
            this.col_total_amount,
            this.col_order_time,
            this.col_pay_way,
            this.col_trade_no,
            this.col_interface_type});
            this.dgvMain.EnableHeadersVisualStyles = false;
            this.dgvMain.Location = new Point(1, 104);
            this.dgvMain.MultiSelect = false;
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(50, 204, 254);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlDark;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvMain.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMain.RowHeadersVisible = false;
            this.dgvMain.RowTemplate.DefaultCellStyle.Font = new Font("宋体", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dgvMain.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
            this.dgvMain.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(153, 255, 255);
            this.dgvMain.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMain.Size = new Size(685, 382);
            this.dgvMain.TabIndex = 31;
            // 
            // col_out_trade_no
            // 
            this.col_out_trade_no.DataPropertyName = "out_trade_no";
            dataGridViewCellStyle3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.col_out_trade_no.DefaultCellStyle = dataGridViewCellStyle3;
            this.col_out_trade_no.HeaderText = "商户单号";
            this.col_out_trade_no.Name = "col_out_trade_no";
            this.col_out_trade_no.ReadOnly = true;
            this.col_out_trade_no.Width = 250;
            // 
            // col_total_amount
            // 
            this.col_total_amount.DataPropertyName = "total_amount";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.col_total_amount.DefaultCellStyle = dataGridViewCellStyle4;
            this.col_total_amount.HeaderText = "金额";
            this.col_total_amount.Name = "col_total_amount";
            this.col_total_amount.ReadOnly = true;
            this.col_total_amount.Width = 65;
            // 
            // col_order_time
            // 
            this.col_order_time.DataPropertyName = "order_time";
            dataGridViewCellStyle5.Format = "MM-dd HH:mm";
            dataGridViewCellStyle5.NullValue = null;
            this.col_order_time.DefaultCellStyle = dataGridViewCellStyle5;
            this.col_order_time.HeaderText = "时间";
            this.col_order_time.Name = "col_order_time";
            this.col_order_time.ReadOnly = true;
            this.col_order_time.Width = 95;
            // 
            // col_pay_way
            // 
            this.col_pay_way.DataPropertyName = "pay_way";
            this.col_pay_way.HeaderText = "pay_way";
            this.col_pay_way.Name = "col_pay_way";
            this.col_pay_way.ReadOnly = true;
            this.col_pay_way.Visible = false;
            // 
            // col_trade_no
            // 
            this.col_trade_no.DataPropertyName = "trade_no";
            this.col_trade_no.HeaderText = "交易单号";
            this.col_trade_no.Name = "col_trade_no";
            this.col_trade_no.ReadOnly = true;
            this.col_trade_no.Width = 240;
            // 
            // col_interface_type
            // 
            this.col_interface_type.DataPropertyName = "interface_type";
            this.col_interface_type.HeaderText = "interface_type";
            this.col_interface_type.Name = "col_interface_type";
            this.col_interface_type.ReadOnly = true;
            this.col_interface_type.Visible = false;
            // 
            // btnGoPay
            // 
            this.btnGoPay.BackColor = Color.Transparent;
            this.btnGoPay.BackgroundImage = (Image)resources.GetObject("btnGoPay.BackgroundImage");
            this.btnGoPay.BackgroundImageLayout = ImageLayout.Center;
            this.btnGoPay.FlatAppearance.BorderSize = 0;
            this.btnGoPay.FlatStyle = FlatStyle.Flat;
            this.btnGoPay.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnGoPay.Location = new Point(546, 56);
            this.btnGoPay.Name = "btnGoPay";
            this.btnGoPay.Size = new Size(107, 48);
            this.btnGoPay.TabIndex = 28;
            this.btnGoPay.UseVisualStyleBackColor = false;
            this.btnGoPay.Click += new EventHandler(this.btnGoPay_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = Color.WhiteSmoke;
            this.label5.Location = new Point(279, 5);
            this.label5.Name = "label5";
            this.label5.Size = new Size(76, 16);
            this.label5.TabIndex = 24;
            this.label5.Text = "手工核销";
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.Font = new Font("宋体", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblVer.Location = new Point(327, 9);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new Size(31, 15);
            this.lblVer.TabIndex = 40;
            this.lblVer.Text = "ver";
            this.lblVer.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(3, 54);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(705, 524);
            this.tabControl1.TabIndex = 59;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = Color.FromArgb(122, 203, 255);
            this.tabPage1.Controls.Add(this.pnlMain);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(697, 498);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "支付";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = Color.FromArgb(122, 203, 255);
            this.tabPage2.Controls.Add(this.pnlQueryOrder);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(697, 498);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "核销";
            // 
            // picTopLeft
            // 
            this.picTopLeft.BackColor = Color.Transparent;
            this.picTopLeft.Image = (Image)resources.GetObject("picTopLeft.Image");
            this.picTopLeft.Location = new Point(32, 25);
            this.picTopLeft.Margin = new Padding(0);
            this.picTopLeft.Name = "picTopLeft";
            this.picTopLeft.Size = new Size(201, 39);
            this.picTopLeft.TabIndex = 38;
            this.picTopLeft.TabStop = false;
            this.picTopLeft.Tag = "8";
            // 
            // picClose
            // 
            this.picClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.picClose.BackColor = Color.Transparent;
            this.picClose.Image = global::DorteLor.Properties.Resources.win_close;
            this.picClose.Location = new Point(676, 9);
            this.picClose.Margin = new Padding(0);
            this.picClose.Name = "picClose";
            this.picClose.Size = new Size(25, 25);
            this.picClose.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 57;
            this.picClose.TabStop = false;
            this.picClose.Tag = "8";
            this.picClose.Visible = false;
            this.picClose.Click += new EventHandler(this.picClose_Click);
            // 
            // btnGoQueryOrder
            // 
            this.btnGoQueryOrder.BackColor = Color.Transparent;
            this.btnGoQueryOrder.BackgroundImage = (Image)resources.GetObject("btnGoQueryOrder.BackgroundImage");
            this.btnGoQueryOrder.BackgroundImageLayout = ImageLayout.Center;
            this.btnGoQueryOrder.FlatAppearance.BorderSize = 0;
            this.btnGoQueryOrder.FlatStyle = FlatStyle.Flat;
            this.btnGoQueryOrder.Font = new Font("宋体", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnGoQueryOrder.ForeColor = Color.WhiteSmoke;
            this.btnGoQueryOrder.Location = new Point(524, 22);
            this.btnGoQueryOrder.Name = "btnGoQueryOrder";
            this.btnGoQueryOrder.Size = new Size(128, 52);
            this.btnGoQueryOrder.TabIndex = 60;
            this.btnGoQueryOrder.UseVisualStyleBackColor = false;
            this.btnGoQueryOrder.Click += new EventHandler(this.btnGoQueryOrder_Click);
            // 
            // txtAmt
            // 
            this.txtAmt.BackColor = SystemColors.Window;
            this.txtAmt.BorderStyle = BorderStyle.None;
            this.txtAmt.Font = new Font("宋体", 22F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.txtAmt.Location = new Point(87, 14);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.ReadOnly = true;
            this.txtAmt.Size = new Size(269, 34);
            this.txtAmt.TabIndex = 18;
            this.txtAmt.TextType = 13;
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = Color.Transparent;
            this.numKeyBoard1.BackgroundImageLayout = ImageLayout.None;
            this.numKeyBoard1.Location = new Point(157, 223);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new Size(369, 224);
            this.numKeyBoard1.TabIndex = 26;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(116, 197, 255);
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(710, 582);
            this.Controls.Add(this.btnGoQueryOrder);
            this.Controls.Add(this.picTopLeft);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(this.picClose);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmMain";
            this.Load += new EventHandler(this.FrmMain_Load);
            this.Shown += new EventHandler(this.FrmMain_Shown);
            this.Paint += new PaintEventHandler(this.FrmMain_Paint);
            this.KeyDown += new KeyEventHandler(this.FrmMain_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((ISupportInitialize)(this.pbxCancel)).EndInit();
            this.pnlBarcode.ResumeLayout(false);
            this.pnlBarcode.PerformLayout();
            this.pnlQueryOrder.ResumeLayout(false);
            this.pnlQueryOrder.PerformLayout();
            ((ISupportInitialize)(this.dgvMain)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((ISupportInitialize)(this.picTopLeft)).EndInit();
            ((ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public decimal ReturnMoney
        {
            get { return this._returnMoney; }
        }

        /// <summary>
        /// Arranges the panels, then starts pay or refund mode. Pay mode may first offer to resume
        /// an unfinished query, and refund mode starts the refund at once.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                this.txtBarCode.Focus();
                // tabControl1 serves only as a layout holder. Both panels move onto the form, and
                // from then on they are switched with Visible rather than by tab.
                this.Controls.Remove(tabControl1);
                this.Controls.Add(pnlMain);//相当于隐藏手工核销的界面
                this.Controls.Add(pnlQueryOrder);

                int maxWidth = this.Width;
                int maxHeight = this.Height;

                // Centers each panel. Example: form width 710 minus pnlMain width 694 gives x 8,
                // and height 582 minus 489 gives 46.5, which "N0" formatting turns into a whole
                // number before int.Parse.
                int xLeft = int.Parse(((decimal)(maxWidth - pnlMain.Width) / 2).ToString("N0"));
                int yTop = int.Parse(((decimal)(maxHeight - pnlMain.Height) / 2).ToString("N0"));

                pnlMain.Location = new Point(xLeft, yTop);

                int xLeftQry = int.Parse(((decimal)(maxWidth - pnlQueryOrder.Width) / 2).ToString("N0"));
                int yTopQry = int.Parse(((decimal)(maxHeight - pnlQueryOrder.Height) / 2).ToString("N0"));

                // The query panel sits 20 pixels below center.
                pnlQueryOrder.Location = new Point(xLeftQry, yTopQry + 20);

                lblVer.Text = PayMain.GetAppVer();


                #region 查询订单

                // Turned off so the grid shows only the designer columns.
                this.dgvMain.AutoGenerateColumns = false;

                #endregion
                // Must be set before btnOk_Click runs, because btnOk_Click reads
                // GParam.interface_type to choose between pay and refund.
                GParam.interface_type = payinfo.interface_type;
                //根据配置控制 查询订单模块
                if (payinfo.EnableQueryOrderBtn == 1)
                {//false代表不返回该按钮
                    this.btnGoQueryOrder.Visible = true;
                }
                else
                {
                    this.btnGoQueryOrder.Visible = false;
                }
                if (GParam.interface_type == 0)
                {//付款
                    #region 上次查询单据
                    // The last-query ini holds a query that did not finish. If it matches this
                    // document, the cashier can finish that trade instead of starting a new one.
                    if (File.Exists(GParam.EvmetorPayLastQueryOrderIniFname))
                    {
                        string out_trade_no_v = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "out_trade_no", "", GParam.EvmetorPayLastQueryOrderIniFname);
                        string flow_no_v = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "flow_no", "", GParam.EvmetorPayLastQueryOrderIniFname);
                        string total_amount_v = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "total_amount", "", GParam.EvmetorPayLastQueryOrderIniFname);
                        _EvmetorMobilePayWay = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "pay_way", "", GParam.EvmetorPayLastQueryOrderIniFname);
                        // "ALI" is used when the ini has no pay way.
                        if (string.IsNullOrEmpty(_EvmetorMobilePayWay))
                        {
                            _EvmetorMobilePayWay = "ALI";
                        }
                        string orgTradeTime_v = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "OrgTradeTime", "", GParam.EvmetorPayLastQueryOrderIniFname);
                        if (string.IsNullOrEmpty(orgTradeTime_v))
                        {
                            orgTradeTime_v = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        GLog.WLog("有未完成的查询单据:flow_no:" + flow_no_v + " 金额：" + total_amount_v);
                        // flow_no is compared trimmed and without regard to case, and amounts are
                        // compared as numbers. For example, "10" and "10.00" match.
                        if (flow_no_v.Trim().ToLower() == payinfo.flow_no.Trim().ToLower()
                            && SIString.TryDec(total_amount_v) == SIString.TryDec(payinfo.total_amount))
                        {//最后的查询单据“与当前请求单号”和“金额”都匹配
                         //说明上次流程可能就是异常退出，现在重新进入就要进入“核销模式”                               
                            GLog.WLog("当前传入的flow_no和金额与最后的查询单据匹配");
                            //询问 是否核销
                            string msg = String.Format("有一笔未完成的{3}交易，商户单号{0},流水号{1},金额{2},是否继续查询交易状态来完成此单？\r\n"
                                                + "是：继续查询交易状态，完成此单（建议）。\r\n"
                                        + "否：进行新的{3}交易。", out_trade_no_v, flow_no_v, total_amount_v,
                                                GParam._payWayName);
                            var dr = MU.ShowYNtop(msg);
                            GLog.WLog($"当前对话内容是：\r\n{msg} \r\n收银员的选择是：{dr.ToString()}");
                            // On No nothing is deleted here, and the normal pay screen follows.
                            if (dr == DialogResult.Yes)
                            {//Yes NO
                                GLog.WLog("转入查询逻辑");
                                GParam.isLastOrderQuery = true;
                                this.payinfo.out_trade_no = out_trade_no_v;
                                this.payinfo.OrgTradeTime = orgTradeTime_v;
                                this.payinfo.pay_way = _EvmetorMobilePayWay;//普通的付款（非核销）此变量为空，但从payinfo.pay_way取
                                this._copyPay = EvmetorPayUtil.MakeModel(payinfo);
                                this.TopMost = false;
                                FrmWaitEvmetor payqueryFrm = new FrmWaitEvmetor(payinfo, this._copyPay, MyTradeType.payquery, RT);
                                payqueryFrm.TopMost = true;
                                payqueryFrm.ShowDialog();
                                this.TopMost = true;
                                // A success or a manual cancel closes the window and returns from
                                // Load. Any other result falls through to the pay screen with the
                                // dialog's message shown.
                                if (payqueryFrm.trade_status == EvmetorPayTradeStatus.TRADE_SUCCESS)
                                {
                                    _isCancel = false;
                                    EnvExit();
                                    return;
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(payqueryFrm.LabelReturnMsg))
                                    {
                                        lblMessage.Visible = true;
                                        lblMessage.Text = payqueryFrm.LabelReturnMsg;
                                    }
                                    if (payqueryFrm.ManualCancel)
                                    {
                                        _isCancel = true;
                                        EnvExit();
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {//当前传入的flow_no和金额与最后的查询单据对不上
                            // A mismatch deletes the ini, so the prompt does not return for this
                            // stale trade.
                            GLog.WLog($"传入的flow_no {payinfo.flow_no ?? ""}和金额{payinfo.total_amount ?? ""}与最后的查询单据对不上，准备删除：" + GParam.EvmetorPayLastQueryOrderIniFname);
                            File.Delete(GParam.EvmetorPayLastQueryOrderIniFname);
                        }
                    }
                    #endregion 上次查询单据
                    // The amount box is filled only after the resume check, so it shows the
                    // incoming total.
                    this.txtAmt.Text = payinfo.total_amount;
                }
                else if (GParam.interface_type == 1)
                {//退货
                    // The barcode box is disabled, which also makes the Enter handler skip its
                    // amount-box branch.
                    this.txtBarCode.Enabled = false;

                    // The amount is shown negated. For example, refund_amount "12.50" becomes
                    // "-12.50", which passes the refund check in btnOk_Click, and the refund then
                    // starts during Load without any key press.
                    this.txtAmt.Text = "-" + payinfo.refund_amount; //退款时，外部对refund_amount进行赋值

                    //按面值退款，自动发起
                    btnOk_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                // Any error during Load is shown and the window closes without EnvExit, so RT is
                // not filled here.
                MessageBox.Show(ex.Message);
                this.Close();
            }
            finally
            {

            }
        }

        /// <summary>
        /// Raises the window above others once it is visible and puts the cursor in the barcode
        /// box.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                this.TopMost = true;
                IntPtr fHwnd = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(fHwnd);
                this.txtBarCode.Focus();
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmMain_Shown:" + ex.Message);
            }
        }


        /// <summary>
        /// Routes shortcuts by key and by which panel or control is active. KeyPreview delivers
        /// these before the focused control handles them.
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    #region 回车
                    //回车时动态调整相关的浮出/或者隐藏控件
                    if (pnlBarcode.Visible)
                    {//条码界面
                        // In pay mode, Enter in the amount box only enforces the manual ceiling
                        // and moves focus to the barcode box, without paying.
                        if (this.txtAmt.Focused == true && this.txtBarCode.Enabled == true)
                        {//退款时，txtBarCode拒绝进入
                            if ("1" == this.payinfo.IsManualAmt)
                            {
                                if (SIString.TryDec(txtAmt.Text) > this._cachedTotAmt)
                                {
                                    lblMessage.Text = "付款金额不能大于" + this._cachedTotAmt.ToString("F2");
                                    lblMessage.Visible = true;
                                    txtAmt.Focus();
                                    txtAmt.SelectAll();
                                    return;
                                }
                                else
                                {
                                    lblMessage.Visible = false;
                                }
                            }
                            txtBarCode.Focus();
                            return;
                        }

                        // A second Enter during a payment is ignored.
                        if (this.isBusy)
                        {
                            return; //防止冲突。完成之前不能重入                    
                        }
                        // isBusy is cleared after btnOk_Click returns, which happens only once its
                        // wait dialog has closed.
                        btnOk_Click(sender, e);
                        this.isBusy = false;
                    }
                    else if (dgvMain.Focused)
                    {
                        // Enter on a grid row runs the manual check for that row.
                        CheckOder();
                        if (dgvMain.Focused && dgvMain.Rows.Count > 0)
                        {//最后一行自动退回输入单号
                            // Sends an Up key when the current row is not the last one, to undo
                            // the move to the next row that the grid itself makes for Enter. The
                            // last row does not move, so no Up is sent there.
                            if (this.dgvMain.CurrentRow.Index != dgvMain.Rows.Count - 1)
                            {//不是最后一行
                                //发送上行箭头编码键
                                SendKeys.Send("{Up}");
                            }
                        }
                    }
                    else if (txtQueryHisOrder.Focused)
                    {
                        // Enter in the search box runs the search.
                        this.btnQueryHisOrder_Click(sender, e);
                    }
                    #endregion
                    break;
                case Keys.Escape:
                    GLog.WLog("主窗口ESC被按下");
                    if (this.isBusy)
                    {
                        return;
                    }//if
                    // When GParam._MainEscCfm is "1", a Yes/No prompt with No as the default
                    // guards the exit.
                    if (GParam._MainEscCfm == "1" && MessageBox.Show("是否退出？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                    btnEsc_Click(sender, e);
                    break;
                case Keys.F2:
                    // The F2 and F1 panel switches work only when the document enables the query
                    // button.
                    if (payinfo.EnableQueryOrderBtn == 1)
                    {
                        this.btnGoQueryOrder_Click(null, null);
                    }
                    break;
                case Keys.F1:
                    if (payinfo.EnableQueryOrderBtn == 1)
                    {
                        this.btnGoPay_Click(null, null);
                    }
                    break;
                case Keys.F6:
                    // F6 unlocks the amount box for typing, only on the pay panel and only in
                    // manual amount mode.
                    if (pnlBarcode.Visible)
                    {
                        //手工改价
                        if ("1" == this.payinfo.IsManualAmt)
                        {
                            this.txtAmt.ReadOnly = false;
                            this.txtAmt.Focus();
                            this.txtAmt.SelectAll();
                        }
                    }
                    break;
                case Keys.F3:
                    // The F3, F4 and F5 keys act only while the query panel is visible.
                    if (pnlQueryOrder.Visible)
                    {
                        this.btnCheckOrder_Click(null, null);
                    }
                    break;
                case Keys.F4:
                    if (pnlQueryOrder.Visible)
                    {
                        this.txtQueryHisOrder.Focus();
                        if (!string.IsNullOrEmpty(txtQueryHisOrder.Text))
                        {
                            this.txtQueryHisOrder.SelectAll();
                        }
                    }
                    break;
                case Keys.Up:
                case Keys.Down:
                    //在预览界面时按下上下键让光标落在dgv，然后将此按键传递给dgv
                    if (pnlQueryOrder.Visible)
                    {
                        if (this.txtQueryHisOrder.Focused)
                        {
                            dgvMain.Focus();//上下键起作用--此条语句已包括dgvMain
                        }
                    }
                    break;
                case Keys.F5:
                    #region 历史搜索
                    if (pnlQueryOrder.Visible)
                    {
                        this.btnQueryHisOrder_Click(sender, e);
                    }
                    #endregion
                    break;
            }
        }
    }
}
