// Stand-in for the BarcodeLib library (not served by NuGet): only the members that
// Microsoft.WinControls' BarCodeTool calls. The bars are drawn by ZXing.Net.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace BarcodeLib
{
    /// <summary>
    /// 条码类型。LOGMARS 是 Code 39 的一种用法（只收大写字母、数字和少数符号）。
    /// </summary>
    public enum TYPE
    {
        LOGMARS
    }

    /// <summary>
    /// 条码在图象里的水平位置
    /// </summary>
    public enum AlignmentPositions
    {
        CENTER
    }

    public class Barcode : IDisposable
    {
        public bool IncludeLabel { get; set; }
        public AlignmentPositions Alignment { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public RotateFlipType RotateFlipType { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }

        /// <summary>
        /// 按类型把内容编成条码图象
        /// </summary>
        public Image Encode(TYPE _type, string _content)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.CODE_39;
            writer.Options = new EncodingOptions
            {
                Width = Width,
                Height = Height,
                PureBarcode = !IncludeLabel
            };
            writer.Renderer = new BitmapRenderer { Background = BackColor, Foreground = ForeColor };
            Bitmap image = writer.Write(_content);
            image.RotateFlip(RotateFlipType);
            return image;
        }

        public void Dispose()
        {
        }
    }
}
