using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.ComModel;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 设计器元素的基类：选中、拖动、定位点（调整大小），位置与大小记在配置中
    /// </summary>
    public class DesignerElementBase : UserControl
    {
        public DesignerElementBase(LabelDesigner _designer)
        {
            this.m_designer = _designer;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region 属性

        /// <summary>
        /// 所属设计器
        /// </summary>
        protected LabelDesigner m_designer;

        /// <summary>
        /// 定位点，第一次显示时创建
        /// </summary>
        private List<DesignerAnchor> m_anchors = new List<DesignerAnchor>();

        /// <summary>
        /// 元素配置
        /// </summary>
        private DesignerElementConfig m_config;

        /// <summary>
        /// 元素配置
        /// </summary>
        public DesignerElementConfig Config
        {
            get { return m_config; }
            set { m_config = value; }
        }

        /// <summary>
        /// 鼠标按下时相对元素(1,1)点的偏移量，拖放时设计器再减1，元素随鼠标移动同样的距离
        /// </summary>
        private OffsetData m_mouseOffset = new OffsetData();

        /// <summary>
        /// 鼠标偏移量
        /// </summary>
        public OffsetData MouseOffset
        {
            get { return m_mouseOffset; }
            set { m_mouseOffset = value; }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        private bool m_isFocused;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsFocused
        {
            get { return m_isFocused; }
            set
            {
                if (m_isFocused != value)
                {
                    m_isFocused = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 是否按内容调整大小，由元素自己计算（ResetAutoSize），不交给布局
        /// </summary>
        private bool m_autoSize;

        /// <summary>
        /// 是否按内容调整大小
        /// </summary>
        public override bool AutoSize
        {
            get { return m_autoSize; }
            set { m_autoSize = value; }
        }

        /// <summary>
        /// 定位点的方向：右边、下边和右下角
        /// </summary>
        protected virtual string[] AnchorDirections
        {
            get { return new string[] { "right", "bottom", "rightbottom" }; }
        }

        #endregion

        #region 可重写的方法

        /// <summary>
        /// 元素显示的内容
        /// </summary>
        public virtual object GetContent()
        {
            return "";
        }

        /// <summary>
        /// 自动调整大小时按内容计算大小
        /// </summary>
        public virtual void ResetAutoSize()
        {
        }

        #endregion

        #region 定位点

        /// <summary>
        /// 显示定位点，定位点都放在工作区上（纸张的父控件）
        /// </summary>
        public void ShowAnchors()
        {
            Control _workArea = this.Parent is Paper ? this.Parent.Parent : this.Parent;
            if (_workArea == null)
            {
                return;
            }
            if (m_anchors.Count == 0)
            {
                foreach (string _direction in this.AnchorDirections)
                {
                    DesignerAnchor _anchor = new DesignerAnchor(new AnchorData() { Dictrection = _direction });
                    _anchor.Designer = m_designer;
                    _anchor.LinkElement = this;
                    _anchor.Cursor = _direction == "right" ? Cursors.SizeWE : (_direction == "bottom" ? Cursors.SizeNS : Cursors.SizeNWSE);
                    m_anchors.Add(_anchor);
                    _workArea.Controls.Add(_anchor);
                }
            }
            this.RefreshAnchors();
            foreach (DesignerAnchor _anchor in m_anchors)
            {
                _anchor.Visible = true;
                _anchor.BringToFront();
            }
        }

        /// <summary>
        /// 隐藏定位点
        /// </summary>
        public void HideAnchors()
        {
            foreach (DesignerAnchor _anchor in m_anchors)
            {
                _anchor.Visible = false;
            }
        }

        /// <summary>
        /// 按元素当前的位置和大小重新摆放定位点（工作区的坐标）
        /// </summary>
        public void RefreshAnchors()
        {
            int _half = DesignerAnchor.IconSize / 2;
            Rectangle _bounds = this.Bounds;
            if (this.Parent is Paper)
            {
                _bounds.Offset(this.Parent.Location);
            }
            foreach (DesignerAnchor _anchor in m_anchors)
            {
                string _direction = _anchor.Config.Dictrection;
                int _x = _direction.IndexOf("right") >= 0 ? _bounds.Right - _half : _bounds.Left + _bounds.Width / 2 - _half;
                int _y = _direction.IndexOf("bottom") >= 0 ? _bounds.Bottom - _half : _bounds.Top + _bounds.Height / 2 - _half;
                _anchor.Location = new Point(_x, _y);
            }
        }

        /// <summary>
        /// 移除定位点（元素删除时）
        /// </summary>
        internal void RemoveAnchors()
        {
            foreach (DesignerAnchor _anchor in m_anchors)
            {
                if (_anchor.Parent != null)
                {
                    _anchor.Parent.Controls.Remove(_anchor);
                }
                _anchor.Dispose();
            }
            m_anchors.Clear();
        }

        #endregion

        #region 位置

        /// <summary>
        /// 元素左上角放在该屏幕坐标时，是否整个落在纸张内
        /// </summary>
        public bool IsValidatePosition(Point _screenPoint)
        {
            Point _p = this.Parent.PointToClient(_screenPoint);
            return _p.X >= 0 && _p.Y >= 0
                && _p.X + this.Width <= this.Parent.ClientSize.Width
                && _p.Y + this.Height <= this.Parent.ClientSize.Height;
        }

        /// <summary>
        /// 把元素左上角移到该屏幕坐标，定位点与配置由设计器随后同步
        /// </summary>
        public void SetPosition(Point _screenPoint)
        {
            this.Location = this.Parent.PointToClient(_screenPoint);
        }

        #endregion

        #region 鼠标与按键

        /// <summary>
        /// 左键按下：选中（Ctrl为多选），只选中一个时开始拖动
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Paper _paper = this.Parent as Paper;
            if (e.Button != MouseButtons.Left || _paper == null)
            {
                return;
            }
            _paper.SelectElement(this, (Control.ModifierKeys & Keys.Control) == Keys.Control);
            _paper.Focus();
            if (!this.IsFocused)
            {
                return;
            }
            this.MouseOffset = new OffsetData(e.X - 1, e.Y - 1);
            if (_paper.GetSelectedElements().Count > 1)
            {
                _paper.DragWorkMode = DragWorkMode.MoveMutil;
                return;
            }
            // 拖动时纸张不可用，拖放落到工作区上，由设计器移动元素
            _paper.DragWorkMode = DragWorkMode.MoveOne;
            _paper.Enabled = false;
            this.DoDragDrop(this, DragDropEffects.Move);
            _paper.Enabled = true;
            _paper.DragWorkMode = DragWorkMode.None;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Paper _paper = this.Parent as Paper;
            if (_paper != null)
            {
                _paper.DragWorkMode = DragWorkMode.None;
            }
        }

        /// <summary>
        /// 方向键交给窗体（KeyPreview）转给设计器的ProcessKeys，不用来切换焦点
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & ~Keys.Control)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        #endregion
    }
}
