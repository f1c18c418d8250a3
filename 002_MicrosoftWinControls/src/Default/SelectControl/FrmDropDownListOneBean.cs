namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 
    /// </summary>
    public class FrmDropDownListOneBean
    {
        /// <summary>
        /// 
        /// </summary>
        public FrmDropDownListOneBean()
        {

        }
    }
}
