/*
 * A Button subclass whose constructor and OnEnabledChanged override add nothing beyond the base
 * Button behavior.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Microsoft.WinControls.Common;
using System.Drawing;

namespace Microsoft.WinControls.Base
{
    public class SysButton : Button
    {
        private Color m_disabledForeColor = Color.Silver;

        public SysButton()
        {
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
        }
    }
}
