/*
 * Holds a large set of string and integer values, such as amounts, order numbers, identifiers and
 * keys, as a mutable property bag with no logic beyond starting values and copying. Most members
 * are auto-properties that read as null or 0 until set. A few backing fields start with fixed text
 * or numbers instead. ShallowCopy gives a caller a field-by-field duplicate to alter
 * independently.
 */
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DorteLor
{
    /// <summary>
    /// The fixed Guid attribute gives the type a stable identifier when it is exposed through COM
    /// interop, so changing it changes that identity for COM clients.
    /// </summary>
    [Guid("475F9B6B-32E9-4806-B772-C66D5A02B136")]
    public class EvmetorPayInfo
    {
        /// <summary>
        /// Every new instance starts with evmetor_pay_id set to "td". Any caller that relies on that
        /// value must keep the assignment.
        /// </summary>
        public EvmetorPayInfo()
        {
            evmetor_pay_id = "td";
        }
        public string evmetor_pay_id { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>	
        public string evmetor_pay_store_id { get; set; }
        public string md5key { get; set; }
        public string total_amount { get; set; }
        public string refund_amount { get; set; }
        /// <summary>
        /// _notify_url starts as an empty string, so notify_url on a new instance reads "" rather
        /// than the null that auto-properties such as trade_no return.
        /// </summary>
        private string _notify_url = "";
        public string notify_url
        {
            get { return _notify_url; }
            set { _notify_url = value; }
        }
        /// <summary>
        /// The backing field is named _order_no but is exposed as out_trade_no; it starts empty,
        /// not null.
        /// </summary>
        private string _order_no = string.Empty;
        public string out_trade_no
        {
            get { return _order_no; }
            set { _order_no = value; }
        }
        public string trade_no { get; set; }
        public string auth_code { get; set; }
        public string note { get; set; }
        /// <summary>
        /// _refund_no backs out_request_no and likewise starts empty rather than null.
        /// </summary>
        private string _refund_no = string.Empty;
        public string out_request_no
        {
            get { return _refund_no; }
            set { _refund_no = value; }
        }

        public string trade_name { get; set; }
        public string sub_mer { get; set; }
        public string term_no { get; set; }
       
        public string trade_describle { get; set; }
        public string extra_info { get; set; }
        /// <summary>
        /// expire defaults to the text "121" and is stored as a string, so a caller must parse it
        /// before doing any arithmetic.
        /// </summary>
        private string _expire = "121";
        public string expire
        {
            get { return _expire; }
            set { _expire = value; }
        }
        public string discountable_amount { get; set; }
        public string undiscountable_amount { get; set; }
        public string device_info { get; set; }
        public string OrgTradeTime { get; set; }
        public string pay_way{ get; set; }
        public string MerCode { get; set; }
        public string Account { get; set; }
        public string ali_chanel { get; set; }
        public string wx_chanel { get; set; }
        public string ips_key { get; set; }
        public string order_title { get; set; }
        /// <summary>
        /// The list starts null, so a caller must assign one before adding items.
        /// </summary>
        public List<goods_detail> goods_detail { get; set; }
        public string branch_name { get; set; }
        public string evmetor_posid { get; set; }
        public string evmetor_oper_id { get; set; }
        public string evmetor_oper_name { get; set; }
        public string app_name { get; set; }
        public string softdog_id { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }
        public string branch_no { get; set; }
        public string app_ver { get; set; }
        public string payc_ver { get; set; }
        /// <summary>
        /// is_reg starts as "1" rather than null.
        /// </summary>
        private string _is_reg = "1";
        public string is_reg {
            get { return _is_reg; }
            set { _is_reg = value; }
        }
        public string spbill_create_ip { get; set; }
        public string server_ip { get; set; }
        public string flow_no { get; set; }
        /// <summary>
        /// RandomNoLen starts at 3; nothing here checks the range, so zero or negative values are
        /// stored unchanged.
        /// </summary>
        private int _randomNoLen = 3;
        public int RandomNoLen
        {
            get { return _randomNoLen; }
            set { _randomNoLen = value; }
        }
        /// <summary>
        /// These int auto-properties read 0 until set.
        /// </summary>
        public int EnableQueryOrderBtn { get; set; }
        public int interface_type { get; set; }
        public string evmetor_is_checkorder { get; set; }
        public string lock_serial_no { get; set; }
        public int is_web { get; set; }

        public string IsTdRWKJ { get; set; }

        public string SwfitpassMchNo { get; set; }
        public string SwfitpassKey { get; set; }
        public string cust_out_trade_no { get; set; }
        public string IsManualAmt { get; set; }
        public string sub_openid { get; set; }

        public string sub_appid { get; set; }
        public string appid { get; set; }
        public string path { get; set; }

        public string attach { get; set; }
        public string total_amount_enc { get; set; }
        public string is_minipg { get; set; }

        public string goods_tag { get; set; }
        public string subscribeAppid { get; set; }
        public string mch_pri_key { get; set; }
        public string plat_pub_key { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field value into a new object. Ints and strings then change
        /// independently on each object, because strings are immutable and assigning one only
        /// replaces the copy's own reference. goods_detail still points at the same List, so adding
        /// or removing items through the copy also changes the original. Assign a new list to the
        /// copy to separate them.
        /// </summary>
        public EvmetorPayInfo ShallowCopy()
        {
            return (EvmetorPayInfo)this.MemberwiseClone();
        }

    }
}
