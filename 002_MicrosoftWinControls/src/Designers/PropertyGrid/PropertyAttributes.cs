using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;


namespace Microsoft.WinControls.Designers.PropertyGrid
{
	#region QRCodeAttribute

	/// <summary> 
	///该属性的值是二维码信息 
	/// </summary> 
	[AttributeUsage(AttributeTargets.Property)]
	public class QRCodeAttribute : Attribute
	{
		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		public QRCodeAttribute()
		{
		}

		#endregion
	}

	#endregion

	#region PropertyOrderAttribute

	/// <summary>
	/// 属性顺序标识
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyOrderAttribute : Attribute
	{
		#region 成员变量

		// 序号
		private int m_order;

		#endregion

		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="order">属性序号</param>
		public PropertyOrderAttribute(int order)
		{
			// Any int is accepted, including negatives, which sort before properties without a
			// marker (0).
			this.m_order = order;
		}

		#endregion

		#region 公共属性

		/// <summary>
		/// 序号
		/// </summary>
		public int Order
		{
			get { return this.m_order; }
		}

		#endregion
	}

	#endregion

	#region PropertyOrderPair

	/// <summary>
	/// 属性序号对
	/// </summary>
	public class PropertyOrderPair : IComparable
	{
		#region 成员变量

		// 属性顺序号
		private int m_order;

		// 属性名
		private string m_name;

		#endregion

		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_name">属性名</param>
		/// <param name="_order">属性序号</param>
		public PropertyOrderPair(string _name, int _order)
		{
			this.m_order = _order;
			this.m_name = _name;
		}

		#endregion

		#region 公共属性

		/// <summary>
		/// 属性名
		/// </summary>
		public string Name
		{
			get { return this.m_name; }
		}

		#endregion

		#region IComparable 成员

		/// <summary>
		/// 排序
		/// </summary>
		/// <param name="obj">对象</param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			// Order is compared first and the name breaks ties, so equal orders fall back to
			// ordinal-by-culture name order. Example: (3,"B"),(1,"Z"),(3,"A") sort to Z,A,B.
			// Comparing with a non-PropertyOrderPair throws.
			int newInt = ((PropertyOrderPair)obj).m_order;
			if (newInt == this.m_order)
			{
				string newStr = ((PropertyOrderPair)obj).m_name;
				return string.Compare(m_name, newStr);
			}
			if (newInt > this.m_order) return -1;
			return 1;
		}

		#endregion
	}

	#endregion
}
