/*
 * Stores a position and a size for each of three drawn parts, named EcIcon, Icon and Text; it has
 * no logic.
 */
using System.Drawing;

namespace Microsoft.WinControls.Default.DataGrid {
    class ContentParameters {
        public Point EcIconPostion { get; set; }
        public SizeF EcIonSize { get; set; }
        public Point IconPosition { get; set; }
        public SizeF IconSize { get; set; }
        public Point TextPosition { get; set; }
        public SizeF TextSize { get; set; }
    }
}
