/*
 * Attaches extra per-cell settings to a DataGridViewCell: hot areas, an enabled flag, a height
 * offset, an icon and numeric spinner visibility. Every setter creates the shared
 * CellPropertyExData on first use and then changes one field. Settings made in any order therefore
 * pile up on the same object. The defaults the getters fall back to match a fresh
 * CellPropertyExData: null lists and icons, enabled, offset 0 and spinner shown.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// Per-cell settings are stored in Style.Tag as one CellPropertyExData; getters return their
    /// defaults when the tag is missing or of another type.
    /// </summary>
    public static class DataGridViewCellExtension
    {
        /// <summary>
        /// The tag must be empty or already hold a CellPropertyExData. The object is only created
        /// when the tag is null, and the cast on the next line is otherwise null. The list
        /// reference is stored as given, so later changes to that list show through.
        /// </summary>
        public static void SetHotAreas(this DataGridViewCell _cell, List<Microsoft.WinControls.Common.HotArea> _areas)
        {
            if (_cell.Style.Tag == null)
            {
                _cell.Style.Tag = new CellPropertyExData();
            }

            (_cell.Style.Tag as CellPropertyExData).HotAreas = _areas;
        }

        public static List<Microsoft.WinControls.Common.HotArea> GetHotAreas(this DataGridViewCell _cell)
        {
            // The Style null check lets a getter run on a cell without a style and return the
            // default instead of failing.
            if (_cell.Style != null && _cell.Style.Tag != null)
            {
                CellPropertyExData data = _cell.Style.Tag as CellPropertyExData;
                return data == null ? null : data.HotAreas;
            }
            return null;
        }

        /// <summary>
        /// The value is stored inverted as Disabled. A freshly created CellPropertyExData, whose
        /// bool defaults to false, therefore reads as enabled.
        /// </summary>
        public static void SetEnable(this DataGridViewCell _cell, bool _value)
        {
            if (_cell.Style.Tag == null)
            {
                _cell.Style.Tag = new CellPropertyExData();
            }

            (_cell.Style.Tag as CellPropertyExData).Disabled = !_value;
        }

        public static bool GetEnable(this DataGridViewCell _cell)
        {
            if (_cell.Style != null && _cell.Style.Tag != null)
            {
                CellPropertyExData data = _cell.Style.Tag as CellPropertyExData;
                // For example, after SetEnable(false) Disabled is true, so this returns false; a
                // cell never touched returns true.
                return data == null ? true : !data.Disabled;
            }

            return true;
        }


        public static void SetOffsetHeight(this DataGridViewCell _cell, int _value)
        {
            if (_cell.Style.Tag == null)
            {
                _cell.Style.Tag = new CellPropertyExData();
            }

            (_cell.Style.Tag as CellPropertyExData).OffsetHeight = _value;
        }

        public static int GetOffsetHeight(this DataGridViewCell _cell)
        {
            if (_cell.Style != null && _cell.Style.Tag != null)
            {
                CellPropertyExData data = _cell.Style.Tag as CellPropertyExData;
                return data == null ? 0 : data.OffsetHeight;
            }

            return 0;
        }

        /// <summary>
        /// Returns null when no icon was set on this cell.
        /// </summary>
        public static Image GetIcon(this DataGridViewCell _cell)
        {
            if (_cell.Style != null && _cell.Style.Tag != null)
            {
                CellPropertyExData data = _cell.Style.Tag as CellPropertyExData;
                return data == null || data.DecorateData == null ? null : data.DecorateData.Icon;
            }

            return null;
        }

        /// <summary>
        /// The icon lives one level deeper, in a CellDecorateData that is created here on demand.
        /// GetIcon returns null whenever that inner object is missing.
        /// </summary>
        public static void SetIcon(this DataGridViewCell _cell, Image _icon)
        {
            if (_cell.Style.Tag == null)
            {
                _cell.Style.Tag = new CellPropertyExData();
            }

            CellPropertyExData data = _cell.Style.Tag as CellPropertyExData;
            if (data.DecorateData == null)
            {
                data.DecorateData = new CellDecorateData();
            }
            data.DecorateData.Icon = _icon;
        }

        /// <summary>
        /// This is the only method here that touches IsHideNumericSpinner, and it only sets it to
        /// true.
        /// </summary>
        public static void HideNumericSpinner(this DataGridViewCell _cell)
        {
            if (_cell.Style.Tag == null)
            {
                _cell.Style.Tag = new CellPropertyExData();
            }

            (_cell.Style.Tag as CellPropertyExData).IsHideNumericSpinner = true;
        }

        public static bool GetNumericSpinnerVisible(this DataGridViewCell _cell)
        {
            if (_cell.Style != null && _cell.Style.Tag != null)
            {
                CellPropertyExData data = _cell.Style.Tag as CellPropertyExData;
                return data == null ? true : !data.IsHideNumericSpinner;
            }

            return true;
        }
    }

    /// <summary>
    /// Every field starts at its type default (false, 0 or null). These are the same values the
    /// getters report for a cell with no tag.
    /// </summary>
    public class CellPropertyExData
    {
        public bool Disabled { get; set; }
        public List<Microsoft.WinControls.Common.HotArea> HotAreas { get; set; }
        public bool IsHideNumericSpinner { get; set; }
        public int OffsetHeight { get; set; }
        public CellDecorateData DecorateData { get; set; }
    }
}
