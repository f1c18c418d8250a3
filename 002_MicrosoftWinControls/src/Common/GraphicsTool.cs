/*
 * Static GDI+ helpers for bitmaps, icons, text measurement and image loading. Many pixel routines
 * scan with GetPixel and SetPixel and take the top-left pixel as the background colour. Several of
 * them change the bitmap they are given and return that same instance. The barcode path chains
 * calls: ClipBarCode crops the uniform margin through TrimSpace, which measures it with GetMargin,
 * then ClearBarCodeNumber asks GetBarCodeNumberOffsetY where the digits start and paints from
 * there down in white. CompareImage builds on GetBytes, and GetImageByData resolves an image
 * either from a file named by a data property or from the property itself.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Base;
using System.Data;
using System.Data.SQLite;
using Microsoft.Common;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 图像工具
    /// </summary>
    public class GraphicsTool
    {
        /// <summary>
        /// Encodes the image as PNG into a memory stream and returns the stream's buffer;
        /// CompareImage compares images through these bytes.
        /// </summary>
        public static byte[] GetBytes(Image _img)
        {
            MemoryStream ms = new MemoryStream();
            _img.Save(ms, ImageFormat.Png);
            byte[] bmpBytes = ms.GetBuffer();
            ms.Dispose();
            return bmpBytes;
        }

        /// <summary>
        /// Copies the image into a new Bitmap and turns it into an icon through its HICON handle.
        /// It also draws that icon unscaled into the form's client area, on a Graphics created
        /// here, before returning it.
        /// </summary>
        public static Icon GetIcon(System.Windows.Forms.Form _form, Image _image) {
            Bitmap bitmap = new Bitmap(_image);
            Icon icon = Icon.FromHandle(bitmap.GetHicon());
            _form.CreateGraphics().DrawIconUnstretched(icon, _form.ClientRectangle);
            return icon;
        }


        /// <summary>
        /// Builds an outline row by row: each horizontal run of pixels whose colour differs from
        /// the top-left pixel becomes a rectangle one pixel high. For a row T,O,O,T,O, where T is
        /// the top-left colour, the runs give a rectangle at x=1 of width 2 and one at x=4 of width
        /// 1.
        /// </summary>
        public static GraphicsPath GetPath(Bitmap _bitmap) {
            GraphicsPath path = new GraphicsPath();
            // 假设_bitmap图片的四个角都是透明色
            Color colorTransparent = _bitmap.GetPixel(0, 0);

            int left = 0;

            for (int y = 0; y < _bitmap.Height; y++) {
                left = 0;
                for (int x=0;x < _bitmap.Width;x++) {
                    if (_bitmap.GetPixel(x,y) != colorTransparent) {
                        // 不是透明区域
                        left = x;
                        int x1 = x;
                        // 寻找右边断点
                        for (x1 = left; x1< _bitmap.Width;x1++) {
                            // A run that reaches the right edge ends with x1 equal to the width,
                            // so its rectangle still extends to the last column.
                            if (_bitmap.GetPixel(x1,y) == colorTransparent) {
                                break;
                            }
                        }
                        path.AddRectangle(new Rectangle(left, y, x1 - left, 1));
                        // x jumps to the transparent pixel that ended the run, and the loop
                        // increment then moves past it, since that pixel is already known to be
                        // background.
                        x = x1;
                    }
                }
            }

            return path;
        }
        /// <summary>
        /// Same row-run scan as the overload above, but the background colour comes from the caller
        /// instead of from pixel (0,0).
        /// </summary>
        public static GraphicsPath GetPath(Bitmap _bitmap,Color _colorTransparent) {
            GraphicsPath path = new GraphicsPath();
            Color colorTransparent = _colorTransparent;

            int left = 0;

            for (int y = 0; y < _bitmap.Height; y++) {
                left = 0;
                for (int x = 0; x < _bitmap.Width; x++) {
                    if (_bitmap.GetPixel(x, y) != colorTransparent) {
                        // 不是透明区域
                        left = x;
                        int x1 = x;
                        // 寻找右边断点
                        for (x1 = left; x1 < _bitmap.Width; x1++) {
                            if (_bitmap.GetPixel(x1, y) == colorTransparent) {
                                break;
                            }
                        }
                        path.AddRectangle(new Rectangle(left, y, x1 - left, 1));
                        x = x1;
                    }
                }
            }

            return path;
            
        }
        /// <summary>
        /// 获取透明的背景图片
        /// </summary>
        /// <param name="_srcImg"></param>
        /// <returns></returns>
        public static Bitmap GetTransparentBackgroundImage(Bitmap _srcImg) {
            // Works on the bitmap returned by Serial.Copy, not on _srcImg. Every pixel equal to
            // the top-left colour becomes white with alpha 0. Only exact matches turn see-through,
            // so edge pixels that merely blend toward the background keep their colour.
            Bitmap bitmap = Serial.Copy(_srcImg) as Bitmap;
            int iWidth = bitmap.Width;
            int iHeigth = bitmap.Height;
            Color colorBackground = bitmap.GetPixel(0, 0);
            Color colorTransparency = Color.FromArgb(0, 255, 255, 255);
            for (int i = 0; i < iWidth; i++) {
                for (int j = 0; j < iHeigth; j++) {
                    if (bitmap.GetPixel(i, j) == colorBackground) {
                        bitmap.SetPixel(i, j, colorTransparency);
                    }
                }
            }
            return bitmap;
        }

        /// <summary>
        /// 透明背景色重绘
        /// </summary>
        /// <param name="_img"></param>
        public static Bitmap SetTransparentBackgroundImage(Bitmap _img) {
            // In-place counterpart of GetTransparentBackgroundImage: it rewrites _img itself to
            // Color.Transparent wherever the top-left colour occurs, then returns the same
            // instance.
            int iWidth = _img.Width;
            int iHeigth = _img.Height;
            Color colorBackground = _img.GetPixel(0,0);
            for (int i = 0;i< iWidth;i++) {
                for (int j = 0;j< iHeigth;j++) {
                    if(_img.GetPixel(i,j) == colorBackground) {
                        _img.SetPixel(i, j, Color.Transparent);
                    }
                }
            }
            return _img;
        }

        /// <summary>
        /// Dark the image.
        /// </summary>
        /// <returns>The image.</returns>
        /// <param name="_img">Image.</param>
        public static Bitmap SetImageDisable(Bitmap _img)
        {
            // Passes false for the background flag, so the Color.Empty argument is never compared
            // and every pixel, background included, is greyed.
            SetImageDisable(_img, false, Color.Empty);
            return _img;
        }


		/// <summary>
		/// 设置为灰色背景
		/// </summary>
		/// <param name="_img"></param>
		/// <returns></returns>
		public static Bitmap SetImageDisable(Bitmap _img,Boolean _isTransparentBackground) {
            // The top-left pixel becomes the colour that is kept when _isTransparentBackground is
            // true.
            Color colorTransparent = _img.GetPixel(0, 0);
            SetImageDisable(_img, _isTransparentBackground, colorTransparent);
            return _img;
		}

        /// <summary>
        /// 设置图片为灰色，_isTransparentBackground 为假表示，灰色图片有虚影，背景颜色带底纹，为真则是一个透明背景
        /// </summary>
        /// <param name="_img"></param>
        /// <param name="_isTransparentBackground">是否为透明</param>
        /// <param name="_tansparentColor">指定的颜色为透明色</param>
        /// <returns></returns>
        public static Bitmap SetImageDisable(Bitmap _img, Boolean _isTransparentBackground, Color _tansparentColor) {
            int iWidth = _img.Width;
            int iHeigth = _img.Height;

            for (int i = 0; i < iWidth; i++) {
                for (int j = 0; j < iHeigth; j++) {
                    Color color = _img.GetPixel(i, j);
                    // With the flag set, pixels of the given colour are written back unchanged,
                    // leaving the background as it was; every other pixel becomes opaque grey.
                    if (_isTransparentBackground && color == _tansparentColor) {
                        _img.SetPixel(i, j, _tansparentColor);
                    } else {
                        // The grey level is a weighted sum of the channels raised by a factor of
                        // 1.2. For (200,200,200): 25.98 + 117.4 + 22.8 = 166.18, times 1.2 is
                        // 199.4, so the pixel becomes (199,199,199) with alpha 255.
                        int value = (int)((color.R * 0.1299 + color.G * 0.587 + color.B * 0.114) * 1.2);
                        if (value > 255) {
                            value = 255;
                        }
                        _img.SetPixel(i, j, Color.FromArgb(value, value, value));
                    }
                   
                }
            }
            return _img;
        }
        /// <summary>
        /// 获取灰色图片
        /// </summary>
        /// <param name="_srcImg"></param>
        /// <returns></returns>
        public static Bitmap GetDisableImage(Bitmap _srcImg) {
            // Greys the whole image, background included, with the default alpha of 60.
            return GetDisableImage(_srcImg, false);
        }

        /// <summary>
        /// 根据原图获取一张灰色图片
        /// </summary>
        /// <param name="_srcImg"></param>
        /// <returns></returns>
        public static Bitmap GetDisableImage(Bitmap _srcImg,Boolean _isTransparentBackground,int _transparentValue = 60) {
            // bitmap is the same object as _srcImg, so the source is changed in place. With the
            // flag set, pixels of the top-left colour become fully transparent and are skipped.
            Bitmap bitmap = _srcImg;
            int iWidth = bitmap.Width;
            int iHeigth = bitmap.Height;
            Color colorTransparent = bitmap.GetPixel(0,0);
            for (int i = 0; i < iWidth; i++) {
                for (int j = 0; j < iHeigth; j++) {
                    Color color = bitmap.GetPixel(i, j);
                    if (_isTransparentBackground == true && color == colorTransparent) {
                        bitmap.SetPixel(i, j, Color.Transparent);
                        continue;
                    }
                   
               
                    // Same weighting as SetImageDisable but without the 1.2 factor, and the result
                    // carries alpha _transparentValue. Pure red (255,0,0) gives 33.1, so with the
                    // default alpha the pixel becomes ARGB (60,33,33,33).
                    int value = (int)(color.R * 0.1299 + color.G * 0.587 + color.B * 0.114);
                    if (value > 255) {
                        value = 255;
                    }
                    bitmap.SetPixel(i, j, Color.FromArgb(_transparentValue, value, value, value));
                }
            }
            return bitmap;
        }
        /// <summary>
        /// 获取非灰色图片
        /// </summary>
        /// <param name="_srcImg"></param>
        /// <param name="_isTransparentBackground"></param>
        /// <returns></returns>
        public static Bitmap GetDisableImage(Bitmap _srcImg, Boolean _isTransparentBackground,Color _disableColor) {
            // Flattens the image to one colour: every pixel not taken as background becomes
            // _disableColor, leaving only the shape's silhouette. Like the overload above, it
            // writes into _srcImg.
            Bitmap bitmap = _srcImg;
         
            int iWidth = bitmap.Width;
            int iHeigth = bitmap.Height;
            Color colorTransparent = bitmap.GetPixel(0, 0);
            for (int i = 0; i < iWidth; i++) {
                for (int j = 0; j < iHeigth; j++) {
                    Color color = bitmap.GetPixel(i, j);
                    if (_isTransparentBackground == true && color == colorTransparent) {
                        bitmap.SetPixel(i, j, Color.Transparent);
                        continue;
                    }

                    bitmap.SetPixel(i, j, _disableColor);
                }
            }
            return bitmap;
        }
         
        /// <summary>
        /// 获取遮罩图片
        /// </summary>
        /// <param name="_srcImg">源图片</param>
        /// <param name="_padding">显示区域</param>
        /// <param name="_deepValue">深色值</param>
        /// <returns></returns>
        public static Bitmap GetMaskImage(Bitmap _srcImg, Padding _padding ,int _deepValue = 150,int _radius = 16) {
  
            System.Drawing.Graphics g = Graphics.FromImage(_srcImg);
            // The target area is the image minus the padding: a 100x60 image with padding 10 on
            // every side gives an 80x40 rectangle at (10,10). This method draws straight onto
            // _srcImg and returns it.
            Rectangle rect = new Rectangle(_padding.Left, _padding.Top, _srcImg.Width - _padding.Left - _padding.Right, _srcImg.Height - _padding.Top - _padding.Bottom);

            Color colorDark = Color.FromArgb(_deepValue, Color.Black.R, Color.Black.G, Color.Black.B);
            Color transparentColor = _srcImg.GetPixel(0, 0);
            // The area is filled with black at alpha _deepValue; the top-left colour and _radius
            // go to BorderTool.FillArcArea as well.
            BorderTool.FillArcArea(g, rect, colorDark, transparentColor, _radius);


            MemoryStream ms = new MemoryStream();
            _srcImg.Save(ms, ImageFormat.Png);

            return _srcImg;
        }





        public static Image TrimSpace(Bitmap _srcImg) {
            // Crops away the uniform border measured by GetMargin into a new bitmap that is two
            // pixels wider and taller than the kept area; those extra columns and rows are never
            // written. A 100x50 image with margins left 10, right 20, top 5 and bottom 5 gives a
            // 72x42 bitmap, into which 70x40 pixels are copied. A single-colour image has all
            // margins 0 and is copied whole.
            Padding padd = GetMargin(_srcImg);
            Bitmap newImg = new Bitmap(_srcImg.Width - padd.Left - padd.Right + 2, _srcImg.Height - padd.Top - padd.Bottom + 2);
             

            int offsetY = 0;

            // A left margin of 0 or 1 is not skipped, so copying starts at column 0. With left 1
            // and right 20 on a 100-wide image, 80 columns go into an 81-wide bitmap, and the one
            // background column stays in the result.
            int offsetX = padd.Left > 1 ? padd.Left : 0;

            int y = 0;
            int x = 0;
            for (y = padd.Top ; y < _srcImg.Height - padd.Bottom; y++) {

                int j = 0;
                for (x = offsetX; x < _srcImg.Width - padd.Right; x++) {
                    if (x >= _srcImg.Width || y >= _srcImg.Height) {

                        return newImg;
                    }
                    Color clr = _srcImg.GetPixel(x, y);
                    newImg.SetPixel(j, offsetY, clr);
                     
                     
                    j++;
                }

                offsetY++;
            }
                return newImg;
        }

        /// <summary>
        /// 返回当前元素的左右上下的空余间距
        /// </summary>
        /// <param name="_srcImg"></param>
        /// <returns></returns>
        public static Padding GetMargin(Image _srcImg) {
            // Counts the whole columns or rows on each side that hold only the top-left colour.
            // _srcImg must be a Bitmap, because the as-cast yields null otherwise. A single-colour
            // image finds no differing pixel in any scan and returns all zeros.
            Bitmap bitmap = _srcImg as Bitmap;
            int iWidth = bitmap.Width;
            int iHigth = bitmap.Height;

            Color color = bitmap.GetPixel(0, 0);
            int left = 0;
            bool isTip = false;

     
            // left
            for (int i = 0; i < iWidth; i++) {
               
                for (int j = 0;j< iHigth;j++) {

                    if (bitmap.GetPixel(i, j) != color) {
                        left = i;
                        isTip = true;
                        break;
                    }
                }
                if (isTip) {
                    break;
                }
            }

            int right = 0;
            isTip = false;
            // right
            for (int i = iWidth - 1; i >= 0; i--) {

                for (int j = 0; j < iHigth; j++) {

                    if (bitmap.GetPixel(i, j) != color) {
                        // Turns the column index into a distance from the right edge: in a
                        // 10-pixel-wide image whose content ends at column 6, right is 10 - 6 - 1
                        // = 3.
                        right = iWidth - i - 1;
                        isTip = true;
                        break;
                    }
                }
                if (isTip) {
                    break;
                }
            }

            int top = 0;
            isTip = false;
            // top
            for (int i =0; i < iHigth; i++) {

                for (int j = 0; j < iWidth; j++) {
                    if (bitmap.GetPixel(j, i) != color) {
                        top = i;
                        isTip = true;
                        break;
                    }
                }
                if (isTip) {
                    break;
                }
            }

            int bottom = 0;
            isTip = false;
            // bottom
            for (int i = iHigth - 1; i >= 0; i--) {

                for (int j = 0; j < iWidth; j++) {

                    if (bitmap.GetPixel(j, i) != color) {
                        bottom = iHigth - i - 1;
                        isTip = true;
                        break;
                    }
                }
                if (isTip) {
                    break;
                }
            }
            return new Padding(left, top, right, bottom);
        }

      

        public static Image ClipBarCode(Bitmap _srcImg) {
            // TrimSpace returns a newly created Bitmap, so the cast holds, and ClearBarCodeNumber
            // paints on the cropped image, not on _srcImg.
            Bitmap bitmap = TrimSpace(_srcImg) as Bitmap;
         
            ClearBarCodeNumber(bitmap);
            return bitmap;
        }

        /// <summary>
        /// 清除条码数
        /// </summary>
        /// <param name="_srcImg"></param>
        public static int ClearBarCodeNumber(Bitmap _srcImg) {
            // 获取条码下边缘数字边距值
            int offsetY = GetBarCodeNumberOffsetY(_srcImg);

            // Paints every row from offsetY to the bottom opaque white; when offsetY is 0, that is
            // the whole image.
            for (int y = offsetY; y < _srcImg.Height ;y++) {
                for (int x = 0; x < _srcImg.Width;x++) {
                    _srcImg.SetPixel(x, y, Color.White);
                }
            }
            return offsetY;

        }
        /// <summary>
        /// 获取条码下边缘数字边距值
        /// </summary>
        /// <param name="_img"></param>
        /// <returns></returns>
        public static int GetBarCodeNumberOffsetY(Bitmap _img) {
            // Opaque white is the background here, not the top-left pixel. Both scans skip two
            // columns at each side and check x from 2 to Width - 3.
            Color transparentColor = Color.FromArgb(255, 255, 255, 255);
            Rectangle rect = new Rectangle(0, 0, _img.Width, _img.Height);
            
            int offsetX = 0;
            
            bool isTip = false;
            // First pass finds the first row with any non-white pixel, the top of the bars; the
            // variable offsetX holds that row index.
            for (int y = 0; y < rect.Bottom; y++) {
               
                for (int x = rect.X + 2; x < rect.Width - 2; x++) {

                    if (_img.GetPixel(x, y) != transparentColor) {
                        offsetX = y;
                        isTip = true;
                        break;
                    }
                }
                if (isTip) {
                    break;
                }
            }


             isTip = false;
    
            int offsetY = 0;
            // Second pass starts two rows below the top of the bars and returns the first
            // completely white row. With bars on rows 3 to 40, white rows 41 to 43 and digits
            // below, the scan starts at row 5 and returns 41. If no all-white row exists, offsetY
            // stays 0.
            for (int y = offsetX + 2;y < rect.Height ; y++) {
                isTip = false;
                for (int x = rect.X + 2; x < rect.Width - 2 ;x++) {
                    
                    if (_img.GetPixel(x, y) != transparentColor) {
                        isTip = true;
                        break;
                    }
                }
                if (!isTip) {
                    offsetY = y;
                    break;
                }

            }
            return offsetY;
        }
        /// <summary>
        /// 获取绘制文字图片
        /// </summary>
        /// <param name="_text"></param>
        /// <param name="_width"></param>
        /// <param name="_height"></param>
        /// <param name="_font"></param>
        /// <param name="_unit"></param>
        /// <returns></returns>
        public static Image CreateTextPicture(string _text, Int32 _width, Int32 _height, Font _font, GraphicsUnit _unit) {
         
            Bitmap bitmapDim = new Bitmap(_width, _height);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmapDim);
            graphics.PageUnit = _unit;
            SizeF sizeText = graphics.MeasureString(_text, _font);



            // Centres the text in the bitmap, and an offset that would be negative becomes 0, so
            // oversized text is drawn from the top-left corner. A width of 200 and a measured text
            // width of 80.6 give (200 - 80) / 2 = 60. Measuring and drawing use the same Graphics,
            // so the offsets are in _unit page units.
            Int32 offsetX = (_width - (Int32)sizeText.Width) / 2;
            Int32 offsetY = (_height - (Int32)sizeText.Height) / 2;
            if (offsetX < 0) {
                offsetX = 0;
            }
            if (offsetY < 0) {
                offsetY = 0;
            }
            graphics.SmoothingMode = SmoothingMode.HighSpeed;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            graphics.DrawString(_text, _font, new SolidBrush(Color.Black), new Point(offsetX, offsetY));
            return bitmapDim;
        }

        /// <summary>
        /// 图片缩放
        /// </summary>
        /// <param name="_img"></param>
        /// <param name="_width"></param>
        /// <param name="_height"></param>
        /// <returns></returns>
        public static Image Zoom(Image _img,Int32 _width,Int32 _height) {
            Image img;

            // Only -1 in either dimension skips scaling, and then the same instance comes back;
            // any other pair produces a new resized Bitmap.
            if (_width != -1 && _height != -1) {
                img = new Bitmap(_img, _width, _height);
            }
            else {
                img = _img;
            }


            return img;

        }

        /// <summary>
        /// 比较两张图片是否相同
        /// </summary>
        /// <param name="_src"></param>
        /// <param name="_target"></param>
        /// <returns></returns>
        public static Boolean CompareImage(Image _src, Image _target) {
            // Two images count as equal only when their PNG bytes from GetBytes match, compared
            // here as Base64 strings.
            string srcValue = System.Convert.ToBase64String(GetBytes(_src));
            string targateValue = System.Convert.ToBase64String(GetBytes(_target));
            if (srcValue.Equals(targateValue)) {
                return true;
            }
            return false;
        }


        public static Image GetImageByData(Object _data, String _propertyName,String _path) {
            // A string property value switches to file mode. An empty string returns null at once,
            // without falling back to the property or the path.
            Object objTip = Entity.GetValue<Object>(_data, _propertyName);
            Boolean isTipPath = false;
            if (objTip != null) {
                if (objTip.GetType().Name == "String") {
                    isTipPath = true;
                    if (string.IsNullOrEmpty(objTip.ToString())) {
                        return null;
                    }
                    
                }
            }

            Image img = null;
            if (!string.IsNullOrEmpty(_path)||isTipPath) {
                // A _path longer than two characters, whose second character is not ':' and which
                // does not start with a backslash, is treated as relative and placed under
                // AppTool.GetRunPath().
                if (!string.IsNullOrEmpty(_path) && _path.Length > 2 && _path.Substring(1, 1) != ":" && _path.Substring(0, 1) != "\\") {
                    _path = System.IO.Path.Combine(AppTool.GetRunPath(), _path);
                }


               
                String path = objTip != null ? objTip.ToString() : "";
                // The file name is the property value's ToString(), prefixed with _path when that
                // is an existing directory. _path "img" and value "a.png" give
                // GetRunPath()\img\a.png. A rooted value replaces the directory, as Path.Combine
                // does with a rooted second part.
                if (!string.IsNullOrEmpty(_path) && System.IO.Directory.Exists(_path)) {
                     path = System.IO.Path.Combine(_path, path);
                }


                // When no file exists at the resulting path, img stays null. Loading through a
                // copy keeps the file unlocked afterwards.
                if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path)) {
                    // The picture is copied, so the file is not kept locked.
                    using (Image fi = Image.FromFile(path)) {
                        img = new Bitmap(fi);
                    }
                }


            }
            else {
                // 获取实体对象图片信息数据
                img = Entity.GetValue<Image>(_data, _propertyName);
            }
            return img;
        }




        public static Color GetPixelColor(Int32 x, Int32 y) {

            // Reads from the DC of the whole screen (handle zero) and releases it straight away,
            // so x and y are screen coordinates.
            IntPtr hdc = Base.WinApi.GetDC(IntPtr.Zero);
            uint pixel = Base.WinApi.GetPixel(hdc, x, y);
            Base.WinApi.ReleaseDC(IntPtr.Zero, hdc);
            // Red is taken from the low byte, green from the second and blue from the third, the
            // Win32 COLORREF layout. 0x00336699 gives R 0x99, G 0x66 and B 0x33, with alpha always
            // 255.
            Color color = Color.FromArgb((int)(pixel & 0x000000FF),
                         (int)(pixel & 0x0000FF00) >> 8,
                         (int)(pixel & 0x00FF0000) >> 16);
            return color;
        }



        public static ArcArgsData ConvertToArcArguments(AnchorStyles _anchors, Int32 _radius) {
            if(_radius < 0) {
                _radius = 0;
            }
            ArcArgsData arcData = new ArcArgsData();
            
            // Negative radii were clamped to 0 above. Each flag name found in the enum's text sets
            // one corner: Left gives LeftTop, Top gives RightTop, Right gives RightBottom and
            // Bottom gives LeftBottom. For Top | Left the text is "Top, Left", so LeftTop and
            // RightTop get the radius and the other two corners keep what ArcArgsData sets.
            string token = _anchors.ToString();
            if(token.IndexOf("Left") >= 0) {
                arcData.LeftTop = _radius;
            }
            if (token.IndexOf("Top") >= 0) {
                arcData.RightTop = _radius;
            }
            if (token.IndexOf("Right") >= 0) {
                arcData.RightBottom = _radius;
            }
            if (token.IndexOf("Bottom") >= 0) {
                arcData.LeftBottom = _radius;
            }

            return arcData;

        }

        public static Int32 GetStringWidth(System.Drawing.Graphics _g, String _text,Font _font) {

            // Adds five pixels after truncating, so a measured width of 42.7 gives 42 + 5 = 47.
            Int32 width  = (Int32)_g.MeasureString(_text, _font).Width + 5;
            return width;
        }

        public static Int32 GetStringHeight(System.Drawing.Graphics _g, String _text, Font _font,Int32 _width) {

            // Measures with wrapping at _width, then truncates and adds five, as GetStringWidth
            // does.
            Int32 height = (Int32)_g.MeasureString(_text, _font,_width).Height + 5;
            return height;
        }

        public static StringFormat ConvertToFormat(TextHorizontalAlign _align) {
            StringFormat format = new StringFormat();
            // Right maps to Far and Center to Center; every other value, Left included, becomes
            // Near.
            if (_align == TextHorizontalAlign.Right) {
                format.Alignment = StringAlignment.Far;
            }else if (_align == TextHorizontalAlign.Center) {
                format.Alignment = StringAlignment.Center;
            }
            else {
                format.Alignment = StringAlignment.Near;
            }
            return format;
        }

        public static void DrawTipNumber(Graphics _g,Rectangle _rect,Font _font,Color _foreColor,Color _backColor,int _val) {

            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            SolidBrush brush = new SolidBrush(_backColor);
            _g.FillEllipse(brush,_rect);

            // The 2-pixel outline uses the background colour at 70% of its alpha, so 200 becomes
            // 140; a fully transparent background gets alpha 150 so the ring still shows.
            Pen pen = new Pen(Color.FromArgb(_backColor.A == 0? 150: (int)(_backColor.A*0.7), _backColor.R,_backColor.G,_backColor.B),2);
            _g.DrawEllipse(pen,_rect);

            string text = _val.ToString();
            SizeF size = _g.MeasureString(text,_font);
            // Centres the number inside the ellipse, shifted one pixel to the right.
            float offsetX =(_rect.X + (_rect.Width - size.Width) / 2)+1;
            float offsetY = _rect.Y + (_rect.Height - size.Height) / 2;

            brush = new SolidBrush(_foreColor);
            _g.DrawString(text,_font,brush, offsetX, offsetY);
        }


 

    }
}
