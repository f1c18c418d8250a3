/*
 * Extension methods that keep extra per-column settings in a ColumnPropertyExData object stored on
 * the column header cell's Style.Tag. Every setter creates that object when Tag is null. The
 * offset and cross-cell setters also create the nested CellDecorateData or CellAssistData and
 * write into it, while the filter, footer, float dialog, spinner and check style setters replace
 * one whole member. Every getter falls back to 0, null, a (0, 0) Point or
 * DataGridViewColumnCheckBoxStyle.Default when Tag is missing, holds another type, or lacks the
 * nested object, so a column that was never configured reads as those defaults.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// DataGridView,列扩展方法
    /// 基于Tag属性
    /// 结构:
    /// Column
    /// |-.HeaderCell
    ///    |-.Style
    ///       |-.Tag      --ColumnPropertyExData
    ///          |-FilterConfig                --过滤
    ///          ｜-CheckBoxStyle              --单选/多选按钮
    ///          ｜-DecorateData               --装饰
    ///          ｜-Footer                     --脚
    ///          ｜-NumericSpinnerData         --数字上下选择
    ///          ｜-FloatDialog                --浮动框
    ///          ｜-AssistData                 --辅助类数据 
    /// </summary>
    public static class DataGridViewColumnExtension
    {
        //-----------------装饰扩展------------------
        /// <summary>
        /// 获取列偏移值:X
        /// </summary>
        public static int GetOffsetX(this DataGridViewColumn _dc)
        {
            // Both checks guard the cast below; a Tag holding any other object type makes the
            // as-cast yield null and falls through to the default.
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                // The container may exist only because another setter ran, for example SetFilter,
                // in which case DecorateData is still null and this returns 0.
                if (_tag != null && _tag.DecorateData != null)
                {
                    return _tag.DecorateData.OffsetX;
                }
            }
            // 0 leaves a position unchanged when the offset is added to it.
            return 0;
        }

        /// <summary>
        /// 获取列偏移值:Y
        /// </summary>
        public static int GetOffsetY(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (_tag != null && _tag.DecorateData != null)
                {
                    return _tag.DecorateData.OffsetY;
                }
            }
            return 0;
        }

        /// <summary>
        /// 设置列偏移值
        /// </summary>
        public static void SetOffset(this DataGridViewColumn _dc, int _offsetX, int _offsetY)
        {
            // Precondition: Tag is null or already a ColumnPropertyExData, because _data below is
            // dereferenced without a null check.
            if (_dc.HeaderCell.Style.Tag == null)
            {
                // Created lazily; later setters reuse this same instance, so settings made through
                // different methods accumulate in one object.
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var _data = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
            // Created only on first need; an existing instance is kept so icon and error-icon
            // offsets set earlier survive this call.
            if (_data.DecorateData == null)
            {
                _data.DecorateData = new CellDecorateData();
            }
            // Both axes are overwritten together; this method cannot change one axis alone.
            _data.DecorateData.OffsetX = _offsetX;
            _data.DecorateData.OffsetY = _offsetY;
        }

        #region 错误码偏移
        /// <summary>
        /// 错误码偏移:X
        /// </summary>
        public static int GetEcIconOffsetX(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (_tag != null && _tag.DecorateData != null)
                {
                    return _tag.DecorateData.EcIconOffsetX;
                }
            }
            return 0;
        }

        /// <summary>
        /// 错误码偏移:Y
        /// </summary>
        public static int GetEcIconOffsetY(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (_tag != null && _tag.DecorateData != null)
                {
                    return _tag.DecorateData.EcIconOffsetY;
                }
            }
            return 0;
        }

        /// <summary>
        /// 错误码偏移值
        /// </summary>
        public static Point GetEcIconOffset(this DataGridViewColumn _dc)
        {
            // Same lookup as GetEcIconOffsetX and GetEcIconOffsetY, but returns both values in one
            // Point; after SetEcIconOffset(c, 4, -2) this gives (4, -2).
            if (_dc.HeaderCell.Style != null
               && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (_tag != null && _tag.DecorateData != null)
                {
                    return new Point
                    {
                        X = _tag.DecorateData.EcIconOffsetX,
                        Y = _tag.DecorateData.EcIconOffsetY
                    };
                }
            }
            // A column without decoration data gives (0, 0).
            return new Point { X = 0, Y = 0 };
        }

        /// <summary>
        /// 设置错误码偏移值
        /// </summary>
        public static void SetEcIconOffset(this DataGridViewColumn _dc, int _offsetX, int _offsetY)
        {
            // Shares the CellDecorateData with SetOffset and SetIconOffset, and writes only the
            // error-icon pair.
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var _data = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
            if (_data.DecorateData == null)
            {
                _data.DecorateData = new CellDecorateData();
            }
            _data.DecorateData.EcIconOffsetX = _offsetX;
            _data.DecorateData.EcIconOffsetY = _offsetY;
        }
        #endregion
        #region 图标偏移
        /// <summary>
        /// 图标偏移:X
        /// </summary>
        public static int GetIconOffsetX(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (_tag != null && _tag.DecorateData != null)
                {
                    return _tag.DecorateData.IconOffsetX;
                }
            }
            return 0;
        }

        /// <summary>
        /// 图标偏移:Y
        /// </summary>
        public static int GetIconOffsetY(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (_tag != null && _tag.DecorateData != null)
                {
                    return _tag.DecorateData.IconOffsetY;
                }
            }
            return 0;
        }

        /// <summary>
        /// 设置图标偏移值
        /// </summary>
        public static void SetIconOffset(this DataGridViewColumn _dc, int _offsetX, int _offsetY)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var _data = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
            if (_data.DecorateData == null)
            {
                _data.DecorateData = new CellDecorateData();
            }
            // Writes only the icon pair; the plain and error-icon offsets in the same object stay
            // as they were.
            _data.DecorateData.IconOffsetX = _offsetX;
            _data.DecorateData.IconOffsetY = _offsetY;
        }
        #endregion

        //-----------------过滤扩展------------------
        /// <summary>
        /// 设置过滤
        /// </summary>
        public static void SetFilter(this DataGridViewColumn _dc, ColumnFilterConfig _source)
        {
            // Creates the container if needed, then replaces FilterConfig outright; passing null
            // clears a filter set earlier while the other settings stay.
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).FilterConfig = _source;
        }

        /// <summary>
        /// 获取过滤
        /// </summary>
        public static ColumnFilterConfig GetFilter(this DataGridViewColumn _dc)
        {
            // Returns null when no container exists, when Tag holds some other type, or when no
            // filter was set.
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                return _tag == null ? null : _tag.FilterConfig;
            }
            return null;
        }

        //-----------------脚扩展------------------
        /// <summary>
        /// 设置脚
        /// </summary>
        public static void SetFooter(this DataGridViewColumn _dc, CellFooterData _footer)
        {
            // Stores the footer object itself, so later changes to the passed CellFooterData are
            // seen through GetFooter.
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).Footer = _footer;
        }

        /// <summary>
        /// 获取脚
        /// </summary>
        public static CellFooterData GetFooter(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                return _tag == null ? null : _tag.Footer;
            }
            return null;
        }
        /// <summary>
        /// Keeps a reference to the given form in the column settings; null removes it. The form is
        /// only stored here, not shown.
        /// </summary>
        public static void SetFloatDialog(this DataGridViewColumn _dc, Form _dialog)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).FloatDialog = _dialog;
        }
        /// <summary>
        /// 获取浮动框
        /// </summary>
        public static Form GetFloatDialog(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                return _tag == null ? null : _tag.FloatDialog;
            }
            return null;
        }

        //-----------------数字上下选择扩展------------------
        /// <summary>
        /// 设置数字上下选择配置
        /// </summary>
        public static void SetNumericSpinner(this DataGridViewColumn _dc,NumericSpinnerData _cfg)
        {
            // Replaces the spinner configuration as a whole; a fresh NumericSpinnerData brings its
            // own defaults, such as BorderWidth 2 and Radius 12.
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).NumericSpinnerData = _cfg;
        }
        /// <summary>
        /// 获取数字上下选择配置
        /// </summary>
        public static NumericSpinnerData GetNumericSpinner(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                // Returns the stored object itself, so edits made to it change the column's
                // configuration.
                return _tag == null ? null : _tag.NumericSpinnerData;
            }
            return null;
        }

        //-----------------辅助类数据扩展 -----------------
        /// <summary>
        /// 获取交叉点的单元格初始化X轴偏移值
        /// </summary>
        public static int GetCorssCellInitX(this DataGridViewColumn _dc)
        {
            // Reads the internal CellAssistData through a public method; 0 when the column has no
            // assist data yet.
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                if (_tag != null && _tag.AssistData != null)
                {
                    return _tag.AssistData.CrossCellInitX;
                }
            }
            return 0;
        }
        /// <summary>
        /// 设置交叉点的单元格初始化X轴偏移值
        /// </summary>
        public static void SetCorssCellInitX(this DataGridViewColumn _dc, int _x)
        {
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            var _data = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
            // CellAssistData and the AssistData property are internal, so from outside the
            // assembly this method and its getter are the way to reach CrossCellInitX.
            if (_data.AssistData == null)
            {
                _data.AssistData = new CellAssistData();
            }
            _data.AssistData.CrossCellInitX = _x;
        }


        //-------------------CheckBox-----------------
        /// <summary>
        /// 设置选中按钮样式
        /// </summary>
        public static void SetCheckStyle(this DataGridViewCheckBoxColumn _dc, DataGridViewColumnCheckBoxStyle _style)
        {
            // The setter takes a DataGridViewCheckBoxColumn while GetCheckStyle accepts any
            // column, so the style can be read on every column type but stored only on check box
            // columns.
            if (_dc.HeaderCell.Style.Tag == null)
            {
                _dc.HeaderCell.Style.Tag = new ColumnPropertyExData();
            }
            (_dc.HeaderCell.Style.Tag as ColumnPropertyExData).CheckBoxStyle = _style;
        }
        /// <summary>
        /// 获取选中按钮样式
        /// </summary>
        public static DataGridViewColumnCheckBoxStyle GetCheckStyle(this DataGridViewColumn _dc)
        {
            if (_dc.HeaderCell.Style != null
                && _dc.HeaderCell.Style.Tag != null)
            {
                var _tag = _dc.HeaderCell.Style.Tag as ColumnPropertyExData;
                // Once a container exists for any other setting, this returns its CheckBoxStyle
                // field, which holds the enum's zero value until SetCheckStyle runs.
                return _tag == null ? DataGridViewColumnCheckBoxStyle.Default : _tag.CheckBoxStyle;
            }
            return DataGridViewColumnCheckBoxStyle.Default;
        }
    }
}
