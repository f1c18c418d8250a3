/*
 * Adds per-column settings to DataGridView columns by keeping them in style Tag objects: a text
 * offset as an "x,y" string in the column's default cell style Tag, and a filter configuration
 * wrapped in ColumnPropertyExData in the header cell style Tag. Icon offsets are read from
 * DataGridViewTextBoxColumnEx and are 0 for any other column type.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls
{
    public static class DataGridViewExtension
    {

        /// <summary>
        /// Parses the string SetOffset writes: after SetOffset(3, -2) the Tag is "3,-2", so this
        /// returns 3 and GetOffsetY returns -2. With no Tag the result is 0.
        /// </summary>
        public static int GetOffsetX(this DataGridViewColumn _dc)
        {
            object tag = _dc.DefaultCellStyle.Tag;
            if (tag != null)
            {
                string[] args = tag.ToString().Split(',');
                return int.Parse(args[0]);
            }
            return 0;
        }
        public static int GetOffsetY(this DataGridViewColumn _dc)
        {
            object tag = _dc.DefaultCellStyle.Tag;
            if (tag != null)
            {
                string[] args = tag.ToString().Split(',');
                return int.Parse(args[1]);
            }
            return 0;
        }
        public static void SetOffset(this DataGridViewColumn _dc, int _offsetX, int _offsetY)
        {
            _dc.DefaultCellStyle.Tag = _offsetX + "," + _offsetY;
        }

        /// <summary>
        /// Creates the wrapper on first use, then replaces only its FilterConfig on later calls.
        /// </summary>
        public static void SetFilter(this DataGridViewColumn _dc, ColumnFilterConfig _source)
        {  
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            ColumnPropertyExData data = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
            data.FilterConfig = _source;
        }
        /// <summary>
        /// Returns null when there is no Tag or when the Tag is not a ColumnPropertyExData.
        /// </summary>
        public static ColumnFilterConfig GetFilter(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null && _dc.HeaderCell.Style.Tag != null)
            {
                ColumnPropertyExData data = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                return data != null ? data.FilterConfig : null;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Only DataGridViewTextBoxColumnEx carries icon offsets, so every other column type reads
        /// as 0 here and in GetIconOffsetY.
        /// </summary>
        public static int GetIconOffsetX(this DataGridViewColumn _dc)
        {
            if (_dc is DataGridViewTextBoxColumnEx)
            {
                return ((DataGridViewTextBoxColumnEx)_dc).IconOffsetX;
            }
            else
            {
                return 0;
            }
        }

        public static int GetIconOffsetY(this DataGridViewColumn _dc)
        {
            if (_dc is DataGridViewTextBoxColumnEx)
            {
                return ((DataGridViewTextBoxColumnEx)_dc).IconOffsetY;
            }
            else
            {
                return 0;
            }
        }
    }
}
