/*
 * Holds where an icon and its text sit: integer positions, fractional sizes.
 */
using System.Drawing;

namespace Microsoft.WinControls 
{
    internal class ContentParameters 
    {
        public Point IconPosition;
        public Point TextPosition;
        public SizeF IconSize;
        public SizeF TextSize;
    }
}
