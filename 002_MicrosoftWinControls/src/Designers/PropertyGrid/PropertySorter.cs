/*
 * Lets a property grid expand an object and lists its properties in an order set by
 * PropertyOrderAttribute. GetProperties pairs each property name with its order number, sorts the
 * pairs with PropertyOrderPair.CompareTo, and passes the sorted names to
 * PropertyDescriptorCollection.Sort.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
	#region PropertySorter

	/// <summary>
	///根据Category类别进行排序。
	/// </summary>
	public class PropertySorter : ExpandableObjectConverter
	{
		#region 重写的方法

		/// <summary>
		/// 返回此对象中包括的任何属性。
		/// </summary>
		/// <param name="context">说明格式上下文。</param>
		/// <returns>如果应调用此对象的 GetProperties，则为 True；否则为 false。默认值为 false。</returns>
		public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			// 支持属性排序
			return true;
		}

		/// <summary>
		/// 返回集合中包括的任何属性。
		/// </summary>
		/// <param name="context">依赖一个格式上下文的格式化程序。</param>
		/// <param name="value">表示该集合的值。</param>
		/// <param name="attributes">要返回的，作为过滤器的特性的数组。</param>
		/// <returns>如果格式化程序支持该值对象的属性，则为 System.ComponentModel.PropertyDescriptorCollection，否则为 null。</returns>
		public override PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, Attribute[] attributes)
		{

			//获取传递过来的参数的属性集合
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(value, attributes);

			//排序临时数组
			ArrayList sortArray = new ArrayList();

			//提取属性的顺序属性
			foreach (PropertyDescriptor prop in props)
			{
				//找到该属性的属性数组
				Attribute attribute = prop.Attributes[typeof(PropertyOrderAttribute)];
				// Unmarked properties get order 0, so they come after negative orders and before
				// positive ones; for A=2, B unmarked and C=1 the result is B, C, A.
				if (attribute != null)
				{
					//将排序属性和属性名称添加到排序数组中
					PropertyOrderAttribute poa = (PropertyOrderAttribute)attribute;
					// Pairs with equal order numbers are ordered by a string comparison of their
					// names.
					sortArray.Add(new PropertyOrderPair(prop.Name, poa.Order));
				}
				else
				{
					//将排序属性和属性名称添加到排序数组中
					sortArray.Add(new PropertyOrderPair(prop.Name, 0));
				}
			}

			//对属性数组排序
			sortArray.Sort();

			//排序属性列表的临时变量
			ArrayList propNames = new ArrayList();

			//将排序后的属性重新组合到一起
			foreach (PropertyOrderPair pair in sortArray)
			{
				// Every property is named in this list, so the name array alone fixes the order of
				// the returned collection.
				propNames.Add(pair.Name);
			}

			//以指定的顺序返回属性的集合。
			return props.Sort((string[])propNames.ToArray(typeof(string)));
		}

		#endregion
	}

	#endregion
}
