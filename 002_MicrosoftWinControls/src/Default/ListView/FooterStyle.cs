/*
 * Holds the display settings for a list view footer: page button style, border style and color,
 * back color, font, height, button and label fore colors, a page summary switch, a select-all
 * switch and a button offset. Most setters keep the previous value and pass it with the new one to
 * NotifyParent from PropertyBase, on every assignment even when the value is unchanged.
 * IsShowSelectAllButton and ButtonOY only store their value.
 */
using System.Drawing;
using System.Windows.Forms;


namespace Microsoft.WinControls.Default.ListView
{
    public class FooterStyle:Microsoft.WinControls.Base.PropertyBase
    {
        /// <summary>
        /// 设定按钮风格
        /// </summary>
        private Microsoft.WinControls.ComModel.PageButtonStyle m_pageButtonStyle=ComModel.PageButtonStyle.ArrowLarger;

        /// <summary>
        /// 当前页汇总
        /// </summary>
        private bool m_isShowPageSummary;

        /// <summary>
        /// 显示全选按钮
        /// </summary>
        private bool m_isShowSelectAllButton;

        /// <summary>
        /// 边框风格
        /// </summary>
        private BorderStyle m_borderSytle=BorderStyle.Solid;

        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color m_borderColor=Color.FromArgb(200,200,200);
 
        /// <summary>
        /// 选择按钮的位置偏差
        /// </summary>
        private int m_buttonOY;

        /// <summary>
        /// 背景颜色
        /// </summary>
        private Color m_backColor=Color.White;

        /// <summary>
        /// 字体
        /// </summary>
        private Font m_font=new Font("宋体",9f);

        /// <summary>
        /// 显示区域的高度
        /// </summary>
        private int m_height=45;

        /// <summary>
        /// 按钮前景
        /// </summary>
        private Color m_buttonForeColor=SystemColors.ControlText;


        /// <summary>
        /// 标签前景
        /// </summary>
        private Color m_labelForeColor=SystemColors.ControlText;

     
        /// <summary>
        /// All defaults come from the field initializers: ArrowLarger buttons, a Solid border in
        /// RGB 200,200,200, a white back, a 9-point font and a height of 45.
        /// </summary>
        public FooterStyle()
        {
          
        }

        /// <summary>
        /// 设定按钮风格
        /// </summary>
        public ComModel.PageButtonStyle PageButtonStyle
        {
            get{return m_pageButtonStyle;}
            set
            {
                // The old value is read before the field changes so NotifyParent gets both sides
                // of the change.
                ComModel.PageButtonStyle lastValue = this.m_pageButtonStyle;
                this.m_pageButtonStyle = value;

                this.NotifyParent(lastValue,value);
            }
        }

        /// <summary>
        /// 边框风格
        /// </summary>
        public BorderStyle BorderSytle
        {
            get { return m_borderSytle; }
            set
            {
                BorderStyle lastValue = this.m_borderSytle;
                this.m_borderSytle = value;

                this.NotifyParent(lastValue, value);
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set
            {
                Color lastValue = this.m_borderColor;
                this.m_borderColor = value;

                this.NotifyParent(lastValue, value);
            }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
            set
            {
                Color lastValue = this.m_backColor;
                this.m_backColor = value;

                this.NotifyParent(lastValue, value);
            }
        }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set
            {
                Font lastValue = this.m_font;
                this.m_font = value;
                // The replaced Font is handed to NotifyParent as the old value and is not disposed
                // here.
                this.NotifyParent(lastValue, value);
            }
        }

        /// <summary>
        /// 显示区域的高度
        /// </summary>
        public int Height
        {
            get { return m_height; }
            set
            {
                int lastValue = this.m_height;
                this.m_height = value;
                // The new height is stored as given; no minimum is applied here.
                this.NotifyParent(lastValue, value);
            }
        }

        /// <summary>
        /// 按钮前景
        /// </summary>
        public Color ButtonForeColor
        {
            get { return m_buttonForeColor; }
            set
            {
                Color lastValue = this.m_buttonForeColor;
                this.m_buttonForeColor = value;
                this.NotifyParent(lastValue, value);
            }
        }

        /// <summary>
        /// 标签前景
        /// </summary>
        public Color LableForeColor
        {
            // Reached by the name LableForeColor; backs m_labelForeColor and defaults to the
            // system ControlText color, as ButtonForeColor does.
            get { return m_labelForeColor; }
            set
            {
                Color lastValue = this.m_labelForeColor;
                this.m_labelForeColor = value;
                this.NotifyParent(lastValue, value);
            }
        }

        /// <summary>
        /// 当前页汇总
        /// </summary>
        public bool IsShowPageSummary
        {
            // Starts false and notifies on each assignment.
            get { return m_isShowPageSummary; }
            set
            {
                bool lastValue = this.m_isShowPageSummary;
                this.m_isShowPageSummary = value;

                this.NotifyParent(lastValue, value);
            }
        }

        /// <summary>
        /// 显示全选按钮
        /// </summary>
        public bool IsShowSelectAllButton
        {
            get { return m_isShowSelectAllButton; }
            // Stores the value without NotifyParent, unlike the notifying properties above.
            set { m_isShowSelectAllButton = value; }
        }

        /// <summary>
        /// 选择按钮的位置偏差
        /// </summary>
        public int ButtonOY
        {
            // Also stored without notice; the offset starts at 0.
            get{return m_buttonOY;}
            set{m_buttonOY=value;}
        }


    }
}
