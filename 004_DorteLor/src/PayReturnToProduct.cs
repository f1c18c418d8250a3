/*
 * Carries the result of a payment operation back to its caller. The constructor sets most string
 * fields to empty, so they read as "" rather than null until filled, while wft_pay_info, tradeflag
 * and total_amount keep their defaults. Two setters keep paired values in step: total_amount also
 * writes a two-decimal text copy, and PayClientOperType also writes its enum name into
 * PayCliOperType.
 */
using System;
using System.Runtime.InteropServices;

namespace DorteLor
{
    /// <summary>
    /// 支付操作类型
    /// </summary>
    [Guid("AF7BA5D1-1B20-4C02-BE54-F39B4473F633")]
    public class PayReturnToProduct
    {
        public PayReturnToProduct()
        {
            out_trade_no = "";
            trade_no = "";
            mobile_pay_way = "";
            OrgTradeTime = "";
            merchant_name = "";
            qr_code = "";
            qr_code_img_full_name = "";
            trade_status = "";
            code = "";
            msg = "";
            evmetor_pay_channel = "";
            attach = "";
            third_trade_no = "";
        }
        public int tradeflag { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        private decimal _total_amount;
        /// <summary>
        /// Setting 12.5 stores it and sets total_amount_s to "12.50"; F2 formatting rounds to two
        /// places, so 3.456 gives "3.46", with the decimal separator taken from the current
        /// culture.
        /// </summary>
        public decimal total_amount
        {
            set 
            {
                _total_amount = value;
                total_amount_s = _total_amount.ToString("F2");
            }
            get 
            {
                return _total_amount;
            }
        }
        /// <summary>
        /// Assigning this text directly leaves total_amount unchanged, so the two can differ until
        /// total_amount is set again.
        /// </summary>
        public string total_amount_s { get; set; }
        private PayClientOperType _PayClientOperType;
        public PayClientOperType PayClientOperType
        {
            set
            {
                _PayClientOperType = value;
                PayCliOperType = _PayClientOperType.ToString();
            }
            get
            {
                return _PayClientOperType;
            }
        }
        /// <summary>
        /// Starts as the name of PayClientOperType.Common, while the backing enum field keeps its
        /// own default value until the PayClientOperType property is assigned.
        /// </summary>
        private string _PayCliOperType = PayClientOperType.Common.ToString();
        /// <summary>
        /// Writing this string does not update PayClientOperType; values flow only from the enum
        /// property into this text.
        /// </summary>
        public string PayCliOperType 
        {
            set 
            {
                _PayCliOperType = value;
            }
            get 
            {
                return _PayCliOperType;
            }
        }
        public string mobile_pay_way { get; set; }//微信(10)/支付宝(15) 
        public string OrgTradeTime { get; set; }//交易时间   20160922212743
        public string merchant_name { get; set; }
        public string qr_code { get; set; }
        public string qr_code_img_full_name { get; set; }
        /// <summary>
        /// 交易状态  交易状态    枚举值：
        ///        WAIT_BUYER_PAY（交易创建，等待买家付款）、
        ///        TRADE_CLOSED（未付款交易超时关闭，或支付完成后全额退款）、
        ///        TRADE_SUCCESS（交易支付成功）、
        ///        TRADE_FINISHED（交易结束，不可退款）
        ///        TRADE_FAILED（支付失败，等价于下面code未10004或者10015）
        /// </summary>
        public string trade_status { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// 收单机构（参考附录）
        /// </summary>
        public string evmetor_pay_channel { get; set; }
        /// <summary>
        /// 微付通信息返回
        /// 格式：
        /// 是否全面优惠|优惠金额|现金实付金额|现金券金额
        /// 是否全面优惠 1：是，0：否
        /// </summary>
        public string wft_pay_info { get; set; }
        /// <summary>
        /// 银行流水号
        /// </summary>
        public string third_trade_no { get; set; }
        /// <summary>
        /// 扩展字段
        /// </summary>
        public string attach { get; set; }
    }
}
