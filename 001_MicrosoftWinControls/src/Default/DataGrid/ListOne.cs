/*
 * Shows one clickable label per item in a filter config's data source and highlights the label
 * under the mouse. ShowData builds the labels and wires their handlers; hovering calls
 * SetCurrentItem to repaint the labels, and a click is passed on to AfterItemClick.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Common;

namespace Microsoft.WinControls.Default.DataGrid {
    public partial class ListOne : PanelBase {
        /// <summary>
        /// The sender passed on is the clicked Label, whose Tag holds its data item.
        /// </summary>
        public EventHandler AfterItemClick;

        public ListOne() {
            InitializeComponent();
        }

        private void li_mouseEnter(object sender, EventArgs e) {
            Label l = sender as Label;
            SetCurrentItem(l);
        }

        private void li_mouseLeave(object sender, EventArgs e) {
            Label l = sender as Label;
            SetCurrentItem(null);
        }

        private void li_click(object sender, EventArgs e) {
            if(AfterItemClick != null) {
                AfterItemClick(sender, e);
            }
        }

        public override void ShowData(ColumnFilterConfig _cfg) {
            this.BackColor = _cfg.BackColor;
            IEnumerable list = _cfg.DataSource as IEnumerable;
            Label l;

            foreach(object o in list) {
                l = new Label();
                l.AutoSize = false;
                l.Dock = DockStyle.Top;
                l.Height = _cfg.LineHeight;
                l.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                l.ForeColor = _cfg.ForeColor;
                l.Font = _cfg.Font;
                l.Text = Entity.GetValue<string>(o, _cfg.DisplayMember);
                l.MouseEnter += new EventHandler(li_mouseEnter);
                // Tag keeps the source object so click handlers can get it back.
                l.Tag = o;
                l.MouseLeave += new EventHandler(li_mouseLeave);
                l.Click += new EventHandler(li_click);
                this.Controls.Add(l);
            }

        }

        public override void ClearSelected() {
            SetCurrentItem(null);
        }

        /// <summary>
        /// Resets every other label to the panel colour, then highlights the given one; null clears
        /// all highlighting.
        /// </summary>
        private void SetCurrentItem(Label _curItem) {
            // The foreach cast requires every child control to be a Label.
            foreach(Label l in this.Controls) {
                if(l != _curItem) {
                    l.BackColor = this.BackColor;
                }
            }
            if(_curItem != null) {
                _curItem.BackColor = System.Drawing.SystemColors.Highlight;
            }
        }

    }
}
