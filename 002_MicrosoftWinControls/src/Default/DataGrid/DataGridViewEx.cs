/*
 * Extends the WinForms DataGridView with owner-drawn cells, binding helpers, a check-box column
 * stored in the bound items, a primary-key set of disabled rows, tree-style expand and collapse,
 * and paging done by switching row visibility. Sources are wrapped in a BindingSource by
 * SetBindSource or rebound through the DataSource property, whose setter resets the last-seen cell
 * so OnCurrentCellChanged reports the next current cell as a change. The virtual paging methods
 * hide every row outside a window that fits a given height and then move CurrentCell, while the
 * scrolling variants move FirstDisplayedCell instead. IsResetingDataSource, IsSuspending and
 * IsProcessing are set around these rebuilds to hold back painting and change callbacks, and
 * SuspendBinding is meant to be paired with ResumeBinding so the current row comes back. Mouse
 * handlers send presses on cell hot areas to the button callbacks and clicks on the tree icon
 * column to EcRows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls.Common;
using System.Windows.Forms.VisualStyles;

namespace Microsoft.WinControls.Default.DataGrid
{
    /**
     *DataGridView 扩展控件
     *@since 2011.1
     */
    public class DataGridViewEx : DataGridView
    {
        #region 属性或字段

        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        //Grid视图模式
        private GridViewMode m_viewMode;
        /// <summary>
        /// Read by OnCellClick and OnCellMouseDown: in ListView mode, a click on a cell whose Value
        /// is null is ignored before the base handling runs.
        /// </summary>
        public GridViewMode ViewMode
        {
            get { return m_viewMode; }
            set { m_viewMode = value; }
        }

        //ListView视图项基本样式
        GridListViewItemParameters m_listViewItemParameters = new GridListViewItemParameters();
        [Browsable(false)]
        public GridListViewItemParameters ListViewItemParameters
        {
            get { return m_listViewItemParameters; }
            set { m_listViewItemParameters = value; } 
        }

        //表头背景图片
        private Image m_headerBackgroundImage;
        public Image HeaderBackgroundImage
        {
            get { return m_headerBackgroundImage; }
            set { m_headerBackgroundImage = value; }
        }

        //交叉标题组
        private ArrayList m_crossColumns = new ArrayList();
        /// <summary>
        /// Exposes the list itself, with no setter, so callers fill it directly. CreateStyleColumns
        /// reads every entry as a DataGridViewColumn and flattens cross columns into Columns.
        /// ClearColumns empties it together with Columns.
        /// </summary>
        public ArrayList CrossColumns
        {
            get { return m_crossColumns; }
        }

        //表头行数
        private int m_columnHeaderRowCount = 2;
        public int ColumnHeaderRowCount
        {
            get { return m_columnHeaderRowCount; }
            set { m_columnHeaderRowCount = value; }
        }

        //列宽集合
        private List<int> m_columnsWidth = new List<int>();

        //作用:在数据绑定情况下，可以获取真实的行数
        public int RowCount
        {
            // Hides the base RowCount. With no DataSource it reports 0 even if rows exist. With a
            // BindingSource it reports the source's item count. Any other source falls back to
            // base.RowCount. Because the property is declared new, code that sees the control as a
            // plain DataGridView still gets the base value.
            get
            {
                if (this.DataSource == null) return 0;
                if (this.DataSource is BindingSource) return (this.DataSource as BindingSource).Count;
                return base.RowCount;
            }
        }

        //用户设置的单元格行高度偏移量
        public int CellOffsetHeight { get; set; }

        //格子边框(全格子样式)
        private Color m_headerHorizontalBorderColor = Color.Empty;
        public Color HeaderHorizontalBorderColor
        {
            get { return m_headerHorizontalBorderColor; }
            set { m_headerHorizontalBorderColor = value; }
        }

        private Color m_headVerticalBorderColor = Color.Empty;
        public Color HeaderVerticalBorderColor
        {
            get { return m_headVerticalBorderColor; }
            set { m_headVerticalBorderColor = value; }
        }

        private int m_cellBorderWidth = 1;
        public int CellBorderWidth
        {
            get { return m_cellBorderWidth; }
            set { m_cellBorderWidth = value; }
        }

        //选择颜色设置
        private Color m_selectedCellBorderColor = Color.Empty;
        public Color SelectedCellBorderColor
        {
            get { return m_selectedCellBorderColor; }
            set { m_selectedCellBorderColor = value; }
        }

        private int m_selectedCellBorderWidth = 1;
        public int SelectedCellBorderWidth
        {
            get { return m_selectedCellBorderWidth; }
            set { m_selectedCellBorderWidth = value; }
        }

        //是否绘制底层边框
        private bool m_isDrawCellOutBorder = false;
        public bool IsDrawCellOutBorder
        {
            get { return m_isDrawCellOutBorder; }
            set { m_isDrawCellOutBorder = value; }
        }

        //文字绘制质量
        private TextRenderingHint m_textQuality;
        public TextRenderingHint TextQuality
        {
            get { return m_textQuality; }
            set { m_textQuality = value; }
        }

        //行头上移动行一定偏移量的单元格画刷边框颜色参数
        public bool IsRepairBorder { get; set; }

        private Color m_repairLineColor = Color.Empty;
        public Color RepairBottomLineColor
        {
            get { return m_repairLineColor; }
            set { m_repairLineColor = value; }
        }

        private int m_repairBottomLineOffsetY = -25;
        public int RepairBottomLineOffsetY
        {
            get { return m_repairBottomLineOffsetY; }
            set { m_repairBottomLineOffsetY = value; }
        }

        //表格线型是否使用自定义线条(比较细小)
        private bool m_customCellBorderVisible = true;
        public bool CustomCellBorderVisible
        {
            get { return m_customCellBorderVisible; }
            set { m_customCellBorderVisible = value; }
        }

        private Color m_borderColor = Color.Silver;
        /// <summary>
        /// Besides its use for cell borders, OnPaint uses this color for the one-pixel frame it
        /// draws when BorderStyle is FixedSingle.
        /// </summary>
        public Color CellBorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        //单元格边界距离
        public int CellBorderIndent { get; set; }

        //选中颜色缓存(用于取消控件焦点时记录颜色)
        private Color m_selectForeColor = Color.Empty;
        /// <summary>
        /// Filled in OnEnter from the RowTemplate's selection colors.
        /// </summary>
        private Color m_selectBackColor = Color.Empty;

        //控件默认颜色(用于获取焦点时重新设置)
        private Color m_defaultHeaderForeColor = Color.Empty;
        /// <summary>
        /// Normal colors captured the first time OnEnabledChanged runs, which it detects by
        /// m_defaultForeColor still being empty. Re-enabling writes these captured values back.
        /// </summary>
        private Color m_defaultHeaderBackColor = Color.Empty;
        private Color m_defaultForeColor = Color.Empty;
        private Color m_defaultBackColor = Color.Empty;
        

        //虚线框分格线
        private float[] m_cellBorderPattern;
        public float[] CellBorderPattern
        {
            get { return m_cellBorderPattern; }
            set { m_cellBorderPattern = value; }
        }

        //是否提供禁用字体支持(灰色字体)(默认灰色炫化)
        private Color m_disableForeColor = Color.Silver;
        /// <summary>
        /// Used by SetCellEnable in the default DisableMode, by OnEnabledChanged when the whole
        /// control is disabled, and by check-box list cells that have nothing to show.
        /// </summary>
        public Color DisableForeColor
        {
            get { return m_disableForeColor; }
            set { m_disableForeColor = value; }
        }

        /// <summary>
        /// SetCellEnable recolors a cell only when this equals default(CellDisableMode). Any other
        /// mode leaves the cell's colors to the drawing code.
        /// </summary>
        private CellDisableMode m_disableMode;
        public CellDisableMode DisableMode
        {
            get { return m_disableMode; }
            set { m_disableMode = value; }
        }

        //禁用状态字体
        private Font m_disableFont = null;
        public Font DisableFont
        {
            // Falls back to the control's Font while no disabled font has been set, so callers can
            // read it without a null check.
            get 
            {
                if (m_disableFont != null) return m_disableFont;
                return this.Font;

            }
            set { m_disableFont = value; }
        }

        //禁用状态背景色
        private Color m_disableBackColor = Color.WhiteSmoke;
        public Color DisableBackColor
        {
            get { return m_disableBackColor; }
            set { m_disableBackColor = value; }
        }

        //禁用状态外边框宽度
        private int m_disableBorderWidth = 5;
        public int DisableBorderWidth
        {
            get { return m_disableBorderWidth; }
            set { m_disableBorderWidth = value; }
        }

        //禁用状态椭圆框大小系数
        private int m_disableCircleScale = 6;
        public int DisableCircleScale
        {
            get { return m_disableCircleScale; }
            set { m_disableCircleScale = value; }
        }

        //单击间隔(毫秒)
        public int ClickSpeedSpan { get; set; }

        //单元格获取焦点颜色
        private Color m_currentCellForeColor = Color.Empty;
        private Color m_currentCellBackColor = Color.Empty;
        
        //是否隐藏选中
        private bool m_hideSelection = false;
        /// <summary>
        /// When true, OnLostFocus clears CurrentCell, so no cell stays highlighted while another
        /// control has focus.
        /// </summary>
        public bool HideSelection
        {
            get { return m_hideSelection; }
            set { m_hideSelection = value; }
        }

        //获取行号偏移位置(这里是行头偏移)
        public int GetRowOffsetY(int _rowIndex = -1)
        {
            // With the default -1 and a current cell, the measurement runs to the current row.
            // With -1 and no current cell the loop below does not run and only the header height
            // comes back.
            if (_rowIndex == -1 && this.CurrentCell != null) _rowIndex = this.CurrentCell.RowIndex;
            int columnHeadersHeight = this.ColumnHeadersHeight;
            // Starts from ColumnHeadersHeight, even when the headers are hidden, and adds every
            // visible row from 0 through _rowIndex, ignoring the scroll position. Example: a
            // header of 25 and visible rows 0 to 2 at 23 each, with index 2, gives 25 + 69 = 94,
            // the bottom of row 2 in an unscrolled grid.
            for (int i = 0; i <= _rowIndex; i++)
            {
                if(Rows[i].Visible) columnHeadersHeight = columnHeadersHeight + Rows[i].Height;
            }
            return columnHeadersHeight;
        }

        //行最小高度
        public int MinRowHeight { get; set; }

        //行状态图标列表
        private ImageList m_rowStateIconList;
        public ImageList RowStateIconList
        {
            get { return m_rowStateIconList; }
            set { m_rowStateIconList = value; }
        }
        
        //行状态指示对象
        private string m_rowStateIconFieldName;
        public string RowStateIconFieldName
        {
            get { return m_rowStateIconFieldName; }
            set { m_rowStateIconFieldName = value; }
        }

        //横向图标偏移
        public int RowStateIconOffsetX { get;set; }

        //竖向图标偏移
        public int RowStateIconOffsetY { get; set; }

        //忽略自绘图标<禁用>
        public bool IgnoreCustomDraw { get; set; }

        //忽略最后一行(最后一行只显示一半时不绘制)
        public bool IsIgnoreHalfRow { get; set; }

        //绑定源
        public new object DataSource
        {
            get { return base.DataSource; }
            set 
            {
                // Forgetting the last-seen cell makes OnCurrentCellChanged treat the next current
                // cell as new, so the custom change callbacks fire even if the same row and column
                // index becomes current again after the rebind.
                m_lastRowIndex = -1;
                m_lastColIndex = -1;
                base.DataSource = value; 
            }
        }

        //绑定管理器
        CurrencyManager m_bindManager;

        //树型结构配置
        ListTreeViewConfig m_treeConfig = new ListTreeViewConfig();
        /// <summary>
        /// Tree handling runs only when ValidateTreeConfig finds EcIconPropertyName,
        /// StatusPropertyName, ParentPropertyName and ChildListName all set. A null or partial
        /// config turns the expand and collapse logic off.
        /// </summary>
        [Browsable(false)]
        public ListTreeViewConfig TreeConfig 
        {
            get { return m_treeConfig; }
            set { m_treeConfig = value; }
        }

        //系统键盘处理开关
        public bool SuppressKeyPress { get; set; }

        //上一次按下Entry按键时间
        DateTime m_lastEnterTime = DateTime.Now;

        //是否忽略折叠操作
        public bool IsIgnoreEc { get; set; }

        //是否刷新折叠时的滚动条
        bool m_isRefreshVisibleRangeWhenEc = true;
        /// <summary>
        /// When true, EcRows recomputes the visible window with ResetVisibleRange using the
        /// parent's height after each expand or collapse.
        /// </summary>
        public bool IsRefreshVisibleRangeWhenEc
        {
            get { return m_isRefreshVisibleRangeWhenEc; }
            set { m_isRefreshVisibleRangeWhenEc = value; }
        }

        //最后一个当前行索引
        int m_lastRowIndex = -1;
        /// <summary>
        /// Together with m_lastRowIndex, this is the cell OnCurrentCellChanged last reported. -1
        /// means none, so the next current cell always counts as a change. The DataSource setter,
        /// the SetBindSource overloads and SetListViewSource reset it, as does RestLastCell when no
        /// cell is current.
        /// </summary>
        int m_lastColIndex = -1;

        //主键字段(数据模型中必须有此字段)
        public string PrimaryKeyField { get; set; }

        //选择列名称(数据模型中必须有此字段)
        public string CheckColumnName { get; set; }

        //是否正在重置数据源
        bool m_isResetingDataSource = false;
        /// <summary>
        /// Setting it to false calls Refresh, so the end of every batch update repaints. While it
        /// is true, OnCellPainting gives cells of the current row only the background fill.
        /// </summary>
        internal bool IsResetingDataSource
        {
            get { return m_isResetingDataSource; }
            set 
            { 
                m_isResetingDataSource = value;
                if (!value) this.Refresh();
            }
        }

        //当前设置的行是否处于可视区域
        bool m_currentRowOffsetHeightVisible = true;
        public bool CurrentRowOffsetHeightVisible
        {
            get { return m_currentRowOffsetHeightVisible; }
            set 
            {
                // The setter runs its side effects even when the value is unchanged. Turning it on
                // records the first visible row so ResetVisibleRange() can scroll back to it
                // later. Turning it off gives every row its stored height back through
                // RestoreRowsNormalHeight. Either way CurrentRowOffsetVisibleChanged is raised
                // with null arguments.
                m_currentRowOffsetHeightVisible = value;
                if (value) m_firstVisibleRowIndexBeforeCurrentOffsetVisible = this.FirstVisibleRowIndex;
                else this.RestoreRowsNormalHeight();
                if (CurrentRowOffsetVisibleChanged != null) CurrentRowOffsetVisibleChanged(this, null);
            }
        }

        //当前行的偏移高度
        public int CurrentRowOffsetHeight { get; set; }

        //第一个看到的行索引
        public int FirstVisibleRowIndex
        { 
            get
            {
                // Mono keeps FirstDisplayedCell only as set; the first displayed row stands in (-1 when none, as on Windows)
                if (this.FirstDisplayedCell == null) return this.Rows.GetFirstRow(DataGridViewElementStates.Displayed);
                return FirstDisplayedCell.RowIndex;
            }
        }

        //最后一个可见行的索引
        public int EndVisibleRowIndex 
        {
            // Walks down from the first visible row, skipping hidden rows, and keeps the last row
            // whose bottom still fits within the control's full Height minus the header height
            // when headers are shown. Example: Height 100 and header 25 leave 75; with 23-pixel
            // rows, three rows fit (69) and a fourth would reach 92, so the third one's index
            // comes back. Returns -1 when there is no first visible row or when even that row does
            // not fit.
            get 
            {
                int firstVisibleRowIndex = this.FirstVisibleRowIndex;
                if (firstVisibleRowIndex == -1) return -1;
                int lastVisibleRowIndex = -1;
                int height = 0;
                int offset = this.ColumnHeadersVisible ? this.ColumnHeadersHeight : 0;
                for (int i = firstVisibleRowIndex; i < this.Rows.Count; i++)
                {
                    DataGridViewRow empty = this.Rows[i];
                    if (empty.Visible)
                    {
                        if (height + empty.Height > this.Height - offset) break;
                        lastVisibleRowIndex = i;
                        height = height + empty.Height;
                    }
                    
                }
                return lastVisibleRowIndex;
            }
        }

        //是否忽略选择(禁用)
        public bool IsIgnoreCurrentCellBackground { get; set; }

        /// <summary>
        /// Set when CurrentRowOffsetHeightVisible is turned on and read by ResetVisibleRange() to
        /// scroll back to it once the offset is turned off.
        /// </summary>
        int m_firstVisibleRowIndexBeforeCurrentOffsetVisible = 0;

        //是否启用自定义多选
        public bool IsApplyCustomMutilSelect { get; set; }

        //设置禁用行
        Dictionary<string, bool> m_disableDictionary = new Dictionary<string, bool>();

        //抖动时禁用控件
        public bool IsSuspending { get; set; }

        //抖动时允许显示的第一行的索引
        int m_suspendFirstVisibleIndex = 0;
        /// <summary>
        /// While IsSuspending is set, IsHide treats every row above this index as hidden, so
        /// OnCellPainting draws only its border. SuspendBinding stores the first visible row here,
        /// and ResetVisibleRange uses it with m_suspendRowIndex to keep the current row at the same
        /// distance from the top.
        /// </summary>
        public int SuspendFirstVisibleIndex
        {
            get { return m_suspendFirstVisibleIndex; }
            set { m_suspendFirstVisibleIndex = value; }
        }

        //是否处于操作之中
        internal bool IsProcessing { get; set; }

        //MouseDown清空点事件时间
        DateTime m_beforeCellClickTime;

        //MouseDown之前的当前索引
        int m_beforeMouseDownCurrentIndex;

        //鼠标按下时的点击区域
        HotArea m_mouseDownArea;

        //是否鼠标动态改变光标形状
        bool m_isChangeCursorWhenMouseMove = true;
        /// <summary>
        /// When true, OnCellMouseMove shows the hand cursor over an enabled hot area and the
        /// default cursor everywhere else in the cells.
        /// </summary>
        public bool IsChangeCursorWhenMouseMove
        {
            get { return m_isChangeCursorWhenMouseMove; }
            set { m_isChangeCursorWhenMouseMove = value; }
        }

        bool m_isSetFocusWhenClick = true;
        /// <summary>
        /// When true, OnCellMouseDown calls Focus before the base handler processes the press.
        /// </summary>
        public bool IsSetFocusWhenClick
        {
            get { return m_isSetFocusWhenClick; }
            set { m_isSetFocusWhenClick = value; }
        }

        /// <summary>
        /// The current cell saved by SuspendBinding, or -1 and -1 when there was none.
        /// ResumeBinding selects column 0 of the saved row, clamped to the last row, and
        /// ResetVisibleRange uses the saved row with SuspendFirstVisibleIndex.
        /// </summary>
        int m_suspendRowIndex = 0;
        int m_suspendColIndex = 0;

        #endregion

        #region 事件

        //单元格值请求事件
        public DataGridViewCellValueEventHandler AfterCellValueNeeded;

        //编辑控件的事件
        public DataGridViewCellEventHandler BeforeShowCellEditControl;

        //编辑控件的事件
        public DataGridViewCellEventHandler AfterShowCellEditControl;

        //过滤器确认事件(静态方法)
        public AfterFilterConfirmHandler AfterFilterConfirm;

        //刷新单元格项
        public GetCellItemContentHandler GetCellItemContentHandler;

        //获取默认单元格内容
        public GetDefaultCellContentHandler GetDefaultCellContentHandler;

        //按钮单击事件
        public CellButtonClickHandler BeforeButtonClick;
        /// <summary>
        /// BeforeButtonClick and AfterButtonClick are public delegate fields rather than events, so
        /// any caller can invoke or overwrite them. AfterButtonClick is raised from OnCellMouseUp
        /// with the cell, a Button whose Name carries the hot area's Action, and the row that was
        /// current before the press.
        /// </summary>
        public CellButtonClickHandler AfterButtonClick;

        //按钮事件<禁用>
        public KeyEventHandler PressKeyDown;

        //按钮事件(这个事件用于当前控件的Enter键非导航动作)
        public KeyEventHandler CustomKeyDown;

        //单元格单击事件
        public DataGridViewCellEventHandler AfterCellClick;

        //单元格鼠标按下
        public CustomDataGridViewCellMouseEventHandler AfterCellMouseDownClick;

        //折叠事件
        public EventHandler AfterEc;

        //当前焦点改变
        public EventHandler CustomCurrentCellChanged;

        //当前行改变
        public EventHandler CustomCurrentRowChanged;

        //首次获取当前单元格边框颜色
        public GetCellBorderColorHandler GetCellBorderColorHandler;

        //当前行偏移高度可见状态改变
        public EventHandler CurrentRowOffsetVisibleChanged;

        //自绘Spinner
        public BeforeDrawDefaultNumericSpinnerHandler BeforeDrawDefaultNumericSpinner;

        #endregion

        #region 公开方法

        /**
         * 构造函数
         * @since 2013.5
         */
        public DataGridViewEx()
        {
            // InitializeComponent turns VirtualMode on, which routes the values of cells the grid
            // cannot bind itself through OnCellValueNeeded and SetCellValue.
            this.InitializeComponent();
            //设置双缓冲
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            // Both click timestamps start long in the past, so the first mouse-down and the first
            // click are never held back by ClickSpeedSpan.
            this.m_beforeCellClickTime = new DateTime(2000,01,01);
            this.m_lastClickTime = new DateTime(2000,01,01);
        }

        System.ComponentModel.IContainer components;
        /// <summary>
        /// A 50 ms timer started by AsyncSetCurrentCell. Its tick selects the cell stored in
        /// m_currix and m_curcix.
        /// </summary>
        Timer timerSetCurrentCell;

        /**
         * 初始化界面
         * @since 2013.5
         */
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerSetCurrentCell = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // timerSetCurrentCell
            // 
            this.timerSetCurrentCell.Interval = 50;
            this.timerSetCurrentCell.Tick += new System.EventHandler(this.timerSetCurrentCell_Tick);
            // 
            // dataGridViewEx
            // 
            this.RowTemplate.Height = 23;
            this.VirtualMode = true;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        

        /// <summary>
        /// Stops the timer first, so each AsyncSetCurrentCell call acts once. It sets Selected
        /// rather than CurrentCell, so the current cell does not move. If the stored indices are
        /// out of range by the time the tick fires, the exception is dropped by the empty catch.
        /// </summary>
        private void timerSetCurrentCell_Tick(object sender, EventArgs e)
        {
            this.timerSetCurrentCell.Stop();
            try
            {
                this.Rows[m_currix].Cells[m_curcix].Selected = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hooked to each filter form by ShowFilterForm. The form's Tag is the column it filters.
        /// While the form is shown the header takes the filter's colors, and Color.Empty on hide
        /// lets the header fall back to the grid's header style.
        /// </summary>
        private void filterDialog_visibleChanged(object sender, EventArgs e)
        {
            Form control = sender as Form;
            DataGridViewColumn tag = (sender as Form).Tag as DataGridViewColumn;
            DataGridViewColumnHeaderCell headerCell = tag.HeaderCell;
            ColumnFilterConfig filter = tag.GetFilter();
            if (!control.Visible)
            {
                headerCell.Style.ForeColor = Color.Empty;
                headerCell.Style.BackColor = Color.Empty;
            }
            else
            {
                headerCell.Style.ForeColor = filter.ForeColor;
                headerCell.Style.BackColor = filter.BackColor;
            }
        }

        /// <summary>
        /// Passes the filtered column, taken from the form's Tag, and the form's ReturnObject to
        /// AfterFilterConfirm. Nothing happens when no handler is set.
        /// </summary>
        private void filterDialog_confirm(object sender, EventArgs e)
        {
            if (this.AfterFilterConfirm != null)
            {
                FrmColumnFilter filword = sender as FrmColumnFilter;
                DataGridViewColumn tag = filword.Tag as DataGridViewColumn;
                object returnObject = filword.ReturnObject;
                this.AfterFilterConfirm(tag,returnObject);
            }
        }

        /**
         * 手动创建样式列
         * @since 2013.5
         */
        public void CreateStyleColumns()
        {
            // Columns is cleared first, so calling this again rebuilds the columns rather than
            // adding them twice. Cross columns are flattened depth first by CreateStyleColumn, so
            // leaf columns appear in the order they are nested, and plain columns are added as
            // they are.
            this.Columns.Clear();
            this.SuspendLayout();
            foreach (DataGridViewColumn column in this.CrossColumns)
            {
                if (column is DataGridViewCrossColumn)
                {
                    this.CreateStyleColumn(column as DataGridViewCrossColumn);
                }
                else
                {
                    this.Columns.Add(column);
                }
            }
            this.ResumeLayout();
        }

        /**
         * 设置行的颜色风格
         * @param _rowIndex 行索引
         * @param _foreColor 文字颜色
         * @param _bkcolor 背景颜色
         * @since 2013.5
         */
        public void SetRowColor(int _rowIndex, Color _foreColor, Color _backColor)
        {
            // Checks against the overriding RowCount, so with no DataSource every row index
            // returns here, and with a BindingSource the bound item count is the limit.
            if (_rowIndex > this.RowCount - 1) return; 
            foreach (DataGridViewCell cell in this.Rows[_rowIndex].Cells)
            {
                cell.Style.ForeColor = _foreColor;
                cell.Style.BackColor = _backColor;
                // The selection colors get the same values, so selecting the row does not change
                // its look.
                cell.Style.SelectionForeColor = _foreColor;
                cell.Style.SelectionBackColor = _backColor;
            }
        }
        
        /**
         * 设置绑定源
         * @param _source 数据源
         * @since 2013.7
         */
        public void SetBindSource(object _source)
        {
            this.SetBindSource(_source, false);
        }

        /**
         * 设置绑定源(支持动态深拷贝)
         * @param _source 数据源
         * @param _isCopy 是否深拷贝
         * @since 2013.7
         */
        public void SetBindSource(object _source, bool _isCopy)
        {
            // Each call wraps the source in a new BindingSource, dropping the previous one, and
            // m_bindManager keeps its CurrencyManager for StartBinding. An exception stops the
            // steps where it happened and is not reported, so the earlier DataSource may remain.
            try
            {
                this.m_lastRowIndex = -1;
                this.m_lastColIndex = -1;
                // With _isCopy the grid binds to whatever Serial.Copy returns, in place of the
                // caller's object.
                if (_isCopy) _source = Serial.Copy(_source);
                BindingSource bindSource = new BindingSource();
                bindSource.DataSource = _source;
                this.DataSource = bindSource;
                this.m_bindManager = bindSource.CurrencyManager;
            }
            catch
            {
            }
        }

        /**
         * 设置绑定源
         * @param _source 数据源
         * @since 2014.3
         */
        public void SetBindSource<T>(List<T> _source) where T:class
        {
            this.SetBindSource<T>(_source, false);
        }

        /**
         * 设置绑定源
         * @param _source 数据源
         * @since 2014.3
         */
        public void SetBindSource<T>(List<T> _source, bool _isCopy) where T : class
        {
            try
            {
                this.m_lastRowIndex = -1;
                this.m_lastColIndex = -1;
                // The copy is cast back with as, so if Serial.Copy returns another type, _source
                // becomes null here.
                if (_isCopy) _source = Serial.Copy(_source) as List<T>;
                object showSource = null;
                // With a complete TreeConfig, the list goes through ListTreeViewTool.GetView with
                // the tree settings and that result is bound. Otherwise the list itself is bound.
                if (ValidateTreeConfig())
                {
                    showSource = ListTreeViewTool.GetView<T>(_source, TreeConfig);
                }
                else
                {
                    showSource = _source;
                }
                BindingSource bindSource = new BindingSource();
                bindSource.DataSource = showSource;
                this.DataSource = bindSource;
                this.m_bindManager = bindSource.CurrencyManager;
            }
            catch
            {
            }
        }

        /**
         * 重置数据源
         * @param _dataSource 数据源
         */
        public void ResetBindingSource(object _dataSource, bool _isClearCurrentCell = true)
        {
            // DataSource must already be a BindingSource, such as one set by SetBindSource. With
            // any other source bindSource is null and the next line throws.
            BindingSource bindSource = this.DataSource as BindingSource;
            // Binding is suspended while the source is swapped and resumed before the per-item
            // resets in RefreshBinding push the new values into the rows.
            bindSource.SuspendBinding();
            bindSource.DataSource = _dataSource;
            bindSource.ResetBindings(false);
            bindSource.ResumeBinding();
            this.RefreshBinding();
            // By default the current cell is cleared after the rebind. Pass false to keep it.
            if (_isClearCurrentCell) this.CurrentCell = null;
        }

        /**
         * 清空绑定数据
         * @since 2014.8
         */
        public void ClearBinding()
        {
            // DataSource is then cleared through the overriding setter, which also resets the
            // last-seen cell indices.
            Rows.Clear();
            this.DataSource = null; 
        }

        /**
         * 重新绑定数据
         * @since 2013.6
         */
        public void RefreshBinding()
        {
            // ResetItem on every index makes the BindingSource raise a change for each item, so
            // the grid reads values that were changed in place again. DataSource must be a
            // BindingSource.
            BindingSource bindSource = this.DataSource as BindingSource;
            int count = bindSource.Count;
            for (int i = 0; i < count; i++)
            {
                bindSource.ResetItem(i);
            }
        }

        /**
         * 重新绑定数据
         * @param _dataSource(必须确保集合里的元素与绑定源集合中的元素的内存地址相同)
         * @since 2014.3
         */
        public void RefreshBinding<T>(List<T> _dataSource) where T:class
        {
            //清空Rows中的数据
            for (int i = 0; i < Rows.Count; i++)
            {
                // Each grid row whose bound item is not in _dataSource by reference (== on object)
                // is removed, so an equal copy does not count as present. The i-- after RemoveAt
                // keeps the scan on the row that moved into the freed index. The work grows with
                // rows times list size.
                object data = Rows[i].DataBoundItem;
                bool isContain = false;
                foreach (T item in _dataSource)
                {
                    if (data == item)
                    {
                        isContain = true;
                        break;
                    }
                }
                if (!isContain)
                {
                    Rows.RemoveAt(i);
                    i--;
                }
            }

            //强制绑定
            BindingSource bindSource = this.DataSource as BindingSource;
            int count = bindSource.Count;
            for (int i = 0; i < count; i++)
            {
                bindSource.ResetItem(i);
            }
        }

        /**
         * 停止绑定
         */
        public void StopBinding()
        {
            // m_bindManager is cleared first, so with no DataSource a later StartBinding does
            // nothing.
            this.m_bindManager = null;
            if (this.DataSource == null) return;
            // Looks the manager up through BindingContext, so this also works for sources not
            // bound through SetBindSource, and saves it for StartBinding to resume.
            CurrencyManager bindManager = (CurrencyManager)this.BindingContext[this.DataSource];
            if (bindManager == null) return;
            // The manager is stored so StartBinding resumes the same one.
            this.m_bindManager = bindManager;
            bindManager.SuspendBinding();
        }

        /**
         * 重新开始绑定
         */
        public void StartBinding()
        {
            // Resumes only the manager held from StopBinding or a SetBindSource overload. Without
            // one it returns.
            if (m_bindManager == null) return;
            m_bindManager.ResumeBinding();
        }

        /**
         * 抖动时禁用绑定
         * @since 2013.6
         */
        public void SuspendBinding()
        {
            //阻止控件事件对时间的侦听(及时刷新)
            this.IsSuspending = true;
            // Setting IsResetingDataSource to true does not refresh; only setting it to false
            // does. Because IsSuspending is set first, clearing CurrentCell below returns early in
            // OnCurrentCellChanged and raises neither the base event nor the custom callbacks.
            this.IsResetingDataSource = true;

            //备份当前行的坐标
            if (this.CurrentCell != null)
            {
                // The first visible row and the current cell are saved so that ResumeBinding and
                // ResetVisibleRange can bring back the same row at the same offset from the top.
                this.m_suspendFirstVisibleIndex = this.GetFirstVisibleRowIndex();
                this.m_suspendRowIndex = this.CurrentCell.RowIndex;
                this.m_suspendColIndex = this.CurrentCell.ColumnIndex;
            }
            else
            {
                // -1 marks that no cell was current. ResumeBinding then selects nothing, and
                // ResetVisibleRange picks row 0 for it only when the computed row falls outside
                // the list.
                m_suspendRowIndex = -1;
                m_suspendColIndex = -1;
            }
            //cancel current cell
            this.CurrentCell = null;
            BindingSource bind = this.DataSource as BindingSource;
            // Only a BindingSource is suspended. Any other data source keeps sending its changes.
            if (bind != null) bind.SuspendBinding();
        }

        /**
         * 开启绑定
         * @since 2013.6
         */
        public void ResumeBinding(bool _isResetCurrentRow=true)
        {
            //恢复数据关联
            if (_isResetCurrentRow)
            {
                BindingSource bind = this.DataSource as BindingSource;
                if (bind != null) bind.ResumeBinding();
                //恢复当前行指向
                if (this.Rows.Count > 0)
                {
                    // A saved row past the end, because the list shrank, is clamped to the last
                    // row. Example: saved row 12 with 10 rows selects row 9. A saved -1 selects
                    // nothing.
                    int ix = m_suspendRowIndex >= this.Rows.Count ? this.Rows.Count - 1 : m_suspendRowIndex;
                    // IsSuspending is still set here, so this change of current cell raises no
                    // change callbacks.
                    if (ix >= 0 && ix < this.Rows.Count) this.CurrentCell = this.Rows[ix].Cells[0];
                }
                else
                {
                    this.CurrentCell = null;
                }
            }

            //恢复抖动状态
            this.IsResetingDataSource = false;
            // The IsResetingDataSource setter just above has already refreshed while IsSuspending
            // was still set, hiding rows above SuspendFirstVisibleIndex. The explicit Refresh
            // below, after IsSuspending is cleared, draws every row.
            this.IsSuspending = false;
            this.Refresh();
        }

        /**
         * 移除当前行要移除的元素
         * @param _rowIndex 行索引
         * @param _dataSource 数据源
         * @param _isCanleCurrentCell 是否取消当前选中行
         */
        public void RomoveBindingRow(int _rowIndex, object _dataSource, bool _isCancelCurrentCell = true)
        {
            // Suspends binding, removes the grid row, then calls Remove with the row's bound item
            // on _dataSource through Assemble.Call. The caller therefore passes the list behind
            // the grid, or one holding the same items. ResumeBinding then brings back the current
            // row, clamped to the new count.
            this.SuspendBinding();
            if (_isCancelCurrentCell) this.CurrentCell = null;
            object source = this.DataSource;
            object value = this.Rows[_rowIndex].DataBoundItem;
            this.Rows.RemoveAt(_rowIndex);
            object list=_dataSource;
            Assemble.Call(list, "Remove", value);
            this.ResumeBinding(true);
        }

        /**
         * 设置ListView视图数据源(按列数将集合分组成行)
         * @param _list 数据集合
         * @param _columnCount 每行显示的列数
         */
        public void SetListViewSource<T>(List<T> _list, int _columnCount)
        {
            // The last-seen indices are reset before the column count is checked, so a
            // non-positive count returns without binding but still forgets the last cell.
            this.m_lastRowIndex = -1;
            this.m_lastColIndex = -1;
            if (_columnCount <= 0) return;
            List<GridListViewItemData> items = new List<GridListViewItemData>();
            GridListViewItemData itemData = null;
            for (int i = 0; i < _list.Count; i++)
            {
                // Item i goes into property "C" + (i % _columnCount) of row i / _columnCount.
                // Example: 7 items with 3 columns give three rows holding items 0-2, 3-5 and 6,
                // the last with only C0 filled. The list is bound directly, not through a
                // BindingSource.
                if (i == 0 || i % _columnCount == 0)
                {
                    itemData = new GridListViewItemData();
                    items.Add(itemData);
                }
                int columnIndex = i % _columnCount;
                Entity.SetProperty(itemData, "C" + columnIndex.ToString(), _list[i]);
            }
            this.DataSource = items;
        }

        /**
         * 重置数据源
         * @since 2013.6
         */
        public void ResetDataSource()
        {
            // Setting null and then the same object, both through the overriding setter, rebinds
            // the grid to its current source and resets the last-seen cell.
            object ds = this.DataSource;
            this.DataSource = null;
            this.DataSource = ds;
        }

        /**
         * 清除数据
         * @since 2012.12
         */
        public void ClearData()
        {
            // The grid is unbound while the store is emptied, then the same object is bound again.
            // A BindingSource is cleared through its list, and a DataView clears its whole table
            // rather than only the rows it shows. For other sources the list returned by
            // Entity.ConvertObjectToList is cleared, which empties the source only when that call
            // returns the source list itself.
            object ds = this.DataSource;
            this.DataSource = null;
            if (ds is BindingSource) (ds as BindingSource).Clear();
            else if (ds is DataTable) (ds as DataTable).Rows.Clear();
            else if (ds is DataView) (ds as DataView).Table.Rows.Clear();
            else Entity.ConvertObjectToList<object>(ds).Clear();
            this.DataSource = ds;
        }

        /**
         * 设置空数据源
         * @since 2013.3
         */
        public void SetEmptyDataSource() 
        {
            // Unbinds first and then clears the rows of the now unbound grid.
            DataSource = null;
            this.Rows.Clear(); 
        } 

        /**
         * 清除列
         * @since 2013.2
         */
        public void ClearColumns()
        {
            // Any exception is swallowed. If Columns.Clear throws, CrossColumns keeps its entries.
            try
            {
                Columns.Clear();
                CrossColumns.Clear();
            }
            catch
            {
            }
        }

        /**
         * 清除单元格为0的值
         * @since 2013.5
         */
        public void ClearCellZero(int _rowIndex, int _colIndex)
        {
            // Only columns whose ValueType name, lower-cased, starts with "int" (Int16, Int32,
            // Int64) or equals "decimal" are handled. A zero is replaced by an empty string in the
            // cell itself. The column's ValueType must be set.
            DataGridViewEx dgv = this;
            if (_rowIndex < 0 || _colIndex < 0) return;
            DataGridViewColumn column = dgv.Columns[_colIndex];
            DataGridViewCell cell = dgv.Rows[_rowIndex].Cells[_colIndex];
            string name = column.ValueType.Name.ToLower();
            if (name.Substring(0, 3) == "int" || name == "decimal")
            {
                // The value is parsed from its ToString text, so "0.00" also counts as zero, and a
                // non-numeric or empty text makes Decimal.Parse throw.
                if(cell.Value != null && Decimal.Parse(cell.Value.ToString())==Decimal.Zero) cell.Value = "";
            }
        }

        /**
         * 清除单元格为0的值
         * @since 2013.5
         */
        public void ClearCellZero(DataGridViewCellFormattingEventArgs e)
        {
            // Formatting-time variant: it reads the stored cell value but writes the empty string
            // only to e.Value, so the display shows nothing while the bound value stays zero.
            int rowIndex = e.RowIndex;
            int colIndex=e.ColumnIndex;
            if (rowIndex < 0 || colIndex < 0) return;
            DataGridViewEx dgv = this;
            DataGridViewColumn column = dgv.Columns[colIndex];
            DataGridViewCell cell = dgv.Rows[rowIndex].Cells[colIndex];
            string name = column.ValueType.Name.ToLower();
            if (name.Substring(0, 3) == "int" || name == "decimal")
            {
                // An empty-string value is skipped before parsing, so only non-empty texts reach
                // Decimal.Parse.
                if (cell.Value != null && cell.Value.ToString() != "" && Decimal.Parse(cell.Value.ToString()) == Decimal.Zero) e.Value = "";
            }
        }

        /**
         * 清除所有的选中项
         * @since 2013.5
         */
        public void ClearChecked()
        {
            //数据必须被选中
            if (!this.IsExistCheckRows(false)) return;
            // Returns early unless at least one enabled row is checked. Each row's bound item then
            // gets the column's FalseValue: DataRow and DataRowView items by column name, others
            // through Entity.SetProperty with CheckColumnName as the property name. One Refresh
            // follows at the end.
            string columnName = this.CheckColumnName;
            DataGridViewCheckBoxColumn column = this.Columns[columnName] as DataGridViewCheckBoxColumn;
            for (int i = 0; i < Rows.Count; i++)
            {
                object data= Rows[i].DataBoundItem;
                if (data is DataRow)
                {
                    (data as DataRow)[columnName] = column.FalseValue;
                }
                else if (data is DataRowView)
                {
                    (data as DataRowView)[columnName] = column.FalseValue;
                }
                else
                {
                    Entity.SetProperty(data, columnName, column.FalseValue);
                }
            }
            this.Refresh();
        }

        /**
         * 所有的行都选中
         * @since 2013.7
         */
        public void CheckedAll()
        {
            //数据必须被选中
            string columnName = this.CheckColumnName;
            // Unlike ClearChecked, no check precedes this, so CheckColumnName has to name an
            // existing DataGridViewCheckBoxColumn: the as cast gives null otherwise and reading
            // TrueValue throws.
            DataGridViewCheckBoxColumn column = this.Columns[columnName] as DataGridViewCheckBoxColumn;
            for (int i = 0; i < Rows.Count; i++)
            {
                object data = Rows[i].DataBoundItem;
                if (data is DataRow)
                {
                    (data as DataRow)[columnName] = column.TrueValue;
                }
                else if (data is DataRowView)
                {
                    (data as DataRowView)[columnName] = column.TrueValue;
                }
                else
                {
                    Entity.SetProperty(data, columnName, column.TrueValue);
                }
            }
            this.Refresh();
        }

        //选中最后一行
        public void CheckedLastOne()
        {
            //数据必须被选中
            string columnName = this.CheckColumnName;
            // The last row gets TrueValue and every other row FalseValue, leaving exactly one
            // checked row. Example: 4 rows leave rows 0-2 unchecked and row 3 checked. With no
            // rows only the Refresh runs.
            DataGridViewCheckBoxColumn column = this.Columns[columnName] as DataGridViewCheckBoxColumn;
            int count = this.Rows.Count;
            if (count > 0)
            {
                for (int i = 0; i < Rows.Count; i++)
                {
                    object data = Rows[i].DataBoundItem;
                    if (data is DataRow)
                    {
                        (data as DataRow)[columnName] = i == count - 1 ? column.TrueValue : column.FalseValue;
                    }
                    else if (data is DataRowView)
                    {
                        (data as DataRowView)[columnName] = i == count - 1 ? column.TrueValue : column.FalseValue;
                    }
                    else
                    {
                        Entity.SetProperty(data, columnName, i == count - 1 ? column.TrueValue : column.FalseValue);
                    }
                }
            }
            this.Refresh();
        }

        /**
         * 向上跳转一段(虚拟绑定)
         * @since 2013.3
         */
        public void SkipUp(int _viewHeight)
        {
            // Virtual paging step upward: rows outside the window are hidden rather than scrolled,
            // and _viewHeight is the height the window must fit.
            if (this.Rows.Count == 0 || this.CurrentRow==null) return;

            //如果当前项在显示范围之中,则不进行跳转
            int firstRowIndex = CellDrawTool.GetFirstVisibleRowIndex(this);
            // Nothing to do at row 0 or when CellDrawTool finds no visible row.
            if (firstRowIndex < 0 || this.CurrentRow.Index == 0) return;

            // While the current row is below the first visible row, the row above is on the page:
            // it is made visible and current without rebuilding, since a hidden row cannot hold
            // the current cell.
            if (this.CurrentRow.Index > firstRowIndex)
            {
                this.Rows[this.CurrentRow.Index - 1].Visible = true;
                this.CurrentCell = this.Rows[this.CurrentRow.Index - 1].Cells[0];
                return;
            }

            //开始跳转
            this.IsResetingDataSource = true;

            this.CurrentCell = null;
            //上移一行
            int height = 0;
            // Rebuilds the window from the row above the old first row. A row is shown while the
            // running height stays within _viewHeight minus the header height plus 2 pixels; the
            // total keeps growing for hidden rows, so every row after the first misfit is hidden
            // too. Example: view 120, header 25, rows of 23 give a limit of 97; four rows (92)
            // show and the fifth, at 115, is hidden.
            for (int i = firstRowIndex - 1; i < this.Rows.Count; i++)
            {
                DataGridViewRow row = this.Rows[i];
                if (height + row.Height <= _viewHeight - this.ColumnHeadersHeight+2)
                {
                    row.Visible = true;
                }
                else
                {
                    row.Visible = false;
                }
                height = height + row.Height;
            }
            // The new top row is forced visible and becomes current.
            this.Rows[firstRowIndex - 1].Visible = true;
            this.CurrentCell = this.Rows[firstRowIndex - 1].Cells[0];

            //完成跳转
            this.IsResetingDataSource = false;
            this.Refresh();
        }

        /**
         * 向下跳一段(虚拟绑定)
         * @since 2013.3
         */
        public void SkipDown(int _viewHeight)
        {
            // Virtual paging step downward, the mirror of SkipUp(int): the window is rebuilt so it
            // ends one row lower.
            if (this.Rows.Count == 0) return;

            //如果当前项在显示范围之中,则不进行跳转
            int lastRowIndex = CellDrawTool.GetLastVisibleRowIndex(this);
            // Nothing to do when no visible row is found or the current row is already the last
            // one.
            if (lastRowIndex == -1 || this.CurrentRow.Index == this.Rows.Count - 1) return;

            // While the current row is above the last visible row, the next row is on the page and
            // only becomes current.
            if (this.CurrentRow.Index < lastRowIndex)
            {
                this.Rows[this.CurrentRow.Index + 1].Visible = true;
                this.CurrentCell = this.Rows[this.CurrentRow.Index + 1].Cells[0];
                return;
            }

            //开始跳转
            this.IsResetingDataSource = true;
            this.CurrentCell = null;
            int height = 0;
            // Walks upward from the row just below the old last visible row, so the new window
            // ends on that row. Rows are shown while the running height fits the same limit as
            // SkipUp(int), and everything above them down to row 0 is hidden. Rows below the new
            // last row keep their earlier visibility.
            for (int i = lastRowIndex + 1; i >= 0; i--)
            {
                DataGridViewRow row = this.Rows[i];
                if (height + row.Height <= _viewHeight - this.ColumnHeadersHeight + 2)
                {
                    row.Visible = true;
                }
                else
                {
                    row.Visible = false;
                }
                height = height + row.Height;
            }
            // The row that entered at the bottom is forced visible and becomes current.
            this.Rows[lastRowIndex + 1].Visible = true;
            this.CurrentCell = this.Rows[lastRowIndex + 1].Cells[0];

            //完成跳转
            this.IsResetingDataSource = false;
            this.Refresh();
        }

        /**
         * 向上翻页(虚拟绑定,没有当前项)
         * @param _viewHeight 控件显示区域的高度
         * @since 2013.3
         */
        public void PageUp(int _viewHeight)
        {
            // Virtual page upward: _viewHeight is the height the window of visible rows must fit.
            if (this.Rows.Count == 0) return;
            
            this.CurrentCell = null;
            this.ResetVisibleRange(_viewHeight, 0, false, true);
            int firstRowIndex = CellDrawTool.GetFirstVisibleRowIndex(this);
            // Nothing to page when no row is visible or row 0 is already the first visible row.
            if (firstRowIndex <= 0) return; 

            //重新寻找第一行
            this.IsResetingDataSource = true;
            int height = 0;
            this.CurrentCell = null;
            // Fills backward from the row above the old first row, showing rows while the running
            // height fits the view limit (view height minus header height plus 2) and hiding the
            // rest. The second loop continues with the same running total from the old first row
            // downward, so rows of the old page stay visible only while space is left.
            for (int i = firstRowIndex - 1; i >= 0; i--)
            {
                DataGridViewRow row = this.Rows[i];
                if (height + row.Height <= _viewHeight - this.ColumnHeadersHeight + 2)
                {
                    row.Visible = true;
                }
                else
                {
                    row.Visible = false;
                }
                height = height + row.Height;
            }

            //重新寻找后面可容纳的行数
            for (int i = firstRowIndex; i < this.Rows.Count; i++)
            {
                DataGridViewRow row = this.Rows[i];
                if (height + row.Height <= _viewHeight - this.ColumnHeadersHeight + 2)
                {
                    row.Visible = true;
                }
                else
                {
                    row.Visible = false;
                }
                height = height + row.Height;
            }
            // The topmost row of the new window becomes current.
            firstRowIndex = CellDrawTool.GetFirstVisibleRowIndex(this);
            Rows[firstRowIndex].Visible = true;
            this.CurrentCell = this.Rows[firstRowIndex].Cells[0];
            this.IsResetingDataSource = false;
            this.Refresh();
        }

        /**
         * 向下翻页(虚拟绑定,没有当前项)
         * @param _viewHeight 控件显示区域的高度
         * @since 2013.3
         */
        public void PageDown(int _viewHeight)
        {
            if (this.Rows.Count == 0) return;
            // Virtual page downward: rows up to and including the one after the old last visible
            // row are hidden, and the new page starts there.
            int lastRowIndex = CellDrawTool.GetLastVisibleRowIndex(this);
            // Nothing to page when no row is visible or the last row is already on the page.
            if (lastRowIndex < 0 || lastRowIndex == this.Rows.Count - 1) return;

            this.CurrentCell = null;
            this.ResetVisibleRange(_viewHeight, 0, false, true);
            this.CurrentCell = null;

            //取消界面上已经加载的元素隐藏的一行
            for (int i = 0; i <= lastRowIndex + 1; i++) this.Rows[i].Visible = false;

            //开始重新绑定
            this.IsResetingDataSource = true;
            // The fill below starts at the row after the old last visible row and shows rows while
            // the running height fits the view limit, hiding the rest.
            int height = 0;
            this.CurrentCell = null;
            //从第一个可以显示的地方开始
            for (int i = lastRowIndex + 1; i < this.Rows.Count; i++)
            {
                DataGridViewRow row = this.Rows[i];
                if (height + row.Height <= _viewHeight - this.ColumnHeadersHeight + 2)
                {
                    row.Visible = true;
                }
                else
                {
                    row.Visible = false;
                }
                height = height + row.Height;
            }
            // The first row left visible becomes current.
            int firstRowIndex = CellDrawTool.GetFirstVisibleRowIndex(this);
            this.Rows[firstRowIndex].Visible = true;
            this.CurrentCell = this.Rows[firstRowIndex].Cells[0];
            this.IsResetingDataSource = false;
            this.Refresh();
        }

        /**
         * 向上跳转一个项(真实绑定)
         * @since 2012.12
         */
        public void SkipUp()
        {
            // Scrolling variant for a grid whose rows all stay visible: it moves CurrentCell and,
            // when needed, FirstDisplayedCell instead of hiding rows.
            if (this.Rows.Count == 0 || this.CurrentRow == null || this.CurrentCell.RowIndex <= 0) return; 
            int firstRowIndex = this.FirstVisibleRowIndex;
            int currix = this.CurrentRow.Index-1;

            //如果当前元素再显示区域中,则不进行滚动
            if (currix >= firstRowIndex)
            {
                // The row above is still on screen, so only the current cell moves.
                this.CurrentCell = this.Rows[currix].Cells[0];
            }
            else
            {
                // The row above has scrolled off, so it is scrolled to the top first and then made
                // current.
                this.FirstDisplayedCell = this.Rows[currix].Cells[0];
                this.CurrentCell = this.Rows[currix].Cells[0];
            }
            this.Refresh();
        }

        /**
         * 向下跳转一个项(真实绑定)
         * @since 2012.12
         */
        public void SkipDown()
        {
            // Returns with no rows, no current row, or when the current row is the last one.
            if (this.Rows.Count == 0 || this.CurrentRow == null || this.CurrentCell.RowIndex == this.Rows.Count - 1) return;
            int firstRowIndex = this.FirstVisibleRowIndex;
            int lastRowIndex = this.EndVisibleRowIndex;
            int currix = this.CurrentRow.Index+1;

            //如果当前元素再显示区域中,则不进行滚动
            if (currix <= lastRowIndex)
            {
                // The next row is on screen (at or above EndVisibleRowIndex), so only the current
                // cell moves.
                this.CurrentCell = this.Rows[currix].Cells[0];
            }
            else
            {
                //往下移动一行
                this.FirstDisplayedCell = this.Rows[firstRowIndex+1].Cells[0];
                // The view has just been scrolled down by one row, so the next row becomes
                // current.
                this.CurrentCell = this.Rows[currix].Cells[0];
            }
            this.Refresh();
        }

        /**
         * 向上翻页(真实绑定,有当前项)
         * @since 2013.3
         */
        public void PageUp()
        {
            // Needs a current row past row 0 and a first visible row past row 0.
            if (this.Rows.Count == 0 || this.CurrentRow == null || this.CurrentCell.RowIndex <= 0 || this.FirstVisibleRowIndex <= 0) return;
            int ix = this.FirstVisibleRowIndex - 1;
            int height = 0;
            int offset = this.ColumnHeadersVisible ? this.ColumnHeadersHeight : 0;
            int tix = 0;
            // Walks upward from the row above the current top, skipping hidden rows, and keeps the
            // lowest index that still fits one screen. Example: Height 100, header 25 (limit 75),
            // 23-pixel rows, top row 10: rows 9, 8 and 7 fit (69), row 6 would make 92, so row 7
            // becomes the new top. If not even the row above fits, tix stays 0 and the view goes
            // to row 0.
            for (int i = ix; i >= 0; i--)
            {
                DataGridViewRow row = this.Rows[i];
                if (!row.Visible) continue;
                if (height + row.Height > this.Height - offset) break;
                tix = i;
                height = height + row.Height;
            }
            this.FirstDisplayedCell = this.Rows[tix].Cells[0];
            // Reading FirstDisplayedCell back picks the row the grid really placed at the top.
            this.CurrentCell = this.Rows[FirstDisplayedCell.RowIndex].Cells[0];
            this.Refresh();
        }

        /**
         * 向下翻页(真实绑定,有当前项)
         * @since 2013.3
         */
        public void PageDown()
        {
            int firstRowIndex = this.FirstVisibleRowIndex;
            int endRowIndex = this.EndVisibleRowIndex;
            // Returns with no rows or when the last row is already within the screen.
            if (this.Rows.Count == 0 || this.EndVisibleRowIndex == this.Rows.Count - 1) return;
            int height = 0;
            int offset = this.ColumnHeadersVisible ? this.ColumnHeadersHeight : 0;
            int tix = 0;
            // Walks down from the current top through visible rows. tix is set before the fit
            // test, so it ends on the first row that no longer fits, which becomes the new top and
            // current row. Example: limit 75, 23-pixel rows, top 10: rows 10-12 fit (69) and row
            // 13 ends the loop. If every remaining row fits, tix ends on the last visible row.
            for (int i = firstRowIndex; i < this.Rows.Count; i++)
            {
                DataGridViewRow row = this.Rows[i];
                if (!row.Visible) continue;
                tix = i;
                if (height + row.Height > this.Height - offset) break;
                height = height + row.Height;
            }
            this.FirstDisplayedCell = this.Rows[tix].Cells[0];
            this.CurrentCell = this.Rows[FirstDisplayedCell.RowIndex].Cells[0];
            this.Refresh();
        }

        /**
         * 滚动数据往下跳转
         * @param _viewHeight 控件显示区域的高度
         * @since 2013.3
         */
        public void ScrollRowIntoBottom(int _viewHeight)
        {
            // Virtual variant that shows the final page: it walks from the last row backward,
            // showing rows while the running height stays within _viewHeight minus the header
            // height (here without the 2-pixel slack) and hiding every earlier row, then makes the
            // last row current.
            if (this.Rows.Count == 0) return;
            this.IsResetingDataSource = true;
            int ix = CellDrawTool.GetLastVisibleRowIndex(this);
            this.CurrentCell = null;
            int height = 0;
            for (int i = 0; i < this.Rows.Count; i++)
            {
                DataGridViewRow row = this.Rows[this.Rows.Count - i - 1];
                if (height + row.Height > _viewHeight - this.ColumnHeadersHeight)
                {
                    row.Visible = false;
                }
                else
                {
                    row.Visible = true;
                }
                height = height + row.Height;
            }
            this.CurrentCell = this.Rows[this.Rows.Count-1].Cells[0];
            this.IsResetingDataSource = false;
            this.Refresh();
        }

        /**
         * 判断 是否出现纵向的滚动条
         * @since 2013.3
         */
        public bool GetVerticalScrollVisible()
        {
            // Compares the fully displayed rows with the overriding RowCount, so an unbound grid,
            // whose RowCount is 0, reports false.
            return this.DisplayedRowCount(false) < this.RowCount;
        }

        /**
         * 获取可视范围内行的数量
         * @since 2013.4
         */
        public int GetVisibleRowCount()
        {
            // Counts rows whose Visible flag is set, whether or not they are on screen; after the
            // virtual paging methods this is the size of the current window.
            int count = 0;
            foreach (DataGridViewRow row in this.Rows)
            {
                if (row.Visible) count++;
            }
            return count;
        }

        //上一次当前索引
        int m_currix = 0;
        /// <summary>
        /// Target indices for AsyncSetCurrentCell. Each call overwrites them, so the tick uses
        /// whatever values they hold when it fires.
        /// </summary>
        int m_curcix = 0;

        /**
         * 重置当前数据集范围(反向检查机制保证最小数据量)等
         * @param _viewHeight 控件显示区域的高度
         * @param _startIndex 一次只显示的首行
         * @param _isSetVisible 作为方法重用时使用
         * @param _isBackScroll 是否反向计算
         * @since 2013.3
         */
        public bool ResetVisibleRange(int _viewHeight = 0, int _startIndex = -1, bool _isSetVisible = false, bool _isBackScroll = true)
        {
            // A non-positive _viewHeight means the control's own Height. The result tells whether
            // the backward pass showed rows above the start row.
            if (_viewHeight <= 0) _viewHeight = this.Height;
            if (this.Rows.Count == 0) return false;

            //备份索引
            int currentOffsetIndex = this.m_suspendRowIndex - this.m_suspendFirstVisibleIndex;

            // The line above holds the saved current row's distance from the saved first visible
            // row. Example: saved row 15 with saved top 12 gives 3, so after the rebuild the row
            // three below the new top becomes current.
            this.CurrentCell = null;
            int firstIndex = 0;
            // The default -1 starts from the first row CellDrawTool reports as visible; any other
            // value starts at that index.
            if (_startIndex < 0)
            {
                firstIndex = CellDrawTool.GetFirstVisibleRowIndex(this);
            }
            else
            {
                firstIndex = _startIndex;
            }
            // The saved row counts as still present while it is inside the row list; -1 also
            // passes this test.
            bool IsCurrentVisible = this.m_suspendRowIndex < this.Rows.Count;
            // Rows 0 through _startIndex are hidden first, and nothing is hidden for the default
            // -1. The forward pass then shows the start row again if it fits.
            if (firstIndex < Rows.Count)
            {
                //先将索引为0的列到_startIndex的列隐藏
                for (int i = 0; i <= _startIndex; i++)
                {
                    DataGridViewRow row = Rows[i];
                    if (row != CurrentRow) row.Visible = false;
                }
            }
            int height = 0;
            bool isScrolled = false;
            int offset = this.ColumnHeadersVisible ? this.ColumnHeadersHeight : 0;
            //正向计算
            for (int i = firstIndex; i < this.Rows.Count; i++)
            {
                DataGridViewRow row = this.Rows[i];
                // A row taller than the height stored by DataGridViewRowExtension is shrunk back
                // to it, unless the grid is focused and the row is current. A stored height of 0
                // leaves the row as it is.
                int orgHeight = DataGridViewRowExtension.GetHeight(row);
                if (!this.Focused || row != this.CurrentRow)
                {
                    if (orgHeight > 0 && row.Height > orgHeight)
                    {
                        row.Height = orgHeight;
                    }
                }
                // Forward pass from the start row: a row is visible while the running total stays
                // within _viewHeight minus the header height plus 2. The total also grows for
                // hidden rows, so once one row misses, every later row is hidden. Both else
                // branches hide the row.
                if (height + row.Height <= _viewHeight - offset + 2)
                {
                    row.Visible = true;
                }
                else if (row != this.CurrentRow)
                {
                    row.Visible = false;
                }
                else
                {
                    //当前行为了显示选中焦点为不可视
                    row.Visible = false;
                }
                height = height + row.Height;
            }
            
            //反向计算
            if (_isBackScroll && height +20 < _viewHeight && firstIndex > 0)
            {
                // Runs only when the forward window left more than 20 pixels of the view empty and
                // rows exist above the start. Example: view 200 and header 25 give a limit of 177;
                // with three 23-pixel rows forward (69), the rows above are shown at 92, 115, 138
                // and 161, the next would reach 184, and it and every row above it are hidden.
                for (int i = firstIndex-1; i >= 0; i--)
                {
                    DataGridViewRow row = this.Rows[i];
                    if (height + row.Height <= _viewHeight - offset+2)
                    {
                        row.Visible = true;
                        isScrolled = true;
                    }
                    else if (row != this.CurrentRow)
                    {
                        row.Visible = false;
                    }
                    height = height + row.Height;
                }
            }

            //确保当前项可以显示出来
            DataGridViewCell setCell = null;
            if (this.Rows.Count > 0)
            {
                if (IsCurrentVisible)
                {
                    // The saved current row is placed at its saved offset below the new first
                    // visible row. If that falls outside the list, a saved -1 selects row 0 and
                    // any other saved row selects the last visible row.
                    int revix = GetFirstVisibleRowIndex() + currentOffsetIndex;
                    int lastRowIndex = GetLastVisibleRowIndex();
                    if (revix >= 0 && revix <= this.Rows.Count - 1)
                    {
                        setCell = this.Rows[revix].Cells[0];
                    }
                    else if (m_suspendRowIndex == -1)
                    {
                        setCell = this.Rows[0].Cells[0];
                    }
                    else
                    {
                        setCell = this.Rows[lastRowIndex].Cells[0];
                    }
                }
                else
                {
                    //当前行超出数据范围时
                    int lastRowIndex = GetLastVisibleRowIndex();
                    setCell = this.Rows[lastRowIndex].Cells[0];
                }
            }
            // The chosen cell becomes current only if its row ended up visible, since a hidden row
            // cannot hold the current cell. Otherwise FirstDisplayedCell is used, and when that is
            // null no cell is current.
            if (setCell!=null && setCell.OwningRow.Visible)
            {
                this.CurrentCell = setCell;
            }
            else
            {
                this.CurrentCell = this.FirstDisplayedCell;
            }
            // Callers that hid the control during the rebuild can have it shown again here.
            if (_isSetVisible) this.Visible = true;
            
            return isScrolled;
        }

        /**
         * 重置当前行
         * @since 2013.6
         */
        public void ResetVisibleRange()
        {
            // Keeps the current row clear of the CurrentRowOffsetHeight space at the bottom of the
            // view by scrolling down just enough. When the offset is switched off, it instead
            // scrolls back to the row that was first when the offset was switched on.
            if (this.Rows.Count == 0) return;
            if (!this.CurrentRowOffsetHeightVisible)
            {
                int rix = this.m_firstVisibleRowIndexBeforeCurrentOffsetVisible;
                if (rix >= 0 && rix < this.Rows.Count) this.FirstDisplayedCell = this.Rows[rix].Cells[0];
                return;
            }

            int firstVisibleRowIndex = this.FirstVisibleRowIndex;
            int endVisibleRowIndex = this.EndVisibleRowIndex;
            if (this.CurrentCell == null || this.CurrentRowOffsetHeight == 0 || firstVisibleRowIndex < 0) return;

            int ofc = this.ColumnHeadersVisible ? this.ColumnHeadersHeight : 0;
            int height = this.Height - ofc;

            //当前行的偏移高度
            int ch = this.CurrentRowOffsetHeightVisible ? this.CurrentRowOffsetHeight : 0;

            //找出当前编辑单元格的高度,判断是否应该上移
            int currentCellRowIndex = this.CurrentCell.RowIndex;
            int currentCellStartY = 0;
            int marginRowCount = 0;
            DataGridViewRow currentRow = this.CurrentRow;
            // Counts the visible rows above the current row whose bottom would pass the available
            // height minus the offset minus the current row's height. Example: available 200,
            // offset 40 and a 23-pixel current row give a limit of 137; with the current row eight
            // 23-pixel rows down, the rows starting at 115, 138 and 161 pass it, so the top moves
            // down three rows.
            for (int i = firstVisibleRowIndex; i < currentCellRowIndex; i++)
            {
                DataGridViewRow row = this.Rows[i];
                if (row.Visible)
                {
                    if (currentCellStartY + row.Height > height - ch - currentRow.Height)
                    {
                        marginRowCount++;
                    }
                    currentCellStartY = currentCellStartY + row.Height;
                }
            }
            // Scrolls only when rows have to move and the new top index is below
            // GetVisibleRowCount().
            if (marginRowCount > 0 && firstVisibleRowIndex + marginRowCount < this.GetVisibleRowCount())
            {
                this.FirstDisplayedCell = this.Rows[firstVisibleRowIndex + marginRowCount].Cells[0];
            }
        }

        /**
         * 获取第一个可见行
         * @since 2013.7
         */
        public int GetFirstVisibleRowIndex()
        {
            return CellDrawTool.GetFirstVisibleRowIndex(this);
        }

        /**
         * 获取最后一个可见行
         * @since 2013.7
         */
        public int GetLastVisibleRowIndex()
        {
            return CellDrawTool.GetLastVisibleRowIndex(this);
        }

        /**
         * 最后一行是否处于可视范围
         * @since 2013.7
         */
        public bool GetLastRowIsInDisplayRange()
        {
            // Adds up the heights of every row from the first visible one to the end, hidden rows
            // included, and reports whether they fit within Height minus the header height.
            int total = 0;
            int firstVisibleRowIndex = this.GetFirstVisibleRowIndex();
            int offset = this.ColumnHeadersVisible ? this.ColumnHeadersHeight : 0;
            for (int i = firstVisibleRowIndex; i < this.Rows.Count; i++)
            {
                DataGridViewRow row = this.Rows[i];
                total = total + row.Height;
            }
            return total <= this.Height - offset;
        }

        /**
         * 最后一行是否处于可视范围内
         * @since 2013.8
         */
        public bool GetLastVisibleRowIsInDisplayRange()
        {
            // Counts only the visible rows up to the last visible one, plus CurrentRowOffsetHeight
            // when a row is current and the offset is on. Example: Height 150, header 25, three
            // 23-pixel rows (69) plus an offset of 40 gives 109, within 125, so the result is
            // true.
            int total = 0;
            int firstVisibleRowIndex = this.GetFirstVisibleRowIndex();
            int lastVisibleRowIndex = this.GetLastVisibleRowIndex();
            int offset = this.ColumnHeadersVisible ? this.ColumnHeadersHeight : 0;
            for (int i = firstVisibleRowIndex; i <= lastVisibleRowIndex; i++)
            {
                DataGridViewRow row = this.Rows[i];
                if(row.Visible) total = total + row.Height;
            }
            if (CurrentRow != null && CurrentRowOffsetHeightVisible)
            {
                total = total + CurrentRowOffsetHeight;
            }

            return total <= this.Height - offset;
        }

        /**
         * 忽略线条修正执行向上翻页
         * @param _pageSize 每页显示数据条数
         */
        public bool FixPageUp(int _pageSize)
        {
            // Fixed-size paging that ignores row heights: exactly the rows from the new top index
            // for _pageSize rows stay visible and all others are hidden. Example: top row 20 and
            // page 10 show rows 10-19; the new top is clamped to 0. CurrentCell is cleared even
            // when this returns false at row 0.
            this.CurrentCell = null;
            if (FirstDisplayedScrollingRowIndex == 0) return false;
            int ix = FirstDisplayedCell.RowIndex - _pageSize;
            if (ix < 0) ix = 0;
            for (int i = 0; i < Rows.Count; i++)
            {
                Rows[i].Visible = i >= ix && i < ix + _pageSize;
            }
            return true;
        }

        /**
         * 忽略线条修正执行向下翻页
         * @param _pageSize 每页显示数据条数
         */
        public bool FixPageDown(int _pageSize)
        {
            // Returns false, with visibility untouched but CurrentCell already cleared, when the
            // next page would start past the last row. The last page can be shorter than
            // _pageSize. Example: top 10, page 10 and 25 rows show rows 20-24.
            this.CurrentCell = null;
            int ix = FirstDisplayedCell.RowIndex + _pageSize;
            if (ix >= Rows.Count) return false;
            for (int i = 0; i < Rows.Count; i++)
            {
                Rows[i].Visible = i >= ix && i < ix + _pageSize;
            }
            return true;
        }

        /**
         * 是否能向上翻一页
         */
        public bool IsCanPageUp()
        {
            // Under virtual paging, a hidden row 0 means earlier pages exist.
            if (Rows.Count == 0) return false;
            return !Rows[0].Visible;
        }

        /**
         * 是否能向下翻一页
         */
        public bool IsCanPageDown()
        {
            // Adds row heights from the first displayed row onward, hidden rows included, and
            // reports true once they pass the control's full Height.
            if (Rows.Count == 0) return false;
            int firstIndex = FirstDisplayedScrollingRowIndex;
            int height = 0;
            for (int i = firstIndex; i < Rows.Count; i++)
            {
                height = height + Rows[i].Height;
                if (height > this.Height) return true;
            }
            return false;
        }

        /**
         * 添加一行数据
         * @param _data 数据项
         * @since 2012.5
         */
        public void AddItem(object _data, bool _isResetFitHeight = false, bool _isRefresh = false, int _indentOffset = 15)
        {
            // Does nothing without a DataSource. The grid is hidden while the first row is added,
            // and Visible is set to true at the end whatever it was before.
            if (this.DataSource == null) return;
            if (Rows.Count == 0) this.Visible = false;
            this.SuspendLayout();
            // A BindingSource gets the item through Add. DataView and DataTable sources accept
            // only DataRow items, added to the end of the table, and ignore anything else. Other
            // sources are converted to a list, given the item through Assemble.Call and rebound
            // through ResetDataSource(object).
            if (DataSource is BindingSource)
            {
                (DataSource as BindingSource).Add(_data);
            }
            else if (DataSource is DataView)
            {
                DataView view = DataSource as DataView;
                if (_data is DataRow) view.Table.Rows.Add(_data as DataRow);
            }
            else if (DataSource is DataTable)
            {
                DataTable table = DataSource as DataTable;
                if (_data is DataRow) table.Rows.Add(_data as DataRow);
            }
            else
            {
                List<object> list = Entity.ConvertObjectToList<object>(this.DataSource);
                Assemble.Call(list, "Add", _data);
                ResetDataSource(list);
            }
            // The new item is taken to be the last grid row. In tree mode, a row whose status is
            // not collapsed has ListTreeViewTool.SetChildItemsOwner applied to its item and is
            // expanded by EcRows, which inserts its children after it.
            int rowIndex = this.Rows.Count - 1;
            if (this.ValidateTreeConfig() && !GetRowEcStatus(rowIndex))
            {
                ListTreeViewTool.SetChildItemsOwner(_data, TreeConfig);
                EcRows(rowIndex, false);
            }
            this.ResumeLayout();

            //如果加载数据较慢,可以调用此方法进行强制刷新
            if (_isRefresh) Application.DoEvents();
            this.Visible = true;
            // _isResetFitHeight sets the control's height to its PreferredSize height minus
            // _indentOffset (15 by default).
            if (_isResetFitHeight) this.Height = this.PreferredSize.Height - _indentOffset;
            GC.Collect();
        }

        /**
         * 添加列表
         * @param _list 
         * @since 2014.3
         */
        public void AddItems<T>(List<T> _list) where T:class
        {
            this.AddItems(_list, false);
        }

        /**
         * 添加列表
         * @param _list 
         * @since 2012.7
         */
        public void AddItems(object _list, bool _isCopy=false)
        {
            // Items are flattened with Entity.ConvertObjectToList. With a BindingSource they are
            // added one by one; otherwise they are appended to a list built from the current
            // source, and that list is bound through ResetDataSource(object).
            if (this.DataSource == null) return;
            if (_isCopy) _list = Serial.Copy(_list);
            List<object> list = Entity.ConvertObjectToList<object>(_list);
            if (DataSource is BindingSource)
            {
                BindingSource bs = DataSource as BindingSource;
                foreach (object item in list)
                {
                    bs.Add(item);
                }
            }
            else
            {
                List<object> addList = Entity.ConvertObjectToList<object>(this.DataSource);
                foreach (object item in list)
                {
                    addList.Add(item);
                }
                this.ResetDataSource(addList);
            }
            this.Refresh();
        }

        /**
         * 插入一行数据
         * @param _rix 行索引
         * @param _data 数据对象
         * @since 2013.3
         */
        public void InsertItem(int _rix, object _data)
        {
            // BindingSource, DataTable and plain list sources insert at _rix. For a DataView the
            // DataRow is added to the end of the underlying table. For both table kinds, items
            // that are not DataRow are ignored.
            if (this.DataSource == null) return;
            if (DataSource is BindingSource)
            {
                (DataSource as BindingSource).Insert(_rix, _data);
            }
            else if (DataSource is DataView)
            {
                DataView view = DataSource as DataView;
                if (_data is DataRow) view.Table.Rows.Add(_data as DataRow);
            }
            else if (DataSource is DataTable)
            {
                DataTable table = DataSource as DataTable;
                if (_data is DataRow) table.Rows.InsertAt(_data as DataRow, _rix);
            }
            else
            {
                List<object> list = Entity.ConvertObjectToList<object>(this.DataSource);
                Assemble.Call(list, "Insert", _rix, _data);
                ResetDataSource(list);
            }
            this.Refresh();
        }

        /**
         * 移除所有选中的行
         * @since 2012.12
         */
        public List<object> RemoveCheckedItems(bool _isProcessCurrentRow=false)
        {
            // The current cell's position is saved before anything is removed, so ResetCurrentCell
            // can put the focus back at the same index, clamped to the new last row.
            int rix = this.CurrentCell != null ? this.CurrentCell.RowIndex : -1;
            int cix = this.CurrentCell != null ? this.CurrentCell.ColumnIndex : -1;
            List<object> removes=new List<object>();

            //处理单选处理表格
            if (_isProcessCurrentRow && !this.IsExistCheckRows(false) && this.CurrentRow!=null)
            {
                // With _isProcessCurrentRow and no enabled checked row, only the current row is
                // removed, and its item is returned.
                removes.Add(this.CurrentRow.DataBoundItem);
                this.RemoveItem(this.CurrentRow.Index);
                this.ResetCurrentCell(rix, cix);
                return removes;
            }

            // Without a usable check column (see IsExistCheckColumn) or without data, an empty
            // list is returned rather than null.
            if (!this.IsExistCheckColumn() || this.DataSource == null) return new List<object>();
            string checkColumnName = this.CheckColumnName;
            DataGridViewCheckBoxColumn column = this.Columns[CheckColumnName] as DataGridViewCheckBoxColumn;

            //区分绑定源类型:BindingSource不能对非列表对象直接操作
            if (this.DataSource is BindingSource)
            {
                // BindingSource: rows whose check cell text equals the text of TrueValue are
                // removed through RemoveItem, and i-- keeps the scan on the row that moved into
                // the freed slot.
                for (int i = 0; i < Rows.Count; i++)
                {
                    DataGridViewRow row = this.Rows[i];
                    if (row.Cells[CheckColumnName].Value.ToString() == column.TrueValue.ToString())
                    {
                        removes.Add(row.DataBoundItem);
                        RemoveItem(row.Index);
                        i--;
                    }
                }
            }
            else
            {
                List<object> listSource = Entity.ConvertObjectToList<object>(this.DataSource);
                // Other sources: the check text is read from each item by CheckColumnName,
                // matching items are removed from the converted list through Assemble.Call with
                // the same i-- step, and the list is bound once at the end.
                for (int i = 0; i < listSource.Count; i++)
                {
                    string chks = Entity.GetValue<string>(listSource[i], CheckColumnName);
                    if (chks != null && chks.ToString() == column.TrueValue.ToString())
                    {
                        removes.Add(listSource[i]);
                        Assemble.Call(listSource, "Remove", listSource[i]);
                        i--;
                    }
                }
                this.ResetDataSource(listSource);
            }

            this.ResetCurrentCell(rix, cix);
            this.Refresh();
            return removes;
        }

        /**
         * 移除选中的行集
         * @since 2013.8
         */
        public List<object> RemoveSelectedItems()
        {
            /**
             * 【问题】从显示视图中移除行对象，将会引发数据源项的承载对象，无法反映到显示视图
             *【原因】控件只有一个显示视图，视图持有数据源的引用，当对数据源的引用进行变更后，视图不会同步
             * 【原因】在无法取消当前焦点的过程中，单纯的去批量的移除将会引用绑定溢出的问题
             * 【方案】将视图持有的数据对象从视图Rows中移除，然后将数据源重置，然后进入绑定操作
             **/

            List<object> removes=new List<object>();
            // Selected rows are collected in ascending order, both their items for the result and
            // their indexes for the removal.
            List<int> removeIndexes = new List<int>();

            //将所有的象取出来
            for (int i = 0; i < Rows.Count; i++)
            {
                DataGridViewRow row = this.Rows[i];
                if (row.Selected)
                {
                    removes.Add(row.DataBoundItem);
                    removeIndexes.Add(i);
                }
            }

            //暂时隐藏
            this.Visible = false;

            //先遍历从视图中移除
            List<object> removeFromRangeList=null;
            // For plain list sources one converted list is shared by every RemoveItem call in
            // batch mode, so it is built and bound once. BindingSource, DataView and DataTable
            // sources are edited directly.
            if (!(DataSource is BindingSource) && !(DataSource is DataView) && !(DataSource is DataTable))
            {
                removeFromRangeList = Entity.ConvertObjectToList<object>(this.DataSource);
            }
            // Removing from the highest index down keeps the lower saved indexes pointing at the
            // same rows.
            for (int i = removeIndexes.Count - 1; i >= 0; i--)
            {
                int rix = removeIndexes[i];
                this.RemoveItem(rix, true, removeFromRangeList);
            }

            // Binds the edited list, or the same DataSource again, once after all the removals.
            this.ResetDataSource(removeFromRangeList != null ? removeFromRangeList : this.DataSource);

            this.Visible = true;
            return removes;
        }

        /**
         * 移除当前行，并且隐藏
         * @param _rix 当前行的索引
         */
        public object RemoveItem(int _rix)
        {
            // Public single-row removal: it hides the control meanwhile and rebinds plain lists at
            // once.
            return this.RemoveItem(_rix, false,null);
        }
        
        /**
         * 移除当前行，并且隐藏
         * @param _rix 当前行的索引
         * @param _isBatch 是否批量移除行
         * @param _sourceList 批量移除时要移除的行
         */
        object RemoveItem(int _rix, bool _isBatch=false, List<object> _sourceList=null)
        {
            // Returns the removed bound item, or null when there is no DataSource. IsProcessing
            // holds back OnPaint, OnPaintBackground and the custom cell drawing while rows change,
            // and a single removal also hides the control.
            if (this.DataSource == null) return null;
            this.IsProcessing = true;
            if (!_isBatch)
            {
                this.Visible = false;
            }
            int rix = this.CurrentCell != null ? this.CurrentCell.RowIndex : 0;
            this.CurrentCell = null;
            // In tree mode the current row, which need not be _rix, is collapsed first, so its
            // children are taken out of the list before the removal.
            if (ValidateTreeConfig())
            {
                this.GetRowEcStatus(rix);
                this.EcRows(rix, true);
            }
            object removeObj = this.Rows[_rix].DataBoundItem;
            // BindingSource removes through its CurrencyManager. DataView and DataTable remove by
            // position from the table's row list.
            if (this.DataSource is BindingSource)
            {
                (this.DataSource as BindingSource).CurrencyManager.RemoveAt(_rix);
            }
            else if (this.DataSource is DataView)
            {
                (this.DataSource as DataView).Table.Rows.RemoveAt(_rix);
            }
            else if (this.DataSource is DataTable)
            {
                (this.DataSource as DataTable).Rows.RemoveAt(_rix);
            }
            else
            {
                // Plain lists: in batch mode the caller's shared list is edited and not rebound
                // here. Otherwise a freshly converted list is edited and bound through
                // ResetDataSource(object).
                List<object> list = _sourceList!=null ? _sourceList : Entity.ConvertObjectToList<object>(this.DataSource);
                Assemble.Call(list, "RemoveAt", _rix);
                if (!_isBatch) ResetDataSource(list);
            }
            // Recomputes the visible window using the parent's height. When the backward pass
            // scrolled, the row above the old current row becomes current. Mono's binding throws
            // on a current row past a list shortened in a batch, so there the rebind does this.
            if ((!_isBatch || Environment.OSVersion.Platform == PlatformID.Win32NT) && ResetVisibleRange(this.Parent.Height, -1, false, true))
            {
                // Example: with current row 5 and a scrolled backward pass, row 4 is shown and
                // made current. With current row 0 nothing is selected here.
                if (rix > 0 && rix - 1 < this.Rows.Count)
                {
                    this.Rows[rix - 1].Visible = true;
                    this.CurrentCell = this.Rows[rix - 1].Cells[0];
                }
            }
            this.IsProcessing = false;
            if (!_isBatch)
            {
                this.Visible = true;
            }
            //强制运行垃圾回收机制
            GC.Collect();
            return removeObj;
        }


        /**
         * 设置单元格可用状态
         * @param _rowIndex 行索引
         * @param _columnIndex 列索引
         * @param _value 是否可用
         * @param _tip 提示文字
         */
        public void SetCellEnable(int _rowIndex,int _columnIndex,bool _value,string _tip="")
        {
            // Negative indexes are ignored.
            if (_rowIndex < 0 || _columnIndex < 0) return;
            DataGridViewCell cell = this.Rows[_rowIndex].Cells[_columnIndex];
            this.SetCellEnable(cell, _value, _tip);
        }

        public void SetCellEnable(DataGridViewCell _cell, bool _value, string _tip = "")
        {
            // _cell.SetEnable receives the flag and the tip becomes the cell's tooltip. Only in
            // the default DisableMode do the cell's own colors switch to DisableForeColor and
            // DisableBackColor, or back to Color.Empty so the row and column styles apply again.
            _cell.SetEnable(_value);
            _cell.ToolTipText = _tip;
            if (this.DisableMode == default(CellDisableMode)) 
            {
                _cell.Style.ForeColor = !_value ? this.m_disableForeColor : Color.Empty;
                _cell.Style.BackColor = !_value ? this.m_disableBackColor : Color.Empty;
            }
        }

        /**
         * 设置当前单元格
         * @param _rix 行索引
         * @param _cix 列索引
         */
        public void AsyncSetCurrentCell(int _rix,int _cix)
        {
            // Returns at once. About 50 ms later the timer tick on the UI thread selects the
            // stored cell.
            this.m_currix = _rix;
            this.m_curcix = _cix;
            this.timerSetCurrentCell.Start();
        }

        /**
         * 重置当前焦点(主要用在向上删除时设置)
         * @param _rix 行索引
         * @param _cix 列索引
         * @since 2012.6.5
         */
        public void ResetCurrentCell(int _rix, int _cix)
        {
            // Uses the overriding RowCount, which is 0 without a DataSource, so the current cell
            // is then cleared. An index past the end is clamped to the last row; example: _rix 7
            // with 5 rows selects row 4. The target row is made visible first, since a hidden row
            // cannot hold the current cell.
            if (_rix < 0 || _cix < 0) return;
            DataGridViewEx dgv = (this as DataGridViewEx);
            if (dgv.RowCount > 0)
            {
                if (_rix <= dgv.RowCount - 1)
                {
                    dgv.Rows[_rix].Visible = true;
                    dgv.CurrentCell = dgv.Rows[_rix].Cells[_cix];
                }
                else
                {
                    dgv.Rows[dgv.RowCount - 1].Visible = true;
                    dgv.CurrentCell = dgv.Rows[dgv.RowCount - 1].Cells[_cix];
                }
            }
            else
            {
                dgv.CurrentCell = null;
            }
        }

        /**
         * 重置删除后的当前索引
         * @param _rix 行索引
         * @param _cix 列索引
         * @since 2012.12
         */
        public void ResetDeleteCurrentRow(int _rix, int _cix=0)
        {
            // With more than one row, _rix is selected, or the row above when _rix is the last
            // index. Example: 5 rows with _rix 4 selects row 3. With zero or one row nothing
            // happens.
            if (this.Rows.Count > 1)
            {
                int rix= _rix == this.Rows.Count - 1 ? this.Rows.Count - 2 : _rix;
                Rows[rix].Visible = true;
                CurrentCell = Rows[rix].Cells[_cix];
            }
        }

        /**
         * 根据选中设置列表选中状态
         * @since 2013.1
         */
        public void RefreshCheckedBySelectedStatus()
        {
            //注意:数据绑定已经在父方法中完成
            if (!this.IsExistCheckColumn()) return;
            // Copies the row selection into the check property: selected enabled rows get
            // TrueValue and the others get the text of FalseValue. Disabled rows keep their value.
            for (int i = 0; i < this.Rows.Count; i++)
            {
                //系统控制的中不需要调用SetRowCheck方法
                if (this.GetRowEnable(i))
                {
                    DataGridViewCheckBoxColumn column = this.Columns[this.CheckColumnName] as DataGridViewCheckBoxColumn;
                    object checkedValue = column.TrueValue;
                    string unCheckedValue = column.FalseValue.ToString();
                    object boundItem = Rows[i].DataBoundItem;
                    object value = this.Rows[i].Selected ? checkedValue : unCheckedValue;
                    Entity.SetProperty(boundItem, column.DataPropertyName, value);
                }
            }
            this.Refresh();
        }

        /**
         * 根据数据重置列表选中状态
         * @since 2013.5
         */
        public void RefreshCheckedByData()
        {
            if (this.CheckColumnName == null || this.CheckColumnName == "") return;
            DataGridViewCheckBoxColumn column = Columns[this.CheckColumnName] as DataGridViewCheckBoxColumn;
            if (column == null) return;
            foreach (DataGridViewRow row in this.Rows)
            {
                // Rows turn red when the first cell's value equals the check column's TrueValue
                // and black otherwise, for both the normal and the selection fore color. The test
                // reads Cells[0], not the check column's cell.
                row.DefaultCellStyle.ForeColor = row.DefaultCellStyle.SelectionForeColor = object.Equals(row.Cells[0].Value, column.TrueValue) ? Color.Red : Color.Black;
            }
            this.Refresh();
        }

        /**
         * 设置选中与非选中行
         * @param _value 值
         * @param _isIncludeDisable 是否包含禁用的行
         */
        public void SetSelectedStatus(bool _value, bool _isIncludeDisable = false)
        {
            foreach (DataGridViewRow row in this.Rows)
            {
                // Disabled rows are deselected unless _isIncludeDisable is set.
                if (!_isIncludeDisable && !this.GetRowEnable(row.Index))
                {
                    row.Selected = false;
                    continue;
                }
                row.Selected = _value;
            }
            this.Refresh();
        }

        /**
         * 是否有没有选择的行
         * @since 2014.8
         */
        public bool IsExistUnSelectedRows(bool _isIncludeDisable=false)
        {
            // True at the first unselected row that is enabled or counted anyway through
            // _isIncludeDisable.
            for (int i = 0; i < this.Rows.Count; i++)
            {
                if(!this.Rows[i].Selected && (_isIncludeDisable || this.GetRowEnable(i))) return true;
            }
            return false;
        }

        /**
         * 是否有选择的行
         * @since 2014.8
         */
        public bool IsExistSelectedRows(bool _isIncludeDisable = false)
        {
            // True at the first selected row that is enabled or counted anyway through
            // _isIncludeDisable.
            for (int i = 0; i < this.Rows.Count; i++)
            {
                if (this.Rows[i].Selected && (_isIncludeDisable || this.GetRowEnable(i))) return true;
            }
            return false;
        }

        /**
         * 获取所有选中的数据集(克隆)
         * @param _isIncludeDisable 是否获取禁用状态下的行<比如在控制面板选中左侧树形表的当前行,右侧只显示父行为左侧，但是选中时只选择表面上的行>
         */
        public List<T> GetSelectedList<T>(bool _isIncludeDisable = false, bool _isCopy=true) where T:class
        {
            // Returns null, not an empty list, when no enabled row is selected or there is no
            // data. The items are those of the selected rows in grid order, and with _isCopy the
            // whole list goes through Serial.Copy and is cast back with as.
            if (!IsExistSelectedRows() || this.DataSource == null) return null;
            List<object> rootList = Entity.ConvertObjectToList<object>(GetDataSource());
            List<T> list = new List<T>();
            foreach (DataGridViewRow row in this.Rows)
            {
                if (row.Selected)
                {
                    list.Add(row.DataBoundItem as T);
                }
            }
            if (_isCopy) return Serial.Copy(list) as List<T>;
            else return list;
        }

        /**
         * 切换当前复选框选中状态
         * @param _rowIndex 行索引
         */
        public void SwitchCellCheckStatus(int _rowIndex) 
        {
            // Disabled rows and a missing check column are ignored.
            if (!IsExistCheckColumn() || !GetRowEnable(_rowIndex)) return;
            string columnName = CheckColumnName;
            DataGridViewCheckBoxColumn column = this.Columns[CheckColumnName] as DataGridViewCheckBoxColumn;
            object checkedValue = column.TrueValue;
            string unCheckedValue = column.FalseValue.ToString();
            DataGridViewCell cell = this.Rows[_rowIndex].Cells[columnName];
            object boundItem = this.Rows[_rowIndex].DataBoundItem;
            // Toggles by comparing the cell's text with the text of TrueValue: a checked cell gets
            // the FalseValue text, and anything else, null included, gets TrueValue. The result is
            // written to the bound item's DataPropertyName, followed by a Refresh.
            object value = cell.Value != null && cell.Value.ToString() == checkedValue.ToString() ? unCheckedValue : checkedValue;
            value = value == checkedValue ? checkedValue : unCheckedValue;
            Entity.SetProperty(boundItem, column.DataPropertyName, value);
            this.Refresh();
        }

        /**
         * 设置所有内容为选中或不是选中或状态
         * @param _value 值类型
         * @param _isIncludeDisable 是否操作禁用的行
         */
        public void SetCheckedStatus(bool _value, bool _isIncludeDisable=false)
        {
            // Writes TrueValue or the text of FalseValue into the DataPropertyName of each row's
            // item, skipping disabled rows unless _isIncludeDisable is set.
            if (!IsExistCheckColumn()) return;

            DataGridViewCheckBoxColumn column = this.Columns[CheckColumnName] as DataGridViewCheckBoxColumn;
            object checkedValue = column.TrueValue;
            string unCheckedValue = column.FalseValue.ToString();
            foreach (DataGridViewRow row in this.Rows)
            {
                if (_isIncludeDisable || this.GetRowEnable(row.Index))
                {
                    Entity.SetProperty(row.DataBoundItem, column.DataPropertyName, _value ? checkedValue : unCheckedValue);
                }
            }
            this.Refresh();
        }

        /**
         * 获取所有选中的项的值
         * @since 2013.3
         */
        public string GetCheckedIds()
        {
            // Reads the checked, enabled items without copying and joins their PrimaryKeyField
            // values with commas, skipping empty ids. Example: keys a, empty and c give "a,c". An
            // empty string comes back when nothing is checked; without a usable check column
            // GetCheckedList returns null and the loop below cannot run.
            List<object> list = this.GetCheckedList<object>(false,false);
            string result = "";
            foreach (object item in list)
            {
                //默认取值为Guid型
                string checkedId = Entity.GetValue<string>(item, this.PrimaryKeyField);
                if (string.IsNullOrEmpty(checkedId)) continue;
                if (result == "")result = checkedId;
                else result = result + "," + checkedId;
            }
            return result;
        }

        /**
         * 获取所有选中的数据集(克隆)
         * @param _isIncludeDisable 是否获取禁用的行
         * @param _isCopy 是否深拷贝
         */
        public List<T> GetCheckedList<T>(bool _isIncludeDisable = false, bool _isCopy = true) where T:class
        {
            // Scans the underlying list (a BindingSource is unwrapped by GetDataSource), not the
            // grid rows, so rows hidden by paging still count.
            if (!IsExistCheckColumn() || this.DataSource == null) return null;
            string columnName = this.CheckColumnName;
            DataGridViewCheckBoxColumn column = this.Columns[columnName] as DataGridViewCheckBoxColumn;
            List<object> rootList = Entity.ConvertObjectToList<object>(GetDataSource());
            List<T> list = new List<T>();
            int index = 0;
            foreach (object item in rootList)
            {
                // The check value is compared as text with the text of TrueValue. When
                // PrimaryKeyField is set, an item whose key is in m_disableDictionary is treated
                // as disabled and left out unless _isIncludeDisable is set.
                string check = Entity.GetComplexProperty<string>(item, column.DataPropertyName);
                bool isEnable = true;

                //索引值与显示的Rows顺序将不等,所以要求必须绑定主键类型
                if (!string.IsNullOrEmpty(this.PrimaryKeyField))
                {
                    string primaryKeyValue = Entity.GetComplexProperty<string>(item, this.PrimaryKeyField);
                    isEnable = !this.m_disableDictionary.ContainsKey(primaryKeyValue);
                }
                if (check == column.TrueValue.ToString())
                {
                    //系统控制的禁用行是不给提交的
                    if (_isIncludeDisable || isEnable) list.Add(item as T);
                }
                index++;
            }
            // With _isCopy each item is copied separately with Serial.Copy, and each copy gets
            // FalseValue in the property named CheckColumnName; the originals keep their checks.
            if (!_isCopy) return list;
            List<T> newlist = new List<T>();
            foreach (T item in list)
            {
                T newItem = Serial.Copy(item)as T;
                newlist.Add(newItem);
            }
            foreach (T item in newlist)
            {
                Entity.SetProperty(item, columnName, column.FalseValue);
            }
            return newlist;
        }

        /**
         * 是否有没有选中的项
         */
        public bool IsExistUnCheckRows(bool _isIncludeDisable=false)
        {
            //注意:如果启用了序列化虚绑定,并且对大量的数据进行了选择,那么复制
            //一份完整的数据视会拉得很慢,所以这儿有一种替代方案:就是将表面的数据
            //对象再克隆一份复制于此,再进行筛选
            
            //数据必须被选中
            if (!IsExistCheckColumn() || this.DataSource == null || this.DataSource.GetCount() == 0) return false;
            string checkColumnName = this.CheckColumnName;
            DataGridViewCheckBoxColumn column = this.Columns[checkColumnName] as DataGridViewCheckBoxColumn;

            //区分绑定源类型:BindingSource不能对非列表对象直接操作
            List<object> list = Entity.ConvertObjectToList<object>(GetDataSource());
            foreach (object item in list)
            {
                string check = Entity.GetComplexProperty<string>(item, column.DataPropertyName);
                // Read as SetRowEnable stores it: a missing key is an empty string, not null.
                string primaryKeyValue = Entity.GetValue<string>(item, this.PrimaryKeyField);
                bool isEnable = !this.m_disableDictionary.ContainsKey(primaryKeyValue);
                // True at the first enabled item whose check text equals the text of FalseValue.
                // An item holding null or any other value counts as neither checked nor unchecked.
                if (check == column.FalseValue.ToString())
                {
                    if (_isIncludeDisable || isEnable) return true;
                }
            }
            return false;
        }

        /**
         * 是否有选中的项
         */
        public bool IsExistCheckRows(bool _isIncludeDisable=false)
        {
            //注意:如果启用了序列化虚绑定,并且对大量的数据进行了选择,那么复制
            //一份完整的数据视会拉得很慢,所以这儿有一种替代方案:就是将表面的数据
            //对象再克隆一份复制于此,再进行筛选
            
            //数据必须被选中
            if (!IsExistCheckColumn() || this.DataSource == null || this.DataSource.GetCount() == 0) return false;
            string checkColumnName = this.CheckColumnName;
            DataGridViewCheckBoxColumn column = this.Columns[checkColumnName] as DataGridViewCheckBoxColumn;

            //区分绑定源类型:BindingSource不能对非列表对象直接操作
            List<object> list = Entity.ConvertObjectToList<object>(GetDataSource());
            foreach (object item in list)
            {
                string check = Entity.GetComplexProperty<string>(item, column.DataPropertyName);
                string primaryKeyValue = Entity.GetValue<string>(item, this.PrimaryKeyField);
                bool isEnable = !this.m_disableDictionary.ContainsKey(primaryKeyValue);
                // True at the first enabled item whose check text equals the text of TrueValue,
                // the counterpart of IsExistUnCheckRows.
                if (check == column.TrueValue.ToString())
                {
                    if (_isIncludeDisable || isEnable) return true;
                }
            }
            return false;
        }

        /**
         * 设置已经选中的数据
         * @since 2013.7
         */
        public void SetCheckedRowsValue(string _columnName, object _value)
        {
            //两个关键点:第一.是否已启用序列化虚绑定机制,加少将其从虚拟绑定状况中还原;第二.只操作已经选中的行(Checked与Selected并不同)
            List<object> list = this.GetCheckedList<object>(true, false);
            // The live checked items, disabled ones included, are used, so _value lands on the
            // bound objects themselves.
            foreach (object item in list)
            {
                Entity.SetProperty(item, _columnName, _value);
            }
            this.Refresh();
        }

        /**
         * 获取根据行高度字体大小计算的数据高度
         * @param _oy 行与行之间的偏移量
         */
        public int GetFitHeight(int _oy)
        {
            // Header height plus, for every row including hidden ones, its divider, its height and
            // _oy. Example: header 25 and four 23-pixel rows with no divider and _oy 1 give 25 + 4
            // × 24 = 121.
            int height = this.ColumnHeadersHeight;
            foreach (DataGridViewRow row in this.Rows)
            {
                height = height + row.DividerHeight + row.Height + _oy;
            }
            return height;
        }

        /**
         * 重置绑定高度
         * @param _oy 垂直偏移量
         */
        public void ResetFitHeight(int _oy)
        {
            this.Height = this.GetFitHeight(_oy);
        }

        /**
         * 将当前集合设置为禁用状态
         * @param _olist 列表
         */
        public void SetRowsEnable(object _olist, bool _value)
        {
            // Needs PrimaryKeyField and a DataSource.
            if (string.IsNullOrEmpty(this.PrimaryKeyField) || this.DataSource==null) return;
            // _olist must be an IEnumerable<object>: a List of a reference type passes through
            // covariance, while a List<int> does not, and then nothing happens. Items with a null
            // key are skipped. false adds the key to the disabled set and true removes it, and
            // repeated keys are ignored.
            IEnumerable<object> list = _olist as IEnumerable<object>;
            if (list == null) return;
            Dictionary<string,bool> dic=this.m_disableDictionary;
            foreach (object item in list)
            {
                string itemValue = Entity.GetProperty<string>(item, this.PrimaryKeyField, null);
                if (itemValue == null) continue;
                if (!_value)
                {
                    if (!dic.ContainsKey(itemValue)) dic.Add(itemValue, true);
                }
                else
                {
                    if (dic.ContainsKey(itemValue)) dic.Remove(itemValue);
                }
            }
            this.Refresh();
        }

        /**
         * 清空单元格禁用状态
         * @since 2014.3
         */
        public void CleareRowsEnable()
        {
            // Enables every row at once by forgetting all disabled keys.
            this.m_disableDictionary.Clear();
            this.Refresh();
        }

        /**
         * 将当前行设为可选状态
         * @param _rix 行索引
         * @since 2013.3
         */
        public void SetRowEnable(int _rix, bool _value)
        {
            // The row's primary-key text is the key. Only the presence of a key marks a row
            // disabled; GetRowEnable and the check helpers test ContainsKey and never read the
            // stored bool. The bound is checked against the source's item count.
            if (this.DataSource == null || _rix > this.DataSource.GetCount() - 1) return;
            string primaryKeyValue = Entity.GetValue<string>(Rows[_rix].DataBoundItem, this.PrimaryKeyField);
            bool isContainKey = this.m_disableDictionary.ContainsKey(primaryKeyValue);
            if (!isContainKey && !_value)
            {
                this.m_disableDictionary.Add(primaryKeyValue, _value);
            }
            if (_value && isContainKey)
            {
                this.m_disableDictionary.Remove(primaryKeyValue);
            }
            this.Refresh();
        }

        /**
         * 获取当前行状态
         * @param _rix 行索引
         * @since 2013.1
         */
        public bool GetRowEnable(int _rix)
        {
            // Every row counts as enabled without PrimaryKeyField or without data.
            if (string.IsNullOrEmpty(this.PrimaryKeyField) || this.DataSource == null) return true;
            string primaryKeyValue = Entity.GetValue<string>(Rows[_rix].DataBoundItem, this.PrimaryKeyField);
            return !this.m_disableDictionary.ContainsKey(primaryKeyValue);
        }

        public bool IsExistRow(string _id)
        {
            foreach (DataGridViewRow row in this.Rows)
            {
                // Compares each row's primary-key text with _id through string.Equals, which is
                // ordinal and case-sensitive.
                if (Entity.GetValue<string>(row.DataBoundItem, this.PrimaryKeyField).Equals(_id)) return true;
            }
            return false;
        }

        /**
         * 获取所有数据集
         * @since 2013.1
         */
        public List<T> GetDataList<T>() where T:class
        {
            // The bound items of all rows in grid order, including rows hidden by paging. An item
            // that is not a T is added as null.
            List<T> result=new List<T>();
            foreach (DataGridViewRow row in this.Rows)
            {
                result.Add(row.DataBoundItem as T);
            }
            return result;
        }

        /**
         * 获取当前行数据
         * @since 2013.1
         */
        public T GetCurrentData<T>() where T: class
        {
            if (this.CurrentRow != null) return this.CurrentRow.DataBoundItem as T;
            else return null;
        }

        /**
         * 验证当前值是否变化
         * @since 2013.3
         */
        public bool GetCurrentCellModifyStatus()
        {
            return GridTool.GetCurrentCellModifyStatus(this);
        }

        /**
         * 切换节点状态
         * @param _rix 行索引
         * @param _isCollapsed 是否折叠
         * @since 2014.8
         */
        public void SwitchTreeRowStatus(int _rix, bool _isCollapsed)
        {
            // true collapses the row's children and false inserts them after it, through EcRows.
            this.EcRows(_rix, _isCollapsed);
        }

        //上次访问时间
        DateTime m_lastClickTime;

        /**
         * 异步刷新(用于走马灯)
         * @since 2013.7
         */
        public void AsyncRefresh()
        {
            UIAssistor.AsyncCall(this, "Refresh",null,100);
        }

        #endregion

        #region 保护方法
        
        //保护方法不允许在构造方法中调用

        /**
         * 重写绘制背景
         * @since 2012.12
         */
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Skipped while rows are being removed (IsProcessing) outside design mode. Otherwise
            // the clip rectangle is filled white by ClearBackground, not with BackgroundColor.
            if (!this.DesignMode && this.IsProcessing) return;
            this.ClearBackground(e.Graphics, e.ClipRectangle);
        }

        /**
         * 重写控件绘制
         * @since 2012.12
         */
        protected override void OnPaint(PaintEventArgs e)
        {
            //如果当前控件处于处理状态,则不绘制
            if (!this.DesignMode && this.IsProcessing) return;
            // The cells themselves are drawn by OnCellPainting during base.OnPaint, so the frame
            // below is drawn on top of them.
            base.OnPaint(e);

            //设置图形绘制模式
            e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;

            //控件为FixedSingle时绘制边框
            if (this.BorderStyle == BorderStyle.FixedSingle)
            {
                // Width and height minus one keep the one-pixel rectangle inside the control's
                // bounds.
                Rectangle rect = new Rectangle(0, 0, this.Bounds.Width - 1, this.Bounds.Height - 1);
                e.Graphics.DrawRectangle(new Pen(CellBorderColor), rect);
            }

            //强制执行垃圾回收
            GC.Collect();
        }

        /**
         * 单元格绘制
         * @since 2014.8
         */
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Every cell, headers included, is first filled with BackgroundColor, so cells skipped
            // below show only the plain background.
            Rectangle paintRect = e.CellBounds;
            e.Graphics.FillRectangle(new SolidBrush(this.BackgroundColor), paintRect);

            //单元格是否需要隐藏(包含Ec隐藏条件与自定义隐藏条件)
            if (IsHide(e))
            {
                // Hidden rows, and rows above SuspendFirstVisibleIndex while suspended, get only a
                // border from CellDrawTool and no content.
                CellDrawTool.DrawDataCellBorder(this, e, 0, e.Graphics, true, false);

                e.Handled = true;
                return;
            }

            //数据更新时忽略绘制
            bool cc = this.CurrentCell != null && this.CurrentCell.RowIndex == e.RowIndex;

            //隐藏表头
            bool isHideColumnHeader = e.RowIndex < 0 && (this.ColumnHeadersHeight == 0 || !this.ColumnHeadersVisible);
            // In design mode, with IgnoreCustomDraw, during a removal (IsProcessing), for a hidden
            // header row, or for the current row during a data source reset, the cell is marked
            // handled with only the background fill, so the grid's own drawing is held back too.
            if (this.DesignMode || IgnoreCustomDraw || IsProcessing || isHideColumnHeader || (this.IsResetingDataSource && cc))
            {
                e.Handled = true;
                return;
            }

            //设置绘制属性
            e.Graphics.TextRenderingHint = this.m_textQuality;

            //绘制表头
            if (e.RowIndex == -1)
            {
                // RowIndex -1 is the column header row and ColumnIndex -1 the row header. The
                // top-left corner cell has both at -1 and goes to DrawColumnHeaderCell.
                CellDrawTool.DrawColumnHeaderCell(this, e);
            }
            //绘制首列
            else if (e.ColumnIndex == -1)
            {
                CellDrawTool.DrawRowHeaderCell(this, e);
            }
            else
            {
                // With IsIgnoreHalfRow, a data cell whose bottom lies more than 2 pixels below the
                // control's Height keeps only the background fill.
                if (!this.IsIgnoreHalfRow || e.CellBounds.Top + e.CellBounds.Height <= this.Height + 2)
                {
                    CellDrawTool.DrawDataCell(this, e);
                }
            }

            // Handled is set on every path, so the grid never draws cells itself.
            e.Handled = true;
        }

        /// <summary>
        /// 控件Enable状态改变时重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // The current cell is cleared on every change of Enabled.
            this.CurrentCell = null;

            //如果默认颜色值为空,那么记录当前控件上的默认颜色
            if (this.m_defaultForeColor.IsEmpty) 
            {
                // The first change captures the current styles as the normal colors. Later
                // re-enables write back these captured values, not the styles in effect at that
                // moment.
                this.m_defaultForeColor = this.DefaultCellStyle.ForeColor;
                this.m_defaultBackColor = this.DefaultCellStyle.BackColor;
                this.m_defaultHeaderForeColor = this.ColumnHeadersDefaultCellStyle.ForeColor;
                this.m_defaultHeaderBackColor = this.ColumnHeadersDefaultCellStyle.BackColor;
            }

            if (!Enabled)
            {
                this.ForeColor = this.DisableForeColor;
                this.BackgroundColor = this.DisableBackColor;

                this.DefaultCellStyle.ForeColor = this.DisableForeColor;
                this.DefaultCellStyle.BackColor = this.DisableBackColor;

                this.ColumnHeadersDefaultCellStyle.ForeColor = this.DisableForeColor;
                this.ColumnHeadersDefaultCellStyle.BackColor = this.DisableBackColor;
            }
            else
            {
                // Re-enabling sets the control's ForeColor and BackgroundColor from the captured
                // cell style colors.
                this.ForeColor = this.m_defaultForeColor;
                this.BackgroundColor = this.m_defaultBackColor;
                this.DefaultCellStyle.ForeColor = this.m_defaultForeColor;
                this.DefaultCellStyle.BackColor = this.m_defaultBackColor;
                this.ColumnHeadersDefaultCellStyle.ForeColor = this.m_defaultHeaderForeColor;
                this.ColumnHeadersDefaultCellStyle.BackColor = this.m_defaultHeaderBackColor;
            }
        }

        /// <summary>
        /// 控件获取焦点时重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            //恢复选中颜色
            this.m_selectForeColor = this.RowTemplate.DefaultCellStyle.SelectionForeColor;
            this.m_selectBackColor = this.RowTemplate.DefaultCellStyle.SelectionBackColor;
        }

        /// <summary>
        /// 控件获取焦点时重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        /// <summary>
        /// 控件失去焦点时重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (HideSelection) this.CurrentCell = null;
        }

        /**
         * 重写KeyDown,用于禁用行
         */
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // With SuppressKeyPress set, the key never reaches the grid's own handling and goes
            // only to PressKeyDown.
            if (this.SuppressKeyPress)
            {
                e.SuppressKeyPress = true;
                if (this.PressKeyDown != null) this.PressKeyDown(this, e);
                return;
            }
            // Any key arriving within 50 ms of the previous KeyDown is marked handled and dropped.
            // The time is stored before the test, so a key that repeats faster than that keeps
            // being dropped.
            System.TimeSpan span = DateTime.Now - m_lastEnterTime;
            m_lastEnterTime = DateTime.Now;
            if (span.TotalMilliseconds < 50)
            {
                e.Handled = true;
                return;
            }
            // CustomKeyDown sees the key before the grid's own KeyDown handling.
            if (this.CustomKeyDown != null)
            {
                this.CustomKeyDown(this, e);
            }
            base.OnKeyDown(e);
        }

        /**
         * 重写当前焦点改变事件,用于禁用行
         */
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            // While IsSuspending is set, the base handler is not called either, so the
            // CurrentCellChanged event is not raised for these changes.
            if (this.IsSuspending) return;
            base.OnCurrentCellChanged(e);
            
            //为了当前单元格实时反馈,Refresh放在方法体内
            this.Refresh();
            if (this.CurrentCell != null)
            {
                if (this.CustomCurrentCellChanged != null)
                {
                    // CustomCurrentCellChanged fires only when the row or column differs from the
                    // last reported cell, and CustomCurrentRowChanged only when the row differs.
                    // Example: moving from row 3, column 1 to row 3, column 2 raises only the cell
                    // callback.
                    if (this.m_lastRowIndex != this.CurrentCell.RowIndex || this.m_lastColIndex != this.CurrentCell.ColumnIndex) this.CustomCurrentCellChanged(this, e);
                }
                if (this.CustomCurrentRowChanged != null)
                {
                    if (this.m_lastRowIndex != this.CurrentCell.RowIndex) this.CustomCurrentRowChanged(this, e);
                }
                this.m_lastRowIndex = this.CurrentCell.RowIndex;
                m_lastColIndex = this.CurrentCell.ColumnIndex;
            }
            // RestLastCell is requested by name through UIAssistor.AsyncCall. When it runs with no
            // current cell it resets the last-seen indices to -1, so selecting the same cell again
            // later counts as a change.
            UIAssistor.AsyncCall(this, "RestLastCell", null, 500);
        }
        void RestLastCell()
        {
            if (this.CurrentCell == null)
            {
                this.m_lastRowIndex = -1;
                m_lastColIndex = -1;
            }
        }

        /// <summary>
        /// 表头点击
        /// </summary>
        /// <param name="e"></param>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            // A left click on the header of a column that has a filter configuration (GetFilter)
            // toggles that column's filter form.
            if (e.ColumnIndex < 0) return;
            if (e.Button == MouseButtons.Left && Columns[e.ColumnIndex].GetFilter() != null)
            {
                this.ShowFilterForm(e.RowIndex, e.ColumnIndex);
            }
        }

        /**
         * 值变化请求
         */
        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            // Header cells and columns past Count are skipped. Any exception from SetCellValue or
            // from the AfterCellValueNeeded handler is swallowed, leaving whatever value e already
            // held.
            if (Columns.Count <= e.ColumnIndex || e.RowIndex < 0 || e.ColumnIndex < 0) return;

            try
            {
                this.SetCellValue(e);
                //设置后调用事件
                if (this.AfterCellValueNeeded != null)
                {
                    AfterCellValueNeeded(this, e);
                }
            }
            catch { }
        }

        /**
         * 单元格值改变事件
         * @since 2014.8
         */
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            //(备份环境)
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !string.IsNullOrEmpty(this.Columns[e.ColumnIndex].DataPropertyName))
            {
                // Header cells and columns without DataPropertyName skip both the base event and
                // the write-back, so CellValueChanged subscribers see only changes in bound data
                // cells.
                base.OnCellValueChanged(e);
            }

            //修改值并传播
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !string.IsNullOrEmpty(this.Columns[e.ColumnIndex].DataPropertyName))
            {
                // SaveCellValue writes the new cell value back into the bound item under the
                // column's DataPropertyName.
                this.SaveCellValue(e);
            }
        }

        #region

        /**
         * 单元格进入事件
         * @since 2014.8
         */
        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellEnter(e);
        }

        /**
         * 单元格离开事件
         * @since 2014.8
         */
        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellLeave(e);
        }

        #endregion

        /**
         * 单元格单击
         * @since 2014.8
         */
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            // In ListView mode, clicks on empty slots (null Value), such as those past the last
            // item placed by SetListViewSource, are ignored before the base handler.
            if(ViewMode == GridViewMode.ListView && e.RowIndex >=0 && this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) return;
            base.OnCellClick(e);
            if (e.RowIndex < 0) return;
            int rix = e.RowIndex;
            int cix = e.ColumnIndex;
            ListTreeViewConfig config = this.TreeConfig;
            HotArea mouseDownArea = this.m_mouseDownArea;
            this.m_mouseDownArea = null;
            // Tree toggle: the click has to be on the row header (when RowSpanPropertyName is
            // "RowHeader") or in the column named EcIconPropertyName, IsIgnoreEc must be off, and
            // no hot area may have been under the pointer at mouse-down. The row's collapsed state
            // is then flipped.
            if (this.ValidateTreeConfig() && ((cix == -1 && config.RowSpanPropertyName == "RowHeader") || (cix != -1 && this.Columns[cix].Name == config.EcIconPropertyName)) && !IsIgnoreEc && mouseDownArea == null)
            {
                bool isCollaspe = this.GetRowEcStatus(rix);
                this.EcRows(rix, !isCollaspe);
            }
            if (this.AfterCellClick != null)
            {
                // AfterCellClick is raised only when ClickSpeedSpan milliseconds have passed since
                // the previous click, and the time is recorded on every click, raised or not.
                // Example: with a span of 300 and clicks 200 ms apart, only the first click raises
                // it.
                if((DateTime.Now - m_lastClickTime).TotalMilliseconds >= this.ClickSpeedSpan) this.AfterCellClick(this, e);
            }
            m_lastClickTime = DateTime.Now;
        }

        /**
         * 鼠标进入单元格
         * @since 2014.8
         */
        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            // Over the header of a column with a filter the cursor becomes a hand; the > 0 test
            // leaves column 0 out.
            if (e.RowIndex < 0 && e.ColumnIndex > 0)
            {
                if (Columns[e.ColumnIndex].GetFilter() != null && this.Cursor!=System.Windows.Forms.Cursors.Hand) this.Cursor = System.Windows.Forms.Cursors.Hand;
            }
        }

        /**
         * 鼠标在单元格中移动
         * @since 2014.8
         */
        protected override void OnCellMouseMove(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseMove(e);
            // Marks the hot area under the pointer as entered and shows the hand cursor for an
            // enabled area. A disabled area is marked as left and the cursor goes back to the
            // default.
            HotArea area = GetHotArea(e);
            if (area != null && area.Enable)
            {
                area.IsIn = true;
                if (this.IsChangeCursorWhenMouseMove)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Hand;
                }
                return;
            }
            if (area!=null)
            {
                area.IsIn = false;
            }
            if(this.IsChangeCursorWhenMouseMove) this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /**
         * 鼠标移出单元格
         * @since 2014.8
         */
        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
 	        this.Cursor = System.Windows.Forms.Cursors.Default;
            base.OnCellMouseLeave(e);
        }

        /**
         * 单元格鼠标按下
         * @since 2014.8
         */
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            //清空点击区域
            this.m_mouseDownArea = null;

            //鼠标点击时不清除
            System.TimeSpan ts = DateTime.Now - this.m_beforeCellClickTime;
            // ts is the gap since the previous mouse-down. The timestamp is updated before any
            // early return, so ignored presses also count.
            this.m_beforeCellClickTime = DateTime.Now;

            //forbit
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && ViewMode == GridViewMode.ListView && this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                // An empty ListView slot returns before the base handler, so the selection does
                // not change.
                return;
            }
            //either choose
            if (this.IsApplyCustomMutilSelect && !string.IsNullOrEmpty(this.CheckColumnName))
            {
                // Custom multi-check runs before the base handler, while CurrentCell still holds
                // the previously current row, which anchors a Shift range.
                this.ApplyCustomMutilSelect(e.RowIndex);
            }
            //must set focus be for all
            if (this.IsSetFocusWhenClick)
            {
                this.Focus();
            }
            // The row current before this press is saved, and both button callbacks receive it as
            // their last argument.
            int rix = this.m_beforeMouseDownCurrentIndex = this.CurrentCell == null ? -1 : this.CurrentCell.RowIndex;
            base.OnCellMouseDown(e);
            // The hot area is looked up after the base handler and kept in m_mouseDownArea, so
            // OnCellClick can skip the tree toggle.
            HotArea area = this.m_mouseDownArea = GetHotArea(e);
            Button button = null;
            // BeforeButtonClick needs an enabled area and the left button. The Button object only
            // carries the area's Action name.
            if (area != null && area.Enable && this.BeforeButtonClick != null && e.Button == MouseButtons.Left)
            {
                button = new Button();
                button.Name = area.Action;
                this.BeforeButtonClick(Rows[e.RowIndex].Cells[e.ColumnIndex], button, rix);
            }
            if (AfterCellMouseDownClick != null)
            {
                // AfterCellMouseDownClick gets the button, which is null when no enabled area was
                // pressed, only when ClickSpeedSpan has passed since the previous mouse-down.
                if (ts.TotalMilliseconds >= this.ClickSpeedSpan)
                {
                    AfterCellMouseDownClick(this, e, button);
                }
            }

        }

        /**
         * 单元格鼠标抬起
         * @since 2014.8
         */
        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseUp(e);
            // The hot area is looked up again at the release point. AfterButtonClick fires for any
            // mouse button released over an enabled area.
            HotArea area = this.GetHotArea(e);
            if (area != null && area.Enable && this.AfterButtonClick!=null)
            {
                Button button = new Button();
                button.Name = area.Action;
                this.AfterButtonClick(this.Rows[e.RowIndex].Cells[e.ColumnIndex], button, this.m_beforeMouseDownCurrentIndex);
            }
        }

        /**
         * 光标改变时
         * @since 2014.8
         */
        protected override void OnCursorChanged(EventArgs e)
        {
            base.OnCursorChanged(e);
        }

		#endregion

        #region 私有方法

        /**
         * 创建交叉标题组
         * @param _column 单元格集合
         */
        void CreateStyleColumn(DataGridViewCrossColumn _column)
        {
            // Recursively adds the leaves of a cross column, so only non-cross columns end up in
            // Columns.
            foreach (DataGridViewColumn column in _column.Columns)
            {
                if (column is DataGridViewCrossColumn)
                {
                    CreateStyleColumn(column as DataGridViewCrossColumn);
                }
                else
                {
                    this.Columns.Add(column);
                }
            }
        }

        /**
         * 设置单元格值
         * @since 2014.8
         */
        void SetCellValue(DataGridViewCellValueEventArgs e)
        {
            if (Columns.Count <= e.ColumnIndex || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridViewEx grid=this;
            DataGridViewRow dataGridViewRow = grid.Rows[e.RowIndex];
            DataGridViewColumn dataGridViewColumn = grid.Columns[e.ColumnIndex];
            // The custom columns are recognized by exact type name, so subclasses of them fall
            // through to the generic branch.
            string className = dataGridViewColumn.GetType().Name;

            //绑定下拉框的值【绑定类别只要HieStore这个字段就可以了没有必要整个集合】
            if (className == "DatGridViewWinSelectColumnEx")
            {
                DatGridViewWinSelectColumnEx column = dataGridViewColumn as DatGridViewWinSelectColumnEx;
                // Both DisplayMember and ValueMember must be set. The row's item comes from
                // UIAssistor.GetDataSourceItem by row index, and the shown value is read from it
                // along the DisplayMember path.
                if (string.IsNullOrEmpty(column.DisplayMember) || string.IsNullOrEmpty(column.ValueMember)) return;
                object value = UIAssistor.GetDataSourceItem(this.DataSource, e.RowIndex).GetComplexProperty(column.DisplayMember);
                e.Value = value;
            }
                //绑定下拉框的值【绑定类别只要HieStore这个字段就可以了没有必要整个集合】
            else if (className == "DatGridViewComboBoxColumnEx")
            {
                DatGridViewComboBoxColumnEx column = dataGridViewColumn as DatGridViewComboBoxColumnEx;
                // The combo column needs only DisplayMember and shows the item's value along that
                // path.
                if (string.IsNullOrEmpty(column.DisplayMember)) return;
                object value = UIAssistor.GetDataSourceItem(this.DataSource, e.RowIndex).GetComplexProperty(column.DisplayMember);
                e.Value = value;
            }
                //复选列表列
            else if (className == "DataGridViewCheckBoxListColumnEx")
            {
                DataGridViewCheckBoxListColumnEx column = dataGridViewColumn as DataGridViewCheckBoxListColumnEx;
                // Without DataSourceMarkMember the cell shows the item's DisplayMember value.
                // Otherwise its text is built from the per-row list that GetCellDataSource
                // returns.
                if (string.IsNullOrEmpty(column.DataSourceMarkMember))
                {
                    if (string.IsNullOrEmpty(column.DisplayMember)) return;
                    object value = UIAssistor.GetDataSourceItem(this.DataSource, e.RowIndex).GetComplexProperty(column.DisplayMember);
                    e.Value = value;
                    return;
                }
                DataGridViewCell cell = dataGridViewRow.Cells[e.ColumnIndex];
                // Entity.GetValueString builds the shown text from that list using the display
                // member and the mark member and its true value.
                object theDataSource = GetCellDataSource(dataGridViewRow, column, cell);
                bool IsShowNoItemTip = false;
                string showValue = "";
                if (theDataSource != null)
                {
                    showValue = Entity.GetValueString(theDataSource, column.DataSourceDisplayMember, null, column.DataSourceMarkMember, column.DataSourceMarkTrueValue, false);
                    // The no-items state needs both an empty text and an empty list. A list that
                    // has items but none marked shows empty text instead.
                    if (string.IsNullOrEmpty(showValue) && Entity.GetListCount(theDataSource) == 0) IsShowNoItemTip = true;
                }

                //值为空或者数据源为空
                if (theDataSource == null || IsShowNoItemTip)
                {
                    cell.Style.ForeColor = this.DisableForeColor;
                    cell.Style.BackColor = this.DisableBackColor;
                    // A null list, or an empty one, shows the fixed no-items message in the
                    // disabled colors.
                    e.Value = "没有可选的项";
                }
                else
                {
                    // The colors are set on the cell's own style during CellValueNeeded, so they
                    // stay on the cell afterwards.
                    cell.Style.ForeColor = Color.Empty;
                    cell.Style.BackColor = this.Enabled ? Color.White : this.DisableBackColor;
                    e.Value = showValue;
                }
            }
                //多级属性路径
            else
            {
                string propertyName = dataGridViewColumn.DataPropertyName;
                // The generic branch handles only dotted paths with the dot after the first
                // character, such as "Owner.Name". Plain names are left to the grid's normal
                // binding.
                if (string.IsNullOrEmpty(propertyName) || propertyName.IndexOf(".") <= 0) return;
                if (DataSource is BindingSource)
                {
                    // The item is read from the IList behind the BindingSource by row index, so
                    // grid rows and list positions have to line up. A source that is not an IList
                    // leaves the value unset.
                    IList bindingList = (DataSource as BindingSource).DataSource as IList;
                    if (bindingList != null)
                    {
                        object data = bindingList[e.RowIndex];
                        e.Value = data.GetComplexProperty(propertyName);
                    }
                }
                else
                {
                    IList list = DataSource as IList;
                    if (list != null)
                    {
                        object data = list[e.RowIndex];
                        e.Value = data.GetComplexProperty(propertyName);
                    }
                }
            }
        }
        /**
         * 保存单元格值
         * @since 2014.8
         */
        void SaveCellValue(DataGridViewCellEventArgs e)
        {
            DataGridViewEx grid = this;
            DataGridViewRow row = grid.Rows[e.RowIndex];
            DataGridViewColumn column = grid.Columns[e.ColumnIndex];
            // The names are matched exactly, so only the stock DataGridViewCheckBoxColumn and
            // DataGridViewComboBoxColumn, not subclasses, take the Value branch.
            string className = column.GetType().Name;
            string propertyName = column.DataPropertyName;

            //如果类型是一个复选框或者下拉框。那么需要取值为【CurrentCell.Value】。
            if (className == "DataGridViewCheckBoxColumn" || className == "DataGridViewComboBoxColumn")
            {
                // Check box and combo box columns save the committed Value. Other columns save the
                // edited text. Both read the cell that changed.
                row.DataBoundItem.SetComplexProperty(column.DataPropertyName, row.Cells[e.ColumnIndex].Value);
            }
            else row.DataBoundItem.SetComplexProperty(column.DataPropertyName, row.Cells[e.ColumnIndex].EditedFormattedValue);
        }
        /// <summary>
        /// The column's DataSource is read by reflection. A string is a property path on the row's
        /// item, used only when IsIncludeListChildItemFilter accepts it. Any other object is the
        /// shared list, unless the cell's Tag holds a list of its own, which then takes its place.
        /// </summary>
        object GetCellDataSource(DataGridViewRow _tr, DataGridViewColumn _dc, DataGridViewCell _cell)
        {
            object dataSource = Microsoft.Common.Entity.GetProperty(_dc, "DataSource");
            if (dataSource == null) return null;
            if (dataSource.GetType().Name == "String")
            {
                string dataSourcePropertyName = dataSource.ToString();
                if (!dataSourcePropertyName.IsIncludeListChildItemFilter()) return null;
                dataSource = _tr.DataBoundItem.GetComplexProperty(dataSourcePropertyName);
            }
            //扩展Cell上挂数据源
            else
            {
                if (_cell.Tag != null) dataSource = _cell.Tag;
            }
            return dataSource;
        }
        delegate void ResetDataSourceHandler(object _source);
        /// <summary>
        /// Used by the add, insert and remove helpers to bind the list they built or edited. The
        /// grid is unbound first, and both assignments go through the overriding setter, which
        /// resets the last-seen cell.
        /// </summary>
        void ResetDataSource(object _source)
        {
            this.DataSource = null;
            // Mono keeps the old position for a list changed in place; a new context forgets it
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) this.BindingContext = new BindingContext();
            this.DataSource = _source;
        }

        /**
         * 恢复偏移行的原始值
         * @since 2013.6
         */
        void RestoreRowsNormalHeight()
        {
            // Gives every row the height stored for it, the value ResetVisibleRange also reads
            // through DataGridViewRowExtension.
            foreach (DataGridViewRow row in this.Rows)
            {
                row.Height = row.GetHeight();
            }
        }

        /**
         * 显示过滤框
         * @param _rix 行索引
         * @param _cix 列索引
         * @since 2012.3
         */
        void ShowFilterForm(int _rix, int _cix)
        {
            // Places the form under the header. X is the grid's screen position plus the widths
            // and dividers of every column before _cix, hidden ones included, plus the row header
            // width when shown, plus 1 and the filter's OffsetX. Example: columns of 80 and 100
            // with 1-pixel dividers and a 40-pixel row header give 40 + 182 + 1. Y is the header
            // bottom minus 1.
            DataGridViewColumn column= this.Columns[_cix];
            ColumnFilterConfig filter= column.GetFilter();
            Point point =this.Parent.PointToScreen(this.Location);
            int offetX = 0;
            foreach (DataGridViewColumn item in this.Columns)
            {
                if (item.Index == _cix) break;
                offetX = offetX + item.HeaderCell.Size.Width + item.DividerWidth;
            }
            if(this.RowHeadersVisible) offetX = this.RowHeadersWidth + offetX;
            point.X = point.X + offetX + 1 +filter.OffsetX;
            point.Y = point.Y + this.ColumnHeadersHeight - 1;
            // One form per column, kept in the header cell's Tag and built on first use with the
            // filter's colors and both handlers.
            FrmColumnFilter frm = column.HeaderCell.Tag as FrmColumnFilter;
            if (frm == null)
            {
                frm = new FrmColumnFilter();
                frm.Visible = false;
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.StartPosition = FormStartPosition.Manual;
                frm.MaximizeBox = false;
                frm.MinimizeBox = false;
                frm.ForeColor = filter.ForeColor;
                frm.ArcBackColor = filter.BackColor;
                frm.IsShowShadow = false;
                frm.IsHideWhenDeactivate = true;
                frm.Tag = column;
                frm.Config = filter;
                frm.AfterConfirm = filterDialog_confirm;
                frm.AfterVisibleChanged = filterDialog_visibleChanged;
                column.HeaderCell.Tag = frm;
            }
            frm.Location = point;
            int newWidth = 0;
            // AutoSize: the width is the filter's Width, or the header width minus 1. The height
            // is the filter's Height when set, otherwise LineHeight times the number of filter
            // items, otherwise the header height. Example: LineHeight 20 with 6 items gives 120.
            // Without AutoSize only a positive Width or Height is applied.
            if (filter.AutoSize)
            {
                if (filter.Width > 0)
                {
                    newWidth = frm.Width = filter.Width;
                }
                else
                {
                    newWidth = frm.Width = column.HeaderCell.Size.Width - 1;
                }
                if (filter.Height > 0)
                {
                    frm.Height = filter.Height <= 0 ? column.HeaderCell.Size.Height : filter.Height;
                }
                else if (filter.LineHeight > 0 && filter.DataSource != null && filter.DataSource.GetCount() > 0)
                {
                    frm.Height = filter.LineHeight * filter.DataSource.GetCount();
                }
                else
                {
                    frm.Height = filter.Height <= 0 ? column.HeaderCell.Size.Height : filter.Height;
                }
            }
            else
            {
                if (filter.Width > 0)
                {
                    newWidth = frm.Width = filter.Width;
                }
                if (filter.Height > 0)
                {
                    frm.Height = filter.Height;
                }
            }
            // A click while the form is shown hides it, so each header click toggles the form. The
            // width is applied again after showing.
            if (frm.Visible)
            {
                frm.Visible = false;
            }
            else
            {
                frm.Visible = true;
                if (newWidth > 0) frm.Width = newWidth;
                frm.Show();
            }
            frm.BringToFront();
        }

        /**
         * 获取当前焦点区域
         * @since 2014.8
         */
        HotArea GetHotArea(DataGridViewCellMouseEventArgs e)
        {
            // Header cells have no hot areas. e.Location is relative to the cell, and
            // RichItemTool.GetHotArea picks the area at that point from the cell's list.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return null;
            Point location = e.Location;
            int x = location.X;
            int y = location.Y;
            return RichItemTool.GetHotArea(this.Rows[e.RowIndex].Cells[e.ColumnIndex].GetHotAreas(), x, y);
        }

        /**
         * 按Shift或Ctrl键时勾选多行
         * @param _ix 点击条索引
         */
        void ApplyCustomMutilSelect(int _ix)
        {
            //还没有选择行无法勾选其他行
            if (this.CurrentCell == null) return;

            DataGridViewCheckBoxColumn column = this.Columns[CheckColumnName] as DataGridViewCheckBoxColumn;
            int rix = this.CurrentCell.RowIndex;
            // Shift checks every row between the current row and the clicked one, in either
            // direction. Control toggles the clicked row.
            int staix = rix > _ix ? _ix : rix;
            int endix = rix > _ix ? rix : _ix;
            
            //连续选中
            if (Control.ModifierKeys == Keys.Shift)
            {
                // The modifier state must be exactly Shift or exactly Control; Shift with Control
                // does neither. Shift example: current row 7 and clicked row 3 put TrueValue on
                // rows 3 to 7, and rows outside the range keep their state.
                for (int i = staix; i <= endix; i++)
                {
                    this.Rows[i].DataBoundItem.SetProperty(CheckColumnName, column.TrueValue);
                }
            }//单个选中
            else if (Control.ModifierKeys == Keys.Control)
            {
                // Control toggles one row: a null value, or one equal to FalseValue, becomes
                // TrueValue, and anything else becomes FalseValue. The write goes to the property
                // named CheckColumnName on the bound item, and no Refresh follows here.
                DataGridViewCell cell = this.Rows[_ix].Cells[CheckColumnName];
                this.Rows[_ix].DataBoundItem.SetProperty(CheckColumnName, cell.Value == null ? column.TrueValue : Equals(cell.Value, column.FalseValue) ? column.TrueValue : column.FalseValue);
            }
        }

        /**
         * 验证选中列名称是否存在
         * @since 2012.5
         */
        bool IsExistCheckColumn()
        {
            // A usable check column must exist by name, be a DataGridViewCheckBoxColumn with a
            // DataPropertyName, and have both TrueValue and FalseValue set. RemoveCheckedItems,
            // SwitchCellCheckStatus, SetCheckedStatus, GetCheckedList and the two IsExist check
            // helpers stop early when it fails.
            string _columnName = this.CheckColumnName;
            if (string.IsNullOrEmpty(_columnName) || !this.Columns.Contains(_columnName)) return false;
            DataGridViewCheckBoxColumn column = this.Columns[_columnName] as DataGridViewCheckBoxColumn;
            if (string.IsNullOrEmpty(column.DataPropertyName) || column.TrueValue == null || column.FalseValue == null) return false;
            return true;
        }

        /**
         * 禁用单元格绘制
         * @param e
         * @since 2014.8
         */
        internal bool IsHide(DataGridViewCellPaintingEventArgs e)
        {
            // Header cells (RowIndex -1) are never hidden by this test.
            bool IsHide = false;

            //行不能
            if (e.RowIndex >= 0 && e.RowIndex < this.Rows.Count)
            {
                if (!this.Rows[e.RowIndex].Visible || (this.IsSuspending && e.RowIndex < this.SuspendFirstVisibleIndex)) IsHide = true;
            }
            return IsHide;
        }

        /**
         * 获取数据源
         * @since 2014.8
         */
        object GetDataSource()
        {
            // Unwraps a BindingSource so the check helpers read the list itself. For a tree view
            // set by SetBindSource<T>, that is the list returned by ListTreeViewTool.GetView.
            if (this.DataSource is BindingSource)
            {
                return (this.DataSource as BindingSource).DataSource;
            }
            return this.DataSource;
        }

        //事件指针
        int m_pointer;

        /**
         * 呼叫代理事件
         * @param _handler 代理事件
         * @param _data 数据
         * @param _ix 运用此特定索引
         */
        void CallEvent(EventHandler _handler, object _data,int _ix )
        {
            if(m_pointer==_ix) _handler(_data, null);
        }
        /**
         * 清空背景
         * @param _g 图形图像对象
         * @param _rect 窗体大小
         */
        void ClearBackground(Graphics _g, Rectangle _rect)
        {
            SolidBrush brush = new SolidBrush(Color.White);
            _g.FillRectangle(brush, _rect);
        }

        /**
         * 折叠行
         * @param _rix 行索引
         * @since 2013.2
         */
        void EcRows(int _rix, bool _isCollaspe)
        {
            // Expand and collapse for a tree bound through a BindingSource: the row's child list
            // (ChildListName) is read, collapsing removes that many items right after the row, and
            // expanding inserts every child directly after it in order.
            if (!ValidateTreeConfig() || _rix < 0) return;
            ListTreeViewConfig treeConfig = TreeConfig;
            // CurrentCell is cleared before rows are inserted or removed.
            this.CurrentCell = null;
            int nextIndex = _rix;
            object row = Rows[_rix].DataBoundItem;
            object list = row.GetProperty(treeConfig.ChildListName);
            // A row without a child list is left as it is, with no event and no status change.
            if (list == null) return;
            BindingSource bind = this.DataSource as BindingSource;
            if (bind == null)
            {
                // Any other source gets a warning box, and nothing changes.
                MessageBox.Show("该数据源不支持折叠功能!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int length = list.GetCount();
            if (_isCollaspe)
            {
                // Collapsing runs only when the status is not already collapsed. It removes as
                // many rows after _rix as the child count, stopping at the end of the list.
                if (!GetRowEcStatus(_rix))
                {
                    for (int i = 0; i < length; i++)
                    {
                        if (_rix + 1 < bind.Count)
                        {
                            bind.RemoveAt(_rix + 1);
                        }
                    }
                }
            }
            else
            {
                IEnumerable enumerable = list as IEnumerable;
                foreach (object item in enumerable)
                {
                    // ++_rix places each child after the previous one. Example: expanding row 4
                    // with three children inserts them at 5, 6 and 7.
                    bind.Insert(++_rix, item);
                }
            }
            // AfterEc gets the grid row at the original index as sender, with null arguments,
            // before the status property is updated.
            if (this.AfterEc != null)
            {
                this.AfterEc(Rows[nextIndex], null);
            }
            // The item's status property gets CollapsedValue or ExpandedValue, which
            // GetRowEcStatus later compares as text.
            Entity.SetProperty(row, treeConfig.StatusPropertyName, _isCollaspe ? treeConfig.CollapsedValue : treeConfig.ExpandedValue);
            // After the window is recomputed with the parent's height, the original row becomes
            // current again.
            if (IsRefreshVisibleRangeWhenEc) this.ResetVisibleRange(Parent.Height, -1, false, true);
            CurrentCell = Rows[nextIndex].Cells[0];
        }

        /**
         * 验证当前集合是否为树型结构模型(如果无法通过检测,则集合中的根节点自动通过,但不支持折叠操作)
         * @since 2013.2
         */
        internal bool ValidateTreeConfig()
        {
            // All four names must be set; there is no check that the bound items actually have
            // those properties.
            ListTreeViewConfig config = TreeConfig;
            return config != null && !string.IsNullOrEmpty(config.EcIconPropertyName) &&
                !string.IsNullOrEmpty(config.StatusPropertyName)
                && !string.IsNullOrEmpty(config.ParentPropertyName)
                && !string.IsNullOrEmpty(config.ChildListName);
        }

        internal bool GetRowEcStatus(int _rix)
        {
            // Compares as strings: the status property, read with an empty-string default, against
            // the text of CollapsedValue, or empty when it is null. So with a null CollapsedValue,
            // an item without a status counts as collapsed.
            ListTreeViewConfig config = TreeConfig;
            string collaspedValue = config.CollapsedValue == null ? "" : config.CollapsedValue.ToString();
            string currentStatusValue = Entity.GetProperty<string>(this.Rows[_rix].DataBoundItem, config.StatusPropertyName, "");
            return currentStatusValue == collaspedValue;
        }

        #endregion

    }
}
