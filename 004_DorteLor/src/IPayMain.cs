using System.Runtime.InteropServices;

namespace DorteLor
{
    /// <summary>
    /// What COM callers of PayMain see.
    /// </summary>
    [Guid("7F95BB17-7BB9-41CD-8AB5-C5F13A8E96B1")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPayMain
    {
        PayReturnToProduct Main(EvmetorPayInfo payinfo);
        int AddGoodsDetail(EvmetorPayInfo payinfo, string goods_id, string goods_name, string quantity, string price);
    }
}
