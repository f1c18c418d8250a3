using System.Collections.Generic;

namespace Microsoft.WinControls.Browser
{
    /// <summary>
    /// 观察者
    /// </summary>
    public class BrowserObserver : System.ComponentModel.Component
    {
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 网页连接对象
        /// </summary>
        private List<BrowserClient> m_clientList = new List<BrowserClient>();
   
        /// <summary>
        /// 构造函数
        /// </summary>
        public BrowserObserver()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="container"></param>
        public BrowserObserver(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// 网页连接对象
        /// </summary>
        public List<BrowserClient> ClientList
        {
            get { return m_clientList; }
            set { m_clientList = value; }
        }
    }
}
