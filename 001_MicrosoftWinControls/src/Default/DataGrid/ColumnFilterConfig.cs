/*
 * Holds the settings for a column filter panel: its type, its sizing, its colours and font, the
 * height of each option line and its horizontal offset. It also holds the data source, with the
 * display and value member names, of the option list. All members are plain properties whose
 * setters store values without checks or notification. The panel type defaults to ListSelectOne,
 * with AutoSize on, white text on a mostly opaque black background and 45-pixel option lines.
 * Font, DataSource and both member names start as null, and Width, Height and OffsetX start at 0.
 */
namespace Microsoft.WinControls.Default.DataGrid
{
    using System.Drawing;

    /// <summary>
    /// 筛选配置配置
    /// </summary>
    public class ColumnFilterConfig
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public ColumnFilterConfig()
        {
        }

        #region 通用
        /// <summary>
        /// 浮层类型
        /// </summary>
        ColumnFilterPanelType m_panelType = ColumnFilterPanelType.ListSelectOne;
        /// <summary>
        /// 浮层类型
        /// </summary>
        public ColumnFilterPanelType PanelType
        {
            get
            {
                return m_panelType;
            }
            set
            {
                m_panelType = value;
            }
        }

        /// <summary>
        /// 浮层宽度是否自适应
        /// </summary>
        bool m_autoSize = true;
        /// <summary>
        /// 浮层宽度是否自适应
        /// </summary>
        public bool AutoSize
        {
            // AutoSize starts as true while Width starts at 0, so a stored width of 0 is the
            // normal state until one is assigned.
            get
            {
                return m_autoSize;
            }
            set
            {
                m_autoSize = value;
            }
        }

        /// <summary>
        /// 显示字体颜色
        /// </summary>
        Color m_foreColor = Color.White;
        /// <summary>
        /// 显示字体颜色
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return m_foreColor;
            }
            set
            {
                m_foreColor = value;
            }
        }

        /// <summary>
        /// 背景色色
        /// </summary>
        Color m_backColor = Color.FromArgb(235, 0, 0, 0);
        /// <summary>
        /// 背景色色
        /// </summary>
        public Color BackColor
        {
            // FromArgb(235, 0, 0, 0) is black with alpha 235 out of 255, so the background is
            // about 92 percent opaque.
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
            }
        }

        /// <summary>
        /// 筛选项字体
        /// </summary>
        Font m_font;
        /// <summary>
        /// 筛选项字体
        /// </summary>
        public Font Font
        {
            // No font is created here; Font stays null until a caller assigns one, so readers must
            // be ready for null.
            get
            {
                return m_font;
            }
            set
            {
                m_font = value;
            }
        }        

        /// <summary>
        /// 浮层宽度height
        /// </summary>
        int m_width;
        /// <summary>
        /// 浮层宽度height
        /// </summary>
        public int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }

        
        /// <summary>
        /// 浮层高度height
        /// </summary>
        int m_height;
        /// <summary>
        /// 浮层高度height
        /// </summary>
        public int Height
        {
            // Height, like Width, starts at 0 and accepts any int, negative values included.
            get
            {
                return m_height;
            }
            set
            {
                m_height = value;
            }
        }

        /// <summary>
        /// 选项Item行的高度
        /// </summary>
        int m_lineHeight = 45;
        /// <summary>
        /// 选项Item行的高度
        /// </summary>
        public int LineHeight
        {
            // Each option line defaults to 45 pixels; the value is not checked, so 0 or a negative
            // value is stored as given.
            get
            {
                return m_lineHeight;
            }
            set
            {
                m_lineHeight = value;
            }
        }


        /// <summary>
        /// 浮层出现位置与表格的左边或右边的距离
        /// </summary>
        int m_offesetX;
        /// <summary>
        /// 浮层出现位置与表格的左边或右边的距离
        /// </summary>
        public int OffsetX
        {
            // OffsetX is a single value for both the left and the right case; it starts at 0 and
            // takes negative values too.
            get
            {
                return m_offesetX;
            }
            set
            {
                m_offesetX = value;
            }
        }
        #endregion

        #region 选项列表

        
        /// <summary>
        /// 被绑定的选项列表的值{存储显示文本的字段名，如DisplayMember=“Money”
        /// </summary>
        string m_displayMember;
        /// <summary>
        /// 被绑定的选项列表的值{存储显示文本的字段名，如DisplayMember=“Money”
        /// </summary>
        public string DisplayMember
        {
            get
            {
                return m_displayMember;
            }
            set
            {
                m_displayMember = value;
            }
        }

     
        /// <summary>
        /// 被绑定的选项列表的值{存储实际值的在字段名，如ValueMember=“Value”
        /// </summary>
        string m_valueMember;
        /// <summary>
        /// 被绑定的选项列表的值{存储实际值的在字段名，如ValueMember=“Value”
        /// </summary>
        public string ValueMember
        {
            get
            {
                return m_valueMember;
            }
            set
            {
                m_valueMember = value;
            }
        }

        
        /// <summary>
        /// 被绑定的选项列表的： DataSource=dt;
        /// </summary>
        object m_dataSource;
        /// <summary>
        /// 被绑定的选项列表的值： DataSource=dt;
        /// </summary>
        public object DataSource
        {
            // Any object is accepted, including null; nothing here checks that DisplayMember and
            // ValueMember name members of it.
            get
            {
                return m_dataSource;
            }
            set
            {
                m_dataSource = value;
            }
        }


        #endregion
    }
}
