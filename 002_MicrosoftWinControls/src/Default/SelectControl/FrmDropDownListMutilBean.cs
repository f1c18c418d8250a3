namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 
    /// </summary>
    public class FrmDropDownListMutilBean
    {
        /// <summary>
        /// 
        /// </summary>
        public FrmDropDownListMutilBean()
        {
        }
    }
}
