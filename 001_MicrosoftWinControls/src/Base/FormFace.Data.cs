using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using Microsoft.WinControls.Common;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
     /// <summary>
    /// 浮层附属外挂数据
    /// </summary>
    public class FormFaceExtensionData : PropertyBase
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public FormFaceExtensionData()
        {
        }

        /// <summary>
        /// 浮层宽度
        /// </summary>
        int m_width = 700;
        /// <summary>
        /// Panel width in pixels, 700 by default. The setter does no check and raises no repaint.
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
        /// 浮层高度
        /// </summary>
        int m_height = 49;
        public int Height
        {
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
        /// 浮层伴生的控件,一般为指向箭头等 
        /// </summary>
        Control m_linkControl;
        /// <summary>
        /// Hidden from the property grid, since it refers to a live control rather than a value
        /// that can be edited there.
        /// </summary>
        [Browsable(false)]
        public Control LinkControl
        {
            get
            {
                return m_linkControl;
            }
            set
            {
                m_linkControl = value;
            }
        }

        /// <summary>
        /// 透明度
        /// </summary>
        double m_opacity = 0.75;//75%
        /// <summary>
        /// 0.75 by default. The setter does not keep the value within 0 to 1.
        /// </summary>
        public double Opacity
        {
            get
            {
                return m_opacity;
            }
            set
            {
                m_opacity = value;
            }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        Color m_backColor = SystemColors.Control;
        public Color BackColor
        {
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
        /// 箭头宽度
        /// </summary>
        int m_arrowWidth = 20;
        public int ArrowWidth
        {
            get
            {
                return m_arrowWidth;
            }
            set
            {
                m_arrowWidth = value;
            }
        }

        /// <summary>
        /// 箭头高度
        /// </summary>
        int m_arrowHeight = 13;
        public int ArrowHeight
        {
            get
            {
                return m_arrowHeight;
            }
            set
            {
                m_arrowHeight = value;
            }
        }

        

        /// <summary>
        /// 箭头、浮层左偏移量
        /// </summary>
        int m_leftDockOffsetX = 0;
        public int LeftDockOffsetX
        {
            get
            {
                return m_leftDockOffsetX;
            }
            set
            {
                m_leftDockOffsetX = value;
            }
        }

        /// <summary>
        /// 箭头、浮层右偏移量
        /// </summary>
        int m_rigthDockOffsetX = 0;
        /// <summary>
        /// The spelling "Rigth" is part of the public name, so renaming it breaks existing callers
        /// and saved designer code.
        /// </summary>
        public int RigthDockOffsetX
        {
            get
            {
                return m_rigthDockOffsetX;
            }
            set
            {
                m_rigthDockOffsetX = value;
            }
        }

        /// <summary>
        /// 箭头的左偏移量
        /// </summary>
        int m_arrowLeftDockOffsetX = 0;
        public int ArrowLeftDockOffsetX
        {
            get
            {
                return m_arrowLeftDockOffsetX;
            }
            set
            {
                m_arrowLeftDockOffsetX = value;
            }
        }

        /// <summary>
        /// 箭头的右偏移量
        /// </summary>
        int m_arrowRigthDockOffsetX = 0;
        public int ArrowRigthDockOffsetX
        {
            get
            {
                return m_arrowRigthDockOffsetX;
            }
            set
            {
                m_arrowRigthDockOffsetX = value;
            }
        }

        /// <summary>
        /// 浮层边框角度
        /// </summary>
        ArcArgsData m_arcArgsData = new ArcArgsData(16);
         /// <summary>
         /// Content serialization saves the members of the existing instance, which starts with 16
         /// passed to ArcArgsData.
         /// </summary>
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ArcArgsData ArcArgsData
        {
            get
            {
                return m_arcArgsData;
            }
            set
            {
                m_arcArgsData = value;
            }
        }
    }
}
