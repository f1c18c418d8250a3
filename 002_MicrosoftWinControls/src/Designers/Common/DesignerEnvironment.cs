namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 设计器环境参数
    /// </summary>
    public static class DesignerEnvironment
    {
        /// <summary>
        /// 1毫米对应的屏幕像素数（约96dpi时的值）
        /// </summary>
        private static int m_pixelScale = 4;

        /// <summary>
        /// 1毫米对应的屏幕像素数
        /// </summary>
        public static int PixelScale
        {
            get { return m_pixelScale; }
        }

        /// <summary>
        /// 纸张左上角与标尺原点的偏移量（像素），纸张在工作区中就放在这个位置
        /// </summary>
        private static int m_paperOffset = 20;

        /// <summary>
        /// 纸张左上角与标尺原点的偏移量（像素）
        /// </summary>
        public static int PaperOfffset
        {
            get { return m_paperOffset; }
        }
    }
}
