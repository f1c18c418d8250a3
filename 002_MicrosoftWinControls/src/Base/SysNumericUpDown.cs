/*
 * A NumericUpDown that forwards its key, mouse, click and value-change notifications to public
 * Custom* delegates, passing Owner rather than itself as sender. On focus entry it records the
 * current value in PreviousValue and can select the text. Enter moves focus on by sending Tab.
 * Escape hides EscControl when one is set and visible, and otherwise reaches CustomKeyDown.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using System.ComponentModel;

namespace Microsoft.WinControls.Base
{
    public class SysNumericUpDown : NumericUpDown
    {
        private decimal m_previousValue;

        /// <summary>
        /// Delegate fields whose sender is Owner, which is null until set.
        /// </summary>
        public KeyEventHandler CustomKeyDown;

        public KeyEventHandler CustomKeyUp;

        public EventHandler CustomMouseEnter;

        public EventHandler CustomMouseLeave;

        public EventHandler CustomClick;

        public EventHandler CustomValueChanged;

        private bool m_isSelectTextWhenEnter = true;

        public SysNumericUpDown()
        {
            this.PreviousValue = this.Value;
            // Mono's NumericUpDown does not pass its text box's key-up on, so Enter would not move on.
            if (Type.GetType("Mono.Runtime") != null)
            {
                foreach (Control _box in this.Controls) if (_box is TextBox) _box.KeyUp += (s, e) => this.OnKeyUp(e);
            }
        }

        [Browsable(false)]
        public bool IsIgnoreValueChanged { get; set; }

        [Browsable(false)]
        public Control Owner { get; set; }

        [Browsable(false)]
        public decimal PreviousValue
        {
            get { return m_previousValue; }
            set { m_previousValue = value; }
        }

        public bool IsSelectTextWhenEnter
        {
            get { return this.m_isSelectTextWhenEnter; }
            set { this.m_isSelectTextWhenEnter = value; }
        }

        public Control EscControl { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (CustomClick != null)
            {
                this.CustomClick(this.Owner, e);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            // Stored before base.OnEnter so Enter handlers already see the value held on entry.
            this.PreviousValue = this.Value;

            base.OnEnter(e);

            if (this.IsSelectTextWhenEnter)
            {
                UIAssistor.AsyncCall(this, "SelectAll", null, 100);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (this.CustomMouseEnter != null)
            {
                this.CustomMouseEnter(this.Owner, e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (this.CustomMouseLeave != null)
            {
                this.CustomMouseLeave(this.Owner, e);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);

            // IsIgnoreValueChanged lets code set Value without notifying the delegate; the base
            // ValueChanged event still fires.
            if (this.CustomValueChanged != null && !this.IsIgnoreValueChanged)
            {
                this.CustomValueChanged(this.Owner, e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            Keys key = e.KeyCode;

            // With EscControl set, Escape is handled here only. A visible EscControl is hidden and
            // the key goes no further, while a hidden one lets the key reach CustomKeyDown. Either
            // way EscControl ends hidden.
            if (key == Keys.Escape && this.EscControl != null)
            {
                if (CustomKeyDown != null && !this.EscControl.Visible)
                {
                    this.CustomKeyDown(this.Owner, e);
                }

                this.EscControl.Visible = false;

                return;
            }

            if (CustomKeyDown != null)
            {
                this.CustomKeyDown(this.Owner, e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // Runs before the Tab is sent, so CustomKeyUp sees Enter while this control still has
            // focus.
            if (CustomKeyUp != null)
            {
                this.CustomKeyUp(this.Owner, e);
            }

            Keys key = e.KeyCode;

            if (key == Keys.Return)
            {
                // Sending Tab moves focus to the next control in tab order.
                SendKeys.Send("{tab}");
            }
        }
    }
}
