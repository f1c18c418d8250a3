namespace DorteLor
{
	/// <summary>
	/// 商品详情实体
	/// </summary>
    public class goods_detail
	{
       /// <summary>
       /// 商品编码
       /// </summary>
       public string goods_id { get; set; }
       /// <summary>
       /// 商品名称
       /// </summary>
       public string goods_name { get; set; }
       /// <summary>
       /// 商品数量
       /// </summary>
       public string quantity { get; set; }
       /// <summary>
       /// 商品单价
       /// </summary>
       public string price { get; set; }
	}
}
