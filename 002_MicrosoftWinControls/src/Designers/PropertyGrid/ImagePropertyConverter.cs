using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;


namespace Microsoft.WinControls.Designers.PropertyGrid
{
	#region ImagePropertyConverter

	/// <summary>
	///自定义ImageType类型的转换器。
	/// </summary>
	public class ImagePropertyConverter : ExpandableObjectConverter
	{
		#region 方法

		/// <summary>
		/// 返回此对象中包括的任何属性。
		/// </summary>
		/// <param name="context">说明格式上下文。</param>
		/// <returns>如果应调用此对象的 GetProperties，则为 True；否则为 false。默认值为 false。</returns>
		public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Returning false keeps image values from expanding into sub-properties in the grid
			// while still using the base conversions.
			return false;
		}

		#endregion
	}

	#endregion
}
