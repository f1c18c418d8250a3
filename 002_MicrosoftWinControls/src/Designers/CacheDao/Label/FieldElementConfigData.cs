/*
 * Serializable settings for one field element in the designer: field and display names, an
 * auto-size flag, the element editor type and the presentation type, all held in plain get/set
 * properties with no logic between them.
 */
using System;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
	/// <summary>
	/// 字段元素配置数据
	/// </summary>
	[Serializable]
	public class FieldElementConfigData
	{
		//构造与析构
		public FieldElementConfigData()
		{
		 
		}
		private bool m_autoSize;
		/// <summary>
		/// 是否自动大小
		/// </summary>
		public bool AutoSize
		{
			get { return m_autoSize; }
			set { m_autoSize = value; }
		}
		private string m_fieldName;
		/// <summary>
		/// 字段名。
		/// </summary>
		public string FieldName
		{
			get { return m_fieldName; }
			set { m_fieldName = value; }
		}
		private string m_displayName;
		/// <summary>
		/// 显示名。
		/// </summary>
		public string DisplayName
		{
			get { return m_displayName; }
			set { m_displayName = value; }
		}
		/// <summary>
		/// New instances start as DesignerElementType.Field until a caller sets another type.
		/// </summary>
		private Microsoft.WinControls.Designers.Common.DesignerElementType m_designerType = DesignerElementType.Field;
		/// <summary>
		/// 元素编辑器类型。
		/// </summary>
		public DesignerElementType DesignerType
		{
			get { return m_designerType; }
			set { m_designerType = value; }
		}
		/// <summary>
		/// 元素展现方式（编辑器用。无需因存）。
		/// </summary>
		public DesignerElementPresentType PresentType { get; set; }
	}
}
