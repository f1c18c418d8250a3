namespace DorteLor.Properties
{
    /// <summary>
    /// The bitmaps of Resources.resx (blank placeholders of the missing art).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("DorteLor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap win_close
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("win_close"); }
        }

        internal static global::System.Drawing.Bitmap 取消_正常2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("取消_正常2"); }
        }

        internal static global::System.Drawing.Bitmap 键盘
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("键盘"); }
        }
    }
}
