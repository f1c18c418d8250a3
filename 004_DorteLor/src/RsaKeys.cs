namespace DorteLor
{
    /// <summary>
    /// RSA公私钥
    /// </summary>
    public class RsaKeys
    {
        /// <summary>
        /// 私钥
        /// </summary>
        public string PriKey { get; set; }
        /// <summary>
        /// 公钥
        /// </summary>
        public string PubKey { get; set; }
    }
}
