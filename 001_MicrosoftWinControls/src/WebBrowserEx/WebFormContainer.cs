/*
 * A borderless form that hosts a WebBrowser showing the configured page. LoadPage runs on Load and
 * reads Config, so Config must be set before the form is shown. It appends the child dialog's URL,
 * source, action, size and key/value data to the page URL as a query string, then starts a 250 ms
 * timer. Each tick checks the page's visible text for the marker "dialog-close" and closes the
 * form when it appears. InitFace sizes and places the form from WorkArea and takes effect only if
 * called before showing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Web;
namespace Microsoft.WinControls.WebBrowserEx
{
    /// <summary>
    /// WEB窗体容器
    /// </summary>
    public class WebFormContainer:Form
    {
        #region 无用处理
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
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

        #endregion

        /// <summary>
        /// WEB浏览容器
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser1;
        /// <summary>
        /// 计时器
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 设置或获取 WEB窗体容器配置信息
        /// </summary>
        private WebFormConfig m_config;
        /// <summary>
        /// 回调处理
        /// </summary>
        public WebFormCallbackHandler Callback;
        /// <summary>
        /// 构造方法
        /// </summary>
        public WebFormContainer() 
        {
            // Config is not set here and stays null until a caller assigns it.
            InitializeComponent();

        }
        public WebFormConfig Config
        {
            get
            {
                return m_config;
            }
            set
            {
                m_config = value;
                
            }
        }
        #region 事件

        private void WebFormContainer_Load(object sender, EventArgs e)
        {
            LoadPage();
        }
        /// <summary>
        /// 初始界面
        /// </summary>
        public void InitFace()
        {
            Form f = this;
            WebFormConfig c=Config;
            f.Width = c.WorkArea.Width;
            f.Height = c.WorkArea.Height;
            f.BackColor = c.WorkArea.BackColor;

            // A negative Top or Left means the coordinate is not given; e.g. Top = -1 and Left =
            // 100 sets only Left, yet StartPosition still becomes Manual.
            if (c.WorkArea.Top >= 0) f.Top = c.WorkArea.Top;

            if (c.WorkArea.Left >= 0) f.Left = c.WorkArea.Left;

            if (c.WorkArea.Top >= 0 || c.WorkArea.Left >= 0)
            {
                f.StartPosition = FormStartPosition.Manual;
            }
            else
            {
                // Only when both coordinates are negative is the form centered.
                f.StartPosition = FormStartPosition.CenterScreen;
            }
            
        }
        /// <summary>
        /// 载入浏览页面
        /// </summary>
        public void LoadPage()
        {
            WebFormConfig c=this.Config;
            // With an empty work-area URL, nothing is loaded and the timer never starts, so the
            // close marker is never checked.
            if (!String.IsNullOrEmpty(c.WorkArea.Url))
            {
                DialogConfig dc = this.Config.Dialog;

                StringBuilder datum = new StringBuilder();
                foreach (KeyValuePair<String, String> arg in dc.Data)
                {
                    // Each pair is written as ",'key':'value'" with no escaping; e.g. a=1, b=2
                    // gives ",'a':'1','b':'2'".
                    datum.AppendFormat(",'{0}':'{1}'", arg.Key, arg.Value);
                }
                String Data = "";
                // The leading comma is dropped only when there is data, because Substring(1) on an
                // empty builder would throw.
                if (dc.Data.Count > 0)
                {
                    Data = datum.ToString().Substring(1);
                }

                // Only the child URL and the data string are URL-encoded; Source, Action, Width
                // and Height are inserted as they are.
                String arguments = String.Format(@"?child={0}&source={1}&action={2}&width={3}&height={4}&data={5}",
                    HttpUtility.UrlEncode(dc.Url), /*必须转成UTF8格式,不转会出现乱码*/
                    dc.Source, dc.Action, dc.Width, dc.Height, HttpUtility.UrlEncode(Data));//将URL作为参数传递,多层URL传参存在参数丢失问题

                // The arguments start with "?", so they are appended directly to the work-area
                // URL.
                webBrowser1.Url=new Uri(c.WorkArea.Url + arguments);

                //启动子容器检测器
                timer1.Start();
            }

       
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Document and Body can be null while the page is still loading; those ticks do
            // nothing.
            if (webBrowser1.Document != null && webBrowser1.Document.Body != null)
            {
                String strBODY = webBrowser1.Document.Body.InnerText;

                // The marker can appear anywhere in the body's text for the form to close.
                if (strBODY != null && strBODY.IndexOf("dialog-close") >= 0)
                    Close();
            }
        }
        #endregion
    }
}
