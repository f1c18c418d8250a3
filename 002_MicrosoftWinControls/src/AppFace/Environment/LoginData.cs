namespace Microsoft.WinControls.AppFace.Environment
{
    /// <summary>
    /// 登录信息：调用程序在自己的登录之后设置，数据操作用它记录租户、公司和操作人
    /// </summary>
    public class LoginData
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 租户编号
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 公司编号
        /// </summary>
        public long BranchId { get; set; }
    }
}
