using System.Windows.Forms;
using Microsoft.WinControls.ComModel;
using Microsoft.Common;
using System.Drawing.Drawing2D;
using Microsoft.CSharp;
using Microsoft.WinControls.Common;
using System.Data.SQLite;
using Microsoft.AjaxJsonEx;

namespace Microsoft.WinControls.Default.Device
{
    #region class:BarCodeMonitor

    /// <summary>
    /// 扫描事件，参数为扫描的返回值
    /// </summary>
    public delegate void ScanMonitorHandler(object sender, string _code);

    #endregion
}
