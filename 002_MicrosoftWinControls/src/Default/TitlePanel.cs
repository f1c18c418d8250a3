/*
 * Lets the user drag the top-level form by this panel, and shows a close image at the panel's
 * top-right corner. A mouse press stores its position in m_initPoint. While it is set, each mouse
 * move shifts the form by the cursor's movement, and the release clears it and closes the form if
 * the cursor is over the image. m_closeImage is set only in OnPaintBackground, so the close checks
 * stay off until the first background paint.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default
{
	/// <summary>
	/// 应用标题面板
	/// 文件类型：自定义控件类
	/// 文件名称：TitlePanel.cs
	/// </summary>
	public class TitlePanel : System.Windows.Forms.Panel
	{
		#region 构造
		public TitlePanel()
		{
			InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
		#endregion
		#region 变量
		private Point m_initPoint;
		private Image m_closeImage;		
		#endregion
		#region 属性		
		/// <summary>
		/// Form实例化
		/// </summary>
		protected Form ParentForm
		{
			get
			{
				return UIAssistor.GetTopForm(this);
			}
		}
		private CloseButtonStyle m_closeButtonStyle = CloseButtonStyle.Default;
		/// <summary>
		/// 关闭按钮类型
		/// </summary>
		public CloseButtonStyle CloseButtonStyle
		{
			get
			{
				return m_closeButtonStyle;
			}
			set
			{
				m_closeButtonStyle = value;
			}
		}
		#endregion
		#region 事件
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Any button starts a drag; a press at exactly (0, 0) equals Point.Empty and so starts
			// none.
			m_initPoint = new Point(e.X, e.Y);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			m_initPoint = Point.Empty;
			if (m_closeImage != null)
			{
				// The form closes when the button is released over the image, wherever the press
				// began.
				if (e.X > this.Width - m_closeImage.Width && e.Y < m_closeImage.Height)
				{
					ParentForm.Close();
				}
			}
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (m_initPoint != Point.Empty)
			{
				// The panel moves with the form, so each move gives only the newest movement. A
				// press at (100, 10) and a move to (105, 12) shift the form 5 right and 2 down.
				int offsetPosX = e.X - m_initPoint.X;
				int offsetPosY = e.Y - m_initPoint.Y;
				ParentForm.Top = ParentForm.Top + offsetPosY;
				ParentForm.Left = ParentForm.Left + offsetPosX;
			}

			if (IsInCloseButton(e))
			{
				Size s = m_closeImage.Size;
				if (e.X >= this.Width - s.Width && e.X <= this.Width && e.Y >= 0 && e.Y <= s.Height)
				{
					this.Cursor = Cursors.Hand;
					return;
				}

				this.Cursor = Cursors.Default;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			Graphics g = e.Graphics;
			Bitmap img = null;
			CloseButtonStyle closeButtonStyle = this.CloseButtonStyle;

			#region 关闭按钮
			switch (closeButtonStyle)
			{
				case CloseButtonStyle.Default:
					img = Resources.close;
					// White pixels become transparent so the panel background shows through the
					// image.
					img.MakeTransparent(Color.White);
					break;
			}

			// Only CloseButtonStyle.Default yields an image. It is drawn flush with the top-right
			// corner, so a 30-pixel-wide image on a 726-pixel panel sits at X 696.
			if (img != null)
			{
				m_closeImage = img;
				int posx = this.Width - img.Width;
				int posy = 0;
				g.DrawImage(img, posx, posy);
			}
			#endregion
		}

		/// <summary>
		/// Both edges count as inside. Returns false while no close image has been drawn yet.
		/// </summary>
		bool IsInCloseButton(MouseEventArgs e)
		{
			if (m_closeImage != null)
			{
				Size s = m_closeImage.Size;
				if (e.X >= this.Width - s.Width && e.X <= this.Width && e.Y >= 0 && e.Y <= s.Height)
				{
					return true;
				}
			}

			return false;
		}

		#endregion
		#region Component 设计器生成的代码
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "WindowTitle";
			this.Size = new System.Drawing.Size(726, 81);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
