namespace Microsoft.WinControls.AppFace.Environment
{
    /// <summary>
    /// 程序运行时的缓存数据
    /// </summary>
    public static class AppCache
    {
        /// <summary>
        /// 登录信息，登录前为空的登录信息（编号都为0）
        /// </summary>
        private static LoginData m_loginData = new LoginData();

        /// <summary>
        /// 登录信息，由调用程序登录后设置
        /// </summary>
        public static LoginData LoginData
        {
            get { return m_loginData; }
            set { m_loginData = value; }
        }
    }
}
