/*
 * Prints labels from a DataTable and checks them on page images. Each test saves the PriceTag
 * template and an A4 print setup that points at it, then builds a LabelPrintDocument from the
 * setup as read back. Preview.PrintToImages turns the pages into images. Label cuts one label out
 * of a page by fixed geometry, Read decodes a barcode or QR code with ZXing, and HasInk looks for
 * dark pixels where text should be.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.PrintPraser;
using Xunit;
using ZXing;

namespace Enterprise.Tests.WinControls.Designers
{
    // Labels printed from a DataTable with a saved template, page by page onto images.
    [Collection("WinForms")]
    public class LabelPrintTests : TempDatabase
    {
        /// <summary>
        /// The label is inserted first because the setup stores its LabelId. The page is A4 (210 x
        /// 297 mm) with 5 mm left and top margins, a RowCount x ColCount grid and a 2 mm column
        /// gap. The document is given the setup as loaded by PrintSetupDao, so it prints what was
        /// stored.
        /// </summary>
        static LabelPrintDocument CreateDocument(int rowCount, int colCount, DataTable data)
        {
            LabelData label = new LabelData { LabelName = "价签", PaperData = DesignerTestData.PriceTag() };
            Assert.Null(new LabelDao().Insert(label).ErrMessage);
            PrintSetupData setup = new PrintSetupData { SetupName = "A4" };
            setup.PaperSetupData.Width = 210;
            setup.PaperSetupData.Height = 297;
            setup.PaperSetupData.Margin.Left = 5;
            setup.PaperSetupData.Margin.Top = 5;
            setup.LabelSetupData.LabelId = label.LabelId;
            setup.LabelSetupData.RowCount = rowCount;
            setup.LabelSetupData.ColCount = colCount;
            setup.LabelSetupData.ColSpace = 2;
            Assert.Null(new PrintSetupDao().Insert(setup).ErrMessage);

            LabelPrintDocument document = new LabelPrintDocument();
            document.Config = new PrintSetupDao().SelectById(new PrintSetupQuery { SetupId = setup.SetupId }).Data;
            document.Data = data;
            return document;
        }

        /// <summary>
        /// Row i gets the goods name with i appended and barcode "6901234" + i; for example, i = 3
        /// gives "69012343". Every row shares the same PrintCount.
        /// </summary>
        static DataTable Goods(int count, int printCount = 1)
        {
            DataTable table = new DataTable();
            table.Columns.Add("GoodsName");
            table.Columns.Add("BarCode");
            table.Columns.Add("PrintCount", typeof(int));
            for (int i = 1; i <= count; i++)
            {
                table.Rows.Add("苹果" + i, "6901234" + i, printCount);
            }
            return table;
        }

        // One label of a page: 5 mm margins are 20 of the page's hundredths of an inch, a
        // 60 x 40 mm label is 237 x 158 of them and the columns are 2 mm (8) apart.
        static Bitmap Label(Bitmap page, int row, int col)
        {
            // Rows sit directly below one another with no gap. For row 1, column 1 the label
            // starts at x = 20 + 245 = 265 and y = 20 + 158 = 178.
            return page.Clone(new Rectangle(20 + col * (237 + 8), 20 + row * 158, 237, 158), page.PixelFormat);
        }

        /// <summary>
        /// Limiting the reader to one format keeps a CODE_128 read from returning the QR code, and
        /// the reverse. Null means nothing was decoded.
        /// </summary>
        static string Read(Bitmap label, BarcodeFormat format)
        {
            BarcodeReader reader = new BarcodeReader();
            reader.Options.TryHarder = true;
            reader.Options.PossibleFormats = new List<BarcodeFormat> { format };
            Result result = reader.Decode(label);
            return result == null ? null : result.Text;
        }

        /// <summary>
        /// A pixel darker than brightness 0.5 counts as ink. The area is clipped to the label's
        /// size, so a rectangle outside it finds nothing.
        /// </summary>
        static bool HasInk(Bitmap label, Rectangle area)
        {
            for (int x = area.Left; x < Math.Min(area.Right, label.Width); x++)
                for (int y = area.Top; y < Math.Min(area.Bottom, label.Height); y++)
                    if (label.GetPixel(x, y).GetBrightness() < 0.5f) return true;
            return false;
        }

        [Fact]
        public void PrintsTheRowsAsLabelsWithTextAndCodesThatReadBack()
        {
            // With 5 goods and 2 x 2 labels per page, page 1 holds four labels and page 2 holds
            // one.
            LabelPrintDocument document = CreateDocument(2, 2, Goods(5));

            List<Bitmap> pages = Preview.PrintToImages(document);

            Assert.Equal(2, pages.Count);
            // Each cell is "page,row,col", listed in fill order: row by row, left to right.
            string[] cells = { "0,0,0", "0,0,1", "0,1,0", "0,1,1", "1,0,0" };
            for (int i = 0; i < cells.Length; i++)
            {
                int[] at = cells[i].Split(',').Select(int.Parse).ToArray();
                Bitmap label = Label(pages[at[0]], at[1], at[2]);
                // The i-th cell in fill order holds goods row i + 1, on both its barcode and its
                // QR code.
                Assert.Equal("6901234" + (i + 1), Read(label, BarcodeFormat.CODE_128));
                Assert.Equal("6901234" + (i + 1), Read(label, BarcodeFormat.QR_CODE));
                // The fixed text, the goods name and the time stand in their places.
                Assert.True(HasInk(label, new Rectangle(4, 4, 40, 20)), "fixed text");
                Assert.True(HasInk(label, new Rectangle(4, 30, 40, 20)), "goods name");
                Assert.True(HasInk(label, new Rectangle(90, 4, 60, 20)), "time");
            }
            // The only label on page 2 is in (0,0), so (0,1) stays blank.
            Assert.False(HasInk(Label(pages[1], 0, 1), new Rectangle(0, 0, 237, 158)), "page 2 holds one label");
        }
    
        // Each row prints PrintCount times, filling a page row by row, RowCount rows of ColCount labels.
        [Theory]
        [InlineData(2, 2, 4, 1, 1)]
        [InlineData(1, 3, 7, 1, 3)]
        [InlineData(3, 1, 2, 2, 2)]
        public void FillsRowsAndColumnsPerPage(int rowCount, int colCount, int goods, int printCount, int pageCount)
        {
            // The cases work out as follows: 4 labels on a 4-slot page make 1 page; 7 labels at 3
            // per page make 3 pages; and 2 rows printed twice give 4 labels at 3 per page, so 2
            // pages.
            LabelPrintDocument document = CreateDocument(rowCount, colCount, Goods(goods, printCount));

            List<Bitmap> pages = Preview.PrintToImages(document);

            Assert.Equal(pageCount, pages.Count);
            List<string> printed = new List<string>();
            foreach (Bitmap page in pages)
                for (int row = 0; row < rowCount; row++)
                    for (int col = 0; col < colCount; col++)
                        printed.Add(Read(Label(page, row, col), BarcodeFormat.CODE_128));
            List<string> expected = new List<string>();
            for (int i = 1; i <= goods; i++)
                expected.AddRange(Enumerable.Repeat("6901234" + i, printCount));
            // Slots after the last label read as null. For example, 7 labels over 3 pages of 3
            // leave 2 nulls.
            expected.AddRange(Enumerable.Repeat<string>(null, printed.Count - expected.Count));
            Assert.Equal(expected, printed);
        }

        // A setup without its label part prints the message instead of throwing.
        [Fact]
        public void ASetupWithoutItsLabelPrintsTheMessage()
        {
            LabelPrintDocument document = CreateDocument(1, 1, Goods(1));
            // The label part is removed only after the setup is loaded, so the template is still
            // in the database.
            document.Config.LabelSetupData = null;

            // ValidateData returns the message text rather than throwing, and the print below must
            // not throw either.
            Assert.Equal("标签未设置！", document.ValidateData());
            Assert.Null(Record.Exception(() => Preview.PrintToImages(document)));
        }
    }
}
