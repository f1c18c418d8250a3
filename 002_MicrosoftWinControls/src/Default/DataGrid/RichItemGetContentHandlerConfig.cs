using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;

using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
	/// <summary>
	/// 单元格的富文本数据类
	/// </summary>
	public class RichItemGetContentHandlerConfig
	{
		/// <summary>
		/// 调用的对象
		/// </summary>
		public object Caller { get; set; }
		/// <summary>
		/// 取内容处理器
		/// </summary>
		public object GetContentHandler { get; set; }
		/// <summary>
		/// 数据源
		/// </summary>
		public object Data { get; set; }
		/// <summary>
		/// 值
		/// </summary>
		public object Value { get; set; }
		/// <summary>
		/// 参数
		/// </summary>
		public object[] Parameters { get; set; }
		/// <summary>
		/// 区域
		/// </summary>
		public Rectangle Bounds { get; set; }
		/// <summary>
		/// 热点区X轴偏移值
		/// </summary>
		public int HotAreaOffsetX { get; set; }
		/// <summary>
		/// 热点区Y轴偏移值
		/// </summary>
		public int HotAreaOffsetY { get; set; }
	}
}
