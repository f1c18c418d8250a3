/*
 * Record of one past payment order; the amount is kept as text, order_time as a DateTime and
 * interface_type as an integer.
 */
using System;

namespace DorteLor
{
	/// <summary>
	/// 交易历史记录
	/// </summary>
    public class history_order
	{
        public string out_trade_no { get; set; }
		
		public string flow_no { get; set; }

		public string total_amount { get; set; }

		public DateTime order_time { get; set; }

		public string pay_way { get; set; }

		public string trade_no { get; set; }

		public int interface_type { get; set; }
	}
}
