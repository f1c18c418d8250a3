/*
 * Pairs a FrmDropDownListMutil form with a FrmDropDownListMutilBean. As written, the load, select,
 * show, view-state, enable and save methods have empty bodies, so calling them has no effect.
 * GetData returns null and ValidateData returns true.
 */
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.SelectControl
{
    public class FrmDropDownListMutilProcessor
    {
        private FrmDropDownListMutil face;

        public FrmDropDownListMutil Face
        {
            get { return face; }
            set { face = value; }
        }

        private FrmDropDownListMutilBean bean;

        public FrmDropDownListMutilBean Bean
        {
            get { return bean; }
            set { bean = value; }
        }

        /// <summary>
        /// Each processor gets a new bean. Both Face and Bean can be replaced later through their
        /// setters.
        /// </summary>
        public FrmDropDownListMutilProcessor(FrmDropDownListMutil _face)
        {
            this.Face = _face;
            this.Bean = new FrmDropDownListMutilBean();
        }

        #region PublicMethod

        public void LoadInitData()
        {

        }

        public void Select()
        {

        }

        public void ShowData(object _data)
        {

        }

        public void SaveViewState()
        {

        }

        public void LoadViewState()
        {

        }

        public void SetEnabled()
        {

        }

        /// <summary>
        /// _isTrigger defaults to true, and the body does not read it.
        /// </summary>
        public void Save(bool _isTrigger = true)
        {

        }

        /// <summary>
        /// Returns null, so callers must check for null before using the result.
        /// </summary>
        public SummaryEntityData GetData()
        {
            SummaryEntityData data = null;

            return data;
        }

        #endregion

        #region ValidateMethod

        /// <summary>
        /// Returns true whatever _action holds, including null.
        /// </summary>
        public bool ValidateData(string _action = null)
        {
            bool isValidate = true;

            return isValidate;
        }

        #endregion
    }
}
