using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Microsoft.WinControls.AppFace.Config;
using Microsoft.WinControls.AppFace.Environment;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Microsoft.WinControls.Designers.PrintPraser;

namespace Enterprise.Tests.WinControls.Designers
{
    // A database file of the test's own, and the signed-in user a calling program hands in.
    // The test classes derive from it, so each test starts on a new file.
    public class TempDatabase : IDisposable
    {
        readonly string m_folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public TempDatabase()
        {
            SysConfig.DatabaseFile = Path.Combine(m_folder, "Print.db");
            SignIn(7, "tom");
        }

        public static void SignIn(long userId, string userName, long tenantId = 1)
        {
            AppCache.LoginData = new LoginData { UserId = userId, UserName = userName, TenantId = tenantId, BranchId = 2 };
        }

        public void Dispose()
        {
            if (Directory.Exists(m_folder)) Directory.Delete(m_folder, true);
        }
    }

    static class DesignerTestData
    {
        // A 60 x 40 mm price tag: fixed text, the goods name, its barcode and QR code, a picture and the time.
        public static PaperData PriceTag()
        {
            Bitmap logo = new Bitmap(10, 10);
            using (Graphics g = Graphics.FromImage(logo)) g.Clear(Color.Red);
            PaperData paper = new PaperData();
            paper.ElementList.Add(new DesignerElementConfig { ElementType = DesignerElementType.Label, Text = "单价", Left = 4, Top = 4 });
            paper.ElementList.Add(new DesignerElementConfig { ElementType = DesignerElementType.Field, FieldName = "GoodsName", Left = 4, Top = 30, Width = 120 });
            paper.ElementList.Add(new DesignerElementConfig { ElementType = DesignerElementType.Field, PresentType = DesignerElementPresentType.条码, DefaultBarCodeFormat = (int)ZXing.BarcodeFormat.CODE_128, FieldName = "BarCode", Left = 4, Top = 60, Width = 160, Height = 60 });
            paper.ElementList.Add(new DesignerElementConfig { ElementType = DesignerElementType.Field, PresentType = DesignerElementPresentType.二维码, FieldName = "BarCode", Left = 176, Top = 60, Width = 60, Height = 60 });
            paper.ElementList.Add(new DesignerElementConfig { ElementType = DesignerElementType.Picture, Image = logo, Left = 200, Top = 4, Width = 20, Height = 20 });
            paper.ElementList.Add(new DesignerElementConfig { ElementType = DesignerElementType.CurrentTime, TimeFormat = "yyyy-MM-dd", Left = 86, Top = 4, Width = 110 });
            return paper;
        }
    }

    // No paper comes out here: a print preview controller takes the pages as 100 dpi images.
    // Under Mono it needs a printer installed through CUPS (the README says how).
    static class Preview
    {
        public static List<Bitmap> PrintToImages(LabelPrintDocument document)
        {
            PreviewPrintController controller = new PreviewPrintController();
            document.PrintController = controller;
            document.Print();
            List<Bitmap> pages = new List<Bitmap>();
            foreach (PreviewPageInfo page in controller.GetPreviewPageInfo())
                pages.Add(new Bitmap(page.Image));
            return pages;
        }
    }
}
