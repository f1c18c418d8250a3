/*
 * Draws rulers along the top and left padding of a bound designer control. It paints into a new
 * bitmap the size of that control and sets the bitmap as the control's BackgroundImage; the Ruler
 * control itself paints nothing. Ticks are spaced PixelScale pixels apart, starting Offset pixels
 * past the padding. Every fifth tick is longer, and every tenth is longer still and carries a
 * label counting 0, 1, 2 and so on. The picture is a fixed image, so DrawFace has to run again
 * after the designer's size, padding or Enabled state changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Microsoft.WinControls.Designers.Common
{
	public class Ruler
		: Control
	{

		//绑定的设计器界面
		private Control Designer;

		//选择操作的事件
		public EventHandler AfterSelect;

		//坐标轴颜色  
		private Color m_axisColor = Color.Black;

		//标记的长度  6个像素
		private int m_markLen = 6;

		//字体设置
		private Font m_font = new System.Drawing.Font("Arial", 7.5f, System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, ((byte)(0)));

		//标尺左上角与纸张左上角偏移量
		private int m_offset = DesignerEnvironment.PaperOfffset;

		//标尺1mm对应的屏幕(像素点)尺寸大小;
		private int m_pixelScale = DesignerEnvironment.PixelScale;


		/// <summary>
		/// Offset and PixelScale start from the DesignerEnvironment values and can be changed
		/// before DrawFace.
		/// </summary>
		public Ruler(Control _designer)
        {
			this.Designer = _designer;
        }

		#region -----属性-----
		/// <summary>
		/// 标尺左上角与纸张左上角偏移量
		/// </summary>
		public int Offset
		{
			get { return m_offset; }
			set { m_offset = value; }
		}
		/// <summary>
		/// 标尺1mm对应的屏幕尺寸大小
		/// </summary>
		public int PixelScale
		{
			get { return m_pixelScale; }
			set { m_pixelScale = value; }
		}
		#endregion

		#region ------法定------

        #region 标尺刻度绘制
        /// <summary>
        /// 绘制标尺刻度
        /// </summary>
        public void DrawFace()
        {
			this.DrawRule();
        }

		/// <summary>
		/// 绘制标尺
		/// </summary>
		private void DrawRule()
		{
			// A fresh bitmap is made on each call and covers the whole designer; the rulers fall
			// inside its padding.
			Bitmap bitmap = new Bitmap(this.Designer.Width, this.Designer.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.SmoothingMode = SmoothingMode.HighQuality;				//图像消除锯齿
			graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;		//文字消除锯齿
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, this.Designer.Width, this.Designer.Height);
			PaintEventArgs paintEventArgs = new PaintEventArgs(graphics, rect);

			DrawHorizontalRule(paintEventArgs);
			DrawVerticalRule(paintEventArgs);
			
			this.Designer.BackgroundImage = bitmap;
		}
		#endregion

		/// <summary>
		/// 水平标尺
		/// </summary>
		/// <param name="e"></param>
		public void DrawHorizontalRule(PaintEventArgs e)
		{
			Control designer = this.Designer;
			Graphics graphics = e.Graphics;
			// A disabled designer gets Silver rulers instead of the axis colour.
			Color drawColor = this.Designer.Enabled ? m_axisColor : Color.Silver;

			Pen pen = new Pen(drawColor);
			SolidBrush brush = new SolidBrush(drawColor);

			int scale = m_pixelScale;							//一个单位长度

			//绘制x轴
			int left_x = designer.Padding.Left;
			// The axis runs one pixel above the top padding, across the width between the left and
			// right padding.
			int left_y = designer.Padding.Top - 1;
			int width = designer.Width - designer.Padding.Left - designer.Padding.Right;
			Point p1 = new Point(left_x, left_y);
			Point p2 = new Point(left_x + width, left_y);
			graphics.DrawLine(pen, p1, p2);
			//============================
			left_x = designer.Padding.Left + m_offset;
			// Ticks start at the left padding plus Offset; count numbers the ticks, and pertyc
			// numbers the labelled ones.
			int count = 0;
			int pertyc = 0;
			//绘制刻度线
			for (int i = 0; i < width; i+=scale)
			{
				bool isCenMark = false;
				int markLen = this.m_markLen;

				//刻度分段
				if (count % 10 == 0)
				{
					// With a base length of 6, every tenth tick is 15 pixels long, every fifth is
					// 10 (6 × 1.8 = 10.8, cut to 10) and the rest are 6.
					markLen = (int)(2.5 * markLen);
					isCenMark = true;
				}
				else if (count % 5 == 0)
				{
					markLen = (int)(1.8 * markLen);
				}

				int x = left_x + i;
				// Each tick rises from y up to the axis row, so its lower end touches the axis.
				int y = (designer.Padding.Top - markLen - 1);

				int x1 = x;
				int y1 = y + markLen;
				graphics.DrawLine(pen, x, y, x1, y1);

				//只绘制大刻度
				if (isCenMark)
				{
					SizeF size = graphics.MeasureString(pertyc.ToString(), this.m_font);
					// The label's right edge sits at the tick, and pertyc rises by one per
					// labelled tick, so the tenth tick reads 1.
					float posX = x - size.Width;
					int posY = y - 3;
					graphics.DrawString(pertyc.ToString(), this.m_font, brush, posX, posY);
					pertyc++;
				}
				count++;
			}
		}

		public void DrawVerticalRule(PaintEventArgs e)
		{
			Control designer = this.Designer;
			Graphics graphics = e.Graphics;
			Color drawColor = this.Designer.Enabled ? m_axisColor : Color.Silver;

			Pen pen = new Pen(drawColor);
			SolidBrush brush = new SolidBrush(drawColor);

			int scale = m_pixelScale;							//一个单位长度

			//绘制y轴
			int left_x = designer.Padding.Left -1;
			// The vertical axis sits one pixel left of and above the padding corner, so it meets
			// the horizontal axis.
			int left_y = designer.Padding.Top - 1;
			int height = designer.Height - designer.Padding.Top - designer.Padding.Bottom;
			Point p1 = new Point(left_x, left_y);
			Point p2 = new Point(left_x, left_y + height);
			graphics.DrawLine(pen, p1, p2);
			//============================
			left_y =  m_offset + designer.Padding.Top - 1 ;
			int count = 0;
			int pertyc = 0;
			//绘制刻度线
			for (int i = 0; i < height; i += scale)
			{
				bool isCenMark = false;
				int markLen = this.m_markLen;

				//刻度分段
				if (count % 10 == 0)
				{
					// Vertical major ticks are two pixels shorter: 15 - 2 = 13 with the base
					// length of 6.
					markLen = (int)(2.5 * markLen) - 2;
					isCenMark = true;
				}
				else if (count % 5 == 0)
				{
					markLen = (int)(1.8 * markLen);
				}

				// Each tick runs left from the axis by its length, ending at the axis column.
				int x = left_x - markLen;
				int y = (left_y + i);

				int x1 = x + markLen;
				int y1 = y;
				graphics.DrawLine(pen, x, y, x1, y1);

				//只绘制大刻度
				if (isCenMark)
				{
					SizeF size = graphics.MeasureString(pertyc.ToString(), this.m_font);
					// The label starts 5 pixels left of the tick's outer end, with its top at the
					// tick's row.
					int posX = x - 5;
					int posY = y;
					graphics.DrawString(pertyc.ToString(), this.m_font, brush, posX, posY);
					pertyc++;
				}
				count++;
			}
		}
		#endregion

	}

}
