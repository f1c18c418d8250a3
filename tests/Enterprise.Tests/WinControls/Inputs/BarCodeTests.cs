/*
 * Checks that the images BarCodeTool draws can be read back by a ZXing reader. Draw lays a barcode
 * into a margined bitmap, and CreateQRCode returns a QR image. Decode turns either image into
 * "FORMAT text", so each assertion checks both the symbology and the payload. The theory expects a
 * format other than the CODE_128 that Draw passes, which shows the tool choosing the symbology
 * from the content.
 */
using System.Drawing;
using Microsoft.WinControls.Common;
using Xunit;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace Enterprise.Tests.WinControls.Inputs
{
    // The images BarCodeTool draws read back as their text.
    public class BarCodeTests
    {
        static string Decode(Image image)
        {
            // TryHarder makes the reader search the image more thoroughly, so a barcode drawn
            // small inside a larger label still decodes.
            var reader = new BarcodeReader { Options = new DecodingOptions { TryHarder = true } };
            var result = reader.Decode((Bitmap)image);
            // A null result means nothing was found, which fails the equality check. Otherwise the
            // format name and the text are joined, e.g. "CODE_128 HX2024001".
            return result == null ? null : result.BarcodeFormat + " " + result.Text;
        }

        // A label area 300 wide with a white margin, as a print page gives it.
        static Bitmap Draw(string content)
        {
            // The 320×140 bitmap around the 300×120 target at (10,10) leaves a 10-pixel white
            // border that the reader needs to find the bars' edges.
            var image = new Bitmap(320, 140);
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                BarCodeTool.CreateBarCode(g, new Rectangle(10, 10, 300, 120), content, new Font("DejaVu Sans", 9),
                    new EncodingOptions { Width = 300, Height = 100 }, BarcodeFormat.CODE_128, new Rectangle(0, 0, 300, 100));
            }
            return image;
        }

        [Fact]
        public void BarcodeAndQrImagesDecodeBackToTheirText()
        {
            Assert.Equal("CODE_128 HX2024001", Decode(Draw("HX2024001")));
            var qr = BarCodeTool.CreateQRCode(new QrCodeEncodingOptions { Width = 200, Height = 200 }, BarcodeFormat.QR_CODE, "https://pay.example/订单?id=17");
            Assert.Equal("QR_CODE https://pay.example/订单?id=17", Decode(qr));
        }

        [Theory]
        [InlineData("6901234567892", "EAN_13 6901234567892")]
        [InlineData("A12", "CODE_39 A12")]
        public void ThirteenDigitsDrawAsEanAndShortCodesAsLogmars(string content, string read)
        {
            // The asserted format must match the content: thirteen digits read back as EAN_13 and
            // "A12" as CODE_39, not the CODE_128 given to Draw.
            Assert.Equal(read, Decode(Draw(content)));
        }
    }
}
