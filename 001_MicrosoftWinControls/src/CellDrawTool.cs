/*
 * Custom painting for an extended DataGridView: column headers (including multi-level grouped
 * headers built from DataGridViewCrossColumn trees), row headers with a data-driven state icon,
 * and data cells with conditional icons or multi-item rich labels. The three public Draw methods
 * receive the grid and its cell-painting arguments and hand off to private helpers that compute
 * rectangles, alignment, colors and icons. Grouped headers share state through each leaf column's
 * HeaderCell.Style.Tag: when a leaf header is painted it stores its X there, and the spanning
 * group cells read that X back, so a group band appears only after its first leaf has been
 * painted. Rich-label painting also changes column width and row height while drawing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Components;
using Microsoft.WinControls;
using Microsoft.Common;
using System.Data;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls
{
    /// <summary>
    /// All members are static and the class keeps no fields; anything that must persist between
    /// paints is written onto grid objects (header style Tag, column Width, row Height).
    /// </summary>
    public class CellDrawTool
    {
        #region ColumnHeaderCell
        /// <summary>
        /// A cell is drawn as a plain header when it is the row-header corner (index -1), when no
        /// cross columns are defined, or when GetParentColumn finds no cross column containing it.
        /// GetParentColumn returns null for a column missing from CrossColumns, and null fails the
        /// type test, so that case also falls to the plain header.
        /// </summary>
        public static void DrawColumnHeaderCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == -1 || _dg.CrossColumns.Count == 0)
            {
                DrawColumnHeader_DefaultCell(_dg, e);
            }
            else
            {
                // Resolves the top-level entry of CrossColumns whose tree contains this column.
                DataGridViewColumn _column = GetParentColumn(_dg, e.ColumnIndex);
                if (_column is DataGridViewCrossColumn)
                {
                    // Layer 0 is the topmost header band; nested groups are drawn at deeper
                    // layers.
                    DrawColumnHeader_CrossCell(_dg, _column as DataGridViewCrossColumn, 0, e);
                }
                else
                {
                    DrawColumnHeader_DefaultCell(_dg, e);
                }
            }
        }
        /// <summary>
        /// Walks the group's children depth first. Each nested group is drawn one layer down and
        /// then gets its own span band. A leaf matching the column being painted is drawn with a
        /// height covering all remaining bands. Example: with ColumnHeaderRowCount 3, a leaf
        /// directly under the top group (layer 0) covers 3 - 0 - 1 = 2 bands, and a leaf under a
        /// nested group (layer 1) covers 1 band.
        /// </summary>
        private static void DrawColumnHeader_CrossCell(DataGridViewEx _dg, DataGridViewCrossColumn _crossColumn, int _layerIndex, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewCrossColumn _innerCrossColumn;
            foreach (DataGridViewColumn _column in _crossColumn.Columns)
            {
                if (_column is DataGridViewCrossColumn)
                {
                    _innerCrossColumn = _column as DataGridViewCrossColumn;
                    DrawColumnHeader_CrossCell(_dg, _innerCrossColumn, _layerIndex + 1, e);
                    DrawColumnHeader_CrossSpanCell(_dg, _innerCrossColumn, _layerIndex + 1, e);
                }
                else
                {
                    if (_column == _dg.Columns[e.ColumnIndex])
                    {
                        DrawColumnHeader_CrossLeafCell(_dg, e, _dg.ColumnHeaderRowCount - _layerIndex - 1);
                        // Records the leaf's current left edge for DrawColumnHeader_CrossSpanCell.
                        // The value is e.CellBounds.X, so it follows horizontal scrolling and is
                        // refreshed on every paint of this leaf.
                        _column.HeaderCell.Style.Tag = e.CellBounds.X;
                    }
                }
            }
            // The group's own band is painted after its children, once per call, for whichever
            // leaf triggered the paint.
            DrawColumnHeader_CrossSpanCell(_dg, _crossColumn, _layerIndex, e);
        }
        /// <summary>
        /// Paints one group band: row layerIndex of the header, starting at the X stored by its
        /// first leaf and spanning the summed widths of all leaves under the group. It returns
        /// without drawing until that first leaf has been painted at least once and its Tag is set.
        /// </summary>
        private static void DrawColumnHeader_CrossSpanCell(DataGridViewEx _dg, DataGridViewCrossColumn _crossColumn, int _layerIndex, DataGridViewCellPaintingEventArgs e)
        {
            // The leaves come back in depth-first order, so index 0 is the group's leftmost leaf.
            // A group with no leaves yields an empty list.
            List<DataGridViewColumn> _columns = GetChildColumns(_dg, _crossColumn, null);
            if (_columns[0].HeaderCell.Style.Tag == null)
                return;
            Graphics _g = e.Graphics;
            // Band height is the header height split evenly across the header rows, plus one
            // pixel. Example: ColumnHeadersHeight 60 and 3 rows give _w = 21, so layer 1 starts at
            // y = 21.
            int _w = _dg.ColumnHeadersHeight / _dg.ColumnHeaderRowCount + 1;

            // Tag holds the boxed int written by DrawColumnHeader_CrossCell and is read back
            // through its string form.
            int _x = int.Parse(_columns[0].HeaderCell.Style.Tag.ToString());
            int _y = _layerIndex * _w;

            int _cw = GetCrossCellWidth(_dg, _columns);
            int _ch = _w;
            SolidBrush _sb = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.BackColor);
            Rectangle _r = new Rectangle(_x, _y, _cw, _ch);
            
            if (_dg.HeaderBackgroundImage == null)
            {
                _g.FillRectangle(_sb, _r);
            }
            else
            {
                _g.DrawImage(_dg.HeaderBackgroundImage, _r);
            }

            // Border coordinates: the top line sits one pixel above the band, and the right line
            // is on the band's last pixel column.
            int _x3 = _x;
            int _y3 = _y - 1;
            int _x4 = _x3 + _cw - 1;
            int _y4 = _y3 + _ch;

            // Grid color is the default for both pens; a non-Empty header border color replaces it
            // for that direction.
            Pen _hp = new Pen(_dg.GridColor);
            Pen _vp = new Pen(_dg.GridColor);
            if (_dg.HeaderHorizontalBorderColor != Color.Empty)
                _hp = new Pen(_dg.HeaderHorizontalBorderColor);
            if (_dg.HeaderVerticalBorderColor != Color.Empty)
                _vp = new Pen(_dg.HeaderVerticalBorderColor);
            // Only the top, right and bottom edges are drawn; no left line is painted for the
            // band.
            if (_dg.ColumnHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
            {
                _g.DrawLine(_hp, _x3, _y3, _x4, _y3);
                _g.DrawLine(_vp, _x4, _y3, _x4, _y4);
                _g.DrawLine(_hp, _x3, _y4, _x4, _y4);
            }

            string _t = _crossColumn.HeaderText;
            // Text width gets 5 pixels of slack, then is clamped to the band width. Height is
            // measured with wrapping at that width, and the text box is centered in the band.
            // Example: band 200 wide and text 60 wide give _tw = 65 and _tx = _x3 + 67.
            int _tw = (int)_g.MeasureString(_t, _dg.ColumnHeadersDefaultCellStyle.Font).Width + 5;
            _tw = _tw > _cw ? _cw : _tw;
            int _th = (int)_g.MeasureString(_t, _dg.ColumnHeadersDefaultCellStyle.Font, _tw).Height;
            int _tx = _x3 + (_cw - _tw) / 2;
            int _ty = _y3 + (_ch - _th) / 2 + 2;            
            SolidBrush _tsb = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.ForeColor);
            Rectangle _tr = new Rectangle(_tx, _ty, _tw, _th);

            StringFormat _sf = new StringFormat();
            _sf.Alignment = StringAlignment.Center;
            _g.DrawString(_t, _dg.ColumnHeadersDefaultCellStyle.Font, _tsb, _tr, _sf);
        }
        /// <summary>
        /// Paints a leaf under a group, filling only the bottom _hcount bands of the header cell so
        /// the bands above stay free for group spans. Example: Bottom 60, band 20, _hcount 2 give
        /// _y = 60 - 40 - 1 = 19 and _ch = 41.
        /// </summary>
        private static void DrawColumnHeader_CrossLeafCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, int _hcount)
        {
            Graphics _g = e.Graphics;
            string _t = e.Value != null ? e.Value.ToString() : "";
            int _w = _dg.ColumnHeadersHeight / _dg.ColumnHeaderRowCount;

            int _x = e.CellBounds.X;
            int _y = e.CellBounds.Bottom - _hcount * _w - 1;
            int _cw = e.CellBounds.Width;
            int _ch = _hcount * _w + 1;
            Rectangle _cr;
            SolidBrush _sb = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.BackColor);
            if (_dg.HeaderBackgroundImage == null)
            {
                _cr = new Rectangle(_x, _y, _cw, _ch);
                _g.FillRectangle(_sb,_cr);
            }
            else
            {
                // When a background image is set, it is drawn 20 pixels wider than the cell.
                _cr = new Rectangle(_x, _y, _cw + 20, _ch);
                _g.DrawImage(_dg.HeaderBackgroundImage, _cr);
            }

            int _x3 = _x;
            int _y3 = _y - 1;
            int _x4 = _x3 + _cw - 1;
            int _y4 = _y3 + _ch;

            Pen _hp = new Pen(_dg.GridColor);
            Pen _vp = new Pen(_dg.GridColor);
            if (_dg.HeaderHorizontalBorderColor != Color.Empty)
                _hp = new Pen(_dg.HeaderHorizontalBorderColor);
            if (_dg.HeaderVerticalBorderColor != Color.Empty)
                _vp = new Pen(_dg.HeaderVerticalBorderColor);
            if (_dg.ColumnHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
            {
                _g.DrawLine(_hp, _x3, _y3, _x4, _y3);
                _g.DrawLine(_vp, _x4, _y3, _x4, _y4);
                _g.DrawLine(_hp, _x3, _y4, _x4, _y4);
            }

            // Text spans the full cell width. Its horizontal alignment comes from the header
            // style, or from the column style when the header style is NotSet.
            int _tw = _cw;
            int _th = (int)_g.MeasureString(_t, _dg.ColumnHeadersDefaultCellStyle.Font, _tw).Height;
            int _tx = _x3;
            int _ty = _y3 + (_ch - _th) / 2 + 2;
            SolidBrush _tsb = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.ForeColor);
            Rectangle _tr = new Rectangle(_tx, _ty, _tw, _th);

            StringFormat _sf = new StringFormat();
            _sf.Alignment = GetAlignmentFormat(_dg, e.ColumnIndex);
            _g.DrawString(_t, _dg.ColumnHeadersDefaultCellStyle.Font, _tsb, _tr, _sf);
        }
        /// <summary>
        /// Paints a single-level header cell: background, the same three border lines as the group
        /// cells, text, and then a filter arrow when the column has a filter. Per-column header
        /// BackColor and ForeColor are used when they are not Empty; otherwise the grid's header
        /// defaults apply.
        /// </summary>
        private static void DrawColumnHeader_DefaultCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            // The row-header corner cell is left unpainted by this method.
            if (e.ColumnIndex == -1)
                return;
            Graphics _g = e.Graphics;
            string _t = e.Value == null ? "" : e.Value.ToString();
            DataGridViewColumn _column = _dg.Columns[e.ColumnIndex];

            #region Draw back

            int _x = e.CellBounds.X;
            int _y = e.CellBounds.Y;
            int _cw = e.CellBounds.Width;
            int _ch = e.CellBounds.Height;
            Color _backColor = _column.HeaderCell.Style.BackColor != Color.Empty ? _column.HeaderCell.Style.BackColor : _dg.ColumnHeadersDefaultCellStyle.BackColor;
            SolidBrush _sb = new SolidBrush(_backColor);            
            Rectangle _cr;
            if (_dg.HeaderBackgroundImage == null)
            {
                _cr = new Rectangle(_x, _y, _cw, _ch);
                _g.FillRectangle(_sb, _cr);
            }
            else
            {
                // When a background image is set, it is drawn 5 pixels wider than the cell.
                _cr = new Rectangle(_x, _y, _cw + 5, _ch);
                _g.DrawImage(_dg.HeaderBackgroundImage, _cr);
            }

            int _x3 = _x;
            int _y3 = _y - 1;
            int _x4 = _x3 + _cw - 1;
            int _y4 = _y3 + _ch;

            Pen _hp = new Pen(_dg.GridColor);
            Pen _vp = new Pen(_dg.GridColor);
            if (_dg.HeaderHorizontalBorderColor != Color.Empty)
                _hp = new Pen(_dg.HeaderHorizontalBorderColor);
            if (_dg.HeaderVerticalBorderColor != Color.Empty)
                _vp = new Pen(_dg.HeaderVerticalBorderColor);
            if (_dg.ColumnHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
            {
                _g.DrawLine(_hp, _x3, _y3, _x4, _y3);
                _g.DrawLine(_vp, _x4, _y3, _x4, _y4);
                _g.DrawLine(_hp, _x3, _y4, _x4, _y4);
            }
            #endregion

            #region TEXT

            Color _foreColor = _column.HeaderCell.Style.ForeColor != Color.Empty ? _column.HeaderCell.Style.ForeColor : _dg.ColumnHeadersDefaultCellStyle.ForeColor;
            SolidBrush _tsb = new SolidBrush(_foreColor);

            StringFormat _sf = new StringFormat();
            if (e.ColumnIndex >= 0)
            {
                _sf.Alignment = GetAlignmentFormat(_dg, e.ColumnIndex);
            }
            else
            {
                _sf.Alignment = StringAlignment.Center;
            }

            int _tw = _cw;
            int _th = (int)_g.MeasureString(_t, _dg.ColumnHeadersDefaultCellStyle.Font, _tw).Height;
            int _tx = _x3;
            // The text is centered vertically in the cell and nudged down 3 pixels.
            int _ty = _y3 + (_ch - _th) / 2 + 3;
            // For right-aligned text on a filtered column, the text rectangle is moved left by the
            // arrow image width, which pulls the text's right edge clear of the arrow drawn at the
            // right edge. Example: a 16-pixel arrow shifts the rectangle 16 pixels left.
            int _buttonWidth = _sf.Alignment == StringAlignment.Far && DataGridViewExtension.GetFilter(_column) != null ? 
                Microsoft.WinControls.Properties.Resources.arrow_filterSelected.Size.Width : 0;
            _cr = new Rectangle(_tx- _buttonWidth, _ty, _tw, _th);

            _g.DrawString(_t, _dg.ColumnHeadersDefaultCellStyle.Font, _tsb, _cr, _sf);

            #endregion

            #region Filter control

            if (DataGridViewExtension.GetFilter(_column) != null)
            {
                // The column's filter popup form is kept in HeaderCell.Tag; the highlighted arrow
                // is shown while that form is visible.
                Form _filterForm = _column.HeaderCell.Tag != null ? _column.HeaderCell.Tag as Form : null;
                Bitmap _img = null != _filterForm && _filterForm.Visible ? 
                    Microsoft.WinControls.Properties.Resources.arrow_filterSelected : Microsoft.WinControls.Properties.Resources.arrow_filter;
                _img = GraphicsTool.GetTransparentBackgroundImage(_img);
                SizeF _textSize = _g.MeasureString(_t, _dg.ColumnHeadersDefaultCellStyle.Font);
                
                // Arrow X depends on alignment. For Near it sits 2 pixels after the text. For
                // Center it sits at the end of the centered text; example: width 100 and text 40
                // give _tx + 30 + 40 = _tx + 70. For Far it sits flush with the right edge of the
                // text rectangle.
                int _widthBegin = _tx + (int)_textSize.Width + 2;
                if (_sf.Alignment == StringAlignment.Center)
                {
                    _widthBegin = _tx + (_cr.Width - (int)_textSize.Width) / 2 + (int)_textSize.Width;
                }
                else if (_sf.Alignment == StringAlignment.Far)
                {
                    _widthBegin = _tx + _cr.Width - _img.Width;
                }
                // Centers the arrow against the unwrapped text height, then lifts it 2 pixels.
                float _adjustY = (_textSize.Height - _img.Height) / 2;
                _g.DrawImage(_img,_widthBegin, _ty + _adjustY - 2);
            }

            #endregion
        }
        /// <summary>
        /// Scans the top-level CrossColumns in order and returns the first match. A group matches
        /// when the column appears anywhere in its tree; a plain entry matches only when it is that
        /// very column. Returns null when nothing matches.
        /// </summary>
        private static DataGridViewColumn GetParentColumn(DataGridViewEx _dg, int _columnIndex)
        {
            foreach (DataGridViewColumn _column in _dg.CrossColumns)
            {
                if (_column is DataGridViewCrossColumn)
                {
                    if (IsInCrossHeader(_dg, _column as DataGridViewCrossColumn, _columnIndex))
                    {
                        return _column;
                    }
                }
                else
                {
                    if (_column == _dg.Columns[_columnIndex])
                    {
                        return _dg.Columns[_columnIndex];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Depth-first search by reference equality against the grid column at _columnIndex;
        /// returns true at the first hit.
        /// </summary>
        private static bool IsInCrossHeader(DataGridViewEx _dg, DataGridViewCrossColumn _corssColumn, int _columnIndex)
        {
            bool _result;
            foreach (DataGridViewColumn _column in _corssColumn.Columns)
            {
                if (_column is DataGridViewCrossColumn)
                {
                    _result = IsInCrossHeader(_dg, _column as DataGridViewCrossColumn, _columnIndex);
                    if (_result) return true;
                }
                else
                {
                    if (_column == _dg.Columns[_columnIndex]) return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Accumulates leaves into the caller's list across the recursion; passing null starts a
        /// fresh list. Nested groups are flattened in declaration order.
        /// </summary>
        private static List<DataGridViewColumn> GetChildColumns(DataGridViewEx _dg, DataGridViewCrossColumn _crossColumn, List<DataGridViewColumn> _columns)
        {
            if (_columns == null)
            {
                _columns = new List<DataGridViewColumn>();
            }
            foreach (DataGridViewColumn _column in _crossColumn.Columns)
            {
                if (_column is DataGridViewCrossColumn)
                {
                    GetChildColumns(_dg, _column as DataGridViewCrossColumn, _columns);
                }
                else
                {
                    _columns.Add(_column);
                }
            }
            return _columns;
        }
        /// <summary>
        /// Sums the header cell widths of the given leaves, giving the pixel width of a group band.
        /// </summary>
        private static int GetCrossCellWidth(DataGridViewEx _dg, List<DataGridViewColumn> _columns)
        {
            int _width = 0;
            foreach (DataGridViewColumn _column in _columns)
            {
                _width += _column.HeaderCell.Size.Width;
            }
            return _width;
        }
        #endregion
        #region RowHeaderCell
        /// <summary>
        /// Handles only the header cell of data rows; every other cell returns at once. It draws
        /// top, right and bottom grid lines shifted one pixel up and left of the cell bounds, then
        /// the optional state icon. No background is filled here.
        /// </summary>
        public static void DrawRowHeaderCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != -1)
                return;
            Graphics _g = e.Graphics;
            
            int _x = e.CellBounds.X;
            int _y = e.CellBounds.Y;
            int _cw = e.CellBounds.Width;
            int _ch = e.CellBounds.Height;
            
            
            int _x3 = _x - 1;
            int _y3 = _y - 1;
            int _x4 = _x3 + _cw;
            int _y4 = _y3 + _ch;

            Pen _p = new Pen(_dg.GridColor);
            _g.DrawLine(_p, _x3, _y3, _x4, _y3);
            _g.DrawLine(_p, _x4, _y3, _x4, _y4);
            _g.DrawLine(_p, _x3, _y4, _x4, _y4);
            
            DrawRowHeaderIcon(_dg, e);
        }
        /// <summary>
        /// The icon is shown only when a field name, an image list and a DataSource are all set.
        /// The field value of the row's bound item is used as the image-list key.
        /// </summary>
        private static void DrawRowHeaderIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            Graphics _g = e.Graphics;

            bool isShowIcon = !string.IsNullOrEmpty(_dg.RowStateIconFieldName) && _dg.RowStateIconList != null && _dg.DataSource != null;
            if (!isShowIcon) return;

            object _data = _dg.Rows[e.RowIndex].DataBoundItem;
            string _iconName = "";

            // The source type is matched by its simple name; DataTable and DataView are read through
            // the row's bound DataRowView, and any other bound item is read by member name.
            string _typeName = _dg.DataSource.GetType().Name;
            switch (_typeName)
            {
                case "DataTable":
                    DataTable _dataTable = _dg.DataSource as DataTable;
                    DataRowView _rowView = _data as DataRowView;
                    if (_rowView != null && _dataTable.Columns.Contains(_dg.RowStateIconFieldName))
                    {
                        // The row bound to this grid row is read directly, so sorting or
                        // filtering in between does not change which row is used.
                        _iconName = _rowView[_dg.RowStateIconFieldName].ToString();
                    }
                    break;
                case "DataView":
                    DataView _view = _dg.DataSource as DataView;
                    if (_data is DataRowView && _view.Table.Columns.Contains(_dg.RowStateIconFieldName))
                    {
                        _iconName = ((DataRowView)_data)[_dg.RowStateIconFieldName].ToString();
                    }
                    break;
                default:
                    _iconName = _data.GetValue<string>(_dg.RowStateIconFieldName);
                    break;
            }

            // An empty value or a key missing from the image list draws nothing.
            if (!string.IsNullOrEmpty(_iconName) && _dg.RowStateIconList.Images.ContainsKey(_iconName))
            {
                int _ty = e.CellBounds.Top;
                // X is RowStateIconOffsetX on its own, not added to the cell's X; only Y is
                // relative to the row top.
                Point _p = new Point(_dg.RowStateIconOffsetX, _ty + _dg.RowStateIconOffsetY);
                Image _icon = _dg.RowStateIconList.Images[_iconName];
                // On a disabled grid the icon is replaced by a grayed copy.
                if (!_dg.Enabled) _icon = GraphicsTool.GetDisableImage(_icon as Bitmap);
                _g.DrawImage(_icon, _p);
            }
        }
        #endregion
        #region DataCell
        /// <summary>
        /// Chooses a painter from the column's exact runtime type name, so a subclass with a
        /// different name takes the default path. Checkbox columns are not painted here. The method
        /// always returns true.
        /// </summary>
        public static bool DrawDataCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewColumn _column = _dg.Columns[e.ColumnIndex];
            switch (_column.GetType().Name)
            {
                case "DataGridViewCheckBoxColumn":
                    break;
                case "DataGridViewRichLabelColumnEx":
                    DrawRichLabel(_dg, e);
                    break;
                default:
                    DrawDataCell_Default(_dg, e);
                    break;
            }
            return true;
        }
        /// <summary>
        /// Fills the whole cell with BorderColor, then fills a rectangle one pixel smaller with the
        /// back color, leaving the right and bottom pixel lines as the cell border. The icon and
        /// text are drawn over that.
        /// </summary>
        private static bool DrawDataCell_Default(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            #region Draw background

            Graphics _g = e.Graphics;            
            int _cw = e.CellBounds.Width;
            int _ch = e.CellBounds.Height;

            Color _backColor = GetCellBackColor(_dg, e.RowIndex, e.ColumnIndex, e.CellStyle);
            Rectangle _cr = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, _cw, _ch);
            _g.FillRectangle(new SolidBrush(_dg.BorderColor), _cr);
            _cr = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, _cw - 1, _ch - 1);
            _g.FillRectangle(new SolidBrush(_backColor),_cr);
            #endregion

            #region Draw Icons
            
            // Icon conditions are evaluated here through GetIcon and again inside
            // GetContentPosition through GetIconSize, so they run more than once per paint.
            ContentParameters _cp = GetContentPosition(_dg, e);
            Image _img = GetIcon(_dg, e);
            if (_img != null) _g.DrawImage(_img, _cp.IconPosition);
            #endregion

            #region Draw Value

            string _t = e.FormattedValue == null ? "" : e.FormattedValue.ToString();
            Color _foreColor = GetCellForeColor(_dg, e.RowIndex, e.ColumnIndex, e.CellStyle);
            
            SolidBrush _tsb = new SolidBrush(_foreColor);

            StringFormat _sf = GetTextFormat(_dg, e);
            int _tx = _cp.TextPosition.X;
            int _ty = _cp.TextPosition.Y;
            if (_sf.Alignment == StringAlignment.Far)
            {
                _cr = new Rectangle(_tx, _ty, _cr.Width - (int)_cp.IconSize.Width, (int)_cp.TextSize.Height);
            }
            else
            {
                _cr = new Rectangle(_tx, _ty, _cr.Width, (int)_cp.TextSize.Height);
            }
            _g.DrawString(_t, _dg.DefaultCellStyle.Font, _tsb, _cr);
            #endregion

            return true;
        }
        /// <summary>
        /// Computes the icon and text origins from the column's default alignment, first
        /// horizontally and then vertically. Each result is clamped so it never lies left of or
        /// above the cell. Horizontally, left alignment puts the icon at the cell edge and the text
        /// after it. Center alignment centers text plus icon width and puts the icon just before
        /// the text. Right alignment ends the text 2 pixels before the edge with the icon 2 pixels
        /// before the text.
        /// </summary>
        private static ContentParameters GetContentPosition(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            Graphics _g = e.Graphics;
            DataGridViewColumn _column = _dg.Columns[e.ColumnIndex];
            SizeF _isize = GetIconSize(_dg, e);
            SizeF _tsize = _g.MeasureString(e.FormattedValue == null ? "" : e.FormattedValue.ToString(), e.CellStyle.Font);
            int _tx = 0, _ty = 0, _ix = 0, _iy = 0;

            switch (_column.DefaultCellStyle.Alignment)
            {
                case DataGridViewContentAlignment.NotSet:
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.BottomLeft:
                    _ix = e.CellBounds.X;
                    _tx = _ix + (int)_isize.Width;
                    break;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    // Example: a cell at X 0, 100 wide, with a 16-pixel icon and 40-pixel text
                    // gives _tx = (100 - 16 - 40) / 2 = 22 and _ix = 6.
                    _tx = e.CellBounds.X + (e.CellBounds.Width - (int)_isize.Width - (int)_tsize.Width) / 2;
                    _ix = _tx - (int)_isize.Width;
                    break;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    _tx = e.CellBounds.X + e.CellBounds.Width - (int)_tsize.Width - 2;
                    _ix = _tx - (int)_isize.Width - 2;
                    break;
            }
            if (_tx < e.CellBounds.X) _tx = e.CellBounds.X;
            if (_ix < e.CellBounds.X) _ix = e.CellBounds.X;

            // NotSet is treated as the middle row. In the middle case the icon is raised one pixel
            // above true center.
            switch (_column.DefaultCellStyle.Alignment)
            {
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.TopRight:
                    _ty = e.CellBounds.Top;
                    _iy = e.CellBounds.Top;
                    break;
                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.BottomRight:
                    _ty = e.CellBounds.Top + e.CellBounds.Height- (int)_tsize.Height;
                    _iy = e.CellBounds.Top + e.CellBounds.Height - (int)_isize.Height;
                    break;
                case DataGridViewContentAlignment.NotSet:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.MiddleRight:
                    _ty = e.CellBounds.Top + (e.CellBounds.Height- (int)_tsize.Height) / 2;
                    _iy = e.CellBounds.Top + (e.CellBounds.Height - (int)_isize.Height) / 2-1;
                    break;
            }
            if (_ty < e.CellBounds.Y) _ty = e.CellBounds.Y;
            if (_iy < e.CellBounds.Y) _iy = e.CellBounds.Y;
           
            // Icon offsets move both the icon and the text; the text also gets the column's own
            // text offsets. Example: icon offset 3 and text offset 2 put the icon at _ix + 4 and
            // the text at _tx + 5.
            int _offsetX = DataGridViewExtension.GetIconOffsetX(_column);
            int _offsetY = DataGridViewExtension.GetIconOffsetY(_column);
            ContentParameters _cp = new ContentParameters();
            _cp.IconPosition = new Point(_ix + _offsetX + 1, _iy + _offsetY + 1);
            _cp.IconSize = _isize;
            _offsetX += DataGridViewExtension.GetOffsetX(_column);
            _offsetY += DataGridViewExtension.GetOffsetY(_column);
            _cp.TextPosition = new Point(_tx + _offsetX, _ty + _offsetY);
            _cp.TextSize = _tsize;
            return _cp;
        }
        /// <summary>
        /// Maps the column's default alignment into a StringFormat. Only the three center values
        /// give Center; the left, right and NotSet values all give Near.
        /// </summary>
        private static StringFormat GetTextFormat(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewColumn _column = _dg.Columns[e.ColumnIndex];
            StringFormat _f = new StringFormat();
            switch (_column.DefaultCellStyle.Alignment)
            {
                case DataGridViewContentAlignment.NotSet:
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.BottomLeft:
                    _f.Alignment = StringAlignment.Near;
                    break;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    _f.Alignment = StringAlignment.Center;
                    break;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    _f.Alignment = StringAlignment.Near;
                    break;
            }
            return _f;
        }
        /// <summary>
        /// Returns the size of the icon whose condition matches. If none matches, it returns the
        /// first listed icon's size, so the left-aligned text keeps the same indent on rows without
        /// an icon. It returns zero only when the column has no icons.
        /// </summary>
        private static SizeF GetIconSize(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            List<CellIconData> _list = GetIconList(_dg, e);
            Image _img = GetIcon(_dg, e);
            int _width = 0, _height = 0;
            if (_img != null)
            {
                _width = _img.Size.Width;
                _height = _img.Size.Height;
            }
            else if(_list!=null && _list.Count>0)
            {
                _width = _list[0].Icon.Size.Width;
                _height = _list[0].Icon.Size.Height;
            }
            return new SizeF(_width, _height);
        }
        /// <summary>
        /// Returns the icon list only for DataGridViewTextBoxColumnEx columns with at least one
        /// entry; otherwise null.
        /// </summary>
        private static List<CellIconData> GetIconList(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewColumn _column = _dg.Columns[e.ColumnIndex];
            if (_column is DataGridViewTextBoxColumnEx)
            {
                DataGridViewTextBoxColumnEx _textBoxColumnEx = _column as DataGridViewTextBoxColumnEx;
                if (_textBoxColumnEx.Icons != null && _textBoxColumnEx.Icons.Count > 0)
                {
                    return _textBoxColumnEx.Icons;
                }
            }
            return null;
        }
        /// <summary>
        /// The first icon whose condition passes wins, so list order sets priority; null means no
        /// icon.
        /// </summary>
        private static Image GetIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewColumn _column = _dg.Columns[e.ColumnIndex];
            if (_column is DataGridViewTextBoxColumnEx)
            {
                DataGridViewTextBoxColumnEx _textBoxColumnEx = _column as DataGridViewTextBoxColumnEx;
                if (_textBoxColumnEx.Icons == null) return null;

                object _data = _dg.Rows[e.RowIndex].DataBoundItem;
                bool _result;
                foreach (CellIconData _iconData in _textBoxColumnEx.Icons)
                {
                    _result = CalculateFilter(_dg, _iconData, _data, e.RowIndex, e.ColumnIndex);
                    if (_result) return _iconData.Icon;
                }
            }
            return null;
        }
       
        /// <summary>
        /// An icon bound to another column name never matches. With an Owner, the result comes from
        /// calling its IsShowCellIcon through Assemble.Call with row index, column index and the
        /// icon data; a non-bool result counts as false. Without an Owner, an empty Condition is
        /// false, the literals "true" and "false" are accepted in any case, and any other text is
        /// evaluated against the bound item, where an exception yields false.
        /// </summary>
        private static bool CalculateFilter(DataGridViewEx _dg, CellIconData _iconData, object _data, int _rix, int _cix)
        {
            string columnName = _dg.Columns[_cix].Name;

            if(!string.IsNullOrEmpty(_iconData.ColumnName) && !_iconData.ColumnName.Equals(columnName))
            {
                return false;
            }

            if (_iconData.Owner != null)
            {
                object[] p = new object[] { _rix, _cix, _iconData };
                object o = Microsoft.Common.Assemble.Call(_iconData.Owner, "IsShowCellIcon", p);
                if (o is bool) return (bool)o;
                else return false;
            }
            else
            {
                string _formula = _iconData.Condition;
                if (string.IsNullOrEmpty(_formula))
                    return false;
                else if (_formula.ToLower() == "true")
                    return true;
                else if (_formula.ToLower() == "false")
                    return false;

                bool _result = false;
                try
                {
                    _result = Tool.Calculate(_data, _formula);
                }
                catch { }
                return _result;
            }
        }
        /// <summary>
        /// Uses the header style's alignment unless it is NotSet, in which case the column's
        /// default cell style is used. The enum name is lower-cased and searched for substrings.
        /// Example: MiddleRight becomes "middleright" and gives Far; NotSet on both gives Near.
        /// </summary>
        private static StringAlignment GetAlignmentFormat(DataGridViewEx _dg, int _columnIndex)
        {
            StringAlignment _sa;
            DataGridViewColumn _column = _dg.Columns[_columnIndex];
            string _align = (_column.HeaderCell.Style.Alignment == DataGridViewContentAlignment.NotSet
                ? _column.DefaultCellStyle.Alignment.ToString()
                : _column.HeaderCell.Style.Alignment.ToString()).ToLower();
            if (_align.IndexOf("center") >= 0)
            {
                _sa = StringAlignment.Center;
            }
            else if (_align.IndexOf("right") >= 0)
            {
                _sa = StringAlignment.Far;
            }
            else
            {
                _sa = StringAlignment.Near;
            }
            return _sa;
        }
        /// <summary>
        /// Paints a rich-label cell and, as a side effect, may widen the column and change the row
        /// height to fit its items. It then paints the border and background like the default cell
        /// and lays the items out left to right, starting a new line after each FillLine item.
        /// </summary>
        private static bool DrawRichLabel(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            Graphics _g = e.Graphics;
            DataGridViewRichLabelColumnEx _column = _dg.Columns[e.ColumnIndex] as DataGridViewRichLabelColumnEx;
            DataGridViewRow _row = _dg.Rows[e.RowIndex];
            Rectangle _cell = e.CellBounds;
            Padding _padding = _column.CellPadding;

            SizeF _cellAutoSize = GetRichCellAutoSize(_dg, e); //+padding
            // The column widens only when the unwrapped width exceeds MinimumWidth and the row
            // would still fit the grid with this cell at its new width and the fill columns' width
            // taken away. Example: row 500, cell 100, auto 150, fill 80 gives 470; on a grid 600
            // wide the column becomes 152.
            if (_cellAutoSize.Width > _column.MinimumWidth)
            {
                SizeF _rowSize = GetRowCellsSize(_dg, e.RowIndex);
                int _autoCellWidth = GetFillCellWidth(_dg);
                if (_rowSize.Width - _cell.Width + _cellAutoSize.Width - _autoCellWidth < _dg.Width)
                {
                    _column.Width = (int)_cellAutoSize.Width + 2;
                }
            }
            // Uses the larger of the wrapped height and the unwrapped height. The row is resized
            // whenever that differs from its current height and exceeds the template row height.
            int _cellHeight = GetRichCellHeight(_dg, e);
            _cellHeight = _cellHeight > _cellAutoSize.Height ? _cellHeight : (int)_cellAutoSize.Height;
            if (_cellHeight != _row.Height && _cellHeight > _dg.RowTemplate.Height)
            {
                _row.Height = _cellHeight;
            }

            int _width = _cell.Width;
            int _height = _cell.Height;
            Color _backColor = GetCellBackColor(_dg, e.RowIndex, e.ColumnIndex, e.CellStyle);
            Rectangle _r = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, _width, _height);
            _g.FillRectangle(new SolidBrush(_dg.BorderColor), _r);
            _r = new Rectangle(_cell.Left, _cell.Top, _width - 1, _height - 1);
            _g.FillRectangle(new SolidBrush(_backColor),_r);            
            
            object _data = _row.DataBoundItem;
            int _cellX = _cell.X + _padding.Left;
            int _cellY = _cell.Y + _padding.Top;
            int _widthBegin = 0;
            int _heightBegin = 0;
            int _maxHeight = 0;
            string _text;
            SizeF _size;
            SolidBrush _brush;
            Rectangle _rect;
            // Each item's text is read from DisplayMember on the bound item, then substituted for
            // "{0}" in Format when Format is set. It is measured wrapped to the padded cell width
            // and drawn at the running position plus the item's offsets.
            foreach (RichLabelItem _item in _column.Items)
            {
                _text = "";
                if (!string.IsNullOrEmpty(_item.DisplayMember))
                {
                    _text = _data.GetValue<string>(_item.DisplayMember);
                }
                if (!string.IsNullOrEmpty(_item.Format))
                {
                    _text = _item.Format.Replace("{0}", _text);
                }
                _size = _g.MeasureString(_text, _item.Font,_cell.Width - _padding.Left - _padding.Right);
                _brush = new SolidBrush(_item.ForeColor);
                _rect = new Rectangle(_cellX + _widthBegin + _item.OffsetX
                    , _cellY + _heightBegin + _item.OffsetY
                    , (int)_size.Width + 2
                    , (int)_size.Height);
                _g.DrawString(_text, _item.Font, _brush, _rect);
                if ((int)_size.Height > _maxHeight) _maxHeight = (int)_size.Height + _item.OffsetY;
                // A FillLine item ends the current line: X resets and Y advances by the tallest
                // height recorded on that line.
                if (_item.FillLine)
                {
                    _widthBegin = 0;
                    _heightBegin += _maxHeight;
                    _maxHeight = 0;
                }
                else
                {
                    _widthBegin += (int)_size.Width;
                }
            }

            return true;
        }
        /// <summary>
        /// 获得行中所有列的大小之和
        /// </summary>
        private static SizeF GetRowCellsSize(DataGridViewEx _dg, int _rix)
        {
            // Width is the sum of cell widths, and height is the tallest cell in the row.
            DataGridViewRow _row = _dg.Rows[_rix];
            int _width = 0;
            int _height = 0;
            foreach (DataGridViewCell _cell in _row.Cells)
            {
                _width += _cell.Size.Width;
                if (_cell.Size.Height > _height) _height = _cell.Size.Height;
            }
            return new SizeF(_width, _height);
        }
        public static SizeF GetRichCellAutoSize(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            Graphics _g = e.Graphics;
            DataGridViewRichLabelColumnEx _column = _dg.Columns[e.ColumnIndex] as DataGridViewRichLabelColumnEx;
            object _data = _dg.Rows[e.RowIndex].DataBoundItem;
            if (_column.Items.Count == 0) return e.ClipBounds.Size;
            RichLabelItem _lastItem = _column.Items[_column.Items.Count - 1];
            int _width = 0;
            int _height = 0;
            int _widthBegin = 0;
            int _heightBegin = 0;
            foreach (RichLabelItem _item in _column.Items)
            {
                string _text = "";
                if (!string.IsNullOrEmpty(_item.DisplayMember))
                {
                    _text = _data.GetValue<string>(_item.DisplayMember);
                }
                if (!string.IsNullOrEmpty(_item.Format))
                {
                    _text = _item.Format.Replace("{0}", _text);
                }
                SizeF _size = _g.MeasureString(_text, _item.Font);
                _size = new SizeF(_size.Width + _item.OffsetX, _size.Height + _item.OffsetY);
                _widthBegin += (int)_size.Width;
                if (_widthBegin > _width) _width = _widthBegin;
                if ((int)_size.Height > _height)
                {
                    _height = (int)_size.Height;
                }
                // The last item always closes its line, so a final line without FillLine still
                // adds its height.
                if (_item.FillLine || _item == _lastItem)
                {
                    _heightBegin += _height;
                    _widthBegin = 0;
                    _height = 0;
                }
            }
            _width += _column.CellPadding.Left + _column.CellPadding.Right;
            _heightBegin += _column.CellPadding.Top + _column.CellPadding.Bottom;
            return new SizeF(_width, _heightBegin);
        }
        /// <summary>
        /// Uses the same line breaking as GetRichCellAutoSize, but measures each item wrapped to
        /// the padded cell width and returns only the total height plus vertical padding. It
        /// returns 0 when there are no items.
        /// </summary>
        private static int GetRichCellHeight(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e)
        {
            Graphics _g = e.Graphics;
            DataGridViewRichLabelColumnEx _column = _dg.Columns[e.ColumnIndex] as DataGridViewRichLabelColumnEx;
            object _data = _dg.Rows[e.RowIndex].DataBoundItem;
            if (_column.Items.Count == 0) return 0;
            RichLabelItem _lastItem = _column.Items[_column.Items.Count - 1];
            int _extraHeight = 0;
            int _height = 0;
            foreach (RichLabelItem _item in _column.Items)
            {
                string _text = "";
                if (!string.IsNullOrEmpty(_item.DisplayMember))
                {
                    _text = _data.GetValue<string>(_item.DisplayMember);
                }
                if (!string.IsNullOrEmpty(_item.Format))
                {
                    _text = _item.Format.Replace("{0}", _text);
                }
                SizeF _size = _g.MeasureString(_text, _item.Font, e.CellBounds.Width - _column.CellPadding.Left - _column.CellPadding.Right);
                _size = new SizeF(_size.Width + _item.OffsetX, _size.Height + _item.OffsetY);

                if ((int)_size.Height > _height) _height = (int)_size.Height;
                if (_item.FillLine || _item == _lastItem)
                {
                    _extraHeight += _height;
                    _height = 0;
                }
            }
            _extraHeight += _column.CellPadding.Top + _column.CellPadding.Bottom;
            return _extraHeight;
        }
        /// <summary>
        /// Adds the widths of the Fill-mode columns, read through the first row's cells by column
        /// name. It returns 0 when the grid has no rows.
        /// </summary>
        private static int GetFillCellWidth(DataGridViewEx _dg)
        {
            if (_dg.Rows.Count == 0) return 0;
            int _auto = 0;
            foreach (DataGridViewColumn _column in _dg.Columns)
            {
                if (_column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
                {
                    _auto += _dg.Rows[0].Cells[_column.Name].Size.Width;
                }
            }
            return _auto;
        }
        /// <summary>
        /// The current cell gets CurrentCellForeColor, or HighlightText when that is Empty, but
        /// only while HideSelection is false; other cells use the style's ForeColor. A disabled
        /// grid or disabled row then overrides this with DisableForeColor, so the disabled color
        /// wins over selection.
        /// </summary>
        public static Color GetCellForeColor(DataGridViewEx _dg, int _rix, int _cix, DataGridViewCellStyle _cellStyle)
        {
            DataGridViewCell _cell = _dg.CurrentCell;
            Color _selection = _dg.CurrentCellForeColor == Color.Empty ? SystemColors.HighlightText : _dg.CurrentCellForeColor;
            Color _fore = (null != _cell && _rix == _cell.RowIndex && _cix == _cell.ColumnIndex && !_dg.HideSelection) ? _selection : _cellStyle.ForeColor;

            if (!_dg.Enabled || _dg.GetRowDisableStatus(_rix))
                _fore = _dg.DisableForeColor;

            return _fore;
        }
        /// <summary>
        /// Highlighting applies only while HideSelection is false and the current cell is not being
        /// edited. FullRowSelect highlights every cell of the current row, and every other mode
        /// highlights only the current cell. The disabled back color is applied last and overrides
        /// the highlight.
        /// </summary>
        public static Color GetCellBackColor(DataGridViewEx _dg, int _rix, int _cix, DataGridViewCellStyle _cellStyle)
        {
            DataGridViewCell _cell = _dg.CurrentCell;
            Color _back = _cellStyle.BackColor;

            if (!_dg.HideSelection)
            {
                DataGridViewSelectionMode _sm = _dg.SelectionMode;
                switch (_sm)
                {
                    case DataGridViewSelectionMode.FullRowSelect:
                        if (null != _dg.CurrentRow && _rix == _dg.CurrentRow.Index && !_cell.IsInEditMode)
                        {
                            _back = _dg.CurrentCellBackColor == Color.Empty ? SystemColors.Highlight : _dg.CurrentCellBackColor;
                        }
                        break;
                    default:
                        if (null != _cell && _rix == _cell.RowIndex && _cix == _cell.ColumnIndex && !_cell.IsInEditMode)
                        {
                            _back = _dg.CurrentCellBackColor == Color.Empty ? SystemColors.Highlight : _dg.CurrentCellBackColor;
                        }
                        break;
                }
            }            
            if (!_dg.Enabled || _dg.GetRowDisableStatus(_rix))
                _back = _dg.DisableBackColor;

            return _back;
        }
        #endregion
    }
}
