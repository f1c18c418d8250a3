/*
 * A drag-and-drop layout designer for print labels. A scrolling panel holds a Paper canvas, a
 * Ruler, two 1-pixel cross-hair panels and a move box that is created on first use. When a drag
 * enters the panel, the dragged anchor or element is recorded in curAnchor/curElement/curObject.
 * DragOver moves the cross-hairs and the move box and sets the drag effect to Move or None.
 * DragDrop then resizes the paper, resizes an element, or moves an element to the move box, and
 * syncs the paper's config. InitFace must run before the data, key and selection methods, since
 * they use paper and the pointers. IsModify compares the live content (GetData) with the snapshot
 * kept in m_initData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Extensions;

namespace Microsoft.WinControls.Designers
{
    public partial class LabelDesigner : UserControl
    {
        /// <summary>
        /// Turns on resize-redraw and double-buffered painting for the control. InitFace still has
        /// to be called before the designer is used.
        /// </summary>
        public LabelDesigner()
        {
            this.InitializeComponent();
            this.workcc.AllowDrop = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region 声明

        /// <summary>
        /// Created in InitFace and null before it, which is why the size and enabled handlers check
        /// it first.
        /// </summary>
        private Ruler ruler;

        /// <summary>
        /// The canvas whose child controls are the print elements. It is created in InitFace. Only
        /// CopyElements, GetSelectedElements, HideCrossPointer and the drop handler's last check
        /// test it for null.
        /// </summary>
        public Paper paper;

        /// <summary>
        /// A 1-pixel line that marks the drag position on the Y axis. It is hidden except while
        /// dragging and is added to workcc by InitFace.
        /// </summary>
        public Panel horizontalPointer;

        /// <summary>
        /// A 1-pixel line that marks the drag position on the X axis. It is created together with
        /// horizontalPointer, so a null check on one covers both.
        /// </summary>
        public Panel verticalPointer;

        /// <summary>
        /// Set only when the current drag carries a DesignerAnchor. SetCurrentObjects sets it and
        /// ClearMouseWorkStatus clears it.
        /// </summary>
        private DesignerAnchor curAnchor = null;

        /// <summary>
        /// Set only when the drag source is a DesignerElementBase. MoveCrossPointer_Element and
        /// ResetCurrentObjectPosition read its MouseOffset and SetPosition.
        /// </summary>
        private DesignerElementBase curElement = null;

        /// <summary>
        /// Holds whichever of curAnchor or curElement is set, or null. The drag handlers branch on
        /// it.
        /// </summary>
        private Control curObject = null;

        /// <summary>
        /// Created on the first element drag and then reused. Afterwards it is only hidden, never
        /// removed.
        /// </summary>
        private Control moveBox = null;

        /// <summary>
        /// Ruler thickness in pixels. OnLoad reserves it as the left and top base padding.
        /// </summary>
        private int m_ruleWidth = 22;

        /// <summary>
        /// 初始化数据
        /// </summary>
        private PaperData m_initData = new PaperData();

        /// <summary>
        /// 纸张配置
        /// </summary>
        private PaperData m_paperConfig = new PaperData();

         /// <summary>
        /// 右键菜单鼠标坐标
        /// </summary>
        private Point m_mouseDownPosition = new Point(-1, -1);

        /// <summary>
        /// InitFace hands the delegate value present at that moment to the paper.
        /// DeleteSelectedItems also raises it here, with null event args.
        /// </summary>
        public EventHandler AfterDataChanged;

        /// <summary>
        /// 该属性判断当前设计器下内容是否发生过修改
        /// </summary>
        public bool IsModify
        {
            get
            {
                // Rebuilds the data through GetData on every read. That clears and re-sorts
                // paper.PaperData.ElementList as a side effect.
                return this.GetModifyStatus();
            }
        }

        /// <summary>
        /// 扩展属性，页边距
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public Padding Padding { get; set; }

        /// <summary>
        /// 复制出打印行
        /// </summary>
        public List<DesignerElementBase> CopyElements
        {
            get
            {
                // Before InitFace there is no paper, so an empty list is returned instead of
                // paper.CopyList.
                if (this.paper == null)
                {
                    return new List<DesignerElementBase>();
                }
                return this.paper.CopyList;
            }
        }

        #endregion

        #region 打印元素拖放功能相关

        /// <summary>
        /// 拖放进入，记录当前拖放的对象
        /// </summary>
        private void workcc_dragEnter(object sender, DragEventArgs e)
        {
            // Drags whose data holds a ToolStripItem are ignored here. Nothing is recorded, so
            // DragOver and DragDrop return early when curObject is null.
            if (!this.IsAnchor(e))
            {
                return;
            }
            this.SetCurrentObjects(e);
            // (-1,-1) marks "not set". A position given earlier through SetMouseDownPosition is
            // kept, and the drag's screen point is used only when none was given. ResetPaperSize
            // measures the size change from this point.
            if (this.m_mouseDownPosition.X == -1 || this.m_mouseDownPosition.Y == -1)
            {
                this.m_mouseDownPosition = new Point(e.X, e.Y);
            }
        }

        /// <summary>
        /// workcc_dragOver ：执行拖放之后，拖放的动画
        /// </summary>
        private void workcc_dragOver(object sender, DragEventArgs e)
        {
            if (this.curObject == null)
            {
                return;
            }

            // DragEventArgs coordinates are screen coordinates, so they are converted to workcc
            // client coordinates for placing the lines.
            Point p = this.workcc.PointToClient(new Point(e.X, e.Y));
            // Matches the exact runtime type name. Anchors get the single-line anchor feedback,
            // and everything else gets element feedback with the move box.
            if (this.curObject.GetType().Name == "DesignerAnchor")
            {
                this.MoveCrossPointer_Anchor(p, e);
            }
            else
            {
                this.MoveCrossPointer_Element(p, e);
            }

            // Repaints the panel and its children on every drag-over step.
            this.workcc.Refresh();
        }

        /// <summary>
        /// workcc 对应的拖放离开时响应的事件
        /// </summary>
        private void workcc_dragLeave(object sender, System.EventArgs e)
        {
            // Leaving the panel drops all recorded drag state, hides the pointers and the move
            // box, and restores the cursor.
            this.ClearMouseWorkStatus();
        }

        /// <summary>
        /// workcc 对应拖放事件出发时响应操作
        /// </summary>
        private void workcc_dragDrop(object sender, DragEventArgs e)
        {
            // Worked out before the null check. It is true when the paper itself, or an anchor
            // linked to the paper, is dragged, and it decides at the end whether the anchors stay
            // visible.
            bool isContainsPaper = this.curObject == this.paper;
            if (this.curObject != null && this.curObject is DesignerAnchor)
            {
                isContainsPaper = (this.curObject as DesignerAnchor).LinkElement == paper;
            }

            if (this.curObject == null)
            {
                return;
            }
            // Three outcomes. An anchor not linked to an element on the Paper resizes the paper.
            // An anchor whose linked element sits on the Paper resizes that element. Anything else
            // moves the element to the move box position.
            if (this.IsPaperAnchor())
            {
                this.ResetPaperSize(e);
            }
            else if (this.IsElementAnchor())
            {
                paper.ResetElementSize(e);
            }
            else
            {
                this.ResetCurrentObjectPosition(e);
            }
            // Whatever the branch, the anchors are re-laid out, the drag mode is reset and the
            // config is synced before the pointers are hidden.
            this.paper.ResetAnchors();
            this.paper.DragWorkMode = DragWorkMode.None;
            this.paper.SyncToConfig(true); //同步配置后，还原定位点，这样便不会更改画布的大小了
            this.HideCrossPointer();

            // Anchors stay shown only when the paper itself was the drag target. After element
            // moves and resizes they are hidden.
            if (!isContainsPaper && paper != null)
            {
                this.paper.HideAnchors();
            }
        }

        #endregion

        #region 处理光标鼠标之类的操作

        /// <summary>
        /// workcc_mouseMove 鼠标相应的事件处理，其实在鼠标移动的时候，鼠标光标响应的图标
        /// </summary>
        private void workcc_mouseMove(object sender, MouseEventArgs e)
        {
            // Multi-move mode shows the "No" cursor over the panel. ClearMouseWorkStatus is what
            // puts the Default cursor back.
            if (this.paper != null && this.paper.DragWorkMode == DragWorkMode.MoveMutil)
            {
                this.workcc.Cursor = Cursors.No;
            }
        }

        /// <summary>
        /// workcc_mouseUp 鼠标抬起的时候，把光标形象图隐藏掉
        /// </summary>
        private void workcc_mouseUp(object sender, MouseEventArgs e)
        {
            this.HideCrossPointer();
        }

        #endregion

        #region 重写方法体

        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);
            this.HideCrossPointer();
        }

        protected override void OnLoad(EventArgs e)
        {
            // KeyPreview lets the parent form receive key events before the focused child does.
            if (this.ParentForm != null)
            {
                this.ParentForm.KeyPreview = true;
            }
            // Sets base.Padding, not the Padding auto-property this class declares. This reserves
            // 22 px on the left and top for the ruler. The auto-property is a separate value.
            base.Padding = new Padding(m_ruleWidth, m_ruleWidth, 0, 0);
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Keeps the lines one pixel short of the panel's current width and height. Only
            // horizontalPointer is checked because both are created together.
            if (this.horizontalPointer != null)
            {
                this.horizontalPointer.Width = this.workcc.Width - 1;
                this.verticalPointer.Height = this.workcc.Height - 1;
            }
            if (this.ruler != null)
            {
                this.ruler.DrawFace();
            }
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (this.ruler != null)
            {
                // The ruler face is redrawn whenever the Enabled state changes.
                this.ruler.DrawFace();
            }
        }

        #endregion

        /// <summary>
        /// 初始化视图
        /// </summary>
        public void InitFace()
        {
            // The order is: ruler, then paper (added to workcc and initialized with null), then
            // the two pointers, then the ruler is drawn. The ParentForm line needs the control to
            // already sit on a form.
            this.ruler = new Ruler(this);//初始化定位标尺

            //初始化纸张，并且将其他张加载到面板上
            Paper _paper =  this.paper = new Paper(this);
            // Passes the current handler value on, so handlers attached after this call do not
            // reach the paper.
            _paper.AfterDataChanged = this.AfterDataChanged;
            this.workcc.Controls.Add(_paper);
            _paper.InitFace(null);

            //cross pointer
            Panel _horizontalPointer = this.horizontalPointer = new Panel();
            // The paper is already in workcc, so the pointers, added later and brought to front,
            // draw above it.
            _horizontalPointer.Padding = new Padding(0);
            _horizontalPointer.Top = this.workcc.Top;
            // Reads the Padding auto-property, which is 0 unless a caller set it, not the ruler
            // padding set in OnLoad.
            _horizontalPointer.Left = this.Padding.Left;
            _horizontalPointer.Height = 1;
            _horizontalPointer.BackColor = Color.FromArgb(0XFF, 0X80, 0XFF);
            _horizontalPointer.BorderStyle = BorderStyle.None;
            _horizontalPointer.Visible = false;
            this.workcc.Controls.Add(_horizontalPointer);
            _horizontalPointer.BringToFront();

            Panel _verticalPointer = this.verticalPointer = new Panel();
            _verticalPointer.Padding = new Padding(0);
            _verticalPointer.Top = this.workcc.Top;
            _verticalPointer.Left = this.workcc.Left;
            _verticalPointer.Width = 1;
            _verticalPointer.BackColor = Color.FromArgb(0XFF, 0X80, 0XFF);
            _verticalPointer.Visible = false;
            this.workcc.Controls.Add(_verticalPointer);
            _verticalPointer.BringToFront();

            //Key Control
            this.ParentForm.KeyPreview = true;
            this.ruler.DrawFace();
        }

        /// <summary>
        /// ResetInitData
        /// </summary>
        public void ResetInitData()
        {
            // Resets the baseline for IsModify to what Serial.Copy returns for the paper's current
            // data, so unchanged content reads as not modified afterwards.
            this.m_initData = Microsoft.Common.Serial.Copy(this.paper.PaperData) as PaperData;
        }

        /// <summary>
        /// 显示打印的数据
        /// </summary>
        /// <param name="_paperData"></param>
        public void ShowData(PaperData _paperData)
        {
            //先清楚画布的数据，并且初始化
            this.paper.Visible = false;
            // The paper is hidden while it is emptied and refilled, and shown again only if data
            // was given.
            this.paper.DeleteItems();
            this.paper.ShowData(_paperData);

            //初始化数据更正
            if (_paperData != null)
            {
                // Null data leaves no snapshot, and IsModify then reports true until a snapshot is
                // taken.
                this.m_initData = Microsoft.Common.Serial.Copy(_paperData) as PaperData;
            }
            else
            {
                this.m_initData = null;
            }

            PaperData _initData = this.m_initData;
            if (_paperData != null)
            {
                // Sets the snapshot's background image and each element's image to the same Image
                // objects as the source, pairing elements by index.
                _initData.Background.Image = _paperData.Background.Image;
                for (int i = 0; i < _initData.ElementList.Count; i++)
                {
                    _initData.ElementList[i].Image = _paperData.ElementList[i].Image;
                }
            }

            this.paper.Visible = _paperData != null;
            // Both anchor sets are hidden after loading, so the freshly shown content starts with
            // no handles.
            this.paper.HideAnchors();//对拖放对象处理
            this.paper.HideContentAnchors(null);
        }

        /// <summary>
        /// 获取画布数据
        /// </summary>
        public PaperData GetData()
        {
            // Returns the paper's own PaperData object, not a new one. Its ElementList is rebuilt
            // from the DesignerElementBase children in Controls order, other child controls are
            // skipped, and the list is then replaced by the result of Entity.Sort with key
            // "Left,Top".
            PaperData _data = this.paper.PaperData;
            _data.ElementList.Clear();
            foreach (object conce in this.paper.Controls)
            {
                //找到打印元素
                DesignerElementBase _element = conce as DesignerElementBase;
                if (_element != null)
                {
                    DesignerElementConfig _config = _element.Config;
                    _data.ElementList.Add(_config);
                }
            }

            //设置排序的列
            _data.ElementList = Microsoft.Common.Entity.Sort(_data.ElementList, "Left,Top", false);
            return _data;
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData()
        {
            // Both snapshots become null, so IsModify returns true until ShowData or ResetInitData
            // runs again.
            this.paper.DeleteItems();
            this.m_initData = null;
            this.m_paperConfig = null;
        }

        /// <summary>
        /// 处理按键操作
        /// </summary>
        public void ProcessKeys(Keys _keys)
        {
            // Flags are joined by Keys.ToString. For example, Control+Left gives "Left, Control",
            // which becomes "left,control". Plain arrows move, Control+arrows resize, and
            // combinations not listed do nothing.
            string _str = _keys.ToString().Replace(" ", "").ToLower();
            switch (_str)
            {
                case "left":
                case "right":
                case "up":
                case "down":
                    this.MoveElements(_str);
                    break;
                case "left,control":
                case "right,control":
                case "up,control":
                case "down,control":
                    // Strips the modifier so ResetElementsSize gets the same direction words
                    // ("left", "right", "up", "down") as MoveElements.
                    this.ResetElementsSize(_str.Replace(",control", ""));
                    break;
                //删除操作
                case "delete":
                    // Goes through DeleteSelectedItems, so the Delete key also raises
                    // AfterDataChanged.
                    this.DeleteSelectedItems();
                    break;
                //快捷键操作
                case  "a,control":
                     this.paper.SelectAll();
                    break;
                //快捷键操作
                case "c,control":
                    this.paper.Copy();
                    break;
                 //快捷键操作
                case "v,control":
                    this.paper.Paste(null);
                    break;
            }
        }

        /// <summary>
        /// 对齐方式
        /// </summary>
        public void SetAlign(AlignDirection _direction)
        {
            this.paper.SetAlign(_direction);
        }

        /// <summary>
        /// 对齐方式字符串
        /// </summary>
        public void SetAlign(string _direction)
        {
            if (string.IsNullOrEmpty(_direction))
            {
                return;
            }
            // Upper-cases only the first letter, for example "xyz" becomes "Xyz". Enum.Parse is
            // case-sensitive and throws ArgumentException when the name is not a member.
            _direction = _direction.Substring(0, 1).ToUpper() + _direction.Substring(1);
            object _align = System.Enum.Parse(typeof(AlignDirection), _direction);
            if (_align != null)
            {
                this.paper.SetAlign((AlignDirection)_align);
            }
        }

        /// <summary>
        /// 对齐方式
        /// </summary>
        public void AdjustSize(AdjustSizeType _type)
        {
            this.paper.AdjustToSameSize(_type);
        }

        /// <summary>
        /// 对齐方式
        /// </summary>
        public void AdjustSize(string _type)
        {
            if (string.IsNullOrEmpty(_type))
            {
                return;
            }
            // Same first-letter capitalisation and Enum.Parse behaviour as SetAlign(string), here
            // against AdjustSizeType.
            _type = _type.Substring(0, 1).ToUpper() + _type.Substring(1);
            object _align = System.Enum.Parse(typeof(AdjustSizeType), _type);
            if (_align != null)
            {
                this.paper.AdjustToSameSize((AdjustSizeType)_align);
            }
        }

        /// <summary>
        /// 删除制定元素
        /// </summary>
        public void DeleteSelectedItems()
        {
            this.paper.DeleteSelectedItems();

            // Raised after the paper deletes, with this control as sender and null args.
            if (this.AfterDataChanged != null)
            {
                this.AfterDataChanged(this, null);
            }
        }

        /// <summary>
        /// 复制粘贴函数
        /// </summary>
        public void Copy()
        {
            this.paper.Copy();
        }

        public void Paste()
        {
            this.paper.Paste(null);
        }

        public void SetBackgroundImage(string _fileName)
        {
            // A null or empty name clears the background both in the data and on the canvas. A
            // path that does not exist is ignored without any change.
            if (string.IsNullOrEmpty(_fileName))
            {
                this.paper.PaperData.Background.Image = null;
                this.paper.BackgroundImage = null;
                return;
            }
            if (!System.IO.File.Exists(_fileName))
            {
                return;
            }
            System.Drawing.Image _img = System.Drawing.Image.FromFile(_fileName);
            // The loaded image is scaled to the paper's current width and height. The same scaled
            // Image is then stored in the data and shown as the canvas background.
            _img = Microsoft.WinControls.Common.GraphicsTool.Zoom(_img, this.paper.Width, this.paper.Height);

            this.paper.PaperData.Background.Image = _img;
            this.paper.BackgroundImage = _img;
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void RefreshFace()
        {
            this.paper.SyncToFace();
        }

        /// <summary>
        /// 设置焦点
        /// </summary>
        public void SetFocus()
        {
            this.paper.SetFoucs();
        }

        /// <summary>
        /// 获取选中的对象
        /// </summary>
        public object GetSelectedObjects()
        {
            // The return type varies. It is the Paper itself when the canvas has focus, otherwise
            // a List<DesignerElementBase>, so callers must test which one they got.
            if (this.paper.IsFocused)
            {
                return this.paper;
            }

            List<DesignerElementBase> _list = new List<DesignerElementBase>();
            _list = this.paper.GetSelectedElements();
            return _list;
        }

        /// <summary>
        /// 获取选中的元素对象
        /// </summary>
        public List<DesignerElementBase> GetSelectedElements()
        {
            // Unlike GetSelectedObjects, this always returns a list, and the list is empty when
            // there is no paper or the canvas itself has focus.
            if (this.paper == null || this.paper.IsFocused)
            {
                return new List<DesignerElementBase>();
            }

            List<DesignerElementBase> _list = new List<DesignerElementBase>();
            _list = this.paper.GetSelectedElements();
            return _list;
        }

        /// <summary>
        /// 隐藏光标形象
        /// </summary>
        public void HideCrossPointer()
        {
            // Any exception raised while hiding is swallowed by the empty catch. Each call also
            // re-enables the paper and its content.
            try
            {
                if (this.verticalPointer != null)
                {
                    this.verticalPointer.Visible = false;
                }
                if (this.horizontalPointer != null)
                {
                    this.horizontalPointer.Visible = false;
                }
                if (this.paper != null)
                {
                    this.paper.Enabled = true;
                    this.paper.SetContentEnable(true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 显示光标十字线，按锚点方向决定显示哪条线
        /// </summary>
        /// <param name="_anchor"></param>
        internal void ShowCrossPointer(DesignerAnchor _anchor = null)
        {
            // Before deciding which lines to show, the lines are stretched across the whole panel.
            this.horizontalPointer.Left = 0;
            this.horizontalPointer.Width = this.workcc.Width;
            this.verticalPointer.Top = 0;
            this.verticalPointer.Height = this.workcc.Height;

            //直接显示所有的打印点
            if (_anchor == null)
            {
                this.verticalPointer.Visible = true;
                this.horizontalPointer.Visible = true;
                this.SetMoveLayer();
                return;
            }

            //判断打印点的方向
            string _direction = (_anchor.Tag as AnchorData).Dictrection;
            // The direction comes from the anchor's AnchorData tag. Top and bottom anchors show
            // only the horizontal line, left and right anchors show only the vertical line, and
            // any other value shows both.
            switch (_direction)
            {
                case "top":
                case "bottom":
                    this.verticalPointer.Visible = false;
                    this.horizontalPointer.Visible = true;
                    break;
                case "left":
                case "right":
                    this.verticalPointer.Visible = true;
                    this.horizontalPointer.Visible = false;
                    break;
                default:
                    this.verticalPointer.Visible = true;
                    this.horizontalPointer.Visible = true;
                    break;
            }
            // Restacks so the lines and the move box stay above the paper.
            this.SetMoveLayer();
        }

        /// <summary>
        /// 设置光标出现的位置
        /// </summary>
        internal void SetCrossPointerLocation(DragEventArgs e, OffsetData _offset = null)
        {
            Point p = new Point();

            if (_offset != null)
            {
                // Subtracting the element's grab offset before converting makes the lines mark the
                // element's top-left corner. For example, screen (500,300) with offset (12,8)
                // becomes (488,292), which is then turned into client coordinates.
                p = this.workcc.PointToClient(new Point(e.X - _offset.OffsetX, e.Y - _offset.OffsetY));
            }//打印行的坐标显示
            else
            {
                p = this.workcc.PointToClient(new Point(e.X, e.Y));
            }//打印节点的坐标显示

            this.verticalPointer.Left = p.X;
            this.horizontalPointer.Top = p.Y;
        }

        /// <summary>
        /// 获取光标出现的位置
        /// </summary>
        internal Point GetCrossPointerScreenPoint()
        {
            // Reads the current line positions back and converts them to screen coordinates, the
            // inverse of SetCrossPointerLocation without an offset.
            int _left = this.verticalPointer.Left;
            int _top = this.horizontalPointer.Top;
            return this.workcc.PointToScreen(new Point(_left, _top));
        }
        /// <summary>
        /// 设置鼠标按下时候的坐标
        /// </summary>
        internal void SetMouseDownPosition(Point _screenPoint)
        {
            // Called before a drag starts, so that workcc_dragEnter keeps this point instead of
            // taking the drag's own position.
            this.m_mouseDownPosition = _screenPoint;
        }

        /// <summary>
        /// 清除鼠标工作空间,恢复到默认的状态
        /// </summary>
        internal void ClearMouseWorkStatus()
        {
            // Resets everything a drag set up: the recorded objects, the mouse-down marker, the
            // pointer visibility, the move box, the enabled states and the cursor.
            this.curAnchor = null;
            this.curElement = null;
            this.curObject = null;
            this.m_mouseDownPosition = new Point(-1, -1);
            this.paper.Enabled = true;
            this.horizontalPointer.Visible = false;
            this.verticalPointer.Visible = false;
            this.paper.SetContentEnable(true);
            if (this.moveBox != null)
            {
                this.moveBox.Visible = false;
            }
            this.HideCrossPointer();
            this.workcc.Cursor = Cursors.Default;
            //光标响应信息，设置为原样
        }

        /// <summary>
        /// 光标响应信息，设置为原每次拖放都会在这里设置，只会被设置一次锚；：要么是锚要么是元素节点
        /// </summary>
        private void SetCurrentObjects(DragEventArgs e)
        {
            // All three are cleared first, so at most one of curAnchor or curElement is set. The
            // anchor is read from e.Data, while the element is taken from e.GetSource(). The
            // effect is set to Move even when neither type matched.
            this.curAnchor = null;
            this.curElement = null;
            this.curObject = null;
            object _source = e.GetSource();
            if (_source is DesignerAnchor)
            {
                this.curAnchor = e.Data.GetData(typeof(DesignerAnchor)) as DesignerAnchor;
                this.curObject = this.curAnchor;
            }
            else if (_source is DesignerElementBase)
            {
                this.curElement = _source as DesignerElementBase;
                this.curObject = this.curElement;
            }
            e.Effect = DragDropEffects.Move;
        }

        #region 拖放操作都是使用这里实现的

        /// <summary>
        /// 锚
        /// </summary>
        private void MoveCrossPointer_Anchor(Point _p, DragEventArgs _e)
        {
            DesignerAnchor _anchor = this.curObject as DesignerAnchor;
            this.ShowCrossPointer(_anchor);

            this.verticalPointer.Left = _p.X;
            this.horizontalPointer.Top = _p.Y;

            // Anchors of elements placed on the Paper may not leave the paper area. Outside it the
            // drop is refused and the move box, if one exists, shows the warning text.
            if (_anchor.LinkElement != null && _anchor.LinkElement.Parent is Paper && !this.IsInPaper(_e))
            {
                _e.Effect = DragDropEffects.None;
                this.ShowAreaStatus(true);
                return;
            }
            _e.Effect = DragDropEffects.Move;
            this.ShowAreaStatus(false);
        }

        /// <summary>
        /// 节点
        /// </summary>
        private void MoveCrossPointer_Element(Point _p, DragEventArgs _e)
        {
            this.verticalPointer.Visible = true;
            this.horizontalPointer.Visible = true;
            //点中的坐标減去鼠标对象的坐标，就是现在出现的坐标 
            Point p = new Point(_p.X - this.curElement.MouseOffset.OffsetX - 1,
                _p.Y - this.curElement.MouseOffset.OffsetY - 1);
            // The grab offset plus one more pixel is subtracted. For example, client (200,150)
            // with offset (10,5) puts the lines and the box at (189,144).
            this.verticalPointer.Left = p.X;
            this.horizontalPointer.Top = p.Y;

            if (this.moveBox == null)
            {
                this.CreateMoveBox();
            }
            this.moveBox.Visible = true;
            this.moveBox.Left = p.X;
            this.moveBox.Top = p.Y;
            // The box takes the dragged control's size, so it outlines the space the element would
            // take.
            this.moveBox.Width = this.curObject.Width;
            this.moveBox.Height = this.curObject.Height;

            //是否有效性位置
            Point _ps = this.workcc.PointToScreen(this.moveBox.Location);
            // The element decides validity from the box's top-left corner in screen coordinates.
            // That same point is later passed to SetPosition on drop.
            if (this.curElement.IsValidatePosition(_ps))
            {
                _e.Effect = DragDropEffects.Move;
                this.ShowAreaStatus(false);
                return;
            }
            _e.Effect = DragDropEffects.None;
            this.ShowAreaStatus(true);
        }

        #endregion

        /// <summary>
        /// 创建move box
        /// </summary>
        private void CreateMoveBox()
        {
            // The first position is copied from the dragged control's own Top and Left. It is
            // overwritten right after by MoveCrossPointer_Element.
            Control _object = this.curObject;
            MoveBox _moveBox = new MoveBox();
            _moveBox.ForeColor = System.Drawing.Color.Red;
            _moveBox.AutoSize = false;
            _moveBox.Top = _object.Top;
            _moveBox.Left = _object.Left;
            _moveBox.Width = _object.Width;
            _moveBox.Height = _object.Height;
            _moveBox.BorderStyle = BorderStyle.None;
            // Painted in the paper's back colour and disabled.
            _moveBox.BackColor = this.paper.BackColor;
            _moveBox.Enabled = false;
            this.moveBox = _moveBox;
            this.workcc.Controls.Add(_moveBox);
            _moveBox.BringToFront();//对象显示框

            // The stacking order ends as: box on top, then the vertical line, then the horizontal
            // line.
            this.horizontalPointer.BringToFront();
            this.verticalPointer.BringToFront();
            _moveBox.BringToFront();
        }

        /// <summary>
        /// 控制拖放对象的，拖放层应该在光标和移动盒子的最下面一层，这样才不会出现问题
        /// </summary>
        private void SetMoveLayer()
        {
            // The stacking order ends as: move box on top, then the horizontal line, then the
            // vertical line.
            this.verticalPointer.BringToFront();
            this.horizontalPointer.BringToFront();//先显示下面的
            if (this.moveBox != null)
            {
                this.moveBox.BringToFront();
            }
        }

        /// <summary>
        /// 是否在打印纸中显示点
        /// </summary>
        private bool IsInPaper(DragEventArgs e)
        {
            //得到屏幕坐标
            Point _mousePoint = new Point(e.X, e.Y);
            // The bounds are measured in the coordinates of the paper's parent, from its origin
            // (0,0) to (Width-2, Height-2). The checks are strict, so points on the edge count as
            // outside. For example, with a 300x200 paper and the parent origin at screen (100,50),
            // a point is inside when 100<x<398 and 50<y<248.
            Control _parent = this.paper.Parent;
            //转换为屏幕的坐标上绘制下面的节点
            Point _p1 = _parent.PointToScreen(new Point(0, 0));
            Point _p2 = _parent.PointToScreen(new Point(this.paper.Width - 2, this.paper.Height - 2));

            if (_mousePoint.X > _p1.X
                && _mousePoint.X < _p2.X
                && _mousePoint.Y > _p1.Y
                && _mousePoint.Y < _p2.Y)
            {
                return true;
            }
            //判断鼠标数据是否在显示框中
            return false;
        }

         /// <summary>
        /// 判断是否为锚
        /// </summary>
        private bool IsAnchor(DragEventArgs e)
        {
            // True for any drag whose data holds no ToolStripItem, so both anchors and elements
            // pass.
            return e.Data.GetData(typeof(ToolStripItem)) == null;
        }

        /// <summary>
        /// 判断当前对象是否是锚点
        /// </summary>
        private bool IsPaperAnchor()
        {
            // A DesignerAnchor (exact type name) whose linked element is not a child of a Paper,
            // which the drop handler treats as a paper resize.
            return this.curObject.GetType().Name == "DesignerAnchor" && !this.IsElementAnchor();
        }

        /// <summary>
        /// 是否为打印节点
        /// </summary>
        private bool IsElementAnchor()
        {
            // Reads LinkElement.Parent, so an anchor reaching this check must have a linked
            // element.
            if (this.curObject != null
                && this.curObject is DesignerAnchor
                && (this.curObject as DesignerAnchor).LinkElement.Parent is Paper)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否为打印节点
        /// </summary>
        private bool IsPaperElement()
        {
            return this.curObject != null
                && this.curObject is DesignerElementBase
                && this.curElement != this.paper;
        }

        /// <summary>
        ///  ResetCurrentObjectPosition重置节点位置
        /// </summary>
        private void ResetCurrentObjectPosition(DragEventArgs e)
        {
            // Uses the move box created during DragOver. The screen point of its top-left becomes
            // the element's new position.
            Point p_S = this.workcc.PointToScreen(this.moveBox.Location);
            this.curElement.SetPosition(p_S);
            this.paper.HideAnchors();
            this.ClearMouseWorkStatus();
            this.workcc.Refresh();
        }

        /// <summary>
        /// ResetPaperSize,重置纸张大小
        /// </summary>
        private void ResetPaperSize(DragEventArgs e)
        {
            // The size change is the distance from the mouse-down point. For example, down at
            // (400,300) and drop at (430,280) turns a 600x400 paper into 630x380.
            int _changIndexWidth = e.X - m_mouseDownPosition.X;
            int _changeIndexHeight = e.Y - m_mouseDownPosition.Y;
            int _width = this.paper.Width + _changIndexWidth;
            int _height = this.paper.Height + _changeIndexHeight;
            this.paper.ResetSize(_width, _height);
            this.ClearMouseWorkStatus();
            this.workcc.Refresh();
        }

        /// <summary>
        /// 移动元素
        /// </summary>
        private void MoveElements(string _direction)
        {
            this.paper.MoveElements(_direction);
        }

        /// <summary>
        /// 改变元素大小
        /// </summary>
        private void ResetElementsSize(string _direction)
        {
            // Resizes the selection one step in the given direction, then syncs the change into
            // the config.
            this.paper.ResetSize(_direction);
            this.paper.SyncToConfig(true);
        }

        /// <summary>
        /// 显示区域状态
        /// </summary>
        private void ShowAreaStatus(bool _isOver)
        {
            if (this.moveBox != null)
            {
                this.moveBox.ForeColor = Color.Red;
                // The warning text is shown only while the position is invalid, and is cleared
                // otherwise.
                this.moveBox.Text = _isOver ? "已超出" : "";
            }
        }

        /// <summary>
        /// 设置当前数据是否发生过编辑
        /// </summary>
        private bool GetModifyStatus()
        {
            //如果两个数据已经发生过变化
            PaperData _data1 = this.m_initData;
            // Rebuilt and sorted from the live controls on every call.
            PaperData _data2 = this.GetData();

            // Checks run from cheapest to costliest: missing snapshot or element count, then page
            // geometry, background margins, background image, and finally each element paired by
            // index.
            if (_data1 == null || _data2.ElementList.Count != _data1.ElementList.Count)
            {
                return true;
            }
            if (_data1.Width != _data2.Width
                || _data1.Height != _data2.Height
                || _data1.PageRowCount != _data2.PageRowCount
                || _data1.PageRowSpan != _data2.PageRowSpan
                || _data1.PageColCount != _data2.PageColCount
                || _data1.PageColSpan != _data2.PageColSpan)
            {
                return true;
            }

            System.Windows.Forms.Padding p1 = _data1.Background.Margin;
            System.Windows.Forms.Padding p2 = _data2.Background.Margin;
            if (p1.Left != p2.Left || p1.Right != p2.Right || p1.Top != p2.Top || p1.Bottom != p2.Bottom)
            {
                return true;
            }

            if (!IsSamePicture(_data1.Background.Image, _data2.Background.Image))//判断两张是否所有相同
            {
                return true;
            }
            // Compares the current element and the snapshot element at the same position. A
            // difference in any listed field or in the image counts as modified.
            for (int i = 0; i < _data2.ElementList.Count; i++)
            {
                DesignerElementConfig _cfg1 = _data2.ElementList[i];
                DesignerElementConfig _cfg2 = _data1.ElementList[i];
                if (_cfg1.AutoSize != _cfg2.AutoSize
                    || _cfg1.Bold != _cfg2.Bold
                    || _cfg1.LineFeed != _cfg2.LineFeed
                    || _cfg1.Typeface != _cfg2.Typeface
                    || _cfg1.ElementType != _cfg2.ElementType
                    || _cfg1.FieldName != _cfg2.FieldName
                    || _cfg1.Font.Size != _cfg2.Font.Size
                    || _cfg1.Width != _cfg2.Width
                    || _cfg1.Height != _cfg2.Height
                    || _cfg1.Text != _cfg2.Text
                    || _cfg1.TextLength != _cfg2.TextLength
                    || _cfg1.Top != _cfg2.Top
                    || _cfg1.Left != _cfg2.Left
                    || _cfg1.TimeFormat != _cfg2.TimeFormat
                    || _cfg1.DecimalPlace != _cfg2.DecimalPlace
                    || _cfg1.DefaultBarCodeFormat != _cfg2.DefaultBarCodeFormat
                    || _cfg1.PresentType != _cfg2.PresentType)
                {
                    return true;
                }
                if (!IsSamePicture(_cfg2.Image, _cfg1.Image))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断图像数据是否一样
        /// </summary>
        private bool IsSamePicture(System.Drawing.Image _src, System.Drawing.Image _target)
        {
            // Two nulls count as equal and exactly one null as different. Otherwise both images
            // are converted to bytes and compared by length and then byte by byte.
            if (_src == null && _target == null)
            {
                return true;
            }
            if ((_src == null && _target != null) || (_src != null && _target == null))
            {
                return false;
            }
            byte[] _srcByte = Microsoft.Common.Pic.ConvertToBytes(_src);
            byte[] _targetByte = Microsoft.Common.Pic.ConvertToBytes(_target);

            if (_srcByte.Length != _targetByte.Length)
            {
                return false;
            }

            for (int i = 0; i < _srcByte.Length; i++)
            {
                byte _b1 = _srcByte[i];
                byte _b2 = _targetByte[i];
                // Comparing the decimal strings gives the same result as comparing the byte
                // values.
                if (_b1.ToString() != _b2.ToString())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
