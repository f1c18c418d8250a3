using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using global::DorteLor;

namespace Enterprise.Tests.DorteLor
{
    // PayMain.Main opens FrmMain on the Xvfb display, and a WinForms timer on the
    // same thread acts as the cashier, one step each time the step's window is up.
    [Collection("PayServer")]
    public class WindowTests
    {
        const string WxCode = "134567890123456789";

        class Step
        {
            public string Window;
            public Func<Form, bool> Ready;
            public Action<Form> Act;
            public bool Unfocused;
        }

        // A step is taken when its window is in front and ready.
        static Step[] On(string window, Action<Form> act, Func<Form, bool> ready = null, bool unfocused = false)
        {
            return new[] { new Step { Window = window, Act = act, Ready = ready, Unfocused = unfocused } };
        }

        static PayReturnToProduct Run(EvmetorPayInfo req, params Step[][] stepLists)
        {
            var steps = stepLists.SelectMany(l => l).ToArray();
            var next = 0;
            Exception error = null;
            var deadline = DateTime.Now.AddSeconds(60);
            using (var timer = new Timer { Interval = 200 })
            {
                Action<Exception> fail = ex =>
                {
                    // Closing every window ends PayMain.Main, so the test can fail.
                    error = error ?? ex;
                    timer.Stop();
                    foreach (var f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                        f.Close();
                };
                timer.Tick += (s, e) =>
                {
                    var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    try
                    {
                        if (DateTime.Now > deadline)
                            throw new TimeoutException("the windows stopped before step " + next);
                        var step = next < steps.Length ? steps[next] : null;
                        var ready = step != null && top != null && Name(top) == step.Window && (step.Ready == null || step.Ready(top));
                        if (GiveKeyboard(ready && !step.Unfocused ? top : null) && ready)
                        {
                            // Posted, so that a modal window the step opens runs its own loop.
                            next++;
                            top.BeginInvoke((Action)(() =>
                            {
                                try
                                {
                                    step.Act(top);
                                }
                                catch (Exception ex)
                                {
                                    fail(ex);
                                }
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        fail(ex);
                    }
                };
                timer.Start();
                var rt = PayMainTests.Main(req);
                Assert.Null(error);
                Assert.Equal(steps.Length, next);
                return rt;
            }
        }

        static string Name(Form f)
        {
            return f.GetType().Name == "MessageBoxForm" ? "MessageBox" : f.Name;
        }

        static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")]
        static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [DllImport("libX11.so.6")]
        static extern int XSync(IntPtr display, bool discard);
        [DllImport("libX11.so.6")]
        static extern int XDeleteProperty(IntPtr display, IntPtr window, IntPtr property);
        [DllImport("libX11.so.6")]
        static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")]
        static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

        static IntPtr display;

        // There is no window manager on the Xvfb display. The test gives the keyboard to a window
        // only while the cashier types into it; else no window has it, so that a wait window can
        // close itself (Mono keeps a window open while another modal window has the keyboard).
        static bool GiveKeyboard(Form f)
        {
            if (Form.ActiveForm == f)
                return true;
            if (display == IntPtr.Zero)
                display = XOpenDisplay(null);
            // An active window that another test named for Mono, standing in for a window
            // manager, would outweigh the keyboard given here.
            XDeleteProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false));
            XSetInputFocus(display, f == null ? (IntPtr)1 : f.Handle, 1, IntPtr.Zero);
            XSync(display, false);
            return Form.ActiveForm == f;
        }

        // Typing: Mono's SendKeys types characters and Enter as a keyboard does.
        static Action<Form> Type(string keys, string box = null)
        {
            return f =>
            {
                if (box != null)
                    Find<Control>(f, box).Focus();
                SendKeys.Send(keys);
            };
        }

        // A function or Esc key. Mono's SendKeys turns these into other characters under Xvfb, so
        // the key is handed to the window's key handling directly, as the keyboard would.
        static Action<Form> Key(Keys key)
        {
            return f => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { new KeyEventArgs(key) });
        }

        static int clicks;

        // A click on a key of the on-screen keypad, a pixel off the last one, as Mono takes two
        // quick clicks at one point for a double click.
        static Action<Form> Click(string key)
        {
            return f =>
            {
                var panel = Find<Panel>(f, key);
                var p = panel.PointToScreen(new System.Drawing.Point(panel.Width / 2 + clicks++ % 2, panel.Height / 2));
                Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " click 1").Dispose();
            };
        }

        // A scanner types the code into the code box, then presses Enter.
        static Step[] Scan(string code)
        {
            return On("FrmMain", Type(code, "txtBarCode"))
                .Concat(On("FrmMain", Key(Keys.Enter), f => Find<TextBox>(f, "txtBarCode").Text == code, true)).ToArray();
        }

        static Func<Form, bool> Shows(string box, string text)
        {
            return f => Find<Control>(f, box).Visible && Find<Control>(f, box).Text.Contains(text);
        }

        static Action<Form> Answer(DialogResult answer)
        {
            return f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer.ToString()).PerformClick();
        }

        // For 1000.00 or more the server answers WAIT_BUYER_PAY and the window polls.
        [Fact]
        public void AScannedCodePaysAndClosesTheWindow()
        {
            var req = PayMainTests.Request(0);
            req.total_amount = "1200.00";
            var rt = Run(req, Scan(WxCode));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(1200.00M, rt.total_amount);
            Assert.Equal("WX", rt.mobile_pay_way);
            Assert.StartsWith("4200", rt.trade_no);
            Assert.Equal(PayClientOperType.Common, rt.PayClientOperType);
        }

        [Fact]
        public void ABadCodeShowsTheServersMessageAndTheCashierScansAgain()
        {
            var rt = Run(PayMainTests.Request(0), Scan("99"),
                On("FrmMain", f => { }, Shows("lblMessage", "付款码无效")), Scan(WxCode));
            Assert.Equal(1, rt.tradeflag);
        }

        // With IsManualAmt=1, F6 lets the cashier type a lower amount; a higher one is refused.
        [Theory]
        [InlineData("8.00", 1)]
        [InlineData("20.00", 0)]
        public void TheManualAmountIsCappedAtTheIncomingOne(string typed, int tradeflag)
        {
            var req = PayMainTests.Request(0);
            req.IsManualAmt = "1";
            var steps = new List<Step[]>
            {
                On("FrmMain", Key(Keys.F6)),
                On("FrmMain", Type(typed), f => Find<Control>(f, "txtAmt").Focused),
                On("FrmMain", Key(Keys.Enter), f => Find<Control>(f, "txtAmt").Text == typed)
            };
            if (tradeflag == 1)
                steps.Add(Scan(WxCode));
            else
                steps.Add(On("FrmMain", Key(Keys.Escape), Shows("lblMessage", "付款金额不能大于12.50")));
            var rt = Run(req, steps.ToArray());
            Assert.Equal(tradeflag, rt.tradeflag);
            Assert.Equal(tradeflag == 1 ? decimal.Parse(typed) : 0M, rt.total_amount);
        }

        [Fact]
        public void EscAsksFirstWhenMainEscCfmIsSet()
        {
            GParam._MainEscCfm = "1";
            try
            {
                var rt = Run(PayMainTests.Request(0), On("FrmMain", Key(Keys.Escape)), On("MessageBox", Answer(DialogResult.No)),
                    On("FrmMain", Key(Keys.Escape)), On("MessageBox", Answer(DialogResult.Yes)));
                Assert.Equal(0, rt.tradeflag);
            }
            finally
            {
                GParam._MainEscCfm = "0";
            }
        }

        [Fact]
        public void ADesktopRequestMissingAFieldShowsAMessageBox()
        {
            var req = PayMainTests.Request(0);
            req.order_title = null;
            var rt = Run(req, On("MessageBox", Answer(DialogResult.OK)));
            Assert.Equal("", rt.msg);
            Assert.Equal(0, rt.tradeflag);
        }

        [Fact]
        public void ARefundStartsByItself()
        {
            var paid = PayMainTests.Main(PayMainTests.Request(6));
            var req = PayMainTests.Request(1);
            req.out_trade_no = paid.out_trade_no;
            req.refund_amount = "5.00";
            var rt = Run(req);
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(paid.out_trade_no, rt.out_trade_no);
            Assert.Equal("WX", rt.mobile_pay_way);
            var again = PayMainTests.Request(11);
            again.out_trade_no = paid.out_trade_no;
            again.refund_amount = "12.50";
            Assert.Contains("REFUND_FEE_INVALID", PayMainTests.Main(again).msg); // 5.00 is gone
        }

        // F2 opens the history, F4 and F5 find the row, F3 verifies it with the server.
        [Theory]
        [InlineData(true)]
        [InlineData(false)] // NOTPAY: the window says so and stays
        public void ManualVerifyOfAHistoryRow(bool buyerPaid)
        {
            var pre = PayMainTests.Main(PayMainTests.Request(2));
            if (buyerPaid)
            {
                using (var wc = new WebClient())
                {
                    wc.DownloadString(pre.qr_code);
                }
            }
            var req = PayMainTests.Request(0);
            req.EnableQueryOrderBtn = 1;
            var steps = new List<Step[]>
            {
                On("FrmMain", Key(Keys.F2)),
                On("FrmMain", Key(Keys.F4), f => Find<Control>(f, "pnlQueryOrder").Visible),
                On("FrmMain", Type(pre.out_trade_no), f => Find<Control>(f, "txtQueryHisOrder").Focused),
                On("FrmMain", Key(Keys.F5), f => Find<Control>(f, "txtQueryHisOrder").Text == pre.out_trade_no),
                On("FrmMain", Key(Keys.F3), f => Find<DataGridView>(f, "dgvMain").Rows.Count == 1, true)
            };
            if (!buyerPaid)
                steps.Add(On("FrmMain", Key(Keys.Escape), Shows("lblChkRst", "支付失败，顾客还未完成付款！")));
            var rt = Run(req, steps.ToArray());
            Assert.Equal(buyerPaid ? 1 : 0, rt.tradeflag);
            Assert.Equal(PayClientOperType.QueryOrder, rt.PayClientOperType);
            if (buyerPaid)
            {
                Assert.Equal(pre.out_trade_no, rt.out_trade_no);
                Assert.StartsWith("4200", rt.trade_no);
            }
        }

        [Fact]
        public void AnUnfinishedPaymentIsResumedAtStart()
        {
            var waiting = PayMainTests.Request(6);
            waiting.total_amount = "1200.00";
            var paid = PayMainTests.Main(waiting);
            var ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvmetorPayLastQueryOrder.ini");
            File.WriteAllText(ini, "[EvmetorPay]\ntrade_status=\nout_trade_no=" + paid.out_trade_no + "\nflow_no=" + waiting.flow_no
                + "\ntotal_amount=1200.00\npay_way=WX\nOrgTradeTime=2026-01-01 10:00:00\n");
            var req = PayMainTests.Request(0);
            req.flow_no = waiting.flow_no;
            req.total_amount = "1200";
            var rt = Run(req, On("MessageBox", Answer(DialogResult.Yes)));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(paid.out_trade_no, rt.out_trade_no);
            Assert.Equal(paid.trade_no, rt.trade_no);
            Assert.False(File.Exists(ini));
        }

        // The keypad types 1000.5 over the incoming 1200.00 (a 9 taken back) and pays; as the
        // amount is 1000 or more, the server lets the buyer confirm and the wait window polls.
        [Fact]
        public void TheKeypadTypesTheAmountAndPays()
        {
            var req = PayMainTests.Request(0);
            req.IsManualAmt = "1";
            req.total_amount = "1200.00";
            Func<string, Func<Form, bool>> amountIs = text => f => Find<Control>(f, "txtAmt").Text == text;
            var rt = Run(req, On("FrmMain", Key(Keys.F6)),
                On("FrmMain", Click("panelNum1"), f => Find<Control>(f, "txtAmt").Focused),
                On("FrmMain", Click("panelNum0"), amountIs("1")),
                On("FrmMain", Click("panelNum0"), amountIs("10")),
                On("FrmMain", Click("panelNum9"), amountIs("100")),
                On("FrmMain", Click("panelBack"), amountIs("1009")),
                On("FrmMain", Click("panelNum0"), amountIs("100")),
                On("FrmMain", Click("panelDot"), amountIs("1000")),
                On("FrmMain", Click("panelNum5"), amountIs("1000.")),
                On("FrmMain", Click("panelEnter"), amountIs("1000.5")),
                On("FrmMain", Type(WxCode), f => Find<Control>(f, "txtBarCode").Focused),
                On("FrmMain", Click("panelEnter"), f => Find<Control>(f, "txtBarCode").Text == WxCode));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(1000.50M, rt.total_amount);
        }
    }
}
