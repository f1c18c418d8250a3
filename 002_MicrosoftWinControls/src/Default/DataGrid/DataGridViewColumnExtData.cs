using System.Windows.Forms;
using System.Drawing;

using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.SelectControl;

namespace Microsoft.WinControls.Default.DataGrid
{
    //-----------------数据扩展类------------------
    public class ColumnPropertyExData
    {
        /// <summary>
        /// 过滤配置
        /// </summary>
        public ColumnFilterConfig FilterConfig { get; set; }
        /// <summary>
        /// CheckBox样式
        /// </summary>
        public DataGridViewColumnCheckBoxStyle CheckBoxStyle { get; set; }
        /// <summary>
        /// 装饰数据
        /// </summary>
        public CellDecorateData DecorateData { get; set; }
        /// <summary>
        /// 脚
        /// </summary>
        public CellFooterData Footer { get; set; }
        /// <summary>
        ///上下选择配置
        /// </summary>
        public NumericSpinnerData NumericSpinnerData { get; set; }
        /// <summary>
        ///点击该单元格显示的控件
        /// </summary>
        public Form FloatDialog { get; set; }
        /// <summary>
        /// 辅助数据类
        /// </summary>
        internal CellAssistData AssistData { get; set; }
    }

    /// <summary>
    /// 单元格的装饰数据类
    /// </summary>
    public class CellDecorateData
    {
        /// <summary>
        /// 相对原始位置的X轴偏移值
        /// </summary>
        public int OffsetX { get; set; }
        /// <summary>
        /// 相对原始位置的Y轴偏移值
        /// </summary>
        public int OffsetY { get; set; }
        /// <summary>
        /// 图标相对原始位置的X轴偏移值
        /// </summary>
        public int IconOffsetX { get; set; }
        /// <summary>
        /// 图标相对原始位置的Y轴偏移值
        /// </summary>
        public int IconOffsetY { get; set; }
        /// <summary>
        /// 图标
        /// </summary>
        public System.Drawing.Image Icon { get; set; }
        /// <summary>
        /// 开启错误提示时，错误图标和左下或右上方的X轴偏移值
        /// </summary>
        public int EcIconOffsetX { get; set; }
        /// <summary>
        /// 开启错误提示时，错误图标和左下或右上方的Y轴偏移值
        /// </summary>
        public int EcIconOffsetY { get; set; }
    }

    /// <summary>
    /// Align and GetContentHandler are public fields, not properties. Property-based binding or
    /// designers will not see them.
    /// </summary>
    public class CellFooterData
    {
        /// <summary>
        /// 对齐方式
        /// </summary>
        public DataGridViewContentAlignment Align;
        /// <summary>
        /// 显示的数据
        /// </summary>
        public string DisplayMember { get; set; }
        /// <summary>
        /// 数据显示格式
        /// </summary>
        public string Format { get; set; }
        /// <summary>
        /// 数据显示小数位数
        /// </summary>
        public int DecimalPlaces { get; set; }
        /// <summary>
        /// 前景色 
        /// </summary>
        public Color ForeColor { get; set; }
        /// <summary>
        /// 字体
        /// </summary>
        public Font Font { get; set; }
        /// <summary>
        /// 相对默认位置的X轴偏移值
        /// </summary>
        public int OffsetX { get; set; }
        /// <summary>
        /// 相对默认位置的Y轴偏移值
        /// </summary>
        public int OffsetY { get; set; }
        /// <summary>
        /// 获取显示内容的回调函数
        /// </summary>
        public GetCellContentHandler GetContentHandler;
    }

    public class NumericSpinnerData
    {
        /// <summary>
        /// 父容器颜色
        /// </summary>
        public Color ParentColor { get; set; }

        /// <summary>
        /// The defaults below apply whenever the caller does not override them. New instances
        /// always start from these values.
        /// </summary>
        private Color m_borderColor = Color.FromArgb(200, 200, 200);
        /// <summary>
        /// 按钮边线颜色
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        private int m_borderWidth = 2;
        /// <summary>
        /// 按钮边线宽度
        /// </summary>
        public int BorderWidth
        {
            get { return m_borderWidth; }
            set { m_borderWidth = value; }
        }

        private Color m_foreColor = Color.FromArgb(70, 70, 70);
        /// <summary>
        /// 按钮前景色
        /// </summary>
        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }
        /// <summary>
        /// 按钮背景色
        /// </summary>
        private Color m_backColor = Color.FromArgb(235, 235, 235);
        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        private Color m_mouseOverForeColor = Color.FromArgb(70, 70, 70);
        /// <summary>
        /// 鼠标悬浮前景色
        /// </summary>
        public Color MouseOverForeColor
        {
            get { return m_mouseOverForeColor; }
            set { m_mouseOverForeColor = value; }
        }

        private Color m_mouseOverBackColor = SystemColors.Control;
        /// <summary>
        /// 鼠标悬浮背景色
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        /// <summary>
        /// Radius is the drawn inner circle and ClickRadius the hit area. With the defaults the
        /// click target (16) is wider than the visible circle (12).
        /// </summary>
        private int m_radius = 12;
        /// <summary>
        /// 内圆半径
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        private int m_clickRadius = 16;
        /// <summary>
        /// 按钮点击范围
        /// </summary>
        public int ClickRadius
        {
            get { return m_clickRadius; }
            set { m_clickRadius = value; }
        }

        /// <summary>
        /// Measured in from the cell's right edge. OffsetY moves the button away from vertical
        /// centre and defaults to 0.
        /// </summary>
        private int m_offsetX = 8;
        /// <summary>
        ///按钮相对右边的偏移值
        /// </summary>
        public int OffsetX
        {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }

        private int m_offsetY;
        /// <summary>
        /// 按钮相对居中的偏移值
        /// </summary>
        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }

        /// <summary>
        /// This field has no property and nothing in this class reads it.
        /// </summary>
        private Color m_charColor = Color.Gray;

        private int m_charWidth = 2;
        /// <summary>
        /// 符号宽度
        /// </summary>
        public int CharWidth
        {
            get { return m_charWidth; }
            set { m_charWidth = value; }
        }

        /// <summary>
        /// Default hint text. Text and Font are drawn together, so a replacement font must be able
        /// to render the text.
        /// </summary>
        private string m_text = "清";
        /// <summary>
        /// 提示文字
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// A new Font is created per instance and is not disposed here.
        /// </summary>
        private Font m_font = new Font("宋体", 10);
        /// <summary>
        /// 提示文字字体
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }


    }

    /// <summary>
    /// 辅助数据类
    /// 由扩展方法使用
    /// 不要自行创建对象
    /// </summary>
    internal class CellAssistData
    {
        /// <summary>
        /// 交叉点的单元格初始化X轴偏移值
        /// </summary>
        public int CrossCellInitX { get; set; }
    }
}
