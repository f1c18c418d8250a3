/*
 * Small image label that the designer shows as a drag handle for its elements. The constructor
 * sizes it from AnchorData, or 7 by 7 pixels when the configured width or height is not positive,
 * and stores the config in both Config and Tag. A left mouse press records the grab point when the
 * linked element is a DesignerElementBase. It then asks the designer to show the cross pointer and
 * disables the paper when the handle sits in the control named "workcc". Finally it starts a move
 * drag with the handle itself as the data. Designer and Parent must be set before the first press.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.WinControls.ComModel;
using System.Drawing.Drawing2D;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;



namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 微调锚点
    /// </summary>
    public class DesignerAnchor : Label
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_cfg"></param>
        public DesignerAnchor(AnchorData _cfg)
        {
            this.InitFace(_cfg);
        }

        /// <summary>
        /// 设计器
        /// </summary>
        private LabelDesigner m_designer;

        /// <summary>
        /// 设计器
        /// </summary>
        public LabelDesigner Designer
        {
            get { return m_designer; }
            set { m_designer = value; }
        }

        /// <summary>
        /// 关联的字段元素控件
        /// </summary>
        private Control m_linkElement;

        /// <summary>
        /// 关联的元素控件
        /// </summary>
        public Control LinkElement
        {
            get { return m_linkElement; }
            set { m_linkElement = value; }
        }

        /// <summary>
        /// 鼠标偏移量
        /// </summary>
        private OffsetData m_mouseOffset;

        /// <summary>
        /// 鼠标偏移量
        /// </summary>
        public OffsetData MouseOffset
        {
            get { return m_mouseOffset; }
            set { m_mouseOffset = value; }
        }

        /// <summary>
        /// 锚点配置信息.
        /// </summary>
        private AnchorData m_config;

        /// <summary>
        /// 锚点配置信息.
        /// </summary>
        public AnchorData Config
        {
            get { return m_config; }
            set { m_config = value; }
        }

        /// <summary>
        /// Default side length in pixels, used when AnchorData gives no positive width and height.
        /// </summary>
        private static int m_anchorSize = 7;
        /// <summary>
        /// 图标大小.
        /// </summary>
        public static int IconSize
        {
            get { return m_anchorSize; }
        }

        /// <summary>
        /// 鼠标按下.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button starts a drag.
            if (e.Button != MouseButtons.Left) return;

            //设置偏移量
            if (m_linkElement != null && m_linkElement is DesignerElementBase)
            {
                // Records the press point inside the handle for whoever handles the drop. When the
                // linked element is not a DesignerElementBase, the previous offset is kept.
                OffsetData _mouseOffset = new OffsetData();
                _mouseOffset.OffsetX = e.X;
                _mouseOffset.OffsetY = e.Y;
                this.MouseOffset = _mouseOffset;
            }

            this.Designer.ShowCrossPointer(this); //显示交叉箭头
            if (Parent.Name == "workcc")//如果是拖到模块内,则设置纸可以不可用
            {
                this.Designer.paper.Enabled = false;
            }
            // DoDragDrop returns only when the drag ends.
            this.DoDragDrop(this, DragDropEffects.Move);
        }

        /// <summary>
        /// 初始化.
        /// </summary>
        /// <param name="_cfg"></param>
        private void InitFace(AnchorData _cfg)
        {
            m_config = _cfg;

            // AutoSize is turned off first so the fixed width and height set below are kept.
            AutoSize = false;

            //设置图标
            if (_cfg.Width > 0 && _cfg.Height > 0)
            {
                this.Width = _cfg.Width;
                this.Height = _cfg.Height;
            }
            else
            {
                this.Width = m_anchorSize;
                this.Height = m_anchorSize;
            }

            this.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.anchor);
            this.ImageAlign = ContentAlignment.MiddleCenter;
            this.Tag = _cfg;
        }
    }
}
