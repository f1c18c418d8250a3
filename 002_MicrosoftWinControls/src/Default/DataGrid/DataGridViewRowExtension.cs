/*
 * Keeps a per-row height on a DataGridViewRow by storing a RowPropertyExData in the row's
 * DefaultCellStyle.Tag, created on the first SetHeight. GetHeight returns 0 when the tag is
 * missing or holds another type.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    public static class DataGridViewRowExtension
    {
        public static void SetHeight(this DataGridViewRow _row, int _value)
        {
            // The tag must be null or already a RowPropertyExData for the cast below to succeed.
            if (_row.DefaultCellStyle.Tag == null)
            {
                _row.DefaultCellStyle.Tag = new RowPropertyExData();
            }

            (_row.DefaultCellStyle.Tag as RowPropertyExData).Height = _value;
        }

        public static int GetHeight(this DataGridViewRow _row)
        {
            if (_row.DefaultCellStyle != null && _row.DefaultCellStyle.Tag != null)
            {
                RowPropertyExData data = _row.DefaultCellStyle.Tag as RowPropertyExData;
                return data == null ? 0 : data.Height;
            }

            return 0;
        }
    }

    public class RowPropertyExData
    {
        public int Height { get; set; }
        public bool IsTriggerHideFirstRow { get; set; }
    }
}
