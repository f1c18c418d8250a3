/*
 * Borderless form, hidden from the taskbar, that shows a web page in a WebBrowser and closes
 * itself when the page signals it. Config must be set before the form loads. The Load handler
 * calls LoadPage, which builds a query string from the Dialog settings, navigates to WorkArea.Url
 * with it and starts a polling timer. InitFace, when called, copies the WorkArea size, colour and
 * position onto the form. DialogConfig and WorkAreaConfig are plain settings holders whose
 * defaults supply the fallback size and centring.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Common;
using System.Web;

namespace Microsoft.WinControls.WebBrowserEx {
    public class WebFormContainer : Form {

        private WebFormConfig m_config;

        public WebFormCallbackHandler Callback;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Timer timer1;

        public WebFormContainer() {
            InitializeComponent();
        }

        public WebFormConfig Config {
            get {
                return this.m_config;
            }
            set {
                this.m_config = value;
            }
        }

        private void WebFormContainer_Load(object sender, EventArgs e) {
            // Runs LoadPage once, on first show. Config must already be assigned, since LoadPage
            // dereferences it without a check.
            LoadPage();
        }

        public void InitFace() {
            WebFormContainer _form = this;
            WebFormConfig _config = this.Config;

            _form.Width = _config.WorkArea.Width;
            _form.Height = _config.WorkArea.Height;
            _form.BackColor = _config.WorkArea.BackColor;
            // A negative Top or Left means that coordinate was not given and is left alone. With
            // the defaults of -100 both are skipped and the form is centred. With Top 50 and Left
            // -100, only Top is set and StartPosition becomes Manual.
            if (_config.WorkArea.Top >= 0) {
                _form.Top = _config.WorkArea.Top;
            }
            if (_config.WorkArea.Left >= 0) {
                _form.Left = _config.WorkArea.Left;
            }
            // Manual start position is needed for the Top and Left values to survive showing the
            // form; a centring start position would override them.
            if (_config.WorkArea.Top >= 0 || _config.WorkArea.Left >= 0) {
                _form.StartPosition = FormStartPosition.Manual;
            } else {
                _form.StartPosition = FormStartPosition.CenterScreen;
            }
        }

        public void LoadPage() {
            WebFormConfig _config = this.Config;

            // An empty or null WorkArea.Url skips navigation and leaves the timer stopped, so the
            // page-driven close never happens.
            if (!string.IsNullOrEmpty(_config.WorkArea.Url)) {
                DialogConfig _dialog = this.Config.Dialog;
                StringBuilder _dicString = new StringBuilder();
                // Each Data entry becomes ,'key':'value'. For {a:1, b:2} this builds
                // ,'a':'1','b':'2', and the leading comma is cut below, giving 'a':'1','b':'2'.
                foreach (KeyValuePair<string, string> _n in _dialog.Data) {
                    _dicString.AppendFormat(",'{0}':'{1}'", _n.Key, _n.Value);
                }
                string _tmpData = "";
                // Guards Substring(1), which would throw on the empty string that an empty
                // dictionary produces.
                if (_dialog.Data.Count > 0) {
                    _tmpData = _dicString.ToString().Substring(1);
                }

                // Only the child Url and the data string go through UrlEncode; Source, Action,
                // Width and Height are inserted as they are. The whole query is appended directly
                // to WorkArea.Url.
                string _param = string.Format("?child={0}&source={1}&action={2}&width={3}&height={4}&data={5}", HttpUtility.UrlEncode(_dialog.Url),
                    _dialog.Source,
                    _dialog.Action,
                    _dialog.Width, _dialog.Height, HttpUtility.UrlEncode(_tmpData));
                this.webBrowser1.Url = new Uri(_config.WorkArea.Url + _param);
                // The timer ticks every 250 ms (set in InitializeComponent) to watch the loaded
                // page.
                this.timer1.Start();
            }
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e) {
            // Document or Body can still be null before the page has loaded, so early ticks do
            // nothing.
            if (webBrowser1.Document != null && webBrowser1.Document.Body != null) {
                string _v = webBrowser1.Document.Body.InnerText;
                if ((_v) != null) {
                    // Any occurrence of dialog-close in the page's visible body text closes the
                    // form. It is a substring match on text, not on markup.
                    if (_v.IndexOf("dialog-close") >= 0) {
                        this.Close();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(936, 616);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // timer1
            // 
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // WebFormContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(936, 616);
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WebFormContainer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "网页窗口窗体";
            this.Load += new System.EventHandler(this.WebFormContainer_Load);
            this.ResumeLayout(false);
        }

    }

    /// <summary>
    /// Settings for the page shown inside the work area. LoadPage turns each property into a query
    /// parameter, using 500 x 400 when Width and Height are not set.
    /// </summary>
    public class DialogConfig {

        public DialogConfig() {

        }
        private string m_source = "";
        /// <summary>
        /// 数据来源对象。如果使用 Action 值为  Edit(编辑)、Read(查看) ，则此值必须有效
        /// </summary>     
        public string Source {
            get {
                return this.m_source;
            }
            set {
                this.m_source = value;
            }
        }

        private string m_action = "";
        /// <summary>
        /// 动作指示。值为：Add(添加)、Edit(编辑)、Read(查看)
        /// </summary>
        public string Action {
            get {
                return this.m_action;
            }
            set {
                this.m_action = value;
            }
        }

        private int m_width = 500;
        public int Width {
            get {
                return this.m_width;
            }
            set {
                this.m_width = value;
            }
        }

        private int m_height = 400;
        public int Height {
            get {
                return this.m_height;
            }
            set {
                this.m_height = value;
            }
        }

        private string m_url;
        public string Url {
            get {
                return this.m_url;
            }
            set {
                this.m_url = value;
            }
        }

        /// <summary>
        /// Starts empty, so LoadPage's loop and Count check work without setup. Its entries become
        /// the data parameter.
        /// </summary>
        private Dictionary<string, string> m_data = new Dictionary<string, string>();

        public Dictionary<string, string> Data {
            get {
                return m_data;
            }
            set {
                m_data = value;
            }
        }
    }

    /// <summary>
    /// Window placement and page address, read by InitFace and LoadPage.
    /// </summary>
    public class WorkAreaConfig {
        public WorkAreaConfig() {

        }

        /// <summary>
        /// -100, like any negative value, tells InitFace to skip this coordinate and leaves the
        /// form centred unless Left is given.
        /// </summary>
        private int m_top = -100;
        public int Top {
            get {
                return this.m_top;
            }
            set {
                this.m_top = value;
            }
        }

        private int m_left = -100;
        public int Left {
            get {
                return this.m_left;
            }
            set {
                this.m_left = value;
            }
        }

        private int m_width = 800;
        public int Width {
            get {
                return this.m_width;
            }
            set {
                this.m_width = value;
            }
        }

        private int m_height = 650;
        public int Height {
            get {
                return this.m_height;
            }
            set {
                this.m_height = value;
            }
        }

        /// <summary>
        /// Base page address. LoadPage appends the query to it and navigates only when it is
        /// non-empty.
        /// </summary>
        private string m_url;
        public string Url {
            get {
                return this.m_url;
            }
            set {
                this.m_url = value;
            }
        }

        // The work area's colour; Empty keeps the form's own.
        private Color m_backColor = Color.Empty;
        public Color BackColor {
            get {
                return this.m_backColor;
            }
            set {
                this.m_backColor = value;
            }
        }
    }
}
