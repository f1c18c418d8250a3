/*
 * Holds the single-choice drop-down form it serves as Face and a new FrmDropDownListOneBean as
 * Bean; both are settable, and this class does nothing else with them.
 */
namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 
    /// </summary>
    public class FrmDropDownListOneProcessor
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_face"></param>
        public FrmDropDownListOneProcessor(FrmDropDownListOne _face)
        {
            Face = _face;
            Bean = new FrmDropDownListOneBean();
        }

        /// <summary>
        /// 
        /// </summary>
        public FrmDropDownListOne Face { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public FrmDropDownListOneBean Bean { get; set; }
    }
}
