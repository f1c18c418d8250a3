/*
 * Holds the display settings for a list view header: border style, color and vertical offset, fore
 * and back colors, font, text alignment and height. BorderSytle, BorderColor, BackColor, Font and
 * Height pass old and new values to NotifyParent on every set; BorderOffsetY, ForeColor and Align
 * only store theirs. Defaults are a Solid border in RGB 200,200,200, white fore and back colors, a
 * 9-point font and a height of 40.
 */
namespace Microsoft.WinControls.Default.ListView
{
    public class HeaderStyle:Microsoft.WinControls.Base.PropertyBase
    {

        //////边框风格
        private BorderStyle m_borderSytle=BorderStyle.Solid;

        /// <summary>
        /// 边框颜色
        /// </summary>
        private System.Drawing.Color m_borderColor=System.Drawing.Color.FromArgb(200,200,200);

        /// <summary>
        /// 边框的位置偏差
        /// </summary>
        private int m_borderOffsetY;

        /// <summary>
        /// 文本颜色
        /// </summary>
        private System.Drawing.Color m_foreColor=System.Drawing.Color.White;

        /// <summary>
        /// 背景颜色
        /// </summary>
        private System.Drawing.Color m_backColor=System.Drawing.Color.White;

        /// <summary>
        /// 字体
        /// </summary>
        private System.Drawing.Font m_font=new System.Drawing.Font("宋体",9f);

        /// <summary>
        /// 文字的位置
        /// </summary>
        private System.Drawing.StringAlignment m_align;

        /// <summary>
        /// 显示区域的高度
        /// </summary>
        private int m_height=40;

        /// <summary>
        /// 构造函数
        /// </summary>
        public HeaderStyle()
        {


        }

        /// <summary>
        /// 边框风格
        /// </summary>
        public BorderStyle BorderSytle
        {
            get{return m_borderSytle;}
            set
            {
                // The old value is captured first so NotifyParent gets both.
                BorderStyle lastValue=this.m_borderSytle;
                this.m_borderSytle=value;

                this.NotifyParent(lastValue,value);
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public System.Drawing.Color BorderColor
        {
            get{return m_borderColor;}
            set
            {
                System.Drawing.Color  lastValue=this.m_borderColor;
                this.m_borderColor=value;

                this.NotifyParent(lastValue,value);
            }
        }

        /// <summary>
        /// 边框的位置偏差
        /// </summary>
        public int BorderOffsetY
        {
            // Stored without NotifyParent; starts at 0.
            get{return m_borderOffsetY;}
            set{m_borderOffsetY=value;}
        }

        /// <summary>
        /// 文本颜色
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            // Stored without NotifyParent.
            get{return m_foreColor;}
            set
            {
                m_foreColor=value;
            }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get{return m_backColor;}
            set
            {
                System.Drawing.Color  lastValue=this.m_backColor;
                this.m_backColor=value;

                this.NotifyParent(lastValue,value);
            }
        }

        /// <summary>
        /// 字体
        /// </summary>
        public System.Drawing.Font Font
        {
            // Each instance builds its own default Font; a replaced font is passed on as the old
            // value and not disposed here.
            get{return m_font;}
            set
            {
                System.Drawing.Font  lastValue=this.m_font;
                this.m_font=value;
                this.NotifyParent(lastValue,value);
            }
        }

        /// <summary>
        /// 文字的位置
        /// </summary>
        public System.Drawing.StringAlignment Align
        {
            // Starts at StringAlignment.Near, the enum's zero value, and is set without
            // NotifyParent.
            get{return m_align;}
            set{m_align=value;}
        }

        /// <summary>
        /// 显示区域的高度
        /// </summary>
        public int Height
        {
            // Starts at 40; the value is taken as given.
            get{return m_height;}
            set
            {
                int  lastValue=this.m_height;
                this.m_height=value;
                this.NotifyParent(lastValue,value);
            }
        }


    }
}
