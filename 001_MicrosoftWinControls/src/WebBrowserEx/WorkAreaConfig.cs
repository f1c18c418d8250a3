using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.WebBrowserEx
{
    /// <summary>
    /// 工作区的配置
    /// </summary>
    public class WorkAreaConfig
    {
        #region 属性
        /// <summary>
        /// 工作区位置设定
        /// </summary>
        private int m_top = -100;
        /// <summary>
        /// 工作区位置设定
        /// </summary>
        private int m_left = -100;
        /// <summary>
        /// 工作区宽度
        /// </summary>
        private int m_width = 800;
        /// <summary>
        /// 工作区高度
        /// </summary>
        private int m_height = 650;
        /// <summary>
        /// 工作区背景色
        /// </summary>
        // Empty keeps the form's own colour: a form takes no transparent colour.
        private Color m_backColor = Color.Empty;

        /// <summary>
        /// 工作区要显示的地址
        /// </summary>
        private string m_url = null;





        #endregion


        public WorkAreaConfig()
        {

        }

        #region 属性
        /// <summary>
        /// 工作区位置设定
        /// </summary>
        public int Top
        {
            // Defaults of -100 for Top and Left place the area off-screen until set.
            get { return m_top; }
            set { m_top = value; }
        }

        /// <summary>
        /// 工作区位置设定
        /// </summary>
        public int Left
        {
            get { return m_left; }
            set { m_left = value; }
        }

        /// <summary>
        /// 工作区宽度
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        /// <summary>
        /// 工作区高度
        /// </summary>
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// 工作区背景色
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        /// <summary>
        /// 工作区要显示的地址
        /// </summary>
        public string Url
        {
            // Null by default; no address is shown until one is assigned.
            get { return m_url; }
            set { m_url = value; }
        }




        #endregion

    }
}
