/*
 * Holds an X and Y offset pair; the parameterless constructor leaves both at zero.
 */
namespace Microsoft.WinControls.ComModel
{
    /// <summary>
    /// 偏量
    /// </summary>
    public class OffsetData
    {
        public OffsetData() {
        }
        public OffsetData(int _ox,int _oy) {
            this.OffsetX = _ox;
            this.OffsetY = _oy;
        }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
    }
}
