/*
 * Serializable description of one grid column: header text, bound property name, column type, data
 * type, format, alignment, sizing, offsets, read-only flag and the pair of values that stand for
 * true and false. Every property reads and writes its backing field with no checks. The field
 * initialisers below are therefore the only defaults a new instance carries.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.ComModel
{
    /// <summary>
    /// 列头数据模型
    /// </summary>
    [Serializable]
    public class GridColumnData
	{

 
        private String m_headerText;
        private String m_dataPropertyName;
        /// <summary>
        /// A new column starts centred both ways and is a text-box column.
        /// </summary>
        private DataGridViewContentAlignment m_contentAlign = DataGridViewContentAlignment.MiddleCenter;
        private CustomColumType m_columnType = CustomColumType.TextBox;
        private String m_format;
        /// <summary>
        /// Minimum width defaults to 100, and the setter accepts any integer, zero and negative
        /// included.
        /// </summary>
        private Int32 m_minWidth = 100;
        /// <summary>
        /// Width sizes to all cells except the header, so a long header text alone does not widen
        /// the column.
        /// </summary>
        private DataGridViewAutoSizeColumnMode m_autoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
        private Int32 m_offsetX = 0;
        private Int32 m_offsetY = 0;
        /// <summary>
        /// The data type defaults to string rather than null, so DataType yields a Type even when
        /// it was never set.
        /// </summary>
        private Type m_dataType = typeof(System.String);
        /// <summary>
        /// A column stays read-only unless ReadOnly is set to false.
        /// </summary>
        private Boolean m_readOnly = true;
        /// <summary>
        /// The true and false values default to the strings "1" and "0". They are typed as Object,
        /// so values of any type can be assigned.
        /// </summary>
        private Object m_trueValue = "1";
        private Object m_falseValue = "0";
        public GridColumnData()
		{
		}
        public CustomColumType ColumnType {
            get { return m_columnType; }
            set { m_columnType = value; }
        }
        /// <summary>
        /// 列头名称
        /// </summary>
        public String HeaderText {
            get { return m_headerText; }
            set { m_headerText = value; }
        }
        /// <summary>
        /// 最小宽度
        /// </summary>
        public Int32 MinWidth {
            get { return m_minWidth; }
            set { m_minWidth = value;  }
        }
        /// <summary>
        /// 宽度行为方式
        /// </summary>
        public DataGridViewAutoSizeColumnMode AutoSizeMode {
            get { return m_autoSizeMode; }
            set { m_autoSizeMode = value; }
        }
        /// <summary>
        /// 属性名称
        /// </summary>
        public String DataPropertyName {
            get { return m_dataPropertyName; }
            set { m_dataPropertyName = value; }
        }
        /// <summary>
        /// 数据类型
        /// </summary>
        public Type DataType {
            get { return m_dataType; }
            set { m_dataType = value; }
        }
        /// <summary>
        /// 格式
        /// </summary>
        public String Format {
            get { return m_format; }
            set { m_format = value; }
        }
        /// <summary>
        /// 是否为只读
        /// </summary>
        public Boolean ReadOnly {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }
        /// <summary>
        /// 间距
        /// </summary>
        public Int32 OffsetX {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }
        /// <summary>
        /// 间距
        /// </summary>
        public Int32 OffsetY {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }
        /// <summary>
        /// 真值
        /// </summary>
        public Object TrueValue {
            get { return m_trueValue; }
            set { m_trueValue = value;}
        }
        public Object FalseValue {
            get { return m_falseValue;}
            set { m_falseValue = value;}
        }

        /// <summary>
        /// 内容对齐方式
        /// </summary>
        public DataGridViewContentAlignment ContentAlign {
            get { return m_contentAlign; }
            set { m_contentAlign =  value;}
        }
         
    }
}
