/*
 * Serializable bag of settings for a selection component. It holds an entry note, a display name
 * and an icon code, plus manager, tree, list, data source and full-text search configurations.
 * Each property is a plain get/set over its field. The two string fields start empty, while the
 * note and every nested configuration start null until assigned, so consumers must check them
 * before use. Under binary serialization every non-null referenced configuration type must itself
 * be serializable.
 */
using System;
using Microsoft.Common.DataSource;

namespace Microsoft.WinControls.SelectControl.Config
{
    [Serializable]
    public class SelectSourceData
    {
        private string m_enterNote;
        private ManagerConfig m_managerConfig;
        private SelectTreeConfigData m_treeConfig;
        private ListConfig m_listConfig;
        private DataSourceData m_dataSource;
        private FilterSearchConfig m_searchConfig;
        /// <summary>
        /// Starts as an empty string rather than null, so reading it needs no null check.
        /// </summary>
        private string m_objectBusinessName = "";
        private string m_iconCode = "";

        public SelectSourceData()
        { 
        
        }

        /// <summary>
        /// 为什么不添加名字，因为名字，加系统参数 在C/S系统模式下不适合
        /// </summary>
        public string EnterNote
        {
            get { return m_enterNote; }
            set { m_enterNote = value; }
        }

        /// <summary>
        /// 对象中文名称
        /// </summary>
        public string ObjectBusinessName
        {
            get { return m_objectBusinessName; }
            set { m_objectBusinessName = value; }
        }

        /// <summary>
        /// 打开窗口时的ICON图标
        /// </summary>
        public string IconCode
        {
            get { return m_iconCode; }
            set { m_iconCode = value; }
        }
        
        /// <summary>
        /// 管理者配置，之前版本的（管理者）配置
        /// </summary>
        public ManagerConfig ManagerConfig
        {
            get { return m_managerConfig; }
            set { m_managerConfig = value; }
        }

        /// <summary>
        /// 树的相关配置
        /// </summary>
        public SelectTreeConfigData TreeConfig
        {
            get { return m_treeConfig; }
            set { m_treeConfig = value; }
        }

        /// <summary>
        /// 列表配置，中间区域
        /// </summary>
        public ListConfig ListConfig
        {
            get { return m_listConfig; }
            set { m_listConfig = value; }
        }


        /// <summary>
        /// 数据源配置
        /// </summary>
        public DataSourceData DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; }
        }

        /// <summary>
        /// 全文检索配置
        /// </summary>
        public FilterSearchConfig SearchConfig
        {
            get { return m_searchConfig; }
            set { m_searchConfig = value; }
        }
    }
}
