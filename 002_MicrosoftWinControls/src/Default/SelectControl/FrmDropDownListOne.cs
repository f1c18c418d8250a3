/*
 * Single-choice drop-down form: it shows a list in the grid dg and passes the bound item of the
 * chosen row to AfterConfirm. Loading shows the optional Prompt banner and starts loadTimer, and
 * the first tick binds DataSource to the grid. A row is chosen by clicking a data cell, by
 * pressing Return in the grid, or through ProcessKey, which moves the current row up or down or
 * confirms. Each visibility change is followed by a call to SetIccVisible through
 * UIAssistor.AsyncCall. The icc panel holds all content, so this keeps the drawn content in step
 * with the form.
 */
using System;
using System.Collections.Generic;
using Microsoft.WinControls.Common;
using Microsoft.Common;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.Common.Extensoin;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 下拉单选框.
    /// </summary>
    public partial class FrmDropDownListOne : SelectDialogBase
    {
        /// <summary>
        /// 处理对象.
        /// </summary>
        private FrmDropDownListOneProcessor processor;

        /// <summary>
        /// 
        /// </summary>
        private DateTime m_lastEnterTime = DateTime.Now;

        /// <summary>
        /// init object.
        /// </summary>
        public FrmDropDownListOne()
        {
            InitializeComponent();
            // The base-class shadow flag is turned off after designer setup; icc is set up in the
            // designer with its own ShadowColor and a ShadowWidth of 6.
            IsShowShadow = false;
            // The processor only keeps a reference to this form and a new bean; nothing else
            // depends on it here.
            processor = new FrmDropDownListOneProcessor(this);
        }

        /// <summary>
        /// prompt message.
        /// </summary>
        public string Prompt { get; set; }

        /// <summary>
        /// noFoundPrompt message.
        /// </summary>
        public string NoFoundPrompt { get; set; }

        /// <summary>
        /// when form loaded.
        /// </summary>
        /// <param name="sender">object that invoking object.</param>
        /// <param name="e">parameter with message data.</param>
        private void frmList_load(object sender, EventArgs e)
        {
            // Manual start position makes the form use the Location the caller set instead of a
            // system-chosen place.
            this.StartPosition = FormStartPosition.Manual;
            InitFace();
            // InitFace has only started the timer at this point, so the handler can adjust dg
            // before the first tick binds the data, because ticks run on the same UI thread after
            // Load returns.
            if (this.InitFaceHandler != null)
            {
                this.InitFaceHandler(this, this.dg);
            }
        }

        /// <summary>
        /// when time invoked.
        /// </summary>
        /// <param name="sender">object that invoking object.</param>
        /// <param name="e">parameter with message data.</param>
        private void timerLoader_tick(object sender, EventArgs e)
        {
            // Stopping first makes each Start produce exactly one binding.
            loadTimer.Stop();
            // Binding an empty list first drops the old binding, so the grid rebinds even when
            // DataSource is the object already bound.
            dg.DataSource = new List<object>();
            dg.DataSource = DataSource;
        }

        /// <summary>
        /// when dg has been clicked.
        /// </summary>
        /// <param name="sender">object that invoking object.</param>
        /// <param name="e">parameter with message data.</param>
        private void dg_cellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1, so clicks on column or row headers do not confirm.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            Confirm();
        }

        /// <summary>
        /// when dg has keyDowned.
        /// </summary>
        /// <param name="sender">object that invoking object.</param>
        /// <param name="e">parameter with message data.</param>
        private void dg_keyDown(object sender, KeyEventArgs e)
        {
            // Debounce: if keys arrive at 1000 ms and then at 1060 ms, ts is 60, and the second
            // key is marked handled and dropped. The timestamp is updated either way, so keys
            // repeating every 60 ms all stay blocked.
            System.TimeSpan ts = DateTime.Now - m_lastEnterTime;
            m_lastEnterTime = DateTime.Now;
            if (ts.TotalMilliseconds < 100)
            {
                e.Handled = true;
                return;
            }

            // Only Return confirms here; other keys keep the grid's own handling.
            if (e.KeyCode == Keys.Return)
            {
                Confirm();
            }
        }

        /// <summary>
        ///  when cell has formate.
        /// </summary>
        /// <param name="sender">object that invoking object.</param>
        /// <param name="e">parameter with message data.</param>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            DataGridViewEx dg = this.dg;
            string dataPropertyName = dg.Columns[e.ColumnIndex].Name;
            // Columns whose Name is GridRowIndex or RecNo show a 1-based row number: RowIndex 0
            // displays 1.
            if (dataPropertyName == "GridRowIndex" || dataPropertyName == "RecNo")
            {
                e.Value = e.RowIndex + 1;
            }
            dg.ClearCellZero(e);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // SetIccVisible is referenced only by this string, so renaming that method breaks the
            // call.
            UIAssistor.AsyncCall(this, "SetIccVisible", null, 100);
        }

        /// <summary>
        /// 处理按键.
        /// </summary>
        /// <param name="_key">按下的字符.</param>
        public override void ProcessKey(Keys _key)
        {
            // Up and Down move the current row through Skip, Return confirms, and every other key
            // is ignored.
            switch (_key)
            {
                case Keys.Up:
                    {
                        Skip("up");
                        return;
                    }
                case Keys.Down:
                    {
                        Skip("down");
                        return;
                    }
                case Keys.Return:
                    {
                        Confirm();
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// 显示数据.
        /// </summary>
        /// <param name="_dataSource">
        /// 待绑定的数据.
        /// </param>
        /// <param name="_isAutoEnterWhenOne">
        /// 是否自动确认选中状态.
        /// </param>
        public void ShowData(object _dataSource, bool _isAutoEnterWhenOne = false)
        {
            // The source is also kept on the form so that the timer tick can rebind it later.
            this.DataSource = _dataSource;
            this.dg.DataSource = _dataSource;
            // The not-found banner appears only for a non-null source with zero items and a
            // non-empty NoFoundPrompt. A null source hides it.
            if (_dataSource != null && !string.IsNullOrEmpty(this.NoFoundPrompt) && _dataSource.GetCount() == 0)
            {
                // Places the banner just below the column headers, which the designer sets to 40
                // px.
                pnlNoFoundPrompt.Top = dg.ColumnHeadersHeight;
                pnlNoFoundPrompt.Visible = true;
                pnlNoFoundPrompt.BringToFront();
                this.lblNoFoundPrompt.Text = this.NoFoundPrompt;
            }
            else
            {
                pnlNoFoundPrompt.Visible = false;
            }
            // When true, Confirm runs right after binding with whatever row is current; with no
            // current cell the handler receives null.
            if (_isAutoEnterWhenOne)
            {
                this.Confirm();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Resetting the timestamp drops any grid key pressed within 100 ms of activation.
            m_lastEnterTime = DateTime.Now;
        }

        /// <summary>
        /// 初始化表单.
        /// </summary>
        private void InitFace()
        {
            this.SuspendLayout();
            this.ResumeLayout();
            this.ShowPrompt();
            // Data binding is left to the first timer tick.
            loadTimer.Start();
        }

        /// <summary>
        /// 跳行.
        /// </summary>
        /// <param name="_action">up or down.</param>
        private void Skip(string _action)
        {
            if (dg.Rows.Count == 0)
            {
                return;
            }
            // With no current cell the move starts from row 0, so Down selects row 1.
            int index = dg.CurrentCell == null ? 0 : dg.CurrentCell.RowIndex;
            if (_action == "up")
            {
                // Up from row 0 and Down from the last row do nothing; with 5 rows, Down at index
                // 4 stops.
                if (index <= 0)
                {
                    return;
                }
                // Moving always lands on the row's first column.
                dg.CurrentCell = dg.Rows[index - 1].Cells[0];
            }
            else if (_action == "down")
            {
                if (index >= dg.Rows.Count - 1)
                {
                    return;
                }
                dg.CurrentCell = dg.Rows[index + 1].Cells[0];
            }
        }

        /// <summary>
        /// 执行确认语句.
        /// </summary>
        private void Confirm()
        {
            // Without an AfterConfirm subscriber nothing happens, and the form also stays visible.
            if (AfterConfirm != null)
            {
                object data = dg.CurrentCell == null ? null : dg.CurrentCell.OwningRow.DataBoundItem;
                // The form is hidden before the handler runs, so the handler sees it already
                // hidden.
                this.Visible = false;
                AfterConfirm(this, data);
            }
        }

        /// <summary>
        /// show prompt message.
        /// </summary>
        private void ShowPrompt()
        {
            // The banner shows only for a non-empty Prompt; the label text is set in every case.
            bannerTop.Visible = !string.IsNullOrEmpty(Prompt);
            lblPrompt.Text = Prompt;
        }

        /// <summary>
        /// 
        /// </summary>
        private void SetIccVisible()
        {
            // Copies the form's visibility onto icc, which the designer leaves hidden at first.
            icc.Visible = this.Visible;
        }
    }
}
