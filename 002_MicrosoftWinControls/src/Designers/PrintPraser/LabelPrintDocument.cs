/*
 * Prints a data source as a grid of labels on each page. BeginPrint caches the background image
 * and flattens the data into a list in which each row appears PrintCount times; when ReverseAngle
 * is set, the order inside each page is reversed. QueryPageSettings sets the paper size and
 * margins from millimetre settings before each page, and stores the label offsets that every
 * element position uses. PrintPage walks that list from m_currentRowIndex, placing labels left to
 * right and then top to bottom, and keeps requesting pages until the list is used up. Each label
 * is filled white and its configured elements are drawn: text, current time, pictures, barcodes
 * and QR codes. Config and Data must both be set before printing, and ValidateData decides whether
 * labels or an error message are drawn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;

using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Microsoft.WinControls.Designers.CacheDao.Label;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.Datamatrix;

namespace Microsoft.WinControls.Designers.PrintPraser
{

	//-------------------------------------------------------------------------

	/// <summary>
	/// 补充一个用来测试多种格式已经定位的打印类.
	/// 
	/// <para>需要先设置Config属性,然后设置Data属性.之后就可以打印了.</para>
	/// 
	/// <para>打印对象的数据类型可以是如下:</para>
	/// 
	/// <para>1.IEnumerable</para>
	/// 
	/// <para>2.DataSet</para>
	/// 
	/// <para>3.DataTable</para>
	/// 
	/// </summary>
	public class LabelPrintDocument : PrintDocument
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;



		/// <summary>
		/// 
		/// </summary>
		public LabelPrintDocument(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			// Adding the document to the container lets the container dispose it along with its
			// other components; InitializeComponent then attaches the three print event handlers.
			InitializeComponent();
		}

		/// <summary>
		/// 
		/// </summary>
		public LabelPrintDocument()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();

		}

		#region 初始化组件
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDocumentList_BeginPrint);
			this.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(this.PrintDocumentList_QueryPageSettings);
			this.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocumentList_PrintPage);
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region 公开属性
		/// <summary>
		/// 显示模式.<br />
		/// 显示模式为预览打印时的样子.<br />
		/// 显示模式为实打印时的样子.
		/// </summary>
		public DocumentDisplayMode Mode
		{
			// In Design mode, DrawLabel paints the cached background image and PrintPage draws a
			// silver rounded border around every label slot, including empty padding slots; other
			// modes draw only the label content.
			get { return m_mode; }
			set { m_mode = value; }
		}

        #region Config 打印配置数据
        /// <summary>
        /// Starts as an empty PrintSetupData rather than null, but ValidateData still rejects it
        /// until its label, label data and paper data are filled in.
        /// </summary>
        Microsoft.WinControls.Designers.CacheDao.Print.PrintSetupData m_config = new PrintSetupData();
		/// <summary>
		/// 打印配置数据
		/// </summary>
		public Microsoft.WinControls.Designers.CacheDao.Print.PrintSetupData Config
        {
			get { return m_config; }
			set { m_config = value; }
		}
		#endregion

		#region Data 打印数据源
		/// <summary>
		/// The rows to print. ValidateData rejects a null value or one whose GetCount is zero, and
		/// BeginPrint turns it into a flat list through Entity.ConvertObjectToList.
		/// </summary>
		Object m_data = null ;
		/// <summary>
		/// 打印数据源
		/// </summary>
		public Object Data
		{
			get { return m_data; }
			set { m_data = value; }
		}
		#endregion
		#endregion


		#region 事件处理 - PrintDocumentList_BeginPrint
		private void PrintDocumentList_BeginPrint(object sender, PrintEventArgs e)
		{
		
			// The background is built only once per document instance, so later prints keep the
			// first image even if the background settings change.
			if (m_backgroundImage == null)
			{
				m_backgroundImage = CreateBackground();
			}

			// When validation fails the list is left empty, and PrintPage draws the error message
			// instead of labels.
			m_printList = string.IsNullOrEmpty(this.ValidateData()) ? ConvertToPrintList() : new List<object>();
			// Both counters are reset here so that printing the same document again starts from
			// the first page and the first row.
			m_currentPageIndex = 0;
			m_currentRowIndex = 0;
		}
		#endregion

		#region 事件处理 - PrintDocumentList_QueryPageSettings
		private void PrintDocumentList_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			PrintSetupData cfg = this.Config;
			// Without a configuration or its label setup the page keeps its defaults, so PrintPage
			// can draw the error.
			if (cfg == null || cfg.LabelSetupData == null) return;

			PrintPaperSetupData paper = cfg.PaperSetupData;

			// Settings are in millimetres, but PaperSize and Margins take hundredths of an inch;
			// for example, a width of 50 mm becomes 5000 / 25.4 = 196.85, which is rounded up to
			// 197.
			int width = ConvertCoordValue_mm((int)paper.Width);
			int height = ConvertCoordValue_mm((int)paper.Height);
			e.PageSettings.PaperSize = new PaperSize("customer", width, height);

			MarginData marginData = paper.Margin;
			e.PageSettings.Margins.Top = ConvertCoordValue_mm((int)marginData.Top);
			e.PageSettings.Margins.Bottom = ConvertCoordValue_mm((int)marginData.Bottom);
			e.PageSettings.Margins.Left = ConvertCoordValue_mm((int)marginData.Left);
			e.PageSettings.Margins.Right = ConvertCoordValue_mm((int)marginData.Right);

			PrintLabelSetupData label = cfg.LabelSetupData;
			// The offsets are stored for the element drawing methods, which add them to every
			// element position. This event is raised before each page, so the values are refreshed
			// on every page.
			m_offsetX = ConvertCoordValue_mm((int)label.OffsetX);
			m_offsetY = ConvertCoordValue_mm((int)label.OffsetY);


		}

		#endregion

		#region 事件处理 - PrintDocumentList_PrintPage
		/// <summary>
		/// PrintDocumentList_PrintPage(PrintPage)
		/// </summary>
		private void PrintDocumentList_PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;

			// Validation is repeated on every page. On failure the message is drawn, Cancel is set
			// on the event, and no labels are laid out.
			string err = this.ValidateData();
			if (!string.IsNullOrEmpty(err))
			{
				DrawError(g, err);

				e.Cancel = true;
				return;
			}

			PrintSetupData config = this.Config;
			Padding WorkPageMargin = this.GetWorkPageMargin();
			PrintLabelSetupData labelSetup = this.Config.LabelSetupData;
			LabelData labelData = this.Config.LabelSetupData.LabelData;


			// The first label slot starts at the page margins, in hundredths of an inch.
			int offsetX = WorkPageMargin.Left;
			int offsetY = WorkPageMargin.Top;

			// The label size is converted through the label's PixelScale, while the row and column
			// gaps use the millimetre conversion.
			int w = this.ConvertCoordValue_Pixel(labelData.PaperData.Width); ;
			int h = this.ConvertCoordValue_Pixel(labelData.PaperData.Height);

			int rowSpace = ConvertCoordValue_mm((int)labelSetup.RowSpace);
			int colSpace = ConvertCoordValue_mm((int)labelSetup.ColSpace);
			#region 数据项被拆分组合显示	


			List<object> list = m_printList;

			// startIndex and i only limit how many passes the loop makes. The row actually drawn
			// comes from m_currentRowIndex, which stays equal to i because both start at the
			// page's first slot and advance together.
			int startIndex = m_currentPageIndex * (labelSetup.RowCount * labelSetup.ColCount);

			int curRowNo = 0;
			int curColNo = 0;

			// The rotation is applied to the whole page before any label is drawn, so every label
			// on it is rotated together.
			if (labelSetup.ReverseAngle > 0)
			{
				this.SetReserve(g);
			}

			for (int i = startIndex; i < list.Count; i++)
			{
				object row = list[m_currentRowIndex];
				Rectangle rect = new Rectangle(offsetX, offsetY, w, h);

				// Null entries are padding from the reversed list. They use up a slot but draw
				// nothing, apart from the Design-mode border.
				if (row != null)
				{
					this.DrawLabel(g, row, rect);
				}

				if (this.Mode == DocumentDisplayMode.Design)
				{
					BorderTool.DrawArcBorder(g, rect, Color.Silver, 8, 1, false);
				}

				// After the last row the loop stops and HasMorePages stays false. This check comes
				// before the page-full check, so a list that exactly fills a page does not produce
				// an extra blank page.
				if (m_currentRowIndex == list.Count - 1)
				{
					break;
				}

				m_currentRowIndex++;

				bool hasMoreRows = false;
				//同一行
				if (curColNo < labelSetup.ColCount - 1)
				{
					// Moves to the next column, one label width plus the column gap to the right.
					offsetX = offsetX + w + colSpace;
					curColNo++;
				}
				//换行
				else
				{
					// The row is full, so the next label wraps to the left margin, one label
					// height plus the row gap further down.
					offsetX = WorkPageMargin.Left;
					curColNo = 0;
					curRowNo++;

					offsetY = offsetY + h + rowSpace;
					hasMoreRows = true;
				}

				// The page is full. For example, with RowCount 2 and ColCount 3, the sixth label
				// wraps to curRowNo 2, so the page ends and page 1 begins at row index 6.
				if (hasMoreRows && curRowNo == labelSetup.RowCount)
				{
					curRowNo = 0;
					offsetY = WorkPageMargin.Top;
					m_currentPageIndex++;

					e.HasMorePages = true;
					return;
				}
			}

			#endregion


		}
		#endregion




		#region 检查数据源
		public string ValidateData(PrintSetupData _cfg = null)
		{
			// Uses the document's own Config when no configuration is passed in.
			_cfg = _cfg == null ? this.Config : _cfg;

			// The data checks run before the configuration checks, so with neither set the no-data
			// message is returned.
			if (this.Data == null)
			{
				return "还没有数据哦！";
			}

			if (this.Data.GetCount() == 0)
			{
				return "还没有数据哦！";
			}

			if (_cfg == null)
			{
				return "配置未设置！";
			}

			if (_cfg.LabelSetupData == null || _cfg.LabelSetupData.LabelData == null)
			{
				return "标签未设置！";
			}

			if (_cfg.LabelSetupData.LabelData.PaperData == null)
			{
				return "标签配置有错,缺少Paper设置，请重做标签！";
			}

			// A null return means valid; callers test the result with string.IsNullOrEmpty.
			return null;
		}
		#endregion

		#region 打印错误信息 - DrawError
		/// <summary>
		/// 
		/// </summary>
		/// <param name="_g"></param>
		/// <param name="_errMsg"></param>
		private void DrawError(Graphics _g, string _errMsg)
		{
            // The message is drawn in red, bold, 25-point type at (20, 20) in page coordinates.
            Font font = new Font("宋体", 25f, FontStyle.Bold);
			SolidBrush brush = new SolidBrush(Color.Red);
			_g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			_g.DrawString(_errMsg, font, brush, new PointF(20, 20));

		}
		#endregion

		#region  将要输入的数据源 转换为每页要打印的数据
		private List<object> ConvertToPrintList()
		{
			List<object> list = null;
			//要考虑数据默认打印顺序和翻转的情况.需要生成正确顺序的打印数据源.
			if (Config.LabelSetupData.ReverseAngle == 0)
			{
				// ReverseAngle 0 keeps rows in source order; any other value uses the per-page
				// reversed order that matches the rotation set in SetReserve.
				list = ConvertToPrintList_Default();
			}
			else
			{
				list = ConvertToPrintList_Reserve();
			}

			return list;
		}

		private List<object> ConvertToPrintList_Default()
		{
			// Each row is read by its PrintCount field and added that many times, all copies
			// referring to the same object.
			List<object> rowsList = Microsoft.Common.Entity.ConvertObjectToList<object>(this.Data);

			List<object> list = new List<object>();
			foreach (object row in rowsList)
			{
				int printCount = row.GetValue<int>("PrintCount");

				// A PrintCount of zero still prints the row once; a negative count makes the loop
				// below add no copies.
				if (printCount == 0)
				{
					printCount = 1;
				}

				for (int i = 0; i < printCount; i++)
				{
					list.Add(row);
				}
			}

			return list;
		}

		/// <summary>
		/// 处理产品标签需要翻转 
		/// 只适用于每行打印个数为偶数的.
		/// </summary>
		/// <returns></returns>
		private List<object> ConvertToPrintList_Reserve()
		{
			List<object> list = ConvertToPrintList_Default();

			PrintLabelSetupData labelSetup = Config.LabelSetupData;
			// 每页个数
			int onePageCount = labelSetup.RowCount * labelSetup.ColCount;

			// Pads with nulls to a whole number of pages. For example, with 6 labels per page and
			// 8 rows, 4 nulls are added for a total of 12. A page size of zero makes this modulo
			// throw.
			if (list.Count % onePageCount > 0)
			{
				int addCount = onePageCount - list.Count % onePageCount;

				for (int i = 0; i < addCount; i++)
				{
					list.Add(null);
				}
			}

			List<List<object>>  lists = new List<List<object>>();

			List<object> obj = null;

			// Splits the padded list into chunks of exactly one page each.
			for (int i = 0; i < list.Count; i++)
			{
				
				if (i % onePageCount == 0)
				{
					obj = new List<object>();
					lists.Add(obj);
				}
				obj.Add(list[i]);
			}

			//交换排序.
			 int c = onePageCount / 2;
			 // Swaps slot i with slot onePageCount-1-i, which reverses each page. For example,
			 // [r6, r7, null, null, null, null] becomes [null, null, null, null, r7, r6].
			 foreach (List<object> objects in lists)
			{
				for (int i = 0; i < c; i++)
				{
					object temp = objects[i];
					objects[i] = objects[onePageCount - i - 1];
					objects[onePageCount - i - 1] = temp;
				}
			}



			// Joins the reversed pages back into one flat list in page order, which is the form
			// PrintPage reads.
			List<object> tmp = new List<object>();
			 foreach (List<object> objects in lists)
			 {
				 foreach (object o in objects)
				 {
					 tmp.Add(o);
				 }
			 }



			return tmp;
		}

		/// <summary>
		/// 获取打印份数
		/// </summary>
		/// <param name="_list"></param>
		/// <returns></returns>
		private int GetPrintCount(List<object> _list)
		{
			int c = 0;

			foreach (object o in _list)
			{
				int n = o.GetValue<int>("PrintCount");

				c++;
			}

			return c;
		}






		#endregion

		#region 画标签
		/// <summary>
		/// The label area is filled white first, then the background in Design mode, then every
		/// element in list order, so later elements paint over earlier ones.
		/// </summary>
		private void DrawLabel(Graphics _g, object _data, Rectangle _rect)
		{
			LabelData label = this.Config.LabelSetupData.LabelData;
			//变更画纸为白色
			System.Drawing.SolidBrush brush1 = new System.Drawing.SolidBrush(Color.White);

			System.Drawing.Rectangle paperRect = _rect;

			
			_g.FillRectangle(brush1, paperRect);
            //----------------------------------

			if (this.Mode == DocumentDisplayMode.Design)
            {
				//设置背景
				if (m_backgroundImage != null)
				{

					// The background is drawn inside the label rectangle, shrunk by the
					// background's configured margins.
					System.Drawing.Rectangle imgBounds = GetBackgroundBounds(_rect);
					_g.DrawImage(m_backgroundImage, imgBounds);
				}
			}

			List<DesignerElementConfig> tList = this.Config.LabelSetupData.LabelData.PaperData.ElementList;
			if (tList == null)
			{
				return;
			}


			List<DesignerElementConfig> elements = this.Config.LabelSetupData.LabelData.PaperData.ElementList;

            // All element positions are relative to _rect, the current label slot.
            foreach (DesignerElementConfig element in elements)
            {
                DrawElement(_g, _data, _rect, element);

            }

		}

		#region 翻转
		/// <summary>
		/// Rotates the page about its corner using the paper size in hundredths of an inch. With
		/// 180, or any value other than 90 and 270, it translates by (W, H) and then rotates, so a
		/// point (x, y) lands at (W-x, H-y).
		/// </summary>
		private void SetReserve(Graphics _g)
		{
			PrintPaperSetupData p = Config.PaperSetupData;

			int paperWidth = this.ConvertCoordValue_mm((int)p.Width);
			int paperHeight = this.ConvertCoordValue_mm((int)p.Height);

			int offsetX = paperWidth;
			int offsetY = paperHeight;

			int reserve = this.Config.LabelSetupData.ReverseAngle;

			switch (reserve)
			{
				case 90:
					_g.TranslateTransform(offsetX, 0);
					_g.RotateTransform(90);
					break;
				case 270:
					_g.TranslateTransform(0, offsetY);
					_g.RotateTransform(270);
					break;
				default:
					_g.TranslateTransform(offsetX, offsetY);
					_g.RotateTransform(180);
					break;
			}
		}
		#endregion
		#endregion


		#region 画元素 -
		private void DrawElement(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
		{
			// Element and present-type combinations not matched here draw nothing.
			switch (_e.ElementType)
			{
				case DesignerElementType.CurrentTime:
					DrawElement_Label(_g, _data, _bounds, _e);
					break;
				case DesignerElementType.Picture:
					DrawElement_Picture(_g, _data, _bounds, _e);
					break;
				case DesignerElementType.Label:
					if (_e.PresentType == DesignerElementPresentType.默认)
					{
						DrawElement_Label(_g, _data, _bounds, _e);
					}
					else if (_e.PresentType == DesignerElementPresentType.条码)
					{
						DrawElement_FieldBarCode(_g, _data, _bounds, _e);
					}
					else if (_e.PresentType == DesignerElementPresentType.二维码)
					{
						DrawElement_FieldQRCode(_g, _data, _bounds, _e);
					}
					break;
				case DesignerElementType.Field:
					if (_e.PresentType == DesignerElementPresentType.默认)
					{
						DrawElement_FieldLabel(_g, _data, _bounds, _e);
					}
					else if (_e.PresentType == DesignerElementPresentType.条码)
					{
						DrawElement_FieldBarCode(_g, _data, _bounds, _e);
					}
					else if (_e.PresentType == DesignerElementPresentType.二维码)
					{
						DrawElement_FieldQRCode(_g, _data, _bounds, _e);
					}
					break;
			}
		}

		private void DrawElement_Label(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
		{
			string s = "";
			if (_e.ElementType == DesignerElementType.CurrentTime)
			{
                // m_currentTime is captured when the document object is created, so every label
                // and every later print made with this instance shows the same time.
                s = m_currentTime.ToString(_e.TimeFormat);
			}
			else
			{
				s = _e.Text;
			}

			if (string.IsNullOrEmpty(s))
			{
				return;
			}

			// Absolute position equals the label slot origin, plus the element's converted Left
			// and Top, plus the label offset from QueryPageSettings.
			int x = _bounds.X + this.ConvertCoordValue_Pixel(_e.Left) + m_offsetX;
			int y = _bounds.Y + this.ConvertCoordValue_Pixel(_e.Top) + m_offsetY;


			SolidBrush brush = new SolidBrush(Color.Black);

			//自动大小
			if (_e.AutoSize)
			{
				// With AutoSize set, the text is drawn from a point with no width limit.
				Point pt = new Point(x, y);

				_g.DrawString(s, _e.Font, brush, pt);

				return;
			}

			// Otherwise the text wraps to the element's converted width, and the height is
			// measured for that wrapped text plus 2.
			int w = this.ConvertCoordValue_Pixel(_e.Width);
			float height = _g.MeasureString(s, _e.Font, w).Height;
			int h = (int)height + 2;

			Rectangle rect = new Rectangle(x, y, w, h);

			_g.DrawString(s, _e.Font, brush, rect);

		}

		private void DrawElement_Picture(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
		{

			// Elements without an image are skipped. The image is scaled to the element's
			// converted width and height.
			if (_e.Image == null)
			{
				return;
			}

			int x = _bounds.X + this.ConvertCoordValue_Pixel(_e.Left) + m_offsetX;
			int y = _bounds.Y + this.ConvertCoordValue_Pixel(_e.Top) + m_offsetY;

			int w = this.ConvertCoordValue_Pixel(_e.Width);
			int h = this.ConvertCoordValue_Pixel(_e.Height);


			_g.DrawImage(_e.Image, x, y, w, h);
		}

		/// <summary>
		/// 现可以自动换行
		/// </summary>
		/// <param name="_g"></param>
		/// <param name="_data"></param>
		/// <param name="_bounds"></param>
		/// <param name="_e"></param>
		private void DrawElement_FieldLabel(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
		{
			// Empty or missing field values draw nothing.
			string s = _data.GetValue<string>(_e.FieldName);
			if (string.IsNullOrEmpty(s))
			{
				return;
			}

			string decimalPlaceS = "";
			//设置小数保留位数
			if (Microsoft.Common.NumericTool.IsNumeric(s, true) && _e.DecimalPlace > 0 && !string.IsNullOrEmpty(s))
			{
				// Numeric values are reformatted to DecimalPlace digits. When DecimalFontSize
				// differs from the font size, the digits after the dot are kept apart so they can
				// be drawn in their own font.
				s = Microsoft.Common.NumericTool.Format(decimal.Parse(s), _e.DecimalPlace, false, false);
				if (_e.DecimalFontSize != _e.Font.Size)
				{
					decimalPlaceS = s.ToString().Substring(s.IndexOf(".") + 1);
				}
			}

			int x = _bounds.X + this.ConvertCoordValue_Pixel(_e.Left) + m_offsetX;
			int y = _bounds.Y + this.ConvertCoordValue_Pixel(_e.Top) + m_offsetY;


			// 设置字体
			SolidBrush brush = new SolidBrush(Color.Black);
			// This assigns a new Font to the element configuration itself, so later labels and
			// later uses of this element see it.
			_e.Font = new Font(_e.Typeface.ToString(),
							   _e.Font.Size,
							   (_e.Bold ? FontStyle.Bold : FontStyle.Regular),
							   _e.Font.Unit);

			//自动大小
			if (string.IsNullOrEmpty(decimalPlaceS))
			{
				if (_e.AutoSize)
				{
					Point pt = new Point(x, y);
					_g.DrawString(s, _e.Font, brush, pt);
					return;
				}

				int w = this.ConvertCoordValue_Pixel(_e.Width);
				SizeF Fsize = _g.MeasureString(s, _e.Font, w);
				int height = (int)Fsize.Height + 2;

				// Without LineFeed, the height is fixed to the element's configured height instead
				// of the measured wrapped height.
				if (!_e.LineFeed)
				{
					height = this.ConvertCoordValue_Pixel(_e.Height);
				}

				Rectangle rect = new Rectangle(x, y, w, height);

				_g.DrawString(s, _e.Font, brush, rect);
			}
			else
			{
				Point pt = new Point(x, y);
				// The whole-number part, including the dot, is drawn first at the element
				// position.
				string integerPlaceS = s.ToString().Substring(0, s.ToString().IndexOf(".") + 1);
				SizeF sfSize = _g.MeasureString(integerPlaceS, _e.Font);

				_g.DrawString(integerPlaceS, _e.Font, brush, pt);

				SizeF sfSize2 = _g.MeasureString(".", _e.Font);

				Font decimalPlaceFont = new Font(_e.Font.FontFamily, (float)_e.DecimalFontSize, _e.Font.Style);

				SizeF decimalPlaceSfSize = _g.MeasureString(decimalPlaceS, decimalPlaceFont);

				// Aligns the smaller digits to the lower part of the whole-number text, then lifts
				// them by 4 for each full 10 points of font size. For example, with heights 30 and
				// 20 at size 20, tmpY = y + 10 - 8 = y + 2; the result is never allowed above y.
				int tmpY = y + (int)(sfSize.Height - decimalPlaceSfSize.Height) - (int)(_e.Font.Size / 10f) * 4;
				tmpY = tmpY < y ? y : tmpY;
				// The decimal digits start half a dot width before the end of the whole-number
				// text, so they sit right after the dot.
				pt = new Point(x + (int)sfSize.Width - (int)sfSize2.Width / 2, tmpY);
				_g.DrawString(decimalPlaceS, decimalPlaceFont, brush, pt);

			}
		}




		private void DrawElement_FieldBarCode(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
		{
			string s = "";

			if (_e.ElementType == DesignerElementType.Field)
			{
				s = _data.GetValue<string>(_e.FieldName);
			}
			else
			{
				s = _e.Text;
			}

			if (string.IsNullOrEmpty(s))
			{
				return;
			}


            // This rectangle holds the element's raw, unconverted values and is passed on to
            // BarCodeTool unchanged.
            Rectangle rect = new Rectangle(_e.Left, _e.Top, _e.Width, _e.Height);

            int width = this.ConvertCoordValue_Pixel(_e.Width);
            int height = this.ConvertCoordValue_Pixel(_e.Height);

            // An element taller than it is wide is treated as a vertical barcode.
            bool vertical = width < height;

			Font font = new Font("Arial", _e.Font.Size, FontStyle.Regular, GraphicsUnit.Pixel);

			int x = _bounds.X + this.ConvertCoordValue_Pixel(_e.Left) +m_offsetX;
			int y = _bounds.Y + this.ConvertCoordValue_Pixel(_e.Top) +m_offsetY;

			Rectangle outRect = new Rectangle(x, y, width, height);

			EncodingOptions opt = new EncodingOptions();

			// The encoder width follows the long side plus 100, and the height follows the short
			// side (plus 5 when vertical). The margin is 0, so no quiet zone is added by the
			// encoder.
			opt.Width = (vertical ? height : width) + 100;
			opt.Height = vertical ? width + 5 : height;
			opt.Margin = 0;

			// A format value of 0 means CODE_128; any other value is cast directly to ZXing's
			// BarcodeFormat.
			BarcodeFormat fmt = (_e.ApplyBarCodeFormat == 0 ? BarcodeFormat.CODE_128 : (BarcodeFormat)_e.ApplyBarCodeFormat);

			try
            {
                if (vertical)
                {
                    // rect1 is the target rectangle with its sides swapped, placed to the left of
                    // outRect. Rotating 270 degrees about (outRect.X, outRect.Y) maps it onto
                    // outRect: the corner (X-H, Y) goes to (X, Y+H) and the corner (X, Y+W) goes
                    // to (X+W, Y).
                    int x3 = outRect.X - outRect.Height;
                    int y3 = outRect.Y;
                    int w3 = outRect.Height;
                    int h3 = outRect.Width;

                    Rectangle rect1 = new Rectangle(x3, y3, w3, h3);
                    float tmpX = x3 + w3;
                    float tmpY = y3;
                    Matrix trans = _g.Transform;

                    trans.RotateAt(270, new PointF(tmpX, tmpY));
                    _g.Transform = trans;
                    BarCodeTool.CreateBarCode(_g, rect1, s, font, opt, fmt, rect);
                    // Rotating another 90 degrees about the same point completes 360 degrees,
                    // returning the Graphics to its earlier transform, including any page
                    // rotation.
                    trans.RotateAt(90, new PointF(tmpX, tmpY));
                    _g.Transform = trans;
                }
                else
                {
                    BarCodeTool.CreateBarCode(_g, outRect, s, font, opt, fmt, rect);
                }
			}
            catch (Exception e)
			{
				Font f = new Font("宋体", 8);
				// Encoder failures are told apart by their message text. Either message is drawn
				// in red at (0, 0) of the current transform instead of the barcode.
				if (e.Message.IndexOf("less than 1 pixel") >= 0)
				{
					_g.DrawString("条码尺寸太小，请修改标签!", f, new SolidBrush(Color.Red), 0, 0);
				}
				else
				{
					_g.DrawString("条码编码有错，请纠正格式!", f, new SolidBrush(Color.Red), 0, 0);

				}
			}


		}

		private void DrawElement_FieldQRCode(Graphics _g, object _data, Rectangle _bounds, DesignerElementConfig _e)
		{
			string s = "";
			if (_e.ElementType == DesignerElementType.Field)
			{
				s = _data.GetValue<string>(_e.FieldName);
			}
			else
			{
				s = _e.Text;
			}

			if (string.IsNullOrEmpty(s))
			{
				return;
			}


			ZXing.QrCode.QrCodeEncodingOptions opt = new ZXing.QrCode.QrCodeEncodingOptions();
			// The QR encoder size uses the element's raw width and height; the image is scaled
			// into the converted rectangle later.
			opt.Width = _e.Width;
			opt.Height = _e.Height;
			opt.Margin = 0;


			Font font = new Font("Arial", _e.Font.Size);


			Image image = BarCodeTool.CreateQRCode(opt, BarcodeFormat.EAN_13, s);

			// Blank space around the generated code is trimmed, so the code itself fills the
			// element rectangle when drawn.
			image = GraphicsTool.TrimSpace(image as Bitmap);

			int w = ConvertCoordValue_Pixel(_e.Width);
			int h = ConvertCoordValue_Pixel(_e.Height);

			int x = _bounds.X + this.ConvertCoordValue_Pixel(_e.Left) +m_offsetX;
			int y = _bounds.Y + this.ConvertCoordValue_Pixel(_e.Top) +m_offsetY;
			Rectangle rect = new Rectangle(x, y, w, h);

			_g.DrawImage(image, rect);


		}
		#endregion

		#region 辅助函数

		/// <summary>
		/// 获取打印页面的自动边距
		/// </summary>
		/// <returns></returns>
		private Padding GetWorkPageMargin()
		{
			// Converts the paper margins from millimetres to hundredths of an inch. PrintPage uses
			// only Left and Top, as the origin of the label grid.
			MarginData margin = Config.PaperSetupData.Margin;

			int top = this.ConvertCoordValue_mm((int)margin.Top);
			int bottom = this.ConvertCoordValue_mm((int)margin.Bottom);
			int right = this.ConvertCoordValue_mm((int)margin.Right);
			int left = this.ConvertCoordValue_mm((int)margin.Left);

			Padding padding = new Padding(left, top, right, bottom);
            return padding;
		}

		
		#endregion

		#region 字段
		private DocumentDisplayMode m_mode;

		/// <summary>
		/// The flattened and possibly reversed rows for the current print job; PrintPage reads it
		/// and never modifies it.
		/// </summary>
		private List<object> m_printList = new List<object>();

		/// <summary>
		/// The page index advances when a page fills, and the row index advances after each label;
		/// together they let PrintPage resume on the next page.
		/// </summary>
		private int m_currentPageIndex = 0;
		private int m_currentRowIndex = 0;

		/// <summary>
		/// Cached by BeginPrint and drawn only in Design mode.
		/// </summary>
		private Image m_backgroundImage = null;

        private DateTime m_currentTime = DateTime.Now;
        #endregion


 
		#region 转换坐标值为像素（补充）
		/// <summary>
		/// 转换坐标值为像素（补充）
		/// </summary>
		/// <param name="_val"></param>
		/// <returns></returns>
		private int ConvertCoordValue_Pixel(int _val)
		{
			// The value is divided by PixelScale to get millimetres, then converted to hundredths
			// of an inch. A PixelScale of zero makes the decimal division throw.
			int pixel = Config.LabelSetupData.LabelData.PaperData.PixelScale;

			// For example, with _val 100 and PixelScale 4: 100.2 / 4 = 25.05, then 2505 / 25.4 =
			// 98.62, which becomes 99 after the step below.
			decimal d = (_val + new decimal(0.2)) / (decimal)pixel;

			decimal result = new decimal(100) * d / new decimal(25.4);

			//先加再转化
			if (result.ToString().IndexOf(".") > 0)
			{
				// When the decimal's text contains a dot, 1 is added before truncating to int,
				// which rounds fractional results up.
				result = result + 1;
			}

			return (int)result;
		}
		#endregion

		#region 转换坐标值为毫米
		/// <summary>
		/// 转换坐标值为像素
		/// </summary>
		/// <param name="_val"></param>
		/// <returns></returns>
		private int ConvertCoordValue_mm(int _val)
		{
			// Millimetres to hundredths of an inch; for example, 10 becomes 1000 / 25.4 = 39.37,
			// then 40.37 after the step below, and 40 after truncation.
			decimal result = (_val * 100) / (decimal)25.4;

			//先加再转化
			if (result.ToString().IndexOf(".") > 0)
			{
				result = result + 1;
			}

			return (int)result;
		}
		#endregion 

		/// <summary>
		/// Label offsets in hundredths of an inch, set by QueryPageSettings and added to the
		/// position of every element.
		/// </summary>
		private int m_offsetX = 0;
		private int m_offsetY = 0;


		/// <summary>
		/// 创建底纹图
		/// </summary>
		/// <returns></returns>
		private System.Drawing.Image CreateBackground()
		{
			// Returns null when any part of the configuration path or the background image is
			// missing; DrawLabel then skips the background.
			if (Config == null ||
				Config.LabelSetupData == null ||
				Config.LabelSetupData.LabelData == null ||
				Config.LabelSetupData.LabelData.PaperData == null)
			{
				return null;
			}
		
			PaperData paperBound = this.Config.LabelSetupData.LabelData.PaperData;

            BackgroundData bkGround = paperBound.Background;
			if (bkGround == null || bkGround.Image == null)
			{
				return null;
			}

			// The image is zoomed to the paper size minus the background margins, both in the
			// label's own units.
			int zoomWidth = paperBound.Width - bkGround.Margin.Left - bkGround.Margin.Right;
			int zoomHeight = paperBound.Height - bkGround.Margin.Top - bkGround.Margin.Bottom;
			Image image = GraphicsTool.Zoom(bkGround.Image, zoomWidth, zoomHeight);

            return image;
        }

        private Rectangle GetBackgroundBounds(Rectangle _rect)
        {
            LabelData t_label = Config.LabelSetupData.LabelData;

            BackgroundData bkGround = this.Config.LabelSetupData.LabelData.PaperData.Background;

            // The left and right margins are added together before conversion, so the width
            // shrinks by one rounded-up amount rather than two.
            int x = ConvertCoordValue_Pixel(bkGround.Margin.Left);
            int y = ConvertCoordValue_Pixel(bkGround.Margin.Top);
            int r = ConvertCoordValue_Pixel(bkGround.Margin.Left + bkGround.Margin.Right);
            int b = ConvertCoordValue_Pixel(bkGround.Margin.Top + bkGround.Margin.Bottom);

            Rectangle imgBounds = new Rectangle(_rect.X + x, _rect.Y + y, _rect.Width - r, _rect.Height - b);

            return imgBounds;

        }
 	}

}
