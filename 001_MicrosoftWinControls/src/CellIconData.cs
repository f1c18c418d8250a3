/*
 * A plain data holder describing one icon for a grid cell: its name, image, alignment within the
 * cell, an owner object, the column it belongs to and a condition string. Nothing here validates
 * or links these values; every property is a simple get/set over its own field.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    public class CellIconData
    {
        private string m_name;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private Image m_icon;
        public Image Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }

        private DataGridViewContentAlignment m_align;
        public DataGridViewContentAlignment Align
        {
            get { return m_align; }
            set { m_align = value; }
        }

        private object m_owner;
        public object Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        private string m_columnName;
        public string ColumnName
        {
            get { return m_columnName; }
            set { m_columnName = value; }
        }

        /// <summary>
        /// Kept as a raw string; nothing in this class evaluates it.
        /// </summary>
        private string m_condition;
        public string Condition
        {
            get { return m_condition; }
            set { m_condition = value; }
        }
    }
}
