using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Element;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 标签纸（画布）：放置元素，选中、移动、对齐、同尺寸、复制、粘贴、删除，与PaperData相互同步
    /// </summary>
    public class Paper : DesignerElementBase
    {
        public Paper(LabelDesigner _designer)
            : base(_designer)
        {
            this.AllowDrop = true;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.None;
        }

        #region 属性

        /// <summary>
        /// 数据改变（移动、调整大小、选中等）后的事件
        /// </summary>
        public EventHandler AfterDataChanged;

        /// <summary>
        /// 纸张数据
        /// </summary>
        private PaperData m_paperData = new PaperData();

        /// <summary>
        /// 纸张数据
        /// </summary>
        public PaperData PaperData
        {
            get { return m_paperData; }
            set { m_paperData = value; }
        }

        /// <summary>
        /// 当前拖动操作
        /// </summary>
        private DragWorkMode m_dragWorkMode = DragWorkMode.None;

        /// <summary>
        /// 当前拖动操作
        /// </summary>
        public DragWorkMode DragWorkMode
        {
            get { return m_dragWorkMode; }
            set { m_dragWorkMode = value; }
        }

        /// <summary>
        /// 复制的元素
        /// </summary>
        private List<DesignerElementBase> m_copyList = new List<DesignerElementBase>();

        /// <summary>
        /// 复制的元素
        /// </summary>
        public List<DesignerElementBase> CopyList
        {
            get { return m_copyList; }
        }

        /// <summary>
        /// 选中的元素，按选中的先后，第一个为对齐和同尺寸的基准
        /// </summary>
        private List<DesignerElementBase> m_selected = new List<DesignerElementBase>();

        /// <summary>
        /// 纸张只有右下角一个定位点，放在工作区上
        /// </summary>
        protected override string[] AnchorDirections
        {
            get { return new string[] { "rightbottom" }; }
        }

        #endregion

        #region 显示数据

        /// <summary>
        /// 初始化纸张：放在工作区的偏移位置，按数据（为空时用默认数据）设置大小
        /// </summary>
        public void InitFace(PaperData _paperData)
        {
            this.Location = new Point(DesignerEnvironment.PaperOfffset, DesignerEnvironment.PaperOfffset);
            m_paperData = _paperData ?? new PaperData();
            this.SyncToFace();
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // Mono 把停住的拖放交给指针下最里层接收拖放的控件，指针停在十字线上时是工作区
                this.Parent.DragEnter += (s, e) => this.OnWorkAreaDrag(e, this.OnDragEnter);
                this.Parent.DragOver += (s, e) => this.OnWorkAreaDrag(e, this.OnDragOver);
                this.Parent.DragDrop += (s, e) => this.OnWorkAreaDrag(e, this.OnDragDrop);
            }
        }

        /// <summary>
        /// 显示数据：按元素列表创建元素（原有的元素由调用者先删除）
        /// </summary>
        public void ShowData(PaperData _paperData)
        {
            m_paperData = _paperData ?? new PaperData();
            foreach (DesignerElementConfig _config in m_paperData.ElementList)
            {
                this.AddElement(_config);
            }
            this.SyncToFace();
        }

        /// <summary>
        /// 把数据显示到纸张和元素上
        /// </summary>
        public void SyncToFace()
        {
            this.Size = new Size(m_paperData.Width, m_paperData.Height);
            this.BackgroundImage = m_paperData.Background.Image;
            foreach (DesignerElementBase _element in this.GetElements())
            {
                DesignerElementConfig _config = _element.Config;
                _element.SetBounds(_config.Left, _config.Top, _config.Width, _config.Height);
                _element.Font = _config.Font;
                _element.AutoSize = _config.AutoSize;
                _element.BackgroundImage = _config.Image;
                _element.BackgroundImageLayout = ImageLayout.Stretch;
                _element.Text = GetElementText(_config);
                _element.ResetAutoSize();
            }
            this.ResetAnchors();
            this.SyncToConfig(false);
        }

        /// <summary>
        /// 把纸张和元素的位置与大小记到数据中
        /// </summary>
        /// <param name="_isRaiseEvent">是否触发AfterDataChanged</param>
        public void SyncToConfig(bool _isRaiseEvent)
        {
            m_paperData.Width = this.Width;
            m_paperData.Height = this.Height;
            foreach (DesignerElementBase _element in this.GetElements())
            {
                _element.Config.Left = _element.Left;
                _element.Config.Top = _element.Top;
                _element.Config.Width = _element.Width;
                _element.Config.Height = _element.Height;
            }
            if (_isRaiseEvent)
            {
                this.RaiseDataChanged();
            }
        }

        #endregion

        #region 选中

        /// <summary>
        /// 选中元素：追加时已选中的取消选中；不追加时点中已选的保留多选，否则只选它
        /// </summary>
        internal void SelectElement(DesignerElementBase _element, bool _isAppend)
        {
            if (_isAppend && m_selected.Contains(_element))
            {
                m_selected.Remove(_element);
            }
            else if (_isAppend)
            {
                m_selected.Add(_element);
            }
            else if (!m_selected.Contains(_element))
            {
                m_selected.Clear();
                m_selected.Add(_element);
            }
            this.AfterSelectElements();
        }

        /// <summary>
        /// 选中全部元素
        /// </summary>
        public void SelectAll()
        {
            m_selected = this.GetElements();
            this.AfterSelectElements();
        }

        /// <summary>
        /// 选中纸张本身，取消元素的选中
        /// </summary>
        public void SetFoucs()
        {
            m_selected.Clear();
            this.RefreshSelection();
            this.IsFocused = true;
            this.ShowAnchors();
            this.Focus();
        }

        /// <summary>
        /// 选中的元素
        /// </summary>
        public List<DesignerElementBase> GetSelectedElements()
        {
            return new List<DesignerElementBase>(m_selected);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this.SetFoucs();
                this.RaiseDataChanged();
            }
        }

        /// <summary>
        /// 拖动元素或定位点时纸张不可用，也不接收拖放，拖放落到工作区上
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.AllowDrop = this.Enabled;
        }

        #endregion

        #region 从工具箱放入元素

        /// <summary>
        /// 工具箱的项（ToolStripItem，Tag为FieldElementConfigData）拖入：元素不可用，显示十字线
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            if (GetToolItemConfig(e) == null)
            {
                return;
            }
            e.Effect = DragDropEffects.Copy;
            this.SetContentEnable(false);
            m_designer.ShowCrossPointer();
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (GetToolItemConfig(e) == null)
            {
                return;
            }
            e.Effect = DragDropEffects.Copy;
            m_designer.SetCrossPointerLocation(e);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            m_designer.HideCrossPointer();
        }

        /// <summary>
        /// 工具箱的项放下：在十字线处（不出纸张）按项的配置新建元素并选中，纸张接收按键
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            FieldElementConfigData _field = GetToolItemConfig(e);
            if (_field == null)
            {
                return;
            }
            m_designer.SetCrossPointerLocation(e);
            Point _p = this.PointToClient(m_designer.GetCrossPointerScreenPoint());
            DesignerElementConfig _config = new DesignerElementConfig();
            _config.ElementType = _field.DesignerType;
            _config.PresentType = _field.PresentType;
            _config.AutoSize = _field.AutoSize;
            _config.FieldName = _field.FieldName;
            _config.Text = _field.DisplayName;
            _config.Left = Math.Max(0, Math.Min(_p.X, this.Width - _config.Width));
            _config.Top = Math.Max(0, Math.Min(_p.Y, this.Height - _config.Height));
            DesignerElementBase _element = this.AddElement(_config);
            this.SyncToFace();
            m_designer.HideCrossPointer();
            this.SelectElement(_element, false);
            this.Focus();
        }

        /// <summary>
        /// 工作区收到的工具箱的项：指针在纸张上时按拖到纸张上处理，否则不接收
        /// </summary>
        private void OnWorkAreaDrag(DragEventArgs e, Action<DragEventArgs> _handle)
        {
            if (GetToolItemConfig(e) == null)
            {
                return;
            }
            if (this.ClientRectangle.Contains(this.PointToClient(new Point(e.X, e.Y))))
            {
                _handle(e);
                return;
            }
            e.Effect = DragDropEffects.None;
            this.OnDragLeave(e);
        }

        private static FieldElementConfigData GetToolItemConfig(DragEventArgs e)
        {
            ToolStripItem _item = e.Data.GetData(typeof(ToolStripItem)) as ToolStripItem;
            return _item == null ? null : _item.Tag as FieldElementConfigData;
        }

        #endregion

        #region 编辑

        /// <summary>
        /// 复制选中的元素
        /// </summary>
        public void Copy()
        {
            m_copyList = this.GetSelectedElements();
        }

        /// <summary>
        /// 粘贴：把元素（为空时为复制的元素）的配置复制一份，错开10像素放上，并选中
        /// </summary>
        public void Paste(List<DesignerElementBase> _elements)
        {
            List<DesignerElementBase> _source = _elements ?? m_copyList;
            if (_source.Count == 0)
            {
                return;
            }
            m_selected.Clear();
            foreach (DesignerElementBase _element in _source)
            {
                DesignerElementConfig _config = Microsoft.Common.Serial.Copy(_element.Config) as DesignerElementConfig;
                _config.Left = Math.Max(0, Math.Min(_config.Left + 10, this.Width - _config.Width));
                _config.Top = Math.Max(0, Math.Min(_config.Top + 10, this.Height - _config.Height));
                m_selected.Add(this.AddElement(_config));
            }
            this.SyncToFace();
            this.AfterSelectElements();
        }

        /// <summary>
        /// 删除全部元素
        /// </summary>
        public void DeleteItems()
        {
            this.RemoveElements(this.GetElements());
        }

        /// <summary>
        /// 删除选中的元素
        /// </summary>
        public void DeleteSelectedItems()
        {
            this.RemoveElements(this.GetSelectedElements());
        }

        /// <summary>
        /// 选中的元素按方向移动1像素，不出纸张
        /// </summary>
        /// <param name="_direction">left,right,up,down</param>
        public void MoveElements(string _direction)
        {
            Point _offset = GetDirectionOffset(_direction);
            foreach (DesignerElementBase _element in m_selected)
            {
                int _left = Math.Max(0, Math.Min(_element.Left + _offset.X, this.Width - _element.Width));
                int _top = Math.Max(0, Math.Min(_element.Top + _offset.Y, this.Height - _element.Height));
                _element.Location = new Point(_left, _top);
                _element.RefreshAnchors();
            }
            this.SyncToConfig(true);
        }

        /// <summary>
        /// 选中的元素按方向改变1像素大小：right/down变大，left/up变小
        /// </summary>
        public void ResetSize(string _direction)
        {
            Point _offset = GetDirectionOffset(_direction);
            foreach (DesignerElementBase _element in m_selected)
            {
                _element.Size = new Size(Math.Max(10, _element.Width + _offset.X), Math.Max(10, _element.Height + _offset.Y));
                this.SetManualSize(_element);
            }
        }

        /// <summary>
        /// 设置纸张大小（像素），定位点与数据由调用者随后同步
        /// </summary>
        public void ResetSize(int _width, int _height)
        {
            this.Size = new Size(Math.Max(10, _width), Math.Max(10, _height));
        }

        /// <summary>
        /// 拖放元素的定位点后，按放下的位置改变元素大小
        /// </summary>
        public void ResetElementSize(DragEventArgs e)
        {
            DesignerAnchor _anchor = e.Data.GetData(typeof(DesignerAnchor)) as DesignerAnchor;
            DesignerElementBase _element = _anchor == null ? null : _anchor.LinkElement as DesignerElementBase;
            if (_element == null)
            {
                return;
            }
            Point _p = this.PointToClient(new Point(e.X, e.Y));
            string _direction = _anchor.Config.Dictrection;
            int _width = _direction.IndexOf("right") >= 0 ? _p.X - _element.Left : _element.Width;
            int _height = _direction.IndexOf("bottom") >= 0 ? _p.Y - _element.Top : _element.Height;
            _element.Size = new Size(Math.Max(10, _width), Math.Max(10, _height));
            this.SetManualSize(_element);
        }

        /// <summary>
        /// 对齐选中的元素，以第一个选中的为准
        /// </summary>
        public void SetAlign(AlignDirection _direction)
        {
            this.ApplyToSelected((_base, _element) =>
            {
                switch (_direction)
                {
                    case AlignDirection.Top:
                        _element.Top = _base.Top;
                        break;
                    case AlignDirection.Bottom:
                        _element.Top = _base.Bottom - _element.Height;
                        break;
                    case AlignDirection.Left:
                        _element.Left = _base.Left;
                        break;
                    case AlignDirection.Right:
                        _element.Left = _base.Right - _element.Width;
                        break;
                }
            });
        }

        /// <summary>
        /// 选中的元素调整为与第一个选中的同宽、同高或同尺寸
        /// </summary>
        public void AdjustToSameSize(AdjustSizeType _type)
        {
            this.ApplyToSelected((_base, _element) =>
            {
                int _width = _type == AdjustSizeType.Height ? _element.Width : _base.Width;
                int _height = _type == AdjustSizeType.Width ? _element.Height : _base.Height;
                _element.Size = new Size(_width, _height);
                this.SetManualSize(_element);
            });
        }

        #endregion

        #region 定位点与可用状态

        /// <summary>
        /// 重新摆放纸张和元素的定位点
        /// </summary>
        public void ResetAnchors()
        {
            this.RefreshAnchors();
            foreach (DesignerElementBase _element in this.GetElements())
            {
                _element.RefreshAnchors();
            }
        }

        /// <summary>
        /// 隐藏元素的定位点，_except除外
        /// </summary>
        public void HideContentAnchors(DesignerElementBase _except)
        {
            foreach (DesignerElementBase _element in this.GetElements())
            {
                if (_element != _except)
                {
                    _element.HideAnchors();
                }
            }
        }

        /// <summary>
        /// 设置元素是否可用（拖放时不可用，让拖放落到工作区上）
        /// </summary>
        public void SetContentEnable(bool _enabled)
        {
            foreach (DesignerElementBase _element in this.GetElements())
            {
                _element.Enabled = _enabled;
            }
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 纸张上的元素
        /// </summary>
        private List<DesignerElementBase> GetElements()
        {
            List<DesignerElementBase> _list = new List<DesignerElementBase>();
            foreach (Control _control in this.Controls)
            {
                DesignerElementBase _element = _control as DesignerElementBase;
                if (_element != null)
                {
                    _list.Add(_element);
                }
            }
            return _list;
        }

        /// <summary>
        /// 按配置创建元素：图片为图片元素，其他为标签元素
        /// </summary>
        private DesignerElementBase AddElement(DesignerElementConfig _config)
        {
            DesignerElementBase _element;
            if (_config.ElementType == DesignerElementType.Picture)
            {
                _element = new PictureElement(m_designer);
            }
            else
            {
                _element = new LabelElement(m_designer);
            }
            _element.Config = _config;
            this.Controls.Add(_element);
            return _element;
        }

        private void RemoveElements(List<DesignerElementBase> _elements)
        {
            foreach (DesignerElementBase _element in _elements)
            {
                m_selected.Remove(_element);
                _element.RemoveAnchors();
                this.Controls.Remove(_element);
                _element.Dispose();
            }
        }

        /// <summary>
        /// 选中了元素：纸张不再选中，显示选中状态
        /// </summary>
        private void AfterSelectElements()
        {
            this.IsFocused = false;
            this.HideAnchors();
            this.RefreshSelection();
            this.RaiseDataChanged();
        }

        /// <summary>
        /// 显示与选中状态一致：只选中一个时显示它的定位点
        /// </summary>
        private void RefreshSelection()
        {
            foreach (DesignerElementBase _element in this.GetElements())
            {
                _element.IsFocused = m_selected.Contains(_element);
                if (_element.IsFocused && m_selected.Count == 1)
                {
                    _element.ShowAnchors();
                }
                else
                {
                    _element.HideAnchors();
                }
            }
        }

        /// <summary>
        /// 选中两个以上时，以第一个选中的为准逐个处理选中的元素，再同步到数据
        /// </summary>
        private void ApplyToSelected(Action<DesignerElementBase, DesignerElementBase> _action)
        {
            if (m_selected.Count < 2)
            {
                return;
            }
            foreach (DesignerElementBase _element in m_selected)
            {
                _action(m_selected[0], _element);
            }
            this.ResetAnchors();
            this.SyncToConfig(true);
        }

        /// <summary>
        /// 手工改过大小的元素不再自动调整大小
        /// </summary>
        private void SetManualSize(DesignerElementBase _element)
        {
            _element.AutoSize = false;
            _element.Config.AutoSize = false;
            _element.RefreshAnchors();
        }

        private void RaiseDataChanged()
        {
            if (this.AfterDataChanged != null)
            {
                this.AfterDataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 元素显示的文字：时间为当前时间，字段没有文字时为字段名
        /// </summary>
        private static string GetElementText(DesignerElementConfig _config)
        {
            if (_config.ElementType == DesignerElementType.CurrentTime)
            {
                return DateTime.Now.ToString(_config.TimeFormat);
            }
            if (_config.ElementType == DesignerElementType.Field && string.IsNullOrEmpty(_config.Text))
            {
                return _config.FieldName;
            }
            return _config.Text;
        }

        /// <summary>
        /// 方向对应的偏移：left(-1,0) right(1,0) up(0,-1) down(0,1)
        /// </summary>
        private static Point GetDirectionOffset(string _direction)
        {
            switch (_direction)
            {
                case "left":
                    return new Point(-1, 0);
                case "right":
                    return new Point(1, 0);
                case "up":
                    return new Point(0, -1);
                case "down":
                    return new Point(0, 1);
            }
            return Point.Empty;
        }

        #endregion
    }
}
