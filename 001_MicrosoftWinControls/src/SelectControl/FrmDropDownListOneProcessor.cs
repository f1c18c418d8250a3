/*
 * Supplies the logic behind the FrmDropDownListOne dialog, held in Face. GetData reads the grid's
 * current row and builds a SummaryEntityData according to the edit control's ReturnConfig. Save
 * passes that data to the edit control through SetData with the "dialog" tag. The load, select,
 * show, view-state and enable methods have empty bodies and do nothing. Bean is created fresh in
 * the constructor and nothing shown reads it.
 */
using System;
using Microsoft.Common;
namespace Microsoft.WinControls.SelectControl
{
    public class FrmDropDownListOneProcessor
    {
        public FrmDropDownListOneProcessor(FrmDropDownListOne _face)
        {
            Face = _face;
            Bean = new FrmDropDownListOneBean();
        }

        private FrmDropDownListOne face;
        public FrmDropDownListOne Face
        {
            get { return face; }
            set { face = value; }
        }

        private FrmDropDownListOneBean bean;
        public FrmDropDownListOneBean Bean
        {
            get { return bean; }
            set { bean = value; }
        }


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
        /// Face must already be set, and its grid and edit control must exist, because GetData
        /// reads them.
        /// </summary>
        public void Save()
        {
            FrmDropDownListOne ff=Face;
            SummaryEntityData data = GetData();
            Face.EditControl.SetData("dialog", data.Text, data.Value, data.Source, true, false);
        }


        /// <summary>
        /// Returns an empty SummaryEntityData when the grid has no current row or the edit control
        /// has no ReturnConfig.
        /// </summary>
        public SummaryEntityData GetData()
        {
            FrmDropDownListOne ff= Face;
            DataGridViewEx dg=Face.dg;
            WinSelect we=Face.EditControl;
            SaveReturnConfig ret = we.ReturnConfig;
            SummaryEntityData data = new SummaryEntityData();
            if (dg.CurrentRow != null && ret != null)
            {
                object src = dg.CurrentRow.DataBoundItem;
                if (!string.IsNullOrEmpty(ret.TextMemeber))
                {
                    string s = Entity.GetValue<string>(src, ret.TextMemeber);
                    // A non-empty tail value is added in brackets: text "Widget" with tail "W-01"
                    // gives "Widget(W-01)".
                    if (!string.IsNullOrEmpty(ret.TailMemeber))
                    {
                        string v = Entity.GetValue<string>(src, ret.TailMemeber);
                        if (!string.IsNullOrEmpty(v)) s = s + "(" + v + ")";
                    }

                    data.Text = s;
                }
                // Any value type other than Field returns the whole bound row object as the value.
                // Field returns one member read as a string, and an empty ValueMemeber leaves
                // Value unset.
                if (ret.ValueType != ReturnValueType.Field)
                {
                    data.Value = src;
                }
                else if (!string.IsNullOrEmpty(ret.ValueMemeber))
                {
                    data.Value = Entity.GetValue<string>(src, ret.ValueMemeber);
                }
                data.Source = src;

            }
            return data;
        }
    }
}
