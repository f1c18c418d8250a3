using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.PictureBrowser
{
    /// <summary>
    /// 原图浮层：按原图大小显示图片（不超出屏幕工作区），失去焦点时隐藏
    /// </summary>
    public class FrmOrginalImage : FlatBase
    {
        private PictureBox picture;

        public FrmOrginalImage()
        {
            this.picture = new PictureBox();
            this.picture.Dock = DockStyle.Fill;
            this.picture.SizeMode = PictureBoxSizeMode.Zoom;
            this.Controls.Add(this.picture);
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.IsHideWhenDeactivate = true;
        }

        /// <summary>
        /// 显示的图片
        /// </summary>
        public Image Picture
        {
            get { return picture.Image; }
            set { picture.Image = value; }
        }

        /// <summary>
        /// 设置大小，大于工作区时按比例缩小
        /// </summary>
        public void SetSize(int _width, int _height)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            double scale = System.Math.Min(1.0, System.Math.Min((double)area.Width / _width, (double)area.Height / _height));
            this.ClientSize = new Size((int)(_width * scale), (int)(_height * scale));
        }
    }
}
