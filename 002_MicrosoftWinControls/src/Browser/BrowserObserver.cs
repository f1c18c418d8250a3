/*
 * Holds a replaceable list of BrowserClient records, each carrying only an app key string, inside
 * a designer-hostable Component. Nothing in this class reads or changes the list; it only exposes
 * it through ClientList.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace Microsoft.WinControls.Browser
{
    /// <summary>
    /// Marked Serializable so instances can pass through serializers that need the attribute;
    /// m_appKey is its only state.
    /// </summary>
    [Serializable]
    public class BrowserClient
    {
        private string m_appKey;
        public string AppKey
        {
            get { return m_appKey; }
            set { m_appKey = value; }
        }
    }

    public class BrowserObserver : Component
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Starts empty rather than null, so callers can add to ClientList at once; the setter can
        /// swap in a different list instance.
        /// </summary>
        private List<BrowserClient> m_clientList = new List<BrowserClient>();

        public BrowserObserver()
        {
            InitializeComponent();
        }

        public BrowserObserver(IContainer container)
        {
            // Registering with the container makes the container dispose this component when the
            // container itself is disposed.
            container.Add(this);

            InitializeComponent();
        }

        public List<BrowserClient> ClientList
        {
            get
            {
                return this.m_clientList;
            }
            set
            {
                this.m_clientList = value;
            }
        }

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
            components = new System.ComponentModel.Container();
        }
    }
}
