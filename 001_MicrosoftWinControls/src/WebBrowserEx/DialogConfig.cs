/*
 * Holds the settings of a dialog opened from the web browser control: the source and action that
 * asked for it, its size, its content URL and a string dictionary of extra data.
 */
using System;
using System.Collections.Generic;

namespace Microsoft.WinControls.WebBrowserEx
{
    public class DialogConfig
    {
        /// <summary>
        /// Source and Action start as empty strings rather than null.
        /// </summary>
        private string m_source = "";
        /// <summary>
        /// 触发操作的来源
        /// </summary>
        public string Source
        {
            get { return m_source; }
            set { m_source = value; }
        }
        private string m_action = "";
        /// <summary>
        /// 操作动作
        /// </summary>
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }
        /// <summary>
        /// Default size is 500 by 400; nothing here checks the range of either value.
        /// </summary>
        private int m_width = 500;
        /// <summary>
        /// 对话框宽度
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        private int m_height= 400;
        /// <summary>
        /// 对话框高度
        /// </summary>
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        /// <summary>
        /// Starts as null, unlike Source and Action, until a caller sets it.
        /// </summary>
        private string m_url = null;
        /// <summary>
        /// 对话框内容网页地址
        /// </summary>
        public string Url
        {
            get { return m_url; }
            set { m_url = value; }
        }

        /// <summary>
        /// Starts as an empty dictionary; the setter replaces it with any dictionary, including
        /// null.
        /// </summary>
        Dictionary<string, string> m_data = new Dictionary<string, string>();
        public Dictionary<string, string> Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

    }
}
