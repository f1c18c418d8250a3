/*
 * Callback type that receives a TabHeaderBar together with its TabHeaderMarkData.
 */
namespace Microsoft.WinControls.Default.TabHeader {
    public delegate void PaintMarkingHandler(TabHeaderBar _tab, TabHeaderMarkData _markData);
}
