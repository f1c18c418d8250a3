using System;
using System.Windows.Forms;

namespace DorteLor
{
    /// <summary>
    /// 获取商户信息 入参
    /// </summary>
    [Serializable]
    public class MchInfoIn
    {
        /// <summary>
        /// 商户系统签约标识号(商户系统与收单机构签约产生的唯一ID)
        /// </summary>
        public string evmetor_pay_id { get; set; }
        ///<summary>
        /// 请求方时间
        ///</summary>
        public string request_time { get; set; }
        ///<summary>
        /// 签名加密算法，目前固定为MD5
        ///</summary>
        public string version { get; set; }
        ///<summary>
        /// 请求报文，方式为JSon串格式
        ///</summary>
        public string request_data { get; set; }
        /// <summary>
        /// 应用名称
        /// </summary>
        public string app_name { get; set; }
    }
}
