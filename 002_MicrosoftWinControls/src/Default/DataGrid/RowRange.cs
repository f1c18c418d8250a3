/*
 * A pair of row indexes, both starting at -1.
 */
namespace Microsoft.WinControls.Default.DataGrid
{
    class RowRange
    {
        public int FromIndex = -1;
        public int ToIndex = -1;
    }
}
