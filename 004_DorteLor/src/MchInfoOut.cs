/*
 * Holds the reply to a merchant-information request: a result code and message plus the merchant's
 * signing ID, name and acquiring channel.
 */
using System;
using System.Windows.Forms;

namespace DorteLor
{
    /// <summary>
    /// 获取商户信息 出参
    /// </summary>
    [Serializable]
    public class MchInfoOut
    {
        public string code { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// 商户系统签约标识号(商户系统与收单机构签约产生的唯一ID)
        /// </summary>
        public string evmetor_pay_id { get; set; }
        public string merchant_name { get; set; }
        public string evmetor_pay_channel { get; set; }
    }
}
