/*
 * Draws a one-dimensional barcode into a rectangle of a Graphics surface and prints the barcode's
 * text in a white strip across the bottom of that rectangle. CreateBarCode sends content longer
 * than four characters to the ZXing path (CreateStandardBarCode) and shorter content to the
 * BarcodeLib LOGMARS path (CreateCustomBarCode). If the first attempt throws, it falls back to the
 * BarcodeLib path. Both drawing paths render an image and crop its blank border with
 * GraphicsTool.TrimSpace. Depending on the content, they then render again at the cropped size and
 * crop once more, and finally stretch the result into the target rectangle. CreateQRCode and the
 * two CreateBarCode_Image overloads build images with ZXing's BarcodeWriter.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using ZXing.QrCode;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;
using BarcodeLib;
using Microsoft.Common;

namespace Microsoft.WinControls.Common
{
    public class BarCodeTool
    {
        /// <summary>
        /// 在指定范围内画条符或二维码，如果指定类型画不出来就换一种方式，再不行就报错
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_content"></param>
        /// <param name="_font"></param>
        /// <param name="_optionData"></param>
        /// <param name="_barFormat"></param>
        /// <param name="_pixelRect"></param>
        public static void CreateBarCode(Graphics _g, Rectangle _rect,string _content ,Font _font
            ,EncodingOptions _optionData,BarcodeFormat _barFormat,Rectangle _pixelRect)
        {
            // err keeps the most recent exception, so the failure of the last attempt can be
            // rethrown after both tries.
            Exception err=null;
            bool status = true;

            try
            {
                // Example: "12345" (five characters) goes to the ZXing path, while "1234" goes
                // straight to BarcodeLib; a null _content throws here and is caught like any other
                // failure.
                if (_content.Length > 4)
                {
                    CreateStandardBarCode(_g, _rect, _content, _font, _optionData, _barFormat, _pixelRect); 
                }
                else
                {
                    CreateCustomBarCode(_g, _rect, _content, _font, _optionData, _barFormat, _pixelRect); 
                }
            }
            catch (Exception e1) 
            {
                err = e1;
                status = false;
            }
            // The fallback runs only after the first attempt has thrown.
            if (status) return;
            try
            {
                CreateCustomBarCode(_g, _rect, _content, _font, _optionData, _barFormat, _pixelRect); 
                status = true;
            }
            catch (Exception e2)
            {
                err = e2;
                status = false;
            }
            // Only the fallback's exception escapes; the first attempt's exception is dropped once
            // the fallback has run.
            if (!status) throw err;
        }
        /// <summary>
        /// 生成标准条形码，13位的EAN码，超市的条码。
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_content"></param>
        /// <param name="_font"></param>
        /// <param name="_optionData"></param>
        /// <param name="_barFormat"></param>
        /// <param name="_pixelRect"></param>
        public static void CreateStandardBarCode(Graphics _g, Rectangle _rect, string _content, Font _font
            , EncodingOptions _optionData,BarcodeFormat _barFormat, Rectangle _pixelRect)
        {
            bool isPrint = true;
            // A value whose trimmed length is 13 and that passes the numeric check is drawn as
            // EAN-13 in a single pass; every other value keeps the caller's format and gets a
            // second, size-fitted pass.
            if (!string.IsNullOrEmpty(_content) && _content.Trim().Length == 13 && Microsoft.Common.NumericTool.IsNumeric(_content,false))
            {//13位超市固定条码
                _barFormat = BarcodeFormat.EAN_13;
                isPrint = false;
            }

            _optionData.Margin = 1;
            Bitmap original = (Bitmap)CreateBarCode_Image(_optionData, _barFormat, _content, _font) as Bitmap;
            // TrimSpace crops the blank border, so the bitmap's Width and Height become the
            // barcode's own extent, which the second pass uses as its target size.
            original = GraphicsTool.TrimSpace(original) as Bitmap;

            if (isPrint)
            {
                // The second pass rebuilds the barcode at exactly the extent found by the first
                // pass, then crops it again.
                original = (Bitmap)CreateBarCode_Image(_optionData, _barFormat, _content, _font, original.Width, original.Height) as Bitmap;
                original = GraphicsTool.TrimSpace(original) as Bitmap; 
            }
            
            // DrawImage stretches the image to _rect whatever its own aspect ratio.
            _g.DrawImage(original,_rect);
            SolidBrush brush = new SolidBrush(Color.Black);
            SizeF sizef = _g.MeasureString(_content, _font);
            int gap = (int)sizef.Height;
            // The text strip sits at the bottom of _rect and hides what the image drew there: with
            // _rect.Y = 10, Height = 60 and a text height of 12, the strip covers rows 57 to 68
            // and leaves row 69, the last row inside _rect, uncovered.
            Rectangle txtRect = new Rectangle(_rect.X, _rect.Y + _rect.Height - gap-1, _rect.Width, gap);
            _g.FillRectangle(new SolidBrush(Color.White),txtRect);
            StringFormat format = new StringFormat { Alignment = StringAlignment.Center };
            _g.DrawString(_content, _font, brush, txtRect, format); 
        }

       /// <summary>
       /// 生成自定义条形码，可以支持时间，和其它编码类型
       /// 长度必须注意，条码编码长度后面将没有东西
       /// </summary>
       /// <param name="_g"></param>
       /// <param name="_rect"></param>
       /// <param name="_content"></param>
       /// <param name="_font"></param>
       /// <param name="_optionData"></param>
       /// <param name="_barFormat"></param>
       /// <param name="_pixelRect"></param>
       public static void CreateCustomBarCode(Graphics _g, Rectangle _rect, string _content, Font _font
            , EncodingOptions _optionData, BarcodeFormat _barFormat, Rectangle _pixelRect)
        {
            // _pixelRect only sets the BarcodeLib render size; _rect sets where the result is
            // drawn and how large it appears.
            Image img = CreateCustomBarCode(_content,  _pixelRect.Width,_pixelRect.Height);
            img = GraphicsTool.TrimSpace(img as Bitmap);
            if (img != null)
            {
                // Content of 11 or 13 characters is rendered again at the cropped width and the
                // original pixel height, then cropped again; the anti-alias setting stays on _g
                // after this method returns.
                if (_content.Length == 11 || _content.Length == 13)
                {//这样的码有时候要调整
                    img = CreateCustomBarCode(_content, img.Width, _pixelRect.Height);
                    img = GraphicsTool.TrimSpace(img as Bitmap);
                    _g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                }
            }
            
            _g.DrawImage(img, _rect);
            SolidBrush brush = new SolidBrush(Color.Black);
            SizeF sizef = _g.MeasureString(_content, _font);
            int gap = (int)sizef.Height;
            // Here the strip is gap+1 high, so with _rect.Y = 10, Height = 60 and a text height of
            // 12 it covers rows 57 to 69, reaching the last row of _rect.
            Rectangle txtRect = new Rectangle(_rect.X, _rect.Y + _rect.Height - gap-1, _rect.Width, gap+1);
            _g.FillRectangle(new SolidBrush(Color.White), txtRect);
            StringFormat format = new StringFormat { Alignment = StringAlignment.Center };
            _g.DrawString(_content, _font, brush, txtRect, format); 
        }

       /// <summary>
       /// 使用数据包生成二维码图象
       /// </summary>
       /// <param name="_optionData"></param>
       /// <param name="_format"></param>
       /// <param name="_value"></param>
       /// <returns></returns>
        public static Image CreateQRCode(QrCodeEncodingOptions _optionData, BarcodeFormat _format, string _value)
        {
            // The character set is written into the caller's options object, and the format is
            // always QR_CODE whatever _format holds.
            _optionData.CharacterSet = "UTF-8";
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.QR_CODE;
            writer.Options = _optionData;
            return writer.Write(_value);
        }
        /// <summary>
        /// 使用数据包生成条形码图象
        /// </summary>
        /// <param name="_optionData"></param>
        /// <param name="_format"></param>
        /// <param name="_value"></param>
        /// <param name="_font"></param>
        /// <returns></returns>
        public static Image CreateBarCode_Image(EncodingOptions _optionData, BarcodeFormat _format, string _value, Font _font)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Options = _optionData;
            // The write uses margin zero whatever margin _optionData carried, including the 1 that
            // CreateStandardBarCode sets.
            writer.Options.Margin = 0;
            writer.Format = _format;
            ((BitmapRenderer)writer.Renderer).TextFont = _font;
            return writer.Write(_value);
        }
        /// <summary>
        /// 使用指定的宽度和高度。生成条形码。画到一个恰当的图象上。返回这个图象对象，使用这个对象的方式来画到其它的图象上
        /// </summary>
        /// <param name="_optionData"></param>
        /// <param name="_format"></param>
        /// <param name="_value"></param>
        /// <param name="_font"></param>
        /// <param name="width"></param>
        /// <param name="heigth"></param>
        /// <returns></returns>
        public static Image CreateBarCode_Image(EncodingOptions _optionData, BarcodeFormat _format, string _value, Font _font,int width,int heigth)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Options = _optionData;
            writer.Options.Margin = 0;
            writer.Format = _format;
            ((BitmapRenderer)writer.Renderer).TextFont = _font;
            EncodingOptions ncodingOptions=new EncodingOptions
            {
                Width=width,
                Height=heigth
            }; 
            // Replacing Options leaves the write with only this width and height, so the other
            // settings from _optionData do not reach it; TextFont still applies because it is set
            // on the renderer.
            writer.Options = ncodingOptions;
         
            return writer.Write(_value);
        }

        public static Image CreateCustomBarCode(string _content
            , int _width, int _height)
        {
            // The Barcode object is disposed when the using block ends, after Encode has produced
            // the returned image.
            using (Barcode barCode = new Barcode())
            {
                // IncludeLabel makes BarcodeLib draw the text under the bars; the Graphics
                // overload then paints its own text strip across the bottom of the drawn image.
                barCode.IncludeLabel = true;
                barCode.Alignment = AlignmentPositions.CENTER;
                barCode.Width = _width;
                barCode.Height = _height;
                barCode.RotateFlipType = System.Drawing.RotateFlipType.RotateNoneFlipNone;

                barCode.BackColor = Color.White;
                barCode.ForeColor = Color.Black;
                Image bc = barCode.Encode(BarcodeLib.TYPE.LOGMARS, _content);//必须大写
                return bc;
            }
        }
    }
}
