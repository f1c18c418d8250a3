/*
 * A serializable pairing of how a list is presented (ListPresentConfig) with the DataSourceQuery
 * that fetches its data; both are plain properties that stay null until set.
 */
using System;
using Microsoft.Common.DataSource;
using Microsoft.WinControls.SelectControl;

namespace Microsoft.WinControls.SelectControl.Config
{
    [Serializable]
    public class ListConfig
    {
        private ListPresentConfig m_presentConfig;
        public ListPresentConfig PresentConfig
        {
            get { return m_presentConfig; }
            set { m_presentConfig = value; }
        }

        private DataSourceQuery m_queryConfig;
        public DataSourceQuery DataSoureQuery
        {
            get { return m_queryConfig; }
            set { m_queryConfig = value; }
        }

    }
}
