/*
 * A grid column that makes ComboBoxExCell cells and holds the settings those cells read.
 * DisplayMember and ValueMember are paths on each row's bound item, and the DataSource members
 * name fields on the items in the combo list. The three mark settings switch editing to marking
 * list items. The cell calls CellValueChanged when an edit changes the display text.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.Common;

namespace Microsoft.WinControls
{ 
    /// <summary>
    /// Grid Column ComboBox 
    /// </summary>
    public class DatGridViewComboBoxColumnEx : DataGridViewColumn
    {
        /// <summary>
        /// A public delegate field, not an event: assigning with = replaces any handler already
        /// set, and ComboBoxExCell invokes it directly.
        /// </summary>
        public DataGridViewCellEventHandler CellValueChanged;

        public DatGridViewComboBoxColumnEx()
            : base(new ComboBoxExCell())
        {
        }

        /// <summary>
        /// The setter accepts null or a ComboBoxExCell subtype and throws InvalidCastException for
        /// any other cell.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a ComboBoxExCell.
                if (value != null &&
                    !typeof(ComboBoxExCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be ComboBoxCellExCell");
                }
                base.CellTemplate = value;
            }
        }

        private string m_displayMember;

        public string DisplayMember
        {
            get { return m_displayMember; }
            set { m_displayMember = value; }
        }

        private string m_valueMember;

        public string ValueMember
        {
            get { return m_valueMember; }
            set { m_valueMember = value; }
        }

        /// <summary>
        /// Defaults to DropDownList; InitializeEditingControl copies it onto each editor.
        /// </summary>
        private ComboBoxStyle m_dropDownStyle = ComboBoxStyle.DropDownList;

        public ComboBoxStyle DropDownStyle
        {
            get { return m_dropDownStyle; }
            set { m_dropDownStyle = value; }
        }

        private object m_dataSource;

        /// <summary>
        /// Given to the editor only when the editor has none, and a string value is never passed
        /// on.
        /// </summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; }
        }

        private string m_dataSourceDisplayMember;

        public string DataSourceDisplayMember
        {
            get { return m_dataSourceDisplayMember; }
            set { m_dataSourceDisplayMember = value; }
        }

        private string m_dataSourceValueMember;

        public string DataSourceValueMember
        {
            get { return m_dataSourceValueMember; }
            set { m_dataSourceValueMember = value; }
        }

        private string m_dataSourceMarkMember;

        /// <summary>
        /// When non-empty, an edit marks the matching list item with DataSourceMarkTrueValue or
        /// DataSourceMarkFalseValue instead of writing the row's bound item.
        /// </summary>
        public string DataSourceMarkMember
        {
            get { return m_dataSourceMarkMember; }
            set { m_dataSourceMarkMember = value; }
        }

        private string m_dataSourceMarkTrueValue;

        public string DataSourceMarkTrueValue
        {
            get { return m_dataSourceMarkTrueValue; }
            set { m_dataSourceMarkTrueValue = value; }
        }

        private string m_dataSourceMarkFalseValue;

        public string DataSourceMarkFalseValue
        {
            get { return m_dataSourceMarkFalseValue; }
            set { m_dataSourceMarkFalseValue = value; }
        }
    }
}
