/*
 * Converts between GDI+ images and PNG bytes and resizes by redrawing into a new bitmap. GetBytes
 * and SavePicture both decode with ConvertToImage, scale with Resize and dispose both intermediate
 * images. ConvertToImage returns an image that the caller owns and must dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Microsoft.Common
{
    /// <summary>
    /// 图片工具
    /// </summary>
    public static class Pic
    {
        /// <summary>
        /// 把图片转为PNG格式的字节
        /// </summary>
        public static byte[] ConvertToBytes(Image _image)
        {
            using (MemoryStream _stream = new MemoryStream())
            {
                // Encodes PNG whatever format the image was loaded from.
                _image.Save(_stream, ImageFormat.Png);
                return _stream.ToArray();
            }
        }

        /// <summary>
        /// 把图片字节转为图片（不依赖原字节流）
        /// </summary>
        public static Image ConvertToImage(byte[] _bytes)
        {
            using (MemoryStream _stream = new MemoryStream(_bytes))
            using (Image _image = Image.FromStream(_stream))
            {
                // GDI+ needs the stream kept open for an image made by FromStream, so a Bitmap
                // copy is returned and the stream and decoded image can both be disposed.
                return new Bitmap(_image);
            }
        }

        /// <summary>
        /// 读取图片文件并缩放到指定大小，返回PNG格式的字节
        /// </summary>
        public static byte[] GetBytes(string _fileName, int _width, int _height)
        {
            using (Image _source = ConvertToImage(File.ReadAllBytes(_fileName)))
            using (Image _image = Resize(_source, _width, _height))
            {
                return ConvertToBytes(_image);
            }
        }

        /// <summary>
        /// 把图片字节缩放为_size×_size后保存到文件，格式按文件扩展名（默认PNG）
        /// </summary>
        public static void SavePicture(string _fileName, byte[] _bytes, int _size)
        {
            using (Image _source = ConvertToImage(_bytes))
            using (Image _image = Resize(_source, _size, _size))
            {
                _image.Save(_fileName, GetFormat(_fileName));
            }
        }

        private static Image Resize(Image _source, int _width, int _height)
        {
            // The target size is used as given, with no aspect ratio kept, so a 200×100 source
            // drawn at 50×50 is stretched; the caller owns the returned bitmap, and the source is
            // left undisposed.
            Bitmap _bitmap = new Bitmap(_width, _height);
            using (Graphics _g = Graphics.FromImage(_bitmap))
            {
                _g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // 边缘按镜像取样，否则缩放后四边会混入透明色
                using (ImageAttributes _attributes = new ImageAttributes())
                {
                    _attributes.SetWrapMode(WrapMode.TileFlipXY);
                    _g.DrawImage(_source, new Rectangle(0, 0, _width, _height), 0, 0, _source.Width, _source.Height, GraphicsUnit.Pixel, _attributes);
                }
            }
            return _bitmap;
        }

        private static ImageFormat GetFormat(string _fileName)
        {
            // Lower-casing lets ".JPG" match; a name with no extension or an unlisted one falls
            // through to PNG.
            switch (Path.GetExtension(_fileName).ToLower())
            {
                case ".jpg":
                case ".jpeg":
                    return ImageFormat.Jpeg;
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".gif":
                    return ImageFormat.Gif;
                default:
                    return ImageFormat.Png;
            }
        }
    }
}
