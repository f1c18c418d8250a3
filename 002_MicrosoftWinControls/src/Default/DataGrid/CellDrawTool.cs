/*
 * Paints DataGridViewEx cells from its cell-painting event: column headers (including multi-row
 * grouped "cross" headers), row headers with a bound-data state icon, and data cells. Data cells
 * take one of two routes. Rich-label columns are laid out by RichItemTool, which also sets the row
 * height. All other columns run a fixed layered sequence driven by one ContentParameters layout
 * from GetContentPosition; some steps write back into it for later steps to read. Cross headers
 * share per-column state through DataGridViewColumnExtension: a leaf records its X, and span cells
 * read it back for their first leaf. Disabled rich cells are painted into an off-screen bitmap,
 * masked, and then copied onto the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;

using Microsoft.WinControls;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.Win32;
using Microsoft.WinControls.Default;


namespace Microsoft.WinControls.Default.DataGrid{
    /// <summary>
    /// 单元格绘制工具类
    /// 自定义绘制单元格组件：表头单元格、数据单元格
    /// </summary>
    public class CellDrawTool {
        #region 列表头绘制
        /// <summary>
        /// 绘制列头单元格
        /// </summary>
        /// <param name="_dg"></param>
        /// <param name="e"></param>
        public static void DrawColumnHeaderCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            // The grid's text quality is set before branching, so the default header path uses it;
            // the cross paths later switch to AntiAliasGridFit.
            e.Graphics.TextRenderingHint = _dg.TextQuality;
            // The top-left corner cell (ColumnIndex -1), and every header when no cross columns
            // are configured, use the plain single-row drawing.
            if (e.ColumnIndex == -1 || _dg.CrossColumns.Count==0) {
                DrawColumnHeader_DefaultCell(_dg, e);
                return;
            }
            // Returns the top-level CrossColumns entry that contains this column at any depth, or
            // the column itself if it is listed directly. It returns null if the column is not
            // listed; null is not a DataGridViewCrossColumn, so that case falls to the default
            // drawing.
            DataGridViewColumn column = GetParentColumn(_dg, e.ColumnIndex);
            if (column is DataGridViewCrossColumn) {
                // Layer 0 is the top header row; each nested group is drawn one layer lower.
                DrawColumnHeader_CrossCell(_dg, column as DataGridViewCrossColumn,0, e);
            }
            else {
                DrawColumnHeader_DefaultCell(_dg, e);
            }
        }
        /// <summary>
        /// 绘制交叉表头单元格
        /// </summary>
        private static void DrawColumnHeader_CrossCell(DataGridViewEx _dg, DataGridViewCrossColumn _crossColumn,int _layerIndex, DataGridViewCellPaintingEventArgs e) {
            // Walks the group's children depth-first. Nested groups are handled on every call,
            // whichever leaf is being painted, so spans are repainted whenever any leaf of the
            // top-level group paints. Plain leaves are drawn only when they are the cell now being
            // painted.
            foreach (DataGridViewColumn column in _crossColumn.Columns) {
                if (column is DataGridViewCrossColumn) {
                    DataGridViewCrossColumn crossColumn =  column as DataGridViewCrossColumn;
                    // Recursing draws the nested group's own leaves, sub-groups and span at the
                    // next layer down.
                    DrawColumnHeader_CrossCell(_dg, crossColumn, _layerIndex + 1, e);
                    DrawColumnHeader_CrossSpanCell(_dg, crossColumn, _layerIndex + 1, e);
                }
                else if (column == _dg.Columns[e.ColumnIndex]) {
                    // The leaf fills every header row below its group's layer. Example: 3 header
                    // rows and a leaf directly under a layer-0 group give _hcount = 3 - 0 - 1 = 2,
                    // so it occupies the bottom two rows.
                    DrawColumnHeader_CrossLeafCell(_dg, e, _dg.ColumnHeaderRowCount - _layerIndex-1);
                    // Stores the leaf's on-screen X so that a span starting at this leaf can read
                    // it back through GetCorssCellInitX on its first leaf.
                    DataGridViewColumnExtension.SetCorssCellInitX(column,e.CellBounds.X);
                }
                continue;
            }
            // The group's own span is drawn after its children, so its fill, borders and text end
            // up on top of any leaf drawing in that band.
            DrawColumnHeader_CrossSpanCell(_dg, _crossColumn, _layerIndex, e);
        }
        /// <summary>
        /// 绘制跨越的交叉表头单元格(1：多2)
        /// 选择所有的叶子列
        /// </summary>
        private static void DrawColumnHeader_CrossSpanCell(DataGridViewEx _dg, DataGridViewCrossColumn _crossColumn, int _layerIndex, DataGridViewCellPaintingEventArgs e) {
            // 获取当前交叉列下所有的非交叉列
            List<DataGridViewColumn> columns = GetChildColumns(_dg, _crossColumn);
            // The span is skipped while its first leaf's header style Tag is null. The method also
            // expects the group to contain at least one leaf, because columns[0] is indexed
            // directly.
            if (columns[0].HeaderCell.Style.Tag == null) {
                return;
            }
            
            // 绘制背景边框
            Graphics g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // All header rows share the height equally and the remainder is dropped. Example:
            // ColumnHeadersHeight 62 over 3 rows gives 20 per row.
            int _cellHeight = _dg.ColumnHeadersHeight / _dg.ColumnHeaderRowCount;
            // The span starts at the X last recorded for its leftmost leaf. GetChildColumns
            // returns leaves left to right in depth-first order, so [0] is that leftmost leaf.
            int x = DataGridViewColumnExtension.GetCorssCellInitX(columns[0]);
            // Vertical placement comes only from the layer. Example: layer 1 with 20-pixel rows
            // starts at y = 20.
            int y = _layerIndex * _cellHeight;
            // The span width is the sum of the header widths of all its leaves. Example: leaves 80
            // and 120 wide give a 200-pixel span.
            int width = GetCrossCellWidth(_dg, columns);
            int height = _cellHeight;

            // 绘制背景边框
            SolidBrush backBrush = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.BackColor);
            // With a header background image the band is drawn with the image instead of the solid
            // header back colour.
            Rectangle rect = new Rectangle(x, y, width, height);
            if (_dg.HeaderBackgroundImage == null) {
                g.FillRectangle(backBrush, rect);
            }
            else {
                g.DrawImage(_dg.HeaderBackgroundImage, rect);
            }
            // 绘制背景边框
            int x1 = x, y1 = y - 1, x2 = x + width - 1, y2 = y1 + height;
            // The top line sits one pixel above the band (y - 1), and the right line sits on the
            // last pixel inside it (x + width - 1).
            Pen horLinePen = new Pen(_dg.GridColor);
            Pen verLinePen = new Pen(_dg.GridColor);
            // Color.Empty on either header border colour means the grid line colour stays in use
            // for that direction.
            if (_dg.HeaderHorizontalBorderColor != Color.Empty) {
                horLinePen = new Pen(_dg.HeaderHorizontalBorderColor);
            }
            if (_dg.HeaderVerticalBorderColor != Color.Empty) {
                verLinePen = new Pen(_dg.HeaderVerticalBorderColor);
            }
            // With the header border style set to None, no lines are drawn at all, including the
            // outer frame.
            if (_dg.ColumnHeadersBorderStyle != DataGridViewHeaderBorderStyle.None) {
                g.DrawLine(horLinePen, x1, y1, x2, y1);
                g.DrawLine(verLinePen, x2, y1, x2, y2);
                g.DrawLine(horLinePen, x1, y2, x2, y2);
                // 绘制网格外边框
                if (_dg.BorderStyle == BorderStyle.FixedSingle && _dg.IsDrawCellOutBorder) {
                    // GetFirstVisibleColumn returns the painted index only for the first column.
                    // It returns -99 otherwise, which no index matches, so the left frame edge is
                    // drawn only while the first column paints.
                    if (GetFirstVisibleColumn(_dg, e) == e.ColumnIndex) {
                        g.DrawLine(verLinePen, x1, y1, x1, y2);
                    }
                    // A second horizontal line one pixel lower thickens the top edge when the
                    // outer frame is on.
                    g.DrawLine(horLinePen, x1, y1 + 1, x2, y1 + 1);
                }
            }
            
            // 绘制表头文本
            string strText = _crossColumn.HeaderText;
            // Measured text width plus 5 pixels of padding, capped at the span width so long
            // captions wrap inside the band.
            int _textWidth = (int)g.MeasureString(strText, _dg.ColumnHeadersDefaultCellStyle.Font).Width + 5;
            _textWidth = _textWidth > width ? width : _textWidth;
            // Height is measured at the capped width, so wrapped lines count toward vertical
            // centring.
            int _textHeight = (int)g.MeasureString(strText, _dg.ColumnHeadersDefaultCellStyle.Font, _textWidth).Height;
            // Centres the text box in the span. Example: span 200 and text 60 give a 70-pixel left
            // offset.
            int _x = x + (width - _textWidth) / 2;
            // Vertical centring is measured from the top line (y1) and then nudged down 2 pixels.
            int _y = y1 + (height - _textHeight) / 2+2;
            SolidBrush textBrush = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.ForeColor);
            Rectangle textRect = new Rectangle(_x, _y, _textWidth, _textHeight);
            // Centre alignment inside the already centred rectangle keeps each wrapped line
            // centred too.
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            g.DrawString(strText, _dg.ColumnHeadersDefaultCellStyle.Font, textBrush, textRect, strFormat);
        }



        /// <summary>
        /// 绘制交叉表头单元格(1：1)
        /// </summary>
        private static void DrawColumnHeader_CrossLeafCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e,int _hcount) {
            // 绘制背景边框
            Graphics g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // A null header value draws an empty caption instead of throwing.
            string strText = e.Value != null ? e.Value.ToString() : "";
            int _cellHeight = _dg.ColumnHeadersHeight / _dg.ColumnHeaderRowCount;
            int x = e.CellBounds.X;
            // The leaf is anchored to the bottom of its cell and grows upward _hcount rows.
            // Example: Bottom 60, row height 20 and _hcount 2 give y = 19 and height 41,
            // overlapping the line above by one pixel.
            int y = e.CellBounds.Bottom - _hcount * _cellHeight-1;
            int width = e.CellBounds.Width;
            int height = _hcount * _cellHeight+1;

            DataGridViewColumn _dgColumn = _dg.Columns[e.ColumnIndex];
            SolidBrush backBrush = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.BackColor);
            Rectangle rect;
            // The solid fill uses the exact leaf rectangle. The image variant is drawn 20 pixels
            // wider and runs into the next column.
            if (_dg.HeaderBackgroundImage == null) {
                rect = new Rectangle(x, y, width, height);
                g.FillRectangle(backBrush, rect);
            }
            else {
                rect = new Rectangle(x, y, width + 20, height);
                g.DrawImage(_dg.HeaderBackgroundImage, rect);
            }
            
            // 绘制背景边框
            int x1 = x, y1 = y - 1, x2 = x + width - 1, y2 = y1 + height;
            // Pen setup follows the span cell: grid colour by default, header border colours when
            // they are not Empty.
            Pen horLinePen = new Pen(_dg.GridColor);
            Pen verLinePen = new Pen(_dg.GridColor);
            if (_dg.HeaderHorizontalBorderColor != Color.Empty) {
                horLinePen = new Pen(_dg.HeaderHorizontalBorderColor);
            }
            if (_dg.HeaderVerticalBorderColor != Color.Empty) {
                verLinePen = new Pen(_dg.HeaderVerticalBorderColor);
            }
            // Leaves draw top, right and bottom lines only; the left edge comes from the
            // neighbour's right line.
            if (_dg.ColumnHeadersBorderStyle != DataGridViewHeaderBorderStyle.None) {
                g.DrawLine(horLinePen, x1, y1, x2, y1);
                g.DrawLine(verLinePen, x2, y1, x2, y2);
                g.DrawLine(horLinePen, x1, y2, x2, y2);
            }
            
            // 绘制表头文本
            StringFormat formatColumn = GetAlignmentFormat(_dgColumn.HeaderCell.Style.Alignment==DataGridViewContentAlignment.NotSet 
                                ? _dgColumn.DefaultCellStyle.Alignment : _dgColumn.HeaderCell.Style.Alignment);
            // Text is laid out over the full leaf width, and the StringFormat from the header
            // alignment (or the column default when NotSet) positions it horizontally.
            int _textWidth = width;
            int _textHeight = (int)g.MeasureString(strText, _dg.ColumnHeadersDefaultCellStyle.Font, _textWidth).Height;
            int _x = x;
            // Same vertical rule as the span: centred from y1 plus a 2-pixel nudge.
            int _y = y1 + (height - _textHeight) / 2+2;
            SolidBrush textBrush = new SolidBrush(_dg.ColumnHeadersDefaultCellStyle.ForeColor);
            Rectangle textRect = new Rectangle(_x, _y, _textWidth, _textHeight);
            g.DrawString(strText, _dg.ColumnHeadersDefaultCellStyle.Font, textBrush, textRect, formatColumn);
        }

        /// <summary>
        /// 绘制列头单元格
        /// </summary>
        private static void DrawColumnHeader_DefaultCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            // 定义画笔
            Pen borderPen = new Pen(_dg.CellBorderColor);
            // The plain header path starts from CellBorderColor, not GridColor as the cross paths
            // do, and then applies the header border colours when they are set.
            Pen vborderPen = new Pen(_dg.CellBorderColor);
            if (_dg.HeaderHorizontalBorderColor != Color.Empty) {
                borderPen = new Pen(_dg.HeaderHorizontalBorderColor);
            }
            if (_dg.HeaderVerticalBorderColor != Color.Empty) {
                vborderPen = new Pen(_dg.HeaderVerticalBorderColor);
            }
            Graphics g = e.Graphics;
            // The corner cell is painted from ClipBounds measured from the origin, so its lines
            // are placed at the clip width and height.
            Rectangle rectBounds = e.ClipBounds;
            // 绘制行头
            if (e.ColumnIndex == -1) {
                // The corner takes the row-header back colour and returns before any
                // column-specific drawing.
                SolidBrush sbrow = new SolidBrush(_dg.RowHeadersDefaultCellStyle.BackColor);
                g.FillRectangle(sbrow, e.ClipBounds);

                // Bottom and right lines of the corner; the right one stops a pixel short of the
                // clip height.
                g.DrawLine(borderPen, (float)0, (float)rectBounds.Height, (float)rectBounds.Width, (float)rectBounds.Height);
                g.DrawLine(vborderPen, rectBounds.Width, 0, rectBounds.Width, rectBounds.Height-1);
                // 绘制网格外边框
                if (_dg.BorderStyle == BorderStyle.FixedSingle && _dg.IsDrawCellOutBorder) {
                    // Outer frame top and left edges for the corner, only when the grid has a
                    // FixedSingle border and outer borders are enabled.
                    g.DrawLine(borderPen, 0, 0, rectBounds.Width, 0);
                    g.DrawLine(vborderPen, 0, 0, 0, rectBounds.Height-1);
                }
                return;
            }

            // 绘制背景边框
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            // From here ColumnIndex is a real column, since the corner returned above.
            int x = e.CellBounds.X;
            int y = e.CellBounds.Y;
            int width = e.CellBounds.Width;
            int height = e.CellBounds.Height;
            // A null header value becomes an empty caption.
            string strText = e.Value == null ? "" : e.Value.ToString();
            
            // A column's own header BackColor overrides the grid default only when it is not
            // Empty.
            SolidBrush backBrush = new SolidBrush(column.HeaderCell.Style.BackColor != Color.Empty ? column.HeaderCell.Style.BackColor : _dg.ColumnHeadersDefaultCellStyle.BackColor);
            // Without a header image the fill is the exact cell rectangle.
            if (_dg.HeaderBackgroundImage == null){
                rectBounds = new Rectangle(x, y, width, height);
                g.FillRectangle(backBrush, rectBounds);
            }
            else{
                // With an image, the rectangle is widened 5 pixels and the image is tiled across
                // it by DrawBackgroundImage.
                rectBounds = new Rectangle(x, y, width+5, height);
                DrawBackgroundImage(g, rectBounds, _dg.HeaderBackgroundImage);
            }
            // 绘制背景边框
            int x1 = x, y1 = y - 1, x2 = x + width - 1, y2 = y1 + height;
            // Border style None skips every line, including the outer frame.
            if (_dg.ColumnHeadersBorderStyle != DataGridViewHeaderBorderStyle.None) {
                g.DrawLine(borderPen, x1, y1, x2, y1);
                // The right separator is drawn on all but the last visible column. On that column
                // it needs the outer frame, or a grid without a FixedSingle border whose width
                // exceeds the cell's right edge plus 2.
                if (IsDrawRightLine(_dg,e,rectBounds,x1,y1,x2,y2)) {
                    g.DrawLine(vborderPen, x2, y1, x2, y2);
                }
                g.DrawLine(borderPen, x1, y2, x2, y2);
                // 绘制网格外边框
                if (_dg.BorderStyle == BorderStyle.FixedSingle && _dg.IsDrawCellOutBorder) {
                    // The left frame edge is drawn only for the first column, using the same -99
                    // convention described for the span cells.
                    if (GetFirstVisibleColumn(_dg, e) == e.ColumnIndex) {
                        g.DrawLine(vborderPen, x1, y1, x1, y2);
                    }
                    // The top edge is doubled one pixel down, as in the cross headers.
                    g.DrawLine(borderPen, x1, y1 + 1, x2, y1 + 1);
                    // The last visible column always gets a right frame edge when the outer frame
                    // is on, even where IsDrawRightLine already drew one.
                    if (GetLastVisibleColumnIndex(_dg) == e.ColumnIndex) {
                        g.DrawLine(vborderPen, x2, y1, x2, y2);
                    }
                }
            }

            // The column's own header ForeColor wins over the grid default when it is not Empty.
            SolidBrush textBrush = new SolidBrush(column.HeaderCell.Style.ForeColor != Color.Empty ? column.HeaderCell.Style.ForeColor : _dg.ColumnHeadersDefaultCellStyle.ForeColor);
            StringFormat formatColumn ;
            // Header alignment falls back to the column's DefaultCellStyle alignment when NotSet,
            // and GetAlignmentFormat maps it to a horizontal StringAlignment.
            if (e.ColumnIndex >= 0) {
                formatColumn = GetAlignmentFormat(column.HeaderCell.Style.Alignment == DataGridViewContentAlignment.NotSet
                             ? column.DefaultCellStyle.Alignment: column.HeaderCell.Style.Alignment);
            }
            else {
                formatColumn = new StringFormat();
                formatColumn.Alignment = StringAlignment.Center;
            }
            // The text box spans the whole cell width; horizontal placement comes from the
            // StringFormat.
            int _textWidth = width;
            int _textHeight = (int)g.MeasureString(strText, _dg.ColumnHeadersDefaultCellStyle.Font, _textWidth).Height;
            int _x = x;
            // Vertical centring from y1 with a 1-pixel nudge (2 in the cross paths).
            int _y = y1 + (height - _textHeight) / 2+1;
            // Right-aligned captions on filtered columns are shifted left by the selected-filter
            // icon's width, so the icon drawn at the right edge does not cover them.
            int _filterSize = formatColumn.Alignment == StringAlignment.Far 
                && DataGridViewColumnExtension.GetFilter(column) != null ? Resources.arrow_filterSelected.Size.Width : 0;
            int _offsetX = DataGridViewColumnExtension.GetOffsetX(column);
            // The per-column X offset from DataGridViewColumnExtension shifts the caption in
            // either direction.
            Rectangle textRect = new Rectangle(_x-_filterSize+_offsetX, _y, _textWidth, _textHeight);
            g.DrawString(strText, _dg.ColumnHeadersDefaultCellStyle.Font, textBrush, textRect, formatColumn);
           
            // 绘制过滤图标
            if (DataGridViewColumnExtension.GetFilter(column) != null) {
                // The header cell Tag is read as the filter's string value; a non-string Tag
                // becomes null here.
                string strFilterValue = column.HeaderCell.Tag==null?"":column.HeaderCell.Tag as string;
                Bitmap img = Resources.arrow_filter;
                // The icon is converted by GraphicsTool.GetTransparentBackgroundImage before
                // drawing.
                img = GraphicsTool.GetTransparentBackgroundImage(img);
                SizeF _textSize = g.MeasureString(strText, _dg.ColumnHeadersDefaultCellStyle.Font);
                // Near alignment: the icon sits 2 pixels after the unwrapped text width.
                int _iconX = _x + (int)_textSize.Width + 2;
                // Centre alignment: the icon sits right after the centred text. Example: width 100
                // and text 40 give _x + 30 + 40.
                if (formatColumn.Alignment == StringAlignment.Center) {
                    _iconX = _x + (textRect.Width - (int)_textSize.Width) / 2 + (int)_textSize.Width;
                }
                else if (formatColumn.Alignment == StringAlignment.Far) { 
                    // Far alignment: the icon is flush with the right edge, which the text left
                    // room for through _filterSize.
                    _iconX = _x + textRect.Width - img.Width;
                }
                // The icon is centred on the text line height and then raised 2 pixels.
                float _offsetY = (_textSize.Height - img.Height) / 2f;
                g.DrawImage(img, _iconX, _y+ _offsetY-2);
            }
            
        }
        /// <summary>
        /// 获取交叉列的父列
        /// </summary>
        /// <param name="_dg"></param>
        /// <param name="_columnIndex"></param>
        /// <returns></returns>
        private static DataGridViewColumn GetParentColumn(DataGridViewEx _dg, int _columnIndex) {
            // Top-level entries are checked in order and the first match wins. Matching compares
            // column object identity, not names.
            foreach (DataGridViewColumn column in _dg.CrossColumns) {
                // Group entries are searched recursively through IsInCrossHeader, so a leaf at any
                // depth resolves to its outermost group.
                if (column is DataGridViewCrossColumn) {
                    if (IsInCrossHeader(_dg, column as DataGridViewCrossColumn, _columnIndex)) {
                        return column;
                    }
                }
                else {
                    // A plain column listed at top level resolves to itself and is drawn by the
                    // default header path.
                    if (column == _dg.Columns[_columnIndex]) {
                        return _dg.Columns[_columnIndex];
                    }
                }
            }
            // Columns not found anywhere in CrossColumns yield null.
            return null;
        }
        
        /// <summary>
        /// 判断某列是否在交叉列中
        /// </summary>
        private static bool IsInCrossHeader(DataGridViewEx _dg, DataGridViewCrossColumn _corssColumn, int _columnIndex) {
            // Depth-first search that stops at the first identity match among the leaves.
            foreach (DataGridViewColumn column in _corssColumn.Columns) {
                if (column is DataGridViewCrossColumn) { 
                    if (IsInCrossHeader(_dg, column as DataGridViewCrossColumn, _columnIndex)) {
                        return true;
                    }
                }
                else {
                    if (column == _dg.Columns[_columnIndex]) {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 获取交叉列的所有下级非交叉列
        /// </summary>
        private static List<DataGridViewColumn> GetChildColumns(DataGridViewEx _dg, DataGridViewCrossColumn _crossColumn, List<DataGridViewColumn> _columns = null) {
            // One list is threaded through the recursion as an accumulator. Callers pass nothing
            // and get a fresh list.
            if (_columns == null) {
                _columns = new List<DataGridViewColumn>();
            }
            // Leaves are appended in depth-first, left-to-right order, which the span drawing
            // relies on to find its leftmost leaf.
            foreach (DataGridViewColumn column in _crossColumn.Columns) {
                if (column is DataGridViewCrossColumn) {
                    GetChildColumns(_dg, column as DataGridViewCrossColumn, _columns);
                }
                else { 
                    _columns.Add(column);
                }
            }
            return _columns;
        }
        /// <summary>
        /// 计算交叉列表头宽度
        /// </summary>
        private static int GetCrossCellWidth(DataGridViewEx _dg, List<DataGridViewColumn> _columns) {
            // Plain sum of header cell widths, with no separators added. An empty list yields 0.
            int _width = 0;
            foreach (DataGridViewColumn column in _columns) { 
                _width += column.HeaderCell.Size.Width;
            }
            return _width;
        }
       
        #endregion
        
        #region 数据行头绘制
        /// <summary>
        /// 绘制行头
        /// </summary>
        public static void DrawRowHeaderCell(DataGridViewEx _dg,DataGridViewCellPaintingEventArgs e) {
            // Only data-row header cells are drawn here; the header row and data columns are
            // ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != -1) {
                return;
            }
            Graphics g = e.Graphics;
            // The hint is saved and restored around the drawing, so AntiAliasGridFit does not leak
            // into later painting on the same Graphics.
            TextRenderingHint hintBackup = g.TextRenderingHint;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            // 绘制背景边框
            DrawDataCellBorder(_dg, e, 1, null, true, true);
            // 绘制行头标识图标
            DrawRowHeaderIcon(_dg,e);
            // Restores the saved text rendering hint.
            g.TextRenderingHint = hintBackup;
        }
        /// <summary>
        /// 绘制行头临时标记图标
        /// </summary>
        private static void DrawRowHeaderIcon(DataGridViewEx _dg,DataGridViewCellPaintingEventArgs e) {
            Graphics g = e.Graphics;
            // State icons need a field name, an image list and a bound data source; without all
            // three the row header keeps only its background.
            if (String.IsNullOrEmpty(_dg.RowStateIconFieldName) || _dg.RowStateIconList == null || _dg.DataSource==null) {
                return;
            }
            // Every branch below reads the bound item, so the new-row line and sorting are followed.
            object _source = _dg.Rows[e.RowIndex].DataBoundItem;
            // Stays empty when the field is missing or the bound item is not a DataRowView, and an
            // empty value draws no icon.
            string _stateValue = "";
            // The source type is matched by type name, so classes derived from DataTable or
            // DataView fall to the reflective default branch.
            switch (_dg.DataSource.GetType().Name) { 
                // For a DataTable source, a missing column leaves the value empty rather than
                // throwing.
                case "DataTable":
                    DataTable _dt = _dg.DataSource as DataTable;
                    if (!_dt.Columns.Contains(_dg.RowStateIconFieldName)) {
                        break;
                    }
                    // DataTable binding yields DataRowView items. Any other item type is treated
                    // as having no state.
                    _stateValue = _source is DataRowView ? ((DataRowView)_source)[_dg.RowStateIconFieldName].ToString() : "";
                    break;
                case "DataView":
                    DataView _dv = _dg.DataSource as DataView;
                    if (!_dv.Table.Columns.Contains(_dg.RowStateIconFieldName)) {
                        break;
                    }
                    // Same handling as the DataTable case, checked against the view's underlying
                    // table.
                    _stateValue = _source is DataRowView ? ((DataRowView)_source)[_dg.RowStateIconFieldName].ToString() : "";
                    break;
                default:
                    // Any other source is read through Entity.GetValue on the bound item by
                    // property name.
                    _stateValue = Entity.GetValue<string>(_source, _dg.RowStateIconFieldName);
                    break;
            }
            
            // The state value is used directly as an ImageList key. Example: a value of "2" draws
            // the image stored under key "2"; an unknown key draws nothing.
            if (String.IsNullOrEmpty(_stateValue) || !_dg.RowStateIconList.Images.ContainsKey(_stateValue)) {
                return;
            }
            // Only the Y is relative to the row; the X offset is used as an absolute grid
            // coordinate.
            int _offsetTop = e.CellBounds.Top;
            // Y is the row top plus the configured offset.
            Point _pos = new Point(_dg.RowStateIconOffsetX, _offsetTop + _dg.RowStateIconOffsetY);
            // 绘制标识
            Image _img = _dg.RowStateIconList.Images[_stateValue];
            // A disabled grid draws the greyed version from GraphicsTool.GetDisableImage.
            if (!_dg.Enabled) {
                _img = GraphicsTool.GetDisableImage(_img as Bitmap);
            }
            // Draws the state icon at the computed point.
            g.DrawImage(_img, _pos);
        }
        #endregion


        #region 数据单元格绘制
        
        /// <summary>
        /// 绘制数据单元格
        /// </summary>
        public static bool DrawDataCell(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            // Any exception from the drawing below shows a MessageBox with the message and stack
            // trace; true is returned on every path.
            try {
                // 判断当前列是否隐藏，否则不作任何显示
                if (_dg.IsHide(e)) {
                    // IsHide true leaves the cell unpainted and still reports true.
                    return true;
                }
                // The column type is compared by short type name, so classes derived from
                // DataGridViewRichLabelColumnEx take the default branch.
                string _columnType = _dg.Columns[e.ColumnIndex].GetType().Name;
                // 绘制富标签
                if (_columnType == "DataGridViewRichLabelColumnEx"){
                    // Rich cells draw their own disabled mask inside DrawDataCell_Rich, so the
                    // repairs below are the only extra steps on this branch.
                    DrawDataCell_Rich(_dg, e);
                    // 修复当设置了高度超出列表高度的行不支持底边线显示
                    if (_dg.RepairBottomLineColor != Color.Empty && _dg.RepairBottomLineOffsetY!=0) {
                        // The bottom-line repair runs only when both a colour and a non-zero
                        // offset are configured.
                        RepairDataCellBottomLine(_dg, e);
                    }
                    // 修复因禁用状态而遮盖边框线问题
                    if (_dg.IsRepairBorder) {
                        // Redraws the rounded ListView border on top of what the rich drawing and
                        // its mask left.
                        RepairDataCellBorder(_dg, e);
                    }
                }
                // 绘制默认类型
                else {
                    // 绘制数据单元格
                    DrawDataCell_Default(_dg, e);
                    // Default cells get the disabled mask after all content, so it covers the text
                    // and icons.
                    DrawDataCell_DisableMask(_dg, e);
                }
            }
            catch (Exception ex) {
                MessageBox.Show("组件出错：" + ex.Message + "\r\n：详细信息:" + ex.StackTrace, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached on both normal completion and after the error dialog.
            return true;
        }
        
        /// <summary>
        /// 绘制默认数据单元格
        /// </summary>
        private static bool DrawDataCell_Default(DataGridViewEx _dg,DataGridViewCellPaintingEventArgs e) {
            // Order matters: background and border first, then spinner, expand icon, mark sign,
            // icon, text and footer on top. The expand-icon step stores the icon size in _para,
            // and DrawMarkSign reads it to place the mark after the icon.
            e.Graphics.TextRenderingHint = _dg.TextQuality;
            #region 初始化相关对象
            // 获取列信息
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            // 计算内容位置
            ContentParameters _para = GetContentPosition(_dg,e,"content");
            #endregion
            
            // 绘制背景边框
            DrawDataCellBorder(_dg, e);
            // 绘制数字微调器
            DrawDataCellNumericSpinner(_dg, e,_para);
            // 绘制扩展图标
            DrawDataCellEcIcon(_dg, e,_para);
            // 绘制树节点标记图标
            DrawMarkSign(_dg, e, _para);
            // 绘制图标
            DrawDataCellIcon(_dg, e, _para);
            // 绘制文本
            DrawDataCellText(_dg, e, _para);
            // 绘制页脚
            DrawDataCellFooter(_dg, e);

            // Always true; failures surface through the caller's catch.
            return true;
        }
        /// <summary>
        /// 绘制单元格背景边框
        /// </summary>
        internal static void DrawDataCellBorder(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, int _ox = 0,Graphics _g =null,bool _isEnable=true,bool _isDrawBackground=true) {
            // For enabled cells the real cell bounds and e.Graphics are used. For disabled cells
            // the caller draws into a cell-sized bitmap, so bounds start at (0,0) and the supplied
            // graphics is used.
            Rectangle rect = GetCellBounds(e,_isEnable);
            // When _isEnable is true, any supplied graphics is ignored.
            _g = _isEnable ? e.Graphics : _g;
            // 变量设置
            int x = rect.X;
            int y = rect.Y;
            int cw = rect.Width;
            int ch = rect.Height;
            int w = rect.Width;
            int h = rect.Height;
            // -------------------------------------------------
            // 绘制单元格边框线
            // 获取单元格背景颜色
            Color backcolor = GetCellBackColor(_dg,e.RowIndex,e.ColumnIndex, e.CellStyle);
            // Computes the last visible row index through GetLastVisibleRowIndex.
            int rbcount = GetLastVisibleRowIndex(_dg);
            // The row-header column (-1) has no cell object, so the current-cell comparisons below
            // use null there.
            DataGridViewCell _currentCell = e.ColumnIndex>=0? _dg.Rows[e.RowIndex].Cells[e.ColumnIndex]:null;
            // 绘制背景边框
            int _space = _dg.ListViewItemParameters.Space;

            // 绘制背景
            Rectangle r = new Rectangle(x, y, w, h);
            // The first fill uses the grid BackgroundColor, which stays visible in the Space gap
            // around ListView items and outside rounded corners.
            if (_isDrawBackground) {
                // Fills the full cell with the grid background colour.
                _g.FillRectangle(new SolidBrush(_dg.BackgroundColor), r);
            }
            
            // Empty ListView cells keep only the grid background: no item fill and no border.
            if (_dg.ViewMode == GridViewMode.ListView && e.RowIndex >= 0 && e.ColumnIndex >= 0 && _dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) {
                return;
            }
            // Insets the item by Space on every side. Example: a 100x40 cell with Space 4 gives a
            // 92x32 item at (x+4, y+4).
            r = new Rectangle(x + _space, y + _space, w - 2 * _space, h - 2 * _space);
            // Rounded rendering applies only to ListView mode with a non-zero radius; every other
            // case takes the rectangular path below.
            if (_dg.ViewMode== GridViewMode.ListView&& _dg.ListViewItemParameters.Radius != 0) {
                // Reads the corner radius from the ListView item parameters.
                int borderRedius = _dg.ListViewItemParameters.Radius;
                // The fill rectangle is one pixel smaller than the border rectangle so the fill
                // stays inside the stroke.
                Rectangle rect2 = new Rectangle(r.Left, r.Top, r.Width - 1, r.Height - 1);
                if (_isDrawBackground) {
                    BorderTool.FillArcArea(_g, rect2, backcolor, _dg.BackgroundColor, borderRedius);
                }
                // The current cell uses the selected border width and colour; other cells use the
                // normal cell border width and colour.
                int borderWidth = (_currentCell == _dg.CurrentCell) ? _dg.SelectedCellBorderWidth : _dg.CellBorderWidth;
                Color borderColor = (_currentCell == _dg.CurrentCell) ? _dg.SelectedCellBorderColor : _dg.CellBorderColor;
                // When IsRepairBorder is set, the handler's colour is left for
                // RepairDataCellBorder, which redraws the border after the rich content.
                if (_dg.GetCellBorderColorHandler != null && !_dg.IsRepairBorder) {
                    borderColor = _dg.GetCellBorderColorHandler.Invoke(_currentCell, _currentCell.Value, borderColor);
                }
                // Draws the rounded border around the inset item.
                BorderTool.DrawArcBorder(_g, r, borderColor, borderRedius,borderWidth);
            }
            else {
                // The rectangular path fills with the resolved cell colour and draws any
                // configured grid lines.
                DrawBoder_ListMode_CustomBorder(_g,_dg,e, r, backcolor);
                return;
            }
        }
        /// <summary>
        /// 绘制列表模式的 自定义的 边框
        /// </summary>
        private static void DrawBoder_ListMode_CustomBorder(Graphics _g,DataGridViewEx _dg,DataGridViewCellPaintingEventArgs e, Rectangle _rect, Color _bgColor) {
            // 绘制背景边框
            _g.FillRectangle(new SolidBrush(_bgColor), _rect);
            // With custom borders hidden, only the fill is drawn.
            if (!_dg.CustomCellBorderVisible) {
                return;
            }
            // x2 and y2 are the last pixels inside the rectangle, so lines stay within this cell.
            int x = _rect.X, y = _rect.Y, x2 = _rect.X + _rect.Width - 1, y2 = _rect.Y + _rect.Height - 1;
            // 绘制边框范围偏移量
            int borderIndentx1=0,borderIndentx2=0;
            // The first column's lines start CellBorderIndent pixels in from the left.
            if (e.ColumnIndex == 0) {
                borderIndentx1 = _dg.CellBorderIndent;
            }
            // The column at ColumnCount - 1 ends its lines CellBorderIndent pixels short of the
            // right edge.
            if (e.ColumnIndex == _dg.ColumnCount - 1) {
                borderIndentx2 = _dg.CellBorderIndent;
            }
            // 绘制背景边框
            Pen borderPen = new Pen(_dg.CellBorderColor);
            // A configured dash pattern replaces the solid line.
            if (_dg.CellBorderPattern != null) {
                borderPen.DashStyle = DashStyle.Solid;
                borderPen.DashPattern = _dg.CellBorderPattern;
            }
            // 绘制底部横线
            if (_dg.CellBorderStyle == DataGridViewCellBorderStyle.SingleHorizontal) {
                // SingleHorizontal draws only the bottom line, subject to the tree grouping rule
                // in IsDrawBottomLine.
                if (IsDrawBottomLine(_dg,e)) {
                    _g.DrawLine(borderPen, x + borderIndentx1, y2, x2 - borderIndentx2, y2);
                }
            }
            else if (_dg.CellBorderStyle == DataGridViewCellBorderStyle.SingleVertical) {
                // 绘制右侧竖线
                if (IsDrawRightLine(_dg, e, _rect, x2 - borderIndentx2, y, x2 - borderIndentx2, y2)) {
                    // SingleVertical draws only the right line, which is suppressed on the last
                    // visible column unless the frame or spare width allows it.
                    _g.DrawLine(borderPen, x2 - borderIndentx2, y, x2 - borderIndentx2, y2);
                }
            }
            else {
                // 绘制底部横线
                if (IsDrawBottomLine(_dg, e)) {
                    // Every other border style draws both the bottom and right lines, each under
                    // its own rule.
                    _g.DrawLine(borderPen, x + borderIndentx1, y2, x2 - borderIndentx2, y2);
                }
                // 绘制右侧竖线
                if (IsDrawRightLine(_dg, e, _rect, x+borderIndentx1, y, x2 - borderIndentx2, y2)) {
                    // The right line is always drawn at x2 minus the indent, whatever coordinates
                    // were passed for the check.
                    _g.DrawLine(borderPen, x2 - borderIndentx2, y, x2 - borderIndentx2, y2);
                }
            }
            // 绘制网格外边框
            if (_dg.BorderStyle == BorderStyle.FixedSingle && _dg.IsDrawCellOutBorder) {
                // Left frame edge on the first column, using the -99 convention of
                // GetFirstVisibleColumn.
                if (e.ColumnIndex == GetFirstVisibleColumn(_dg, e)) {
                    _g.DrawLine(borderPen, x, y, x, y2);
                }
                // With column headers hidden, row 0 carries the frame's top edge.
                if (!_dg.ColumnHeadersVisible && e.RowIndex == 0) {
                    _g.DrawLine(borderPen, x, y, x2, y);
                }
                // The last visible row carries the frame's bottom edge.
                if (GetLastVisibleRowIndex(_dg) == e.RowIndex) {
                    _g.DrawLine(borderPen, x, y2, x2, y2);
                } 
            }
        }
        /// <summary>
        /// 获取单元格边框线绘制的位置
        /// </summary>
        private static Rectangle GetCellBounds(DataGridViewCellPaintingEventArgs e,bool _isEnable=true) { 
            // Chooses between the real cell bounds and the origin-based ones.
            Rectangle rect;
            // Enabled cells use the real cell bounds on the grid.
            if (_isEnable) {
                rect = e.CellBounds;
            }
            else {
                // Disabled cells are drawn into an off-screen bitmap the size of the cell, so
                // coordinates start at the origin.
                rect = new Rectangle(0,0,e.CellBounds.Width,e.CellBounds.Height);
            }
            return rect;
        }


        #region 修复因禁用状态而遮盖边框线问题
        /// <summary>
        /// Redraws only the rounded ListView border, with the same inset and width rules as
        /// DrawDataCellBorder, after rich content and any disabled mask have been painted.
        /// </summary>
        private static void RepairDataCellBorder(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, int _ox = 0) {
            // Uses the grid graphics directly, so the border lands on top of the copied bitmap.
            Graphics g = e.Graphics;
            // 变量设置
            int x = e.CellBounds.X;
            int y = e.CellBounds.Y;
            int w = e.CellBounds.Width;
            int h = e.CellBounds.Height;
            int cw = e.CellBounds.Width;
            int ch = e.CellBounds.Height;

            // The Space inset must match DrawDataCellBorder so the two borders line up exactly.
            int _space = _dg.ListViewItemParameters.Space;
            DataGridViewCell _currentCell = e.ColumnIndex >= 0 ? _dg.Rows[e.RowIndex].Cells[e.ColumnIndex] : null;
            /*============================ 绘制背景边框 ======================================*/
            if (_dg.ViewMode == GridViewMode.ListView && e.RowIndex >= 0 && e.ColumnIndex >= 0 && _dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) {
                // Empty ListView cells never had a border, so none is repaired.
                return;
            }
            // Builds the same inset item rectangle as the original border.
            Rectangle r = new Rectangle(x + _space, y + _space, cw - 2 * _space, ch - 2 * _space);
            // Non-rounded modes have nothing to repair.
            if (_dg.ViewMode == GridViewMode.ListView && _dg.ListViewItemParameters.Radius != 0) {
                int borderRedius = _dg.ListViewItemParameters.Radius;
                int borderWidth = (_currentCell == _dg.CurrentCell) ? _dg.SelectedCellBorderWidth : _dg.CellBorderWidth;
                Color borderColor = (_currentCell == _dg.CurrentCell) ? _dg.SelectedCellBorderColor : _dg.CellBorderColor;
                // The border-colour handler is applied here without the IsRepairBorder check that
                // DrawDataCellBorder makes, so its colour reaches the final border.
                if (_dg.GetCellBorderColorHandler != null) {
                    borderColor = _dg.GetCellBorderColorHandler.Invoke(_currentCell, _currentCell.Value, borderColor);
                }
                // Redraws the rounded border with the resolved colour and width.
                BorderTool.DrawArcBorder(g, r, borderColor, borderRedius, borderWidth);
            }
        }
        /// <summary>
        /// 修复底边线显示
        /// </summary>
        private static void RepairDataCellBottomLine(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, int _ox = 0) {
            // Draws one horizontal line near the item's bottom for rows whose content extends
            // below the visible list area.
            Graphics g = e.Graphics;
            // 变量设置
            int x = e.CellBounds.X;
            int y = e.CellBounds.Y;
            // _ox trims the right end; callers here pass the default 0.
            int x2 = x + e.CellBounds.Width - _ox-1;
            // The line moves by the configured offset. Example: Y 100, height 40 and offset -3
            // give y2 = 136.
            int y2 = y+e.CellBounds.Height+_dg.RepairBottomLineOffsetY-1;
            int w = e.CellBounds.Width;
            int h = e.CellBounds.Height;
            int cw = e.CellBounds.Width - _ox;
            int ch = e.CellBounds.Height;
            // The line is inset by Space at both ends to match the rounded item edges.
            int _space = _dg.ListViewItemParameters.Space;
            // -------------------------------------------------
            if (_dg.ViewMode == GridViewMode.ListView && e.RowIndex >= 0 && e.ColumnIndex >= 0 && _dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) {
                // Empty ListView cells get no line.
                return;
            }
            // 绘制背景边框
            if (_dg.ViewMode == GridViewMode.ListView && _dg.ListViewItemParameters.Radius != 0) {
                // The line is drawn only in rounded ListView mode, in the repair colour at 1
                // pixel.
                Pen p = new Pen(_dg.RepairBottomLineColor, 1);
                // Draws the repair line at y2, inset by Space at each end.
                g.DrawLine(p, x + _space, y2, x2 - _space, y2);
            }
        }
        #endregion

        /// <summary>
        /// 绘制数据单元格树节点扩展图标
        /// </summary>
        private static void DrawDataCellEcIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, ContentParameters _para) {
            // The expand/collapse icon appears only in the column named by EcIconPropertyName.
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            // Reads the grid's tree configuration.
            ListTreeViewConfig itemConfig = _dg.TreeConfig;
            // Both the icon column name and the status property name must be configured.
            if (itemConfig == null || String.IsNullOrEmpty(itemConfig.EcIconPropertyName) || String.IsNullOrEmpty(itemConfig.StatusPropertyName)
                    || column.Name != itemConfig.EcIconPropertyName)
            {
                return;
            }
            // The child list is read reflectively from the bound item by ChildListName.
            object _childSource = Entity.GetProperty(_dg.Rows[e.RowIndex].DataBoundItem, itemConfig.ChildListName);
            // Rows without children, or with an empty child list, get no expand icon.
            if (_childSource == null || ObjectExtension.GetCount(_childSource) == 0) {
                return;
            }
            // Takes the cell's graphics for drawing the icon.
            Graphics g = e.Graphics;
            // 获取树节点扩展图标
            Image _img = GetEcIcon(_dg, e);
            // Records the icon size for DrawMarkSign, which places the mark to the right of this
            // icon.
            _para.EcIonSize = _img.Size;
            if (_img != null) {
                // The position comes from GetContentPosition: the content start plus the column's
                // expand-icon offsets plus 1.
                g.DrawImage(_img, _para.EcIconPostion);
            }
        }
        /// <summary>
        /// 绘制树节点标记图标
        /// </summary>
        private static void DrawMarkSign(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, ContentParameters _para) {
            // Takes the cell's graphics for drawing the mark.
            Graphics g = e.Graphics;
            // 绘制节点标识
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            // Reads the grid's tree configuration.
            ListTreeViewConfig itemConfig = _dg.TreeConfig;
            // Marks are drawn only in the tree column, only when a mark type is configured, and
            // only on rows whose bound item has a non-null parent.
            if (_dg.ValidateTreeConfig()
                        && column.Name == itemConfig.EcIconPropertyName
                        && itemConfig.MarkSign.Type != MarkSignType.none
                        && Entity.GetProperty(_dg.Rows[e.RowIndex].DataBoundItem, itemConfig.ParentPropertyName) != null) {
                // The image comes from IconProvider for the configured mark; a null image draws
                // nothing.
                Image markImg = IconProvider.GetMarkIcon(itemConfig.MarkSign);
                // X follows the expand icon's recorded width plus the mark offset; Y aligns with
                // the expand icon plus its own offset.
                Point _pos = new Point(_para.EcIconPostion.X + (int)_para.EcIonSize.Width + itemConfig.MarkSign.OffstX,
                        _para.EcIconPostion.Y + itemConfig.MarkSign.OffstY);
                if (markImg != null) {
                    g.DrawImage(markImg, _pos);
                }
            }
        }
        /// <summary>
        /// 绘制数据单元格图标
        /// </summary>
        private static void DrawDataCellIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e,ContentParameters _para) {
            // Takes the cell's graphics for drawing the icon.
            Graphics g = e.Graphics;
            // 获取行状态图标
            Image img = GetIcon(_dg, e);
            // 绘制行状态图标
            if (img != null) {
                // The icon is drawn at IconPosition, which includes tree indentation and the
                // column's icon offsets.
                g.DrawImage(img, _para.IconPosition);
            }
        }
        /// <summary>
        /// 绘制数据单元格文本
        /// </summary>
        private static void DrawDataCellText(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e,ContentParameters _para) {
            // Takes the cell's graphics for drawing the text.
            Graphics g = e.Graphics;
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            // Starts from the formatted value; null becomes an empty string.
            string text = e.FormattedValue == null ? "" : e.FormattedValue.ToString();
            // A column named "RecNo" whose value type is int shows a 1-based row number instead of
            // its value. Example: row index 4 shows "5".
            if (column.Name == "RecNo" && column.ValueType.Name == typeof(int).Name) {
                text = (e.RowIndex + 1).ToString();
            }
            // A grid-level handler receives the bound item and the current text and may replace
            // it; a null result clears the text.
            if (_dg.GetDefaultCellContentHandler != null) {
                object _value = _dg.GetDefaultCellContentHandler.Invoke(_dg.Rows[e.RowIndex].DataBoundItem, e, text);
                text = _value == null ? "" : _value.ToString();
            }
            // The fore colour accounts for selection and for a disabled grid or row.
            SolidBrush foreBrush = new SolidBrush(GetCellForeColor(_dg, e.RowIndex, e.ColumnIndex, e.CellStyle));
            // The font falls back from the column style to the grid style, but a non-null
            // CellStyle font always wins.
            Font textFont = column.DefaultCellStyle.Font == null ? _dg.DefaultCellStyle.Font : column.DefaultCellStyle.Font;
            if (e.CellStyle != null) {
                textFont = e.CellStyle.Font;
            }
            // Alignment uses the cell style, or the column default when the cell style is NotSet.
            StringFormat formatColumn = GetAlignmentFormat(e.CellStyle.Alignment != DataGridViewContentAlignment.NotSet
                                        ? e.CellStyle.Alignment : column.DefaultCellStyle.Alignment);
            // Starts from the cell bounds before repositioning the text rectangle.
            Rectangle rect = e.CellBounds;
            // Horizontal placement is already built into TextPosition, so DrawString below uses no
            // StringFormat. For Far alignment the width is reduced by the icon width.
            if (formatColumn.Alignment == StringAlignment.Far) {
                rect = new Rectangle(_para.TextPosition.X, _para.TextPosition.Y, rect.Width-(int)_para.IconSize.Width, (int)_para.TextSize.Height);
            }
            else {
                rect = new Rectangle(_para.TextPosition.X, _para.TextPosition.Y, rect.Width, (int)_para.TextSize.Height);
            }
            // Checkbox columns draw an image or a check character instead of their formatted
            // value.
            if (_dg.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) {
                DataGridViewCheckBoxColumn checkBoxColumn = column as DataGridViewCheckBoxColumn;
                // A non-null image is returned only for the Default check style.
                Image checkMarkImg = GetCheckCellIcon(_dg, e);
                if (checkMarkImg != null) {
                    // The check image is centred vertically in the cell and placed at the text
                    // rectangle's X.
                    int y = e.CellBounds.Y + (e.CellBounds.Height - checkMarkImg.Size.Height) / 2;
                    g.DrawImage(checkMarkImg, rect.X, y);
                }
                else {
                    // Without an image, "√" is drawn when the value equals the column's TrueValue,
                    // otherwise nothing.
                    text = object.Equals(e.Value, checkBoxColumn.TrueValue)? "√" : "";
                    g.DrawString(text, textFont, foreBrush, rect);
                }
            }
            else {
                g.DrawString(text, textFont, foreBrush, rect);
            }
        }
        /// <summary>
        /// 绘制数据单元格的数字微调器
        /// </summary>
        private static void DrawDataCellNumericSpinner(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e,ContentParameters _para) {
            // Takes the cell's graphics for drawing the spinner.
            Graphics g = e.Graphics;
            // 绘制数字微调器
            NumericSpinnerData spinner = DataGridViewColumnExtension.GetNumericSpinner(_dg.Columns[e.ColumnIndex]);
            // The column must have spinner settings.
            if (spinner == null) {
                return;
            }
            // Resolves the cell being painted.
            DataGridViewCell cell = _dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Each cell must also have its spinner visibility on.
            if (!DataGridViewCellExtension.GetNumericSpinnerVisible(cell)) {
                return;
            }
            // The clickable margin around each button is ClickRadius - Radius, at least 1.
            // Example: ClickRadius 12 and Radius 8 give a 4-pixel margin.
            int _scatterRadius = (spinner.ClickRadius - spinner.Radius); 
            // Margins below 1 pixel are raised to 1.
            if (_scatterRadius <1) {
                _scatterRadius = 1;
            }
            // Collects the clickable regions for the minus and plus buttons.
            List<HotArea> hotAreas = new List<HotArea>();
            bool isDrawDefaultSpinner=true;
            // A handler may suppress the default buttons. Then no hot areas are added, and the
            // empty list still replaces the cell's previous ones.
            if (_dg.BeforeDrawDefaultNumericSpinner != null) {
                isDrawDefaultSpinner = _dg.BeforeDrawDefaultNumericSpinner.Invoke(cell, cell.OwningRow.DataBoundItem);
            }
            // The minus button starts OffsetX from the cell's left edge.
            int _x = e.CellBounds.X+spinner.OffsetX;
            // The buttons are centred vertically, then shifted by OffsetY. Example: cell Y 100,
            // height 40, Radius 8 gives Y 112 plus OffsetY.
            int _y = e.CellBounds.Y+spinner.OffsetY + (e.CellBounds.Height - 2*spinner.Radius)/ 2;
            // 减
            Rectangle ellipseRect = new Rectangle(_x, _y, 2*spinner.Radius, 2*spinner.Radius);
            // Uses the spinner's configured fore colour for the button characters.
            Color fontColor = spinner.ForeColor;
            // The minus button is drawn only when the default spinner is allowed.
            if (isDrawDefaultSpinner) {
                // Draws "-" inside the minus button's ellipse.
                IconProvider.DrawSpinnerChar(g, ellipseRect, spinner, "-", fontColor);
                // 扩大区域
                Rectangle _hotArea = new Rectangle(ellipseRect.X - e.CellBounds.X-_scatterRadius,ellipseRect.Y-e.CellBounds.Y-_scatterRadius
                    , ellipseRect.Width + 2 * _scatterRadius, ellipseRect.Height + 2 * _scatterRadius);
                // Hot areas are stored relative to the cell's top-left and grown by the margin on
                // every side, so clicks can be tested in cell coordinates.
                hotAreas.Add(new HotArea() { Action="sub",Bounds=_hotArea});
            }
            // 加
            _x = e.CellBounds.Right-2 * spinner.Radius-spinner.OffsetX-1;
            Rectangle ellipseRect2 = new Rectangle(_x, _y, 2 * spinner.Radius, 2 * spinner.Radius);
            if (isDrawDefaultSpinner) {
                IconProvider.DrawSpinnerChar(g, ellipseRect2, spinner, "+", fontColor);
                // 扩大区域
                Rectangle _hotArea2 = new Rectangle(ellipseRect2.X - e.CellBounds.X-_scatterRadius, ellipseRect2.Y - e.CellBounds.Y-_scatterRadius
                    , ellipseRect2.Width + 2 * _scatterRadius, ellipseRect2.Height + 2 * _scatterRadius);
                hotAreas.Add(new HotArea() { Action = "add", Bounds = _hotArea2 });
            }
            // Always replaces the cell's hot areas, even with an empty list.
            DataGridViewCellExtension.SetHotAreas(cell, hotAreas);
        }
        /// <summary>
        /// 绘制数据单元格脚注
        /// </summary>
        private static void DrawDataCellFooter(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            // Takes the cell's graphics for drawing the footer.
            Graphics g = e.Graphics;
            // 变量初始化
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            // Footers are configured per column; columns without one draw nothing here.
            CellFooterData footer = DataGridViewColumnExtension.GetFooter(column);
            if (footer == null) {
                return;
            }
            // The footer text is read reflectively from the bound item by DisplayMember.
            string strContent = Entity.GetValue<string>(_dg.Rows[e.RowIndex].DataBoundItem, footer.DisplayMember);
            // 格式化数值
            if (footer.DecimalPlaces > 0) {
                // With DecimalPlaces above 0, the text is formatted by NumericTool.Format.
                strContent = Microsoft.Common.NumericTool.Format(strContent,footer.DecimalPlaces);
            }
            // The handler gets the bound item, the text so far, the footer settings and the paint
            // arguments, and its result is final.
            if (footer.GetContentHandler != null) {
                strContent = footer.GetContentHandler.Invoke(_dg.Rows[e.RowIndex].DataBoundItem, strContent, footer,e);
            }
            // An empty or null result draws nothing.
            if (string.IsNullOrEmpty(strContent)) {
                return;
            }
            // Layout is computed in footer mode, which uses the footer alignment, font and
            // offsets.
            ContentParameters _para = GetContentPosition(_dg,e,"footer",strContent);
            SolidBrush textBrush = new SolidBrush(footer.ForeColor);
            // Font fallback: footer, then column style, then grid style.
            Font textFont = footer.Font == null ? (column.DefaultCellStyle.Font == null ? _dg.DefaultCellStyle.Font : column.DefaultCellStyle.Font) : footer.Font;
            Rectangle rect = e.CellBounds;
            // The text box starts at the computed footer position and spans the full cell width.
            rect = new Rectangle(_para.TextPosition.X, _para.TextPosition.Y, rect.Width, (int)_para.TextSize.Height);
            g.DrawString(strContent, textFont, textBrush, rect);   // 绘制文本
        }
        /// <summary>
        /// 获取文本展示区域
        /// </summary>
        private static ContentParameters GetContentPosition(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e,string _type="content",string _srcText=null) {
            // Computes one shared layout for a cell's expand icon, icon and text (or footer text),
            // returned as ContentParameters.
            Graphics g = e.Graphics;
            DataGridViewColumn column = _dg.Columns[e.ColumnIndex];
            CellFooterData footer = DataGridViewColumnExtension.GetFooter(column);
            string _text = "";
            // Footer mode takes the passed text if given, otherwise reads DisplayMember, and then
            // applies DecimalPlaces formatting and the footer handler.
            if (_type == "footer") {
                // Uses the passed text when present, otherwise reads DisplayMember from the bound
                // item.
                _text = _srcText==null? Entity.GetValue<string>(_dg.Rows[e.RowIndex].DataBoundItem, footer.DisplayMember) : _srcText;
                // 格式化数值
                if (footer.DecimalPlaces > 0) {
                    _text = Microsoft.Common.NumericTool.Format(_text, footer.DecimalPlaces);
                }
                if (footer.GetContentHandler != null) {
                    _text = footer.GetContentHandler.Invoke(_dg.Rows[e.RowIndex].DataBoundItem, _text, footer, e);
                }
            }
            else {
                // Content mode measures the formatted value; checkbox columns measure "√" so their
                // layout matches the drawn check mark.
                _text = e.FormattedValue == null ? "" : e.FormattedValue.ToString();
                // Checkbox columns are measured as the check character.
                if (column is DataGridViewCheckBoxColumn) {
                    _text = "√";
                }
                // A null result from the handler keeps the existing text here, whereas
                // DrawDataCellText clears it.
                if (_dg.GetDefaultCellContentHandler != null) {
                    object _value = _dg.GetDefaultCellContentHandler.Invoke(_dg.Rows[e.RowIndex].DataBoundItem, e, _text);
                    if (_value != null) {
                        _text = _value.ToString();
                    }
                }
            }
            // Footers use their own font when set, otherwise the cell style font.
            Font _font = _type == "footer" ? (footer.Font==null? e.CellStyle.Font : footer.Font) : e.CellStyle.Font;
            // Footers use their own alignment; content uses the cell style alignment, or the
            // column default when NotSet.
            DataGridViewContentAlignment _alignment = _type == "footer" ? footer.Align
                       : (e.CellStyle.Alignment != DataGridViewContentAlignment.NotSet ? e.CellStyle.Alignment : column.DefaultCellStyle.Alignment);
            // 图标大小和文本大小
            SizeF _iconSize = GetIconSize(_dg,e);
            // Measures the text without wrapping, at its natural single-line size.
            SizeF _textSize = g.MeasureString(_text, _font);
            // 绘制图标和文本的坐标计算
            int _iconPositionX = 0, _iconPositionY = 0, _textPositionX = 0, _textPositionY = 0;
            int _contentX = 0, _contentY = 0, _contentX2 = 0, _contentY2 = 0, _iconY = 0,_textY=0;
            // NotSet is treated as Left horizontally and as Middle vertically.
            switch (_alignment) {
                case DataGridViewContentAlignment.NotSet:
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.BottomLeft:
                    // Left: the icon starts at the cell's X and the text follows right after the
                    // icon's width.
                    _contentX = _iconPositionX = e.CellBounds.X;
                    _contentX2 = _iconPositionX + (int)_iconSize.Width;
                    break;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    // Centre example: cell X 0, width 100, icon 16, text 40 gives text at 22 and
                    // the icon at 6, just before the text.
                    _contentX = _contentX2 = e.CellBounds.X + (e.CellBounds.Width - (int)_iconSize.Width - (int)_textSize.Width) / 2;
                    // Places the icon immediately before the centred text.
                    _iconPositionX = _contentX2 - (int)_iconSize.Width;
                    break;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    // Right alignment keeps the content start at the cell's left edge.
                    _contentX = e.CellBounds.X;
                    // Right: the text ends 2 pixels before the right edge. Example: X 0, width
                    // 100, text 40 gives 58.
                    _contentX2 = e.CellBounds.X + e.CellBounds.Width - (int)_textSize.Width-2;
                    // The icon sits 2 pixels before the text. Example: text at 58 and icon 16 give
                    // 40.
                    _iconPositionX = _contentX2 - (int)_iconSize.Width-2;
                    break;
            }
            // Text wider than the cell is clamped to start at the left edge instead of running off
            // to the left.
            if (_contentX2 < e.CellBounds.X) {
                _contentX2 = e.CellBounds.X;
            }
            // The icon is clamped to the left edge the same way.
            if (_iconPositionX < e.CellBounds.X) {
                _iconPositionX = e.CellBounds.X;
            }
            // Vertical placement is based on the text height; icons are centred separately only in
            // the Middle cases.
            switch (_alignment) {
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.TopRight:
                    // Top alignment puts the text and icon at the cell top.
                    _iconPositionY = _contentY2 = _contentY = e.CellBounds.Top;
                    break;
                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.BottomRight:
                    // Bottom alignment uses the text height for both text and icon.
                    _iconPositionY = _contentY2 = _contentY = e.CellBounds.Top + e.CellBounds.Height - (int)_textSize.Height;
                    break;
                case DataGridViewContentAlignment.NotSet:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.MiddleRight:
                    // Middle: text is centred. Example: height 40 and text 15 give top + 12.
                    _contentY = _contentY2 = e.CellBounds.Top+ (int)(e.CellBounds.Height - (int)_textSize.Height) / 2;
                    // The icon is centred on its own height and raised 1 pixel.
                    _iconPositionY = e.CellBounds.Top + (e.CellBounds.Height - (int)_iconSize.Height)/2 - 1;
                    break;
            }
            // Anything above the cell top is clamped to the top edge.
            if (_contentY2 < e.CellBounds.Y) {
                _contentY2 = e.CellBounds.Y;
            }
            if (_contentY < e.CellBounds.Y) {
                _contentY = e.CellBounds.Y;
            }
            if (_iconPositionY < e.CellBounds.Y) {
                _iconPositionY = e.CellBounds.Y;
            }
            // Collects the computed positions and sizes for the cell.
            ContentParameters _para = new ContentParameters();                  // 内容参数信息对象
            // The expand icon is placed at the content start plus the column's expand-icon offsets
            // plus 1, with no tree indentation.
            int _ecIconOffsetX = DataGridViewColumnExtension.GetEcIconOffsetX(column);
            int _ecIconOffsetY = DataGridViewColumnExtension.GetEcIconOffsetY(column);
            // 树图标位置
            _para.EcIconPostion = new Point(_contentX + _ecIconOffsetX + 1, _contentY2 + _ecIconOffsetY + 1);
            // Tree indentation shifts both the icon and the text right by the row's depth times
            // the configured indent.
            int _indent = GetIndent(_dg,e);                     // 树缩进
            int _iconOffsetX = DataGridViewColumnExtension.GetIconOffsetX(column);
            int _iconOffsetY = DataGridViewColumnExtension.GetIconOffsetY(column );
            // 数据图标位置
            _para.IconPosition = new Point(_indent + _iconPositionX + _iconOffsetX + 1, _iconPositionY + _iconOffsetY + 1);
            // The icon size is stored for the text width reduction in DrawDataCellText.
            _para.IconSize = _iconSize;
            // The text offset adds the footer offsets (footer mode) or the column content offsets
            // to the icon offsets, so text moves with the icon.
            if (_type == "footer") {
                _iconOffsetX += footer.OffsetX;
                _iconOffsetY += footer.OffsetY;
            }
            else {
                _iconOffsetX += DataGridViewColumnExtension.GetOffsetX(column);
                _iconOffsetY += DataGridViewColumnExtension.GetOffsetY(column);
            }
            // Text X is the indent, plus the text start, plus the combined offsets.
            _para.TextPosition = new Point(_indent+_contentX2 + _iconOffsetX, _contentY2 + _iconOffsetY);
            _para.TextSize = _textSize;
            return _para;
        }

        /// <summary>
        /// Only the tree column of a valid tree configuration is indented; every other cell gets 0.
        /// </summary>
        private static int GetIndent(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            // Any other column, or an invalid tree configuration, returns 0.
            if (!_dg.ValidateTreeConfig() || _dg.Columns[e.ColumnIndex].Name != _dg.TreeConfig.EcIconPropertyName) {
                return 0;
            }
            ListTreeViewConfig itemConfig = _dg.TreeConfig;
            object item = _dg.Rows[e.RowIndex].DataBoundItem;
            // Counts ancestors of the bound item.
            int _deps = 0;
            object _parent = Entity.GetProperty(item, itemConfig.ParentPropertyName);
            // Follows the parent property until it is null, so a parent chain that loops back on
            // itself would never end.
            while (_parent != null) {
                _deps++;
                _parent = Entity.GetProperty(_parent, itemConfig.ParentPropertyName);
            }
            // Example: a grandchild has depth 2, so an Indent of 16 gives 32 pixels.
            return _deps * itemConfig.Indent;
        }

        /// <summary>
        /// 获取图标尺寸
        /// </summary>
        private static SizeF GetIconSize(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            // Header and row-header cells have no cell icon and report size zero.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) {
                return new SizeF(0,0);
            }
            // The size of the icon stored on the cell decides the space reserved before the text.
            Image _img = DataGridViewCellExtension.GetIcon(_dg.Rows[e.RowIndex].Cells[e.ColumnIndex]);
            if (_img != null) {
                return new SizeF(_img.Width, _img.Height);
            }
            else {
                return new SizeF(0, 0);
            }
        }
        /// <summary>
        /// 获取单元格扩展图标（一般用于级联操作图标）
        /// </summary>
        private static Image GetEcIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            // Reads the row's bound item to check its collapsed state.
            object item = _dg.Rows[e.RowIndex].DataBoundItem;
            ListTreeViewConfig itemConfig = _dg.TreeConfig;
            // The status is read from the bound item by StatusPropertyName.
            var _stausValue = Entity.GetProperty(item, itemConfig.StatusPropertyName);
            // A null status becomes an empty string.
            object status = _stausValue == null? "" : _stausValue.ToString();
            // A null CollapsedValue also becomes empty, so a null status and a null CollapsedValue
            // count as equal.
            object collapsed = itemConfig.CollapsedValue == null ? "" : itemConfig.CollapsedValue.ToString();
            // 绘制级联图标
            Image img = IconProvider.GetEcIcon(status.ToString() == collapsed.ToString());
            // IconProvider receives true when the status text equals the collapsed value text.
            return img;
        }
        /// <summary>
        /// 获取单元格图标
        /// </summary>
        private static Image GetIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            return DataGridViewCellExtension.GetIcon(_dg.Rows[e.RowIndex].Cells[e.ColumnIndex]);
        }
        /// <summary>
        /// 获取信息
        /// </summary>
        private static StringFormat GetAlignmentFormat(DataGridViewContentAlignment _align) {
            // Only the horizontal alignment is set; the vertical line alignment stays at its
            // default.
            StringFormat format = new StringFormat();
            StringAlignment _StringAlignment;
            // Maps by enum name text: "MiddleCenter" gives Center, "TopRight" gives Far, and Left
            // values and NotSet give Near.
            string _alignString = _align.ToString().ToLower();
            // Names containing "center" map to Center.
            if (_alignString.IndexOf("center") >= 0) {
                _StringAlignment = StringAlignment.Center;
            }
            else if (_alignString.IndexOf("right") >= 0) {
                _StringAlignment = StringAlignment.Far;
            }
            else { 
                _StringAlignment = StringAlignment.Near;
            }
            // Applies the mapped horizontal alignment to the format.
            format.Alignment = _StringAlignment;
            return format;
        }
        /// <summary>
        /// 是否绘制列表模式 数据行 的底线
        /// </summary>
        private static bool IsDrawBottomLine(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            // Reads the grid's tree configuration.
            ListTreeViewConfig itemConfig = _dg.TreeConfig;
            // 未设置绑定依据则
            if (!_dg.ValidateTreeConfig() || String.IsNullOrEmpty(itemConfig.RowSpanPropertyName)) {
                // Without a valid tree config or a RowSpanPropertyName, every row gets its bottom
                // line.
                return true;
            }
            // 绑定不是行头，也不是设置的列，则终止
            if (e.ColumnIndex != -1 && _dg.Columns[e.ColumnIndex].Name != itemConfig.RowSpanPropertyName || 
                (e.ColumnIndex == -1 && itemConfig.RowSpanPropertyName != "RowHeader")) {
                // Only the configured span column (or the row header when the setting is
                // "RowHeader") is grouped; all other cells keep their bottom line.
                return true;
            }
            // Reads the row's bound item to decide its position in the tree.
            object item = _dg.Rows[e.RowIndex].DataBoundItem;
            // Reads the row's expand/collapse status from the grid.
            bool status = _dg.GetRowEcStatus(e.RowIndex);
            // Child rows are identified by a non-null parent property.
            bool _hasParent = Entity.GetProperty(item, itemConfig.ParentPropertyName) != null;
            object childSource = Entity.GetProperty(item, itemConfig.ChildListName);
            // A null or empty child list counts as having no children.
            bool _notchild = childSource == null || ObjectExtension.GetCount(childSource) == 0;
            bool _expressValue = false;
            // Suppressing lines makes a parent and its children read as one block with a single
            // line under the last child.
            if (_hasParent) {
                // A child row gets the line only when it is, by identity, the last item in its
                // parent's child list.
                if (Entity.GetLastItem(Entity.GetProperty(item, itemConfig.ParentPropertyName),itemConfig.ChildListName)==item) {
                    _expressValue = true;
                }
            }
            else {
                // 行节点折叠状态 | 行无子节点
                _expressValue = (status || _notchild); 
            }
            // Returns whether the bottom line should be drawn for this row.
            return _expressValue;
        }
        /// <summary>
        /// 是否绘制右侧竖线
        /// </summary>
        private static bool IsDrawRightLine(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, Rectangle _rect, int _x1, int _y1, int _x2, int _y2) { 
            // 当前列为最后一列时，且列表显示区域无边框
            bool _isDrawOutBorder = _dg.BorderStyle == BorderStyle.FixedSingle && _dg.IsDrawCellOutBorder;
            // 当前列为最后一列，且DataGrid未被填充
            bool isDrawLastLine2 = _dg.BorderStyle != BorderStyle.FixedSingle && _rect.Right + 2 < _dg.Width;
            
            // Every column except the last visible one draws its right line. The last one needs
            // the outer frame, or a grid without a FixedSingle border whose width exceeds the
            // cell's right edge plus 2.
            return e.ColumnIndex != GetLastVisibleColumnIndex(_dg)|| (e.ColumnIndex == GetLastVisibleColumnIndex(_dg) && (_isDrawOutBorder || isDrawLastLine2));
        }
        /// <summary>
        /// 获取DataGrid控件的第一个可见数据行索引
        /// </summary>
        public static int GetFirstVisibleRowIndex(DataGridView _dg) {
            // Scans forward and returns the first visible row index, or -1 when no row is visible.
            for (int i = 0; i < _dg.Rows.Count; i++) {
                if (_dg.Rows[i].Visible) {
                    return i;
                }
                continue;
            }
            return -1;
        }
        /// <summary>
        /// 获取DataGrid控件的最后一个可见数据行索引
        /// </summary>
        public static int GetLastVisibleRowIndex(DataGridView _dg) {
            // Scans backward from the last row, so the first hit is the last visible row.
            for (int i = 0; i < _dg.Rows.Count; i++) {
                // Maps i = 0, 1, … to Count - 1, Count - 2, …
                if (_dg.Rows[_dg.Rows.Count - i - 1].Visible) {
                    return _dg.Rows.Count - i - 1;
                }
                continue;
            }
            // -1 when there are no rows or none are visible.
            return -1;
        }
        /// <summary>
        /// 获取DataGrid控件的第一个可见数据列索引
        /// </summary>
        private static int GetFirstVisibleColumn(DataGridView _dg, DataGridViewCellPaintingEventArgs e) {
            // 绘制行表头
            if (_dg.RowHeadersVisible && e.ColumnIndex == -1 || (!_dg.RowHeadersVisible && e.ColumnIndex == 0)) {
                // Returns the painted index itself when it is the row-header column (row headers
                // visible) or column 0 (row headers hidden).
                return e.ColumnIndex;
            }
            // -99 matches no column or row-header index, so callers comparing against it draw no
            // left edge.
            return -99;
        }
        /// <summary>
        /// 获取DataGrid控件的最后一个可见数据列索引
        /// </summary>
        private static int GetLastVisibleColumnIndex(DataGridView _dg) {
            // Scans by collection index from the end, not by display order, and returns the first
            // visible one, or -1.
            for (int i = 0; i < _dg.Columns.Count; i++) {
                if (_dg.Columns[_dg.Columns.Count - i - 1].Visible) {
                    return _dg.Columns.Count - i - 1;
                }
                continue;
            }
            return -1;
        }
        #endregion

        #region 绘制富元素单元格
        /// <summary>
        /// 绘制富元素单元格
        /// </summary>
        private static bool DrawDataCell_Rich(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            // Any exception in rich drawing is discarded and the method still returns true.
            try {
                // 初始化数据信息
                DataGridViewRichLabelColumnEx column = _dg.Columns[e.ColumnIndex] as DataGridViewRichLabelColumnEx;
                DataGridViewRow row = _dg.Rows[e.RowIndex];
                DataGridViewCell cell = row.Cells[e.ColumnIndex];
                // The column's cell padding shrinks the rich content area inside the item.
                Padding cellpadding = column.CellPadding;
                // 初始化数据展示的偏移位置
                GridListViewItemParameters _listViewItemParameters = _dg.ListViewItemParameters;
                // Disabled cells are redirected to an off-screen bitmap; the mask is applied there
                // and the result is copied onto the grid in one step.
                bool isCellEnable = DataGridViewCellExtension.GetEnable(cell);
                Rectangle rect = e.CellBounds;
                // ------------------------------------------
                Bitmap _buffered = null;
                Graphics g = e.Graphics;
                // Disabled cells switch to the bitmap and its own graphics.
                if (!isCellEnable) {
                    rect = new Rectangle(0, 0, rect.Width, rect.Height);
                    _buffered = new Bitmap(rect.Width, rect.Height);
                    g = Graphics.FromImage(_buffered);
                }
                // Saves the current text hint and smoothing mode.
                TextRenderingHint _backupTextRenderingHint = g.TextRenderingHint;
                SmoothingMode _backupSmoothingMode = g.SmoothingMode;
                int cw = rect.Width, ch = rect.Height;
                //----------------------------------------
                // 绘制背景边框(背景边框的绘制需要依赖偏移量)
                DrawDataCellBorder(_dg, e, 0, g, isCellEnable);
                // Empty ListView cells stop after the background; a disabled cell's bitmap is
                // disposed without being copied.
                if (_dg.ViewMode == GridViewMode.ListView && e.Value == null ) {
                    if (!isCellEnable) {
                        g.Dispose();
                        _buffered.Dispose();
                    }
                    return true;
                }
                // 绘制内存图像到实际的单元格位置
                // 绘制边框边距
                Rectangle r;
                // ListView mode, or any positive Space, insets the content area by Space; the
                // extra -1 keeps it inside the border stroke.
                if (_dg.ViewMode == GridViewMode.ListView || _listViewItemParameters.Space > 0) {
                    r = new Rectangle(rect.Left + _listViewItemParameters.Space, rect.Top + _listViewItemParameters.Space, cw - 2 * _listViewItemParameters.Space - 1, ch - 2 * _listViewItemParameters.Space - 1);
                }
                else {
                    r = new Rectangle(rect.Left, rect.Top, cw - 1, ch - 1);
                }
                // Cell padding is then subtracted on each side.
                r = new Rectangle(r.Left + cellpadding.Left, r.Top + cellpadding.Top, r.Width - cellpadding.Left - cellpadding.Right, r.Height - cellpadding.Top - cellpadding.Bottom);
                // The cell counts as focused when it is the current cell.
                bool isFocused = _dg.Rows[e.RowIndex].Cells[e.ColumnIndex] ==  _dg.CurrentCell ;
                // In FullRowSelect every cell of the current row counts as focused.
                if (_dg.SelectionMode == DataGridViewSelectionMode.FullRowSelect && _dg.CurrentRow!=null) {
                    if (e.RowIndex == _dg.CurrentRow.Index) {
                        isFocused = true;
                    }
                }
                // Column items are shared by all cells, so each paint overwrites their ParentColor
                // with this cell's resolved back colour before drawing.
                foreach (RichLabelItem item in column.Items) {
                    // Sets each item's ParentColor to the resolved cell back colour.
                    item.ParentColor = GetCellBackColor(_dg,e.RowIndex, e.ColumnIndex, e.CellStyle);
                }
                // 绘制富文本
                RichItemGetContentHandlerConfig richConfig = new RichItemGetContentHandlerConfig();
                // The config passes the grid, the bound item, the cell value, and the column and
                // cell as parameters to content handlers.
                richConfig.Caller = _dg;
                richConfig.Data = row.DataBoundItem;
                richConfig.Value = cell.Value;
                richConfig.Parameters = new object[] { column, cell };
                // Hot area offsets add Space and the left/top padding, converting item positions
                // to cell-relative coordinates for click testing.
                richConfig.HotAreaOffsetX = _listViewItemParameters.Space + cellpadding.Left;
                richConfig.HotAreaOffsetY = _listViewItemParameters.Space + cellpadding.Top;
                // Draws the rich items into the content area, with focus affecting their
                // appearance.
                RichItemsDrawResult drawResult = RichItemTool.DrawRichLabel(g, r, column.Items, row.DataBoundItem, richConfig, isFocused);
                // OffsetY from the draw result is the content height used to size the row.
                int oy = drawResult.OffsetY;
                // 设置单元格的高度
                List<HotArea> hotAreas = drawResult.HotAreas;
                DataGridViewCellExtension.SetHotAreas(cell, hotAreas);
                // The current row gets an extra height only when CurrentRowOffsetHeightVisible is
                // on.
                int _currentRowOffsetHeight = _dg.CurrentRow!=null && e.RowIndex == _dg.CurrentRow.Index && _dg.CurrentRowOffsetHeightVisible? _dg.CurrentRowOffsetHeight : 0;
                // The cell's own offset height is added on top of the current-row extra.
                int _cellOffsetHeight = _currentRowOffsetHeight + DataGridViewCellExtension.GetOffsetHeight(cell);
                int _rowHeight;
                // Default mode sizes to the content. Example: content 50 with padding 4+4 gives
                // 58; with MinRowHeight 40 the row becomes 58 plus offsets, while content under 40
                // uses 40 plus offsets.
                if (_dg.ViewMode == GridViewMode.Default) {
                    // Content height plus vertical padding.
                    int _drawHeight = oy + cellpadding.Top+cellpadding.Bottom;
                    if (_drawHeight > _dg.MinRowHeight) {
                        _rowHeight = _drawHeight + _cellOffsetHeight;
                    } else {
                        _rowHeight = _dg.MinRowHeight + _cellOffsetHeight;
                    }
                }
                else {
                    // ListView mode uses the fixed item height plus offsets, whatever the content.
                    _rowHeight = _listViewItemParameters.Height + _cellOffsetHeight;
                }
                // Only a height of at least the row's minimum is set; the row refuses a lower one.
                if (_rowHeight >= row.MinimumHeight) row.Height = _rowHeight;
                // The stored height excludes the current-row extra, so it holds the row's base
                // height; it is written only when it differs.
                if (DataGridViewRowExtension.GetHeight(row) != row.Height - _currentRowOffsetHeight) {
                    DataGridViewRowExtension.SetHeight(row, row.Height - _currentRowOffsetHeight);
                }
                // Disabled cells get the mask in the bitmap, which is then copied to the real cell
                // location and released.
                if (!isCellEnable) {
                    DrawDataCell_DisableMask(_dg, e, g);
                    Graphics _parentGraphics = e.Graphics;
                    // Copies the finished bitmap to the cell's real location on the grid.
                    _parentGraphics.DrawImage(_buffered, e.CellBounds.Location);    // 绘制背景到真实DataGrid表格中
                    g.Dispose();
                    _buffered.Dispose();
                }
            }
            catch {
            }
            // Always true; failures inside the try are silent.
            return true;
        }

        /// <summary>
        /// 绘制单元格禁用掩盖
        /// </summary>
        private static void DrawDataCell_DisableMask(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e, Graphics _g = null) {
            // The row-header column has no data cell to mask.
            if (e.ColumnIndex<0) {
                return;
            }
            // 修改单元格样式(仅当前单元格生效，列生效但不覆盖本身样式)
            DataGridViewCell cell = _dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Disabled state is stored per cell through DataGridViewCellExtension.
            bool isCellEnable = DataGridViewCellExtension.GetEnable(cell);
            // 绘制禁用单元格蒙版
            if (isCellEnable) {
                // Enabled cells get no mask.
                return;
            }
            // Starts from the real cell bounds.
            Rectangle rect = e.CellBounds;
            // Without a supplied graphics the mask goes straight onto the grid at the real cell
            // bounds.
            if (_g == null) {
                _g = e.Graphics;
            }
            else {
                // A supplied graphics is the off-screen bitmap, so the mask starts at the origin.
                rect = new Rectangle(0, 0, rect.Width, rect.Height);
            }
            SmoothingMode _backupSmoothing = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.HighQuality;
            string strToolTip = cell.ToolTipText;
            Color _disableBackColor = _dg.DisableBackColor;
            // A fully opaque disable colour is reduced to alpha 200 so the content stays faintly
            // visible; colours already translucent are used as they are.
            if (_disableBackColor != Color.Empty && _disableBackColor.A == 255) {
                _disableBackColor = Color.FromArgb(200, _disableBackColor.R, _disableBackColor.G, _disableBackColor.B);
            }
            SolidBrush _disableBrush = new SolidBrush(_disableBackColor);
            Rectangle rect2 = rect;
            // 绘制掩盖层
            if (_dg.ViewMode == GridViewMode.ListView && _dg.ListViewItemParameters.Space>0) {
                // Reads the ListView item spacing.
                int _space = _dg.ListViewItemParameters.Space;
                // The rounded mask is inset by Space like the item and extended down 1 pixel.
                rect2 = new Rectangle(rect2.Left + _space, rect2.Top + _space, rect2.Width - 2*_space, rect2.Height - 2 * _space+1);
                BorderTool.FillArcArea(_g, rect2, _disableBackColor, Color.Transparent,_dg.ListViewItemParameters.Radius);
                BorderTool.DrawArcBorder(_g, rect2, _disableBackColor,_dg.ListViewItemParameters.Radius,1);
            } else {
                // Other modes cover the whole rectangle.
                _g.FillRectangle(_disableBrush,rect2);
            }
            Font _disableFont = _dg.DisableFont;
            if (!string.IsNullOrEmpty(strToolTip)) {
                // 绘制网格显示用的线
                Pen paintPen = new Pen(_dg.DisableForeColor, _dg.DisableBorderWidth);
                // The scale must be 1 to 8; anything else becomes 8.
                int _scale = _dg.DisableCircleScale < 1 || _dg.DisableCircleScale > 8 ? 8 : _dg.DisableCircleScale;
                // The circle is sized from the cell's shorter side.
                int _diameter = rect.Width > rect.Height ? rect.Height : rect.Width;
                // Example: a 40-pixel side at scale 8 gives 40 * 6 / 8 = 30.
                _diameter = _diameter * (_scale - 2) / _scale;
                // Centres the circle horizontally in the cell.
                int _left = rect.Left + (rect.Width - _diameter) / 2;
                int _top = rect.Top + (rect.Height - _diameter) / 2;
                int _radius = _diameter / 2;
                Rectangle _ellipse = new Rectangle(_left, _top, _diameter, _diameter);
                _g.DrawEllipse(paintPen, _ellipse);
            }
            // 绘制提示文本
            SizeF toolTipSize = _g.MeasureString(strToolTip, _disableFont, rect.Width);
            // The tooltip is centred and clamped to the left/top edge when it is larger than the
            // cell.
            float toolTip_x = (rect.Width - toolTipSize.Width) / 2;
            float toolTip_y = (rect.Height - toolTipSize.Height) / 2;
            // Negative offsets are raised to 0.
            if (toolTip_x < 0) {
                toolTip_x = 0;
            }
            if (toolTip_y < 0) {
                toolTip_y = 0;
            }
            Color _toolTipColor = _dg.DisableForeColor;
            _g.DrawString(strToolTip, _disableFont, new SolidBrush(_dg.DisableForeColor), rect.Left + toolTip_x, rect.Top + toolTip_y);
            // Restores the smoothing mode saved before drawing the mask.
            _g.SmoothingMode = _backupSmoothing;
        }
        #endregion

        #region 获取单元格色彩
        /// <summary>
        /// 获取单元格前景色
        /// </summary>
        public static Color GetCellForeColor(DataGridViewEx _dg, int _rix, int _cix, DataGridViewCellStyle _cellStyle) {
            // Selection colours follow the current cell, not the selected-cells collection.
            DataGridViewCell cell = _dg.CurrentCell;
            // The selection fore colour applies on the current row when the column matches or
            // FullRowSelect is on, and only when HideSelection is off.
            Color _forecolor = (cell != null && _rix == cell.RowIndex && 
                                (_cix == cell.ColumnIndex || _dg.SelectionMode == DataGridViewSelectionMode.FullRowSelect) 
                                && !_dg.HideSelection)
                                ? _cellStyle.SelectionForeColor : _cellStyle.ForeColor;
            // A disabled grid or row overrides any selection colour with DisableForeColor.
            if (!_dg.Enabled || !_dg.GetRowEnable(_rix)) {
                _forecolor = _dg.DisableForeColor;
            }
            return _forecolor;
        }
        /// <summary>
        /// 获取单元格背景颜色
        /// </summary>
        public static Color GetCellBackColor(DataGridViewEx _dg, int _rix, int _cix, DataGridViewCellStyle _cellStyle) {
            // Reads the grid's current cell.
            DataGridViewCell cell = _dg.CurrentCell;
            // 表格背景色
            Color _backcolor = _cellStyle.BackColor;
            // 忽略单元格背景色直接返回
            if (_dg.IsIgnoreCurrentCellBackground) {
                // IsIgnoreCurrentCellBackground returns the style colour as is, skipping the
                // selection and disabled colours too.
                return _backcolor;
            }
            // Selection colours apply only when HideSelection is off.
            if (!_dg.HideSelection) {
                DataGridViewSelectionMode _selectionMode = _dg.SelectionMode;
                // 行被选中（背景按选中处理）
                if (_selectionMode == DataGridViewSelectionMode.FullRowSelect) {
                    // FullRowSelect: a row selected under MultiSelect, or the current row while
                    // its current cell is not being edited, takes the selection back colour.
                    if ((_dg.MultiSelect && _rix>=0 && _dg.Rows[_rix].Selected) 
                        || (_dg.CurrentRow != null && _rix == _dg.CurrentRow.Index && !cell.IsInEditMode)) {
                        _backcolor = _cellStyle.SelectionBackColor;
                    }
                }
                // 单元格被选中（背景按选中处理）
                else {
                    // Other modes: only the current cell takes the selection colour, and only when
                    // it is not being edited.
                    if (cell != null && _rix == cell.RowIndex
                       && _cix == cell.ColumnIndex
                       && !cell.IsInEditMode) {
                        _backcolor = _cellStyle.SelectionBackColor;
                    }
                }
            }

            // A disabled grid always uses DisableBackColor. A disabled row does so only outside
            // rounded ListView mode, because that case gets a rounded mask instead.
            if (!_dg.Enabled || !_dg.GetRowEnable(_rix) && (_dg.ViewMode != GridViewMode.ListView || _dg.ListViewItemParameters.Radius<=0)) {
                _backcolor = _dg.DisableBackColor;
            }
            return _backcolor;
        }
        #endregion
        /// <summary>
        /// 获取单元格选择框列的复选框（用于ListView模式）
        /// </summary>
        private static Image GetCheckCellIcon(DataGridViewEx _dg, DataGridViewCellPaintingEventArgs e) {
            // Resolves the checkbox column being painted.
            DataGridViewCheckBoxColumn cbCol = _dg.Columns[e.ColumnIndex] as DataGridViewCheckBoxColumn;
            Image cbImg = null;
            int _rix=e.RowIndex, _cix = e.ColumnIndex;
            // Only the Default (system) style returns an image. Any other style returns null, and the caller then
            // draws a check character.
            if (DataGridViewColumnExtension.GetCheckStyle(cbCol) == DataGridViewColumnCheckBoxStyle.Default) {
                // A disabled grid or row picks the disabled variants; the checked image is chosen
                // when the value equals the column's TrueValue.
                if (!_dg.Enabled || !_dg.GetRowEnable(_rix)) {
                    cbImg = object.Equals(e.Value, cbCol.TrueValue) ? Resources.check_system_true_disable : Resources.check_system_false_disable;
                }
                else {
                    cbImg = object.Equals(e.Value, cbCol.TrueValue) ? Resources.check_system_true : Resources.check_system_false;
                }
            }
            // Returns null for any style other than Default.
            return cbImg;
        }
        /// <summary>
        /// 绘制背景边框
        /// </summary>
        private static void DrawBackgroundImage(Graphics _g, Rectangle _rect, Image _img) {
            // The image's native width sets the tile step.
            int iw = _img.Width;
            // Fills the rectangle before tiling the image over it.
            _g.FillRectangle(new SolidBrush(Color.Red), _rect);
            // Tiles left to right until the rectangle's width is covered; the last tile may extend
            // past it.
            for (int i = 0; i < _rect.Width; i += iw) {
                int offsetX = i;
                // Each tile keeps its native width but is stretched to the rectangle height plus
                // 1, and is drawn from y = 0 rather than the rectangle's Y.
                _g.DrawImage(_img, _rect.X + offsetX, 0, _img.Width, _rect.Height + 1);
            }
        }
    }
}
