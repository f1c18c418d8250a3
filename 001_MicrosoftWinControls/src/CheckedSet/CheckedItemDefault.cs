/*
 * Paints a checkable list item on top of DefaultViewItem. When Checked is true it fills a 6-pixel
 * bar down the left edge. Then it draws border sides chosen by the ItemConfig settings. The pen is
 * orange when IsIn is true and IsIgnoreOverBorder is false, and otherwise uses the configured
 * colour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.ListView;

namespace Microsoft.WinControls.CheckedSet
{
	public class CheckedItemDefault : DefaultViewItem
	{
		public CheckedItemDefault()
		{
			this.InitializeComponent();
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			UpdateStyles();
		}

	    public bool IsIgnoreOverBorder
	    {
	        get { return ignoreOverBorder; }
	        set { ignoreOverBorder = value; }
	    }

	    /// <summary>
	    /// Defaults to false, so the orange pen is used unless this is set.
	    /// </summary>
	    private bool ignoreOverBorder;

		/// <summary>
		/// Returns the whole client area, starting at the origin.
		/// </summary>
		protected override Rectangle CreateIcc()
		{
			int x = 0,
				y = 0,
				nWidth = Width,
				nHeight = Height;
			Rectangle rc = new Rectangle(x, y, nWidth, nHeight);
			return rc;
		}

		protected override void DrawBorder(Graphics _g)
		{
		    if (this.Checked)
		    {
		        var cored = Color.FromArgb(108, 139, 211);
		        var brush = new SolidBrush(cored);
		        // The bar is drawn before the border-style check, so it still appears when the
		        // border style is none.
		        _g.FillRectangle(brush, 0, 0, 6, this.Height-1);
		    }
			var vic = ItemConfig;
			if (vic.BorderLineStyle == CustomLineStyle.none) return;
			// Each side is found by a substring match on the lowercased enum name, so a name
			// containing several side words draws each of those sides.
			string anchor = vic.BorderAnchor.ToString().ToLower();
			Pen pen = (IsIn && !IsIgnoreOverBorder) ? new Pen(Color.Orange, 1.0F) : new Pen(ItemConfig.BorderLineColor);
			pen.DashStyle = DashStyle.Solid;
			// Only dot changes the pattern, to 2 pixels on and 2 off; all other styles stay solid.
			switch (vic.BorderLineStyle)
			{
				case CustomLineStyle.dot:
					pen.DashPattern = new float[2] { 2, 2 };
					break;
			}
			if (IsBorderVisible)
			{
				// When true, lines sit on the control edges and Padding is ignored; otherwise they
				// are inset by Padding.
				if (vic.BorderIsIndent)
				{
					if (anchor.IndexOf("top") >= 0)
					{
						_g.DrawLine(pen, 0, 0, Width, 0);
					}
					if (anchor.IndexOf("bottom") >= 0)
					{
						_g.DrawLine(pen, 0, Height - 1, Width, Height - 1);
					}
					if (anchor.IndexOf("left") >= 0)
					{
						_g.DrawLine(pen, 0, 0, 0, Height);
					}
					if (anchor.IndexOf("right") >= 0)
					{
						_g.DrawLine(pen, Width - 1, 0, Width - 1, Height);
					}
				}
				else
				{
					if (anchor.IndexOf("top") >= 0)
					{
						// With Width 130, Padding Left 4, Right 4 and Top 2, the line runs from
						// (4,2) to (121,2).
						_g.DrawLine(pen, vic.Padding.Left, vic.Padding.Top, Width - vic.Padding.Right - 1, vic.Padding.Top);
					}
					if (anchor.IndexOf("bottom") >= 0)
					{
						_g.DrawLine(pen, vic.Padding.Left, Height - vic.Padding.Bottom, Width - vic.Padding.Right - 1, Height - vic.Padding.Bottom);
					}
					if (anchor.IndexOf("left") >= 0)
					{
						_g.DrawLine(pen, vic.Padding.Left, vic.Padding.Top, vic.Padding.Left, Height - vic.Padding.Bottom);
					}
					if (anchor.IndexOf("right") >= 0)
					{
						_g.DrawLine(pen, Width - vic.Padding.Right - 1, vic.Padding.Top, Width - vic.Padding.Right - 1, Height - vic.Padding.Bottom);
					}
				}
			}
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// Method required for Designer support - do not 
		/// modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CheckedItemDefault
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "CheckedItemDefault";
			this.Size = new System.Drawing.Size(130, 46);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
