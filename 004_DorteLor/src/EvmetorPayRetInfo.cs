/*
 * Holds the payment server's reply as plain string properties, so JsonConvert fills each one from
 * the JSON key of the same name. Every value, amounts and times included, stays text, and any
 * conversion is left to the caller.
 */
namespace EvmetorWxpayWCF
{
    /// <summary>
    /// The payment server's reply, read with JsonConvert.
    /// </summary>
    public class EvmetorPayRetInfo
    {
        public string code { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// This text is what EvmetorPayTradeStatus values are matched against through ToString().
        /// </summary>
        public string trade_status { get; set; }
        public string trade_no { get; set; }
        public string out_trade_no { get; set; }
        public string total_amount { get; set; }
        public string pay_way { get; set; }
        public string third_trade_no { get; set; }
        public string attach { get; set; }
        public string trade_time { get; set; }
        public string qr_code { get; set; }
        public string evmetor_pay_channel { get; set; }
        public string evmetor_create_order_fail { get; set; }
        /// <summary>The channel's own reply XML (refund query).</summary>
        public string org_xml { get; set; }
        /// <summary>是否全面优惠|优惠金额|现金实付金额|现金券金额</summary>
        public string wft_pay_info { get; set; }
    }
}
