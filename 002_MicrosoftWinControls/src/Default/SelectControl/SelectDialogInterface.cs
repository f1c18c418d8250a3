/*
 * Declares what a selection dialog exposes: its caller and action, the WinSelect it edits, single
 * or multiple selection, config and data source, display flags, two handler hooks, and key
 * processing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Default.SelectControl {
    /// <summary>
    /// 选择弹框接口
    /// </summary>
    public interface SelectDialogInterface {
        object Caller { get; set; }

        string Action { get; set; }

        [Description("edit control")]
        [Category("Custom")]
        WinSelect EditControl { get; set; }

        /// <summary>
        /// DefaultValue only informs the designer and serialization and never assigns the property,
        /// so implementers must set One themselves.
        /// </summary>
        [DefaultValue(SelectMode.One)]
        SelectMode SelectMode { get; set; }

        object Config { get; set; }

        object DataSource { get; set; }

        bool IsDialog { get; set; }

        bool IsHideWhenDeactivate { get; set; }

        InitFaceHandler InitFaceHandler { get; set; }

        AfterConfirmHandler AfterConfirm { get; set; }

        void ProcessKey(Keys _key);
    }
}
