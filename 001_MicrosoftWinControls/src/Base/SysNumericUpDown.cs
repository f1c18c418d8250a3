/*
 * A NumericUpDown that forwards click, mouse enter and leave, value change and key down to public
 * delegate fields, each called after the base handler has run, so ordinary event subscribers see
 * the event first. On each focus entry it stores the current value in PreviousValue, so later
 * handlers can compare it with the edited value. While IsIgnoreValueChanged is true, only
 * CustomValueChanged is held back; the base ValueChanged event still fires. Owner is only stored
 * and read back. These are plain delegate fields rather than events, so any caller can replace or
 * invoke them directly.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
namespace Microsoft.WinControls.Base
{
    public class SysNumericUpDown : NumericUpDown
    {
          /// <summary>
          /// Value saved when focus last entered the control; the constructor seeds it with the
          /// initial Value.
          /// </summary>
          private decimal m_previousValue = new decimal();	 
    
	 public EventHandler CustomMouseEnter;
        public EventHandler CustomMouseLeave;
	public EventHandler CustomClick;
        public EventHandler CustomValueChanged;

        public KeyEventHandler CustomKeyDown;


          public SysNumericUpDown()
        {
            // The snapshot starts at the constructed value, so PreviousValue holds a real value
            // before the first focus entry.
            PreviousValue = Value;
        }

        /// <summary>
        /// Set this around programmatic Value changes to keep CustomValueChanged from firing for
        /// them.
        /// </summary>
        private bool m_ignoreValueChanged = false;
        [Browsable(false)]
        public bool IsIgnoreValueChanged
        {
            get { return m_ignoreValueChanged; }
            set { m_ignoreValueChanged = value; }
        }

        private Control m_owner = null;
        [Browsable(false)]
        public Control Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        [Browsable(false)]
        public decimal PreviousValue
        {
            get
            {
                return this.m_previousValue;
            }
            set
            {
                this.m_previousValue = value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (this.CustomClick != (EventHandler)null)
                this.CustomClick((object)this, e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Taken after base.OnEnter, so it holds the value at the moment editing can begin.
            this.PreviousValue = this.Value;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (this.CustomMouseEnter != (EventHandler)null)
                this.CustomMouseEnter((object)this, e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.CustomMouseLeave != (EventHandler)null)
                this.CustomMouseLeave((object)this, e);
        }

        protected override void OnValueChanged(EventArgs e)
        {

            base.OnValueChanged(e);
            // Both checks are needed: a null delegate means nobody listens, and the flag mutes the
            // callback even when one is attached.
            if (this.CustomValueChanged != (EventHandler)null && !IsIgnoreValueChanged)
            {
                this.CustomValueChanged((object)this, e);
            }

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (this.CustomKeyDown != (KeyEventHandler)null)
                this.CustomKeyDown((object)this, e);
        }
    }
}
