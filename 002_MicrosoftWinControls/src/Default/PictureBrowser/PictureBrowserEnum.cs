/*
 * Enumerations for how a picture browser saves pictures and which mouse action, if any, shows the
 * original.
 */
namespace Microsoft.WinControls.Default.PictureBrowser {
    public enum PictureSaveMethod {
        /// <summary>
        /// 保存文件
        /// </summary>
        File = 0,
        /// <summary>
        /// 读取字节流
        /// </summary>
        Btyes = 1,
    }

    /// <summary>
    /// None is 0, so an unset field of this type means no trigger.
    /// </summary>
    public enum ShowOrginalTriggerMode {
        None = 0,
        Click = 1,
        DoubleClick = 2,
    }
}
