/*
 * A Panel that passes mouse down, enter and leave to public delegate fields after the base handler
 * has run. A null field means no callback is made.
 */
using System;
using System.Windows.Forms;
namespace Microsoft.WinControls.Base
{ 
    public class SysPanel : Panel
    {
        public SysPanel()
        {
        }

        public EventHandler CustomMouseEnter;
        public EventHandler CustomMouseLeave;

        public MouseEventHandler CustomMouseDown;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.CustomMouseDown != (MouseEventHandler)null)
                this.CustomMouseDown((object)this, e);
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
    }
}
