/*
 * Shows a list of rows in a grid and lets the user confirm one of them. On Load the form shows or
 * hides the prompt strip and starts loadTimer. The first tick stops the timer and binds either the
 * caller's DataSource or data loaded through FrmDropDownListOneProcessor. A click on a data cell
 * or the Enter key calls Confirm, which has the processor save and, when the form is a dialog,
 * closes it with OK. m_lastEnterTime is refreshed on activation and on every key, so a key that
 * comes too soon after either is swallowed.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using System.Collections.Generic;

namespace Microsoft.WinControls.SelectControl
{
    public partial class FrmDropDownListOne : SelectDialogBase
    {
        #region - propertes -
        /// <summary>
        /// Date time of last enter.
        /// </summary>
        private DateTime m_lastEnterTime = DateTime.Now;
        /// <summary>
        /// FrmDropDownList processor.
        /// </summary>
        private FrmDropDownListOneProcessor processor;
        /// <summary>
        /// Backing field of Prompt; a null or empty value keeps the prompt strip hidden when
        /// ShowPrompt runs.
        /// </summary>
        private string cn;

        public string Prompt
        {
            get { return cn; }
            set { cn = value; }
        }
        #endregion
        #region - procedures -
        /// <summary>
        /// constructor,without parameters.
        /// </summary>
        public FrmDropDownListOne()
        {
            InitializeComponent();
            // The processor is given this form, so it is created only after InitializeComponent
            // has built the grid.
            processor = new FrmDropDownListOneProcessor(this);
        }
        private void frmList_load(object sender, EventArgs e)
        {
            StartPosition = FormStartPosition.Manual;

            InitFace();

            if (InitFaceHandler != null)
            {
                InitFaceHandler(this, dg);
            }
        }
        private void timerLoader_tick(object sender, EventArgs e)
        {
            // Stopped first so the load runs once for each InitFace call rather than on every
            // tick.
            loadTimer.Stop();

            // The grid is bound to an empty list first, so it does not keep earlier rows when
            // DataSource is null and loading passes to the processor.
            dg.DataSource = new List<object>();
            if (DataSource != null)
            {
                dg.DataSource = DataSource;
            }
            else
            {
                processor.LoadInitData();
            }
        }

        #region - internal method -
        private void dg_cellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1 and must not confirm a selection.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            Confirm(true);
        }
        private void dg_keyDown(object sender, KeyEventArgs e)
        {
            // Example: a key 50 ms after activation or after the previous key is marked handled
            // and ignored, even Enter; a key 100 ms or more later is processed.
            TimeSpan timeSpan = DateTime.Now - m_lastEnterTime;
            m_lastEnterTime = DateTime.Now;
            if (timeSpan.TotalMilliseconds < 100)
            {
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                Confirm(true);
            }
        }
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have index -1 and are left unformatted.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DataGridViewEx dgex = dg;
            DataGridViewColumn col = dgex.Columns[e.ColumnIndex];
            switch (col.Name)
            {
                case "GridRowIndex":
                    // The row number shown is one-based: row 0 shows 1, row 4 shows 5.
                    e.Value = e.RowIndex + 1;
                    break;
            }
            dgex.ClearCellZero(e);
        }
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            m_lastEnterTime = DateTime.Now;
        }
        private void InitFace()
        {
            SuspendLayout();

            ResumeLayout();

            ShowPrompt();

            loadTimer.Start();
        }

        private void ShowPrompt()
        {
            // The strip is visible only when Prompt has text; the label is filled either way.
            pnlPrompt.Visible = !string.IsNullOrEmpty(Prompt);
            lblPrompt.Text = Prompt;
        }


        #endregion
        /// <summary>
        /// The flag is not read here; every call saves through the processor, and DialogResult is
        /// set only when IsDialog is true.
        /// </summary>
        public override void Confirm(bool _isTriggerValueChanged = true)
        {
            processor.Save();
            if (IsDialog)
                DialogResult = DialogResult.OK;
        }

        public override void Cancel()
        {
        }


        #endregion
    }
}
