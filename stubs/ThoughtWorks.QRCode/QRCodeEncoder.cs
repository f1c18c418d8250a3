// Stand-in for the ThoughtWorks.QRCode library, which no package registry serves: only the
// encoder members that DorteLor calls, handing the work on to ZXing.Net.
using System.Drawing;
using System.Text;
using ZXing;
using ZXing.QrCode;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        /// <summary>Pixels per QR module.</summary>
        public int QRCodeScale { get; set; } = 4;

        /// <summary>A black-on-white QR image of the content, in the given encoding.</summary>
        public Bitmap Encode(string content, Encoding encoding)
        {
            QrCodeEncodingOptions options = new QrCodeEncodingOptions
            {
                CharacterSet = encoding.WebName,
                Margin = 4
            };
            // Width and height 0 give one pixel per module; the modules are scaled below.
            BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = options };
            ZXing.Common.BitMatrix matrix = writer.Encode(content);
            Bitmap bmp = new Bitmap(matrix.Width * QRCodeScale, matrix.Height * QRCodeScale);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                for (int y = 0; y < matrix.Height; y++)
                {
                    for (int x = 0; x < matrix.Width; x++)
                    {
                        if (matrix[x, y])
                        {
                            g.FillRectangle(Brushes.Black, x * QRCodeScale, y * QRCodeScale, QRCodeScale, QRCodeScale);
                        }
                    }
                }
            }
            return bmp;
        }
    }
}
