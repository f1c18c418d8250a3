/*
 * Declares an empty configuration type that SearchPanel.AddItem accepts.
 */
namespace Microsoft.WinControls.Composite.FileterPanel
{
    public class SearchItemConfigData
    {
        public SearchItemConfigData()
        {
        }
    }
}
