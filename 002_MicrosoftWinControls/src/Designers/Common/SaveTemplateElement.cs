using System;
using System.Web;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    #region 背景数据
    /// <summary>
    /// 背景数据
    /// </summary>
    [Serializable]
    public class BackgroundData
    {
        /// <summary>
        /// 背景边距大小
        /// </summary>
        public Padding Margin { get; set; }

        /// <summary>
        /// 加载进来的背景图片
        /// </summary>
        private Image m_image;

        /// <summary>
        /// 加载进来的背景图片
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(ImageJsonConverter))]
        public Image Image
        {
            get { return m_image; }
            set { m_image = value; }
        }
    }
    #endregion

    #region 外部边距
    /// <summary>
    /// 外部边距
    /// </summary>
    [Serializable]
    public class MarginData
    {
        /// <summary>
        /// 上
        /// </summary>
        private decimal m_top;

        /// <summary>
        /// 上
        /// </summary>
        public decimal Top
        {
            get { return m_top; }
            set { m_top = value; }
        }

        /// <summary>
        /// 下
        /// </summary>
        private decimal m_bottom;

        /// <summary>
        ///  下
        /// </summary>
        public decimal Bottom
        {
            get { return m_bottom; }
            set { m_bottom = value; }
        }

        /// <summary>
        /// 左
        /// </summary>
        private decimal m_left;

        /// <summary>
        /// 左
        /// </summary>
        public decimal Left
        {
            get { return m_left; }
            set { m_left = value; }
        }

        /// <summary>
        /// 右
        /// </summary>
        private decimal m_right;

        /// <summary>
        /// 右
        /// </summary>
        public decimal Right
        {
            get { return m_right; }
            set { m_right = value; }
        }
    }
    #endregion
}
