using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 
    /// </summary>
    public class FrmDropDownListMutilProcessor
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_face"></param>
        public FrmDropDownListMutilProcessor(FrmDropDownListMutil _face)
        {
            // The processor holds the form it serves; one processor belongs to one form instance.
            Face = _face;
            // Each processor starts with its own new bean, so state is never shared between
            // dialogs.
            Bean = new FrmDropDownListMutilBean();
        }

        /// <summary>
        /// 
        /// </summary>
        public FrmDropDownListMutil Face { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public FrmDropDownListMutilBean Bean { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public void LoadInitData()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void Select()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_data"></param>
        public void ShowData(object _data)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void SaveViewState()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void LoadViewState()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void SetEnabled()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_isTrigger"></param>
        public void Save(bool _isTrigger = true)
        {
        }

        /// <summary>
        /// return data that what had selected.
        /// </summary>
        /// <returns></returns>
        public SummaryEntityData GetData()
        {
            // Callers must handle a null result, since this always returns null.
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_action"></param>
        /// <returns></returns>
        public bool ValidateData(string _action=null)
        {
            // Every action passes, including a null or omitted action.
            return true;
        }
    }
}
