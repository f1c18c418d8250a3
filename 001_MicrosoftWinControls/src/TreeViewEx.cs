/*
 * Extends TreeView to build its nodes from a data source through TreeTool. It keeps a flattened,
 * cached list of those nodes for sizing and index lookups. When DrawMode is OwnerDrawText it
 * paints each node itself: a full-row highlight, a check or radio glyph, an image and the text,
 * with an optional separator line. Within one node's paint, DrawCheckBox and DrawIcon add their
 * widths to m_drawOX, and DrawText uses that total to place the text. Mouse clicks toggle Checked,
 * clearing sibling radios first, and IsChecking is raised during programmatic check changes. The
 * StartSelectEvents overloads record a node to select and then start a timer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Microsoft.Common.Delegates;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using System.Drawing.Drawing2D;

namespace Microsoft.WinControls
{
    public class TreeViewEx : TreeView
    {
        private TreeNode m_initSelectedNode = null;
        private bool m_lastEnabled = false;
        private TreeNode m_asyncCurrentNode = null;
        private Timer timerEvent;
        private Timer timerCurrentNode;
        private IContainer components;
        /// <summary>
        /// Flattened cache of the tree's nodes, filled by RefreshNodeList. Because ClearNodes
        /// leaves it empty rather than null, the NodeList getter rebuilds it on next use.
        /// </summary>
        private List<TreeNode> m_nodeList = null;
        public DataChangedHandler DataChanged;
        public EventHandler AfterResetEvent;
        public EventHandler AfterActivate;
        /// <summary>
        /// Called from WndProc for every window message, with the message id boxed as the sender
        /// and null event args.
        /// </summary>
        public EventHandler MsgHandler;
        private DataGridViewEx m_grid;
        private bool m_isGridMode = false;
        private Color m_GridLineColor = Color.Silver;
        /// <summary>
        /// The default is a translucent gray (alpha 150). DrawBackground uses any color with alpha
        /// below 255 as it is.
        /// </summary>
        private Color m_currentNodeBackColor = Color.FromArgb(150, 200, 200, 200);
        private int m_textOffsetX = 0;
        /// <summary>
        /// Running horizontal offset, in pixels, for the node currently being painted. DrawItem
        /// resets it to 0, and the glyph and image add their widths so the text starts after them.
        /// </summary>
        private int m_drawOX = 0;
        private bool m_isChecking = false;
        /// <summary>
        /// The node last highlighted by OnAfterSelect, together with the back color it had
        /// beforehand, so that color can be restored when selection moves on.
        /// </summary>
        private TreeNode m_lastNode = null;
        private Color m_lastBackColor = Color.Empty;

        public TreeViewEx()
        {
            InitializeComponent();
            // Double buffering with all painting done in WM_PAINT, plus repainting on resize,
            // applies to the owner-drawn rows. UpdateStyles pushes these styles to the existing
            // window.
            SetStyle(ControlStyles.ResizeRedraw |
               ControlStyles.AllPaintingInWmPaint |
               ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }

        /// <summary>
        /// Both timers are owned by the components container. timerCurrentNode ticks every 300 ms,
        /// while timerEvent keeps the WinForms default interval of 100 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerEvent = new System.Windows.Forms.Timer(this.components);
            this.timerCurrentNode = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerEvent
            // 
            this.timerEvent.Tick += new System.EventHandler(this.timerEvent_tick);
            this.timerCurrentNode.Interval = 300;
            this.timerCurrentNode.Tick += new System.EventHandler(this.timerAsyncSetCurrentNode_Tick);
            this.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(tree_beforeSelect);
            this.Enter += new EventHandler(tree_Enter);
            this.Leave += new EventHandler(tree_Leave);
            this.ResumeLayout(false);
        }

        [Browsable(false)]
        protected DataGridViewEx Grid
        {
            get { return m_grid; }
            set { m_grid = value; }
        }

        /// <summary>
        /// 节点列表
        /// </summary>
        [Browsable(false)]
        public List<TreeNode> NodeList
        {
            get
            {
                // Rebuilds the cache whenever it is null or empty, so an empty tree is walked
                // again on every read.
                if (m_nodeList == null || m_nodeList.Count == 0)
                {
                    RefreshNodeList();
                }
                return m_nodeList;
            }
            set
            {
                m_nodeList = value;
            }
        }

        [Browsable(false)]
        public bool IsChecking
        {
            get
            {
                return m_isChecking;
            }
            set
            {
                m_isChecking = value;
            }
        }

        public bool IsGridMode
        {
            get
            {
                return m_isGridMode;
            }
            set
            {
                m_isGridMode = value;
            }
        }

        /// <summary>
        /// 分割线的颜色
        /// </summary>
        public Color GridLineColor
        {
            get
            {
                return m_GridLineColor;
            }
            set
            {
                m_GridLineColor = value;
            }
        }

        /// <summary>
        /// 文本偏移位置
        /// </summary>
        public int TextOffsetX
        {
            get
            {
                return m_textOffsetX;
            }
            set
            {
                m_textOffsetX = value;
            }
        }

        /// <summary>
        /// 当前节点的颜色
        /// </summary>
        public Color CurrentNodeBackColor
        {
            get
            {
                return m_currentNodeBackColor;
            }
            set
            {
                m_currentNodeBackColor = value;
            }
        }

        /// <summary>
        /// These auto-properties hide TreeView.CheckBoxes and TreeView.ImageList. Setting them does
        /// not turn on native check boxes or attach a native image list; only Create and the
        /// owner-draw code read them.
        /// </summary>
        public bool CheckBoxes { get; set; }

        public ImageList ImageList { get; set; }

        /// <summary>
        /// Create requires PrimaryMember, DisplayMember and ParentMember to be set. RootValue is
        /// passed to TreeTool.CreateTreeNode as the value that marks top-level records.
        /// </summary>
        public string PrimaryMember { get; set; }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }

        public string ParentMember { get; set; }

        public string StatusMember { get; set; }

        public string StatusTrueValue { get; set; }

        public string StatusFalseValue { get; set; }

        public string DisabledMember { get; set; }

        public string DisabledValue { get; set; }

        public object RootValue { get; set; }

        [Browsable(false)]
        public object DataSource { get; set; }

        #region === 树事件处理 ===

        private void tree_Enter(object sender, EventArgs e)
        {

        }

        private void tree_Leave(object sender, EventArgs e)
        {

        }

        private void tree_beforeSelect(object sender, TreeViewCancelEventArgs e)
        {

        }

        private void tree_afterSelect(object sender, TreeViewEventArgs e)
        {

        }
        #endregion

        #region === 基本控制方法 ===

        private void timerEvent_tick(object sender, EventArgs e)
        {

        }

        private void timerAsyncSetCurrentNode_Tick(object sender, EventArgs e)
        {

        }

        public void Create(object _dataSource = null)
        {
            // A non-null argument replaces the stored DataSource. With no argument, the stored one
            // is used.
            if (_dataSource != null) DataSource = _dataSource;
            _dataSource = DataSource;

            if (DataSource == null || string.IsNullOrEmpty(PrimaryMember)
                || string.IsNullOrEmpty(DisplayMember)
                || string.IsNullOrEmpty(ParentMember))
            {
                MessageBox.Show("必须提供DataSource、DiplayName、ParentMember", "使用提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // TreeTool returns a hidden root node whose children become this tree's top-level
            // nodes. Nodes already in the tree are kept, so calling Create again appends to them.
            List<object> list = Entity.ConvertObjectToList<object>(_dataSource);
            TreeNode invisibleRootNode = TreeTool.CreateTreeNode(list, PrimaryMember, ParentMember, DisplayMember, "", RootValue, "");
            TreeNodeCollection nodes = invisibleRootNode.Nodes;
            foreach (TreeNode node in nodes)
            {
                if (CheckBoxes)
                {
                    // Only top-level nodes get the check-box option style here.
                    node.SetOptionStyle(OptionStyle.DefaultCheckBox);
                }
                Nodes.Add(node);
            }
            RefreshNodeList();
        }

        public void RefreshNodeList()
        {
            m_nodeList = TreeTool.BrowserNodesToList(this as TreeView);
        }

        /// <summary>
        /// 调整当前树，以完全显示所有的节点
        /// </summary>
        /// <returns></returns>
        public Size ResetToFitSize()
        {
            if (Nodes.Count == 0) return new Size(0, 0);
            List<TreeNode> nodeList = NodeList;
            int maxWidth = 0;
            int indent = Indent; int visibleCount = 0;
            foreach (TreeNode node in NodeList)
            {
                int tempWidth = indent * node.Level + node.Bounds.Width;
                if (tempWidth > maxWidth) maxWidth = tempWidth;
                if (GetNodeVisible(node)) visibleCount++;
            }
            // The width is the first root's left edge plus the widest level-indented node plus 5.
            // For example, with Indent 19, a level-2 node 60 wide gives 98, and a root X of 20
            // makes the width 123. The height counts only the nodes TreeTool reports as visible: 3
            // such nodes at ItemHeight 18 give 54.
            int width = Nodes[0].Bounds.X + maxWidth + 5;
            int height = visibleCount * ItemHeight;
            this.Width = width;
            this.Height = height;
            return new Size(width, height);
        }

        /// <summary>
        /// 调整当前树的高度，以完全显示所有的节点
        /// </summary>
        /// <returns></returns>
        public int ResetToFitHeight()
        {
            if (Nodes.Count == 0) return 0;
            List<TreeNode> nodeList = NodeList;
            int visibleCount = 0;
            foreach (TreeNode node  in NodeList)
            {
                if(GetNodeVisible(node)) visibleCount++;
            }
            // Uses the same visible-node count as ResetToFitSize, but leaves Width unchanged.
            int height = visibleCount * ItemHeight;
            this.Height = height;
            return height;
        }

        public int GetNodeIndex(TreeNode _node = null)
        {
            // With no argument, the selected node is used. The result is the node's position in
            // the flattened cache, or -1 when nothing is selected or the node is not in the cache.
            if (_node == null)
            {
                if (SelectedNode == null) return -1; 
                _node = SelectedNode;
            }
            if (NodeList == null) RefreshNodeList();
            for (int idx = 0; idx < NodeList.Count; idx++)
            {
                if (_node == NodeList[idx]) return idx;
            }
            return -1;
        }

        public void ClearNodes()
        {
            SelectedNode = null;
            // The cache is set to an empty list rather than null, so the next NodeList read
            // rebuilds it from the tree.
            m_nodeList = new List<TreeNode>();
            Nodes.Clear();
            if (Grid != null) Grid.DataSource = null;
        }

        public void ClearChecked()
        {
            if (m_nodeList == null || m_nodeList.Count == 0)
            {
                RefreshNodeList();
            }
            // IsChecking stays true while every cached node is unchecked and is reset afterward.
            IsChecking = true;
            foreach (TreeNode node in m_nodeList)
            {
                node.Checked = false;
            }
            IsChecking = false;
        }

        public void SetEnabled(bool _value)
        {
            Enabled = _value;
            Color fore = _value ? Color.Black : Color.Silver;
            // Each color is assigned only when it differs, which avoids a property change when the
            // value would stay the same.
            if (ForeColor != fore) ForeColor = fore;
            Color bg = _value ? Color.White : Color.FromArgb(250, 250, 250);
            if (BackColor != bg) BackColor = bg;
        }

        public void AsyncSetCurrentNode(TreeNode _node)
        {
            // The node is only stored here. The 300 ms timerCurrentNode then fires
            // timerAsyncSetCurrentNode_Tick.
            m_asyncCurrentNode = _node;
            timerCurrentNode.Start();
        }

        public void StopSelectEvents(bool _isActiveEnable = true)
        {
            // With the default argument this stores true. Passing false stores the current Enabled
            // value instead.
            m_lastEnabled = _isActiveEnable || Enabled;
            Enabled = false;
            // Removing a newly built delegate works because delegates compare equal by target and
            // method. Removing one that was never added does nothing.
            this.BeforeSelect -= new TreeViewCancelEventHandler(tree_beforeSelect);
            AfterSelect -= new TreeViewEventHandler(tree_afterSelect);
        }

        public void StartSelectEvents()
        {
            timerEvent.Start();
        }

        public void StartSelectEvents(TreeNode _curNode)
        {
            m_initSelectedNode = _curNode;
            timerEvent.Start();
        }

        public void StartSelectEvents(string _idColName, int _curId, TreeNode _candidateCurNode)
        {
            // Lookup order is the node whose id column matches _curId, then the caller's fallback
            // node. SelectedNode is cleared so timerEvent starts from no selection.
            HideSelection = false;
            m_initSelectedNode = TreeTool.GetNodeById(this, _idColName, _curId, true);
            if (m_initSelectedNode == null) m_initSelectedNode = _candidateCurNode;
            SelectedNode = null;
            timerEvent.Start();
        }

        public void StartSelectEvents(string _idColName, int _curId, int _candidateCurId)
        {
            HideSelection = false;
            // Falls back to a second id lookup when the first id is not found.
            m_initSelectedNode = TreeTool.GetNodeById(this, _idColName, _curId, true);
            if (m_initSelectedNode == null)
            {
                m_initSelectedNode = TreeTool.GetNodeById(this, _idColName, _candidateCurId, true);
            }
            SelectedNode = null;
            timerEvent.Start();
        }

        public void StartSelectEvents(string _idColName, int _curId, bool _isFirstNodeAsCandidateCurNode)
        {
            HideSelection = false;
            m_initSelectedNode = TreeTool.GetNodeById(this, _idColName, _curId, true);
            // Falls back to the first root node only when the id lookup fails, the flag is set and
            // the tree has nodes.
            if (m_initSelectedNode == null && _isFirstNodeAsCandidateCurNode && Nodes.Count > 0)
                m_initSelectedNode = Nodes[0];
            SelectedNode = null;
            timerEvent.Start();
        }

        public void StartSelectEvents(string _idColName, int _curId, int _candidateCurId, bool _isFirstNodeAsCandidateCurNode)
        {
            HideSelection = false;
            // Tries _curId, then _candidateCurId, then the first root node if the flag allows it.
            m_initSelectedNode = TreeTool.GetNodeById(this, _idColName, _curId, true);
            if (m_initSelectedNode == null)
            {
                m_initSelectedNode = TreeTool.GetNodeById(this, _idColName, _candidateCurId, true);
            }
            if (m_initSelectedNode == null && _isFirstNodeAsCandidateCurNode && Nodes.Count > 0)
            {
                m_initSelectedNode = Nodes[0];
            }
            SelectedNode = null;
            timerEvent.Start();
        }
        #endregion

        #region === 消息处理 ===

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            IsChecking = true;
            // The hit test uses x = 0, so only the row under the pointer decides the node; e.X
            // matters only for the checks below.
            TreeNode curNode = GetNodeAt(0, e.Y);
            // Clicks within 20 pixels of the control's right edge are ignored entirely.
            if (e.X > this.Width - 20)
            {
                IsChecking = false;
                return;
            }
            if (curNode != null) SelectedNode = curNode;
            if (curNode == null)
            {
                IsChecking = false;
                return;
            }
            // A click at or right of the node's left edge toggles Checked, whatever the node's
            // option style. A click left of it, on a node that has children, goes to the expand
            // branch instead.
            if (e.X >= curNode.Bounds.X)
            {
                OptionStyle os = curNode.GetOptionStyle();
                // The radio test matches the option style's name, so it covers both SystemRadio
                // and DefaultRadio. Siblings are unchecked while IsChecking is still true.
                if (curNode.Parent != null && os.ToString().ToLower().IndexOf("radio") >= 0)
                {
                    foreach (TreeNode item in curNode.Parent.Nodes)
                    {
                        if (item == curNode) continue;
                        item.Checked = false;
                    }
                }
                // IsChecking is lowered before the clicked node's own toggle, so only that change
                // is seen as unflagged.
                IsChecking = false;
                curNode.Checked = !curNode.Checked;
            }
            else if (curNode.Nodes.Count > 0)
            {
                if (curNode.IsExpanded)
                {
                    curNode.Expand();
                }
                else
                {
                    curNode.Collapse();
                }
            }
            IsChecking = false;
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // Child nodes reporting a left edge of 0 are not drawn. The base method is never
            // called, so all node painting comes from DrawItem.
            if (e.Node.Parent != null && e.Node.Bounds.X == 0)
            {
                return;
            }
            this.DrawItem(e.Graphics, e.Node);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (m_lastNode != null)
            {
                // The previous node gets its saved color back, or the control's BackColor when
                // that saved color was empty.
                Color color = m_lastBackColor != Color.Empty ? m_lastBackColor : BackColor;
                m_lastNode.BackColor = color;
            }
            m_lastBackColor = e.Node.BackColor != System.Drawing.Color.Empty ? e.Node.BackColor : BackColor;
            m_lastNode = e.Node;
            // Falls back to the system highlight color when CurrentNodeBackColor is empty.
            Color curColor = CurrentNodeBackColor != System.Drawing.Color.Empty ? CurrentNodeBackColor : SystemColors.Highlight;
            e.Node.BackColor = curColor;
        }

        protected override void WndProc(ref Message msg)
        {
            try
            {
                if (MsgHandler != null)
                {
                    MsgHandler(msg.Msg, null);
                }
                // These four message ids are marked handled with a zero result and never reach
                // TreeView's own processing.
                if (msg.Msg == 0x14 || msg.Msg == 0x15 || msg.Msg == 0x200 || msg.Msg == 0x202)
                {
                    msg.Result = IntPtr.Zero;
                    return;
                }
                base.WndProc(ref msg);
            }
            catch { }
        }
        #endregion

        #region === 私有方法 ===
        private bool GetNodeVisible(TreeNode _node)
        {
            return TreeTool.GetNodeVisible(_node);
        }

        private void DrawItem(Graphics _g, TreeNode _node)
        {
            // Nothing is painted unless DrawMode is OwnerDrawText, or for a child node whose left
            // edge is 0.
            if (DrawMode != TreeViewDrawMode.OwnerDrawText || _node.Bounds.X == 0 && _node.Parent != null) return;
            
            // The reset must happen before the glyph and image are drawn, because each of them
            // adds to the offset the text then uses.
            m_drawOX = 0;
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            _g.CompositingQuality = CompositingQuality.HighSpeed;
            
            Rectangle rect = _node.Bounds;
            this.DrawBackground(_g, _node);
            if (this.CheckBoxes) this.DrawCheckBox(_g, _node);
            this.DrawIcon(_g, _node);
            this.DrawText(_g, _node);
            if (IsGridMode) DrawLine(_g, _node, rect);
        }

        private void DrawBackground(Graphics _g, TreeNode _node)
        {
            // Only the selected node gets a background. Its bounds, grown by one pixel up and
            // left, are first filled with BackColor, then the whole row across the control's width
            // is overlaid.
            if (_node != SelectedNode) return;
            Rectangle rect = _node.Bounds;
            Color color = BackColor;
            SolidBrush brush = new SolidBrush(color);
            Rectangle rectBg = new Rectangle(rect.X - 1, rect.Y - 1, rect.Width + 1, rect.Height + 1);
            _g.FillRectangle(brush, rectBg);

            // An opaque color is made translucent: (255, 0, 120, 215) becomes (150, 0, 120, 215).
            // Colors that already have alpha below 255, like the default, are used as they are.
            color = CurrentNodeBackColor.A == 255 ? Color.FromArgb(150, CurrentNodeBackColor.R, CurrentNodeBackColor.G, CurrentNodeBackColor.B) : CurrentNodeBackColor;
            // 加入填充
            brush = new SolidBrush(color);
            rectBg = new Rectangle(0, rect.Y, Width, rect.Height);
            _g.FillRectangle(brush, rectBg);
        }

        private void DrawCheckBox(Graphics _g, TreeNode _node)
        {
            OptionStyle os = _node.GetOptionStyle();
            if (os == OptionStyle.None || !CheckBoxes) return;
            Image icon = GetOptionIcon(_g, _node);
            if (icon != null)
            {
                int x = _node.Bounds.X;
                // The glyph is centered vertically: with bounds Y 18, height 18 and a 13-pixel
                // glyph, y = 18 + 5/2 = 20. It is drawn only when both x and y are positive.
                int y = _node.Bounds.Y + (_node.Bounds.Height - icon.Height) / 2;
                if (x > 0 && y > 0)
                {
                    _g.DrawImage(icon, x, y);
                }
            }
            // The glyph width is added whenever a glyph exists, even if the position check skipped
            // drawing it.
            if (icon != null)
            {
                m_drawOX += icon.Size.Width;
            }
        }

        private void DrawIcon(Graphics _g, TreeNode _node)
        {
            if (ImageList == null) return;
            ImageList.ImageCollection images = ImageList.Images;
            Image icon = null;
            // The selected node prefers its SelectedImageKey image and falls back to ImageKey.
            // Only keys are looked up, not image indexes.
            if (_node == SelectedNode)
            {
                if (!string.IsNullOrEmpty(_node.SelectedImageKey) && images.ContainsKey(_node.SelectedImageKey))
                {
                    icon = images[_node.SelectedImageKey];
                }
            }
            if (icon == null)
            {
                if (!string.IsNullOrEmpty(_node.ImageKey) && images.ContainsKey(_node.ImageKey))
                {
                    icon = images[_node.ImageKey];
                }
            }
            if (icon == null) return;
            // The image is placed 2 pixels after the glyph. Unlike the glyph, its width is added
            // to the offset only when it is actually drawn.
            int x = _node.Bounds.X + m_drawOX + 2;
            int y = _node.Bounds.Y + (_node.Bounds.Height - icon.Height) / 2;
            if (x > 0 && y > 0)
            {
                _g.DrawImage(icon, x, y);
                m_drawOX += icon.Width;
            }
        }

        private void DrawText(Graphics _g, TreeNode _node)
        {
            Rectangle rect = _node.Bounds;
            Color color = GetForeColor(_node);
            int x = _node.Bounds.X + m_drawOX + m_textOffsetX;
            // The text is centered in ItemHeight using its measured height: with ItemHeight 18 and
            // a measured 15, y = Y + 1.5, which truncates to Y + 1, and it is drawn one pixel
            // lower. A negative result is clamped to 1.
            int y = (int)(rect.Y + (ItemHeight - _g.MeasureString(_node.Text, Font).Height) / 2);
            if (y < 0) y = 1;
            // Nodes whose left edge is not beyond Indent get no text.
            if (rect.X > Indent)
            {
                Point p = new Point(x, y + 1);
                _g.DrawString(_node.Text, Font, new SolidBrush(color), p);
            }
        }

        private void DrawLine(Graphics _g, TreeNode _node, Rectangle _rect)
        {
            Pen pen = new Pen(new SolidBrush(GridLineColor));
            int x1 = 0;
            // The separator runs across the full control width along the node's bottom pixel row.
            int y1 = _rect.Y + _rect.Height - 1;
            int x2 = Width;
            int y2 = y1;
            _g.DrawLine(pen, x1, y1, x2, y2);
        }

        private Image GetOptionIcon(Graphics _g, TreeNode _node)
        {
            OptionStyle os = _node.GetOptionStyle();
            Font font = _node.NodeFont != null ? _node.NodeFont : Font;
            Color fore = _node.ForeColor != System.Drawing.Color.Empty ? _node.ForeColor : ForeColor;
            // The generated glyph uses the node's fore color, or the control's, at alpha 180. For
            // example, black becomes (180, 0, 0, 0).
            fore = Color.FromArgb(180, fore.R, fore.G, fore.B);
            Image icon = null;
            switch (os)
            {
                // System styles use bitmap resources chosen by checked state, while Default styles
                // are drawn by IconProvider with the node's font. Any other style returns null, so
                // no glyph is drawn.
                case OptionStyle.SystemCheckBox:
                    icon = _node.Checked ? Properties.Resources.check_system_true : Properties.Resources.check_system_false;
                    break;
                case OptionStyle.DefaultCheckBox:
                    icon = IconProvider.GetOptionCheckBox(_g, font, fore, _node.Checked);
                    break;
                case OptionStyle.SystemRadio:
                    icon = _node.Checked ? Properties.Resources.radio_system_true : Properties.Resources.radio_system_false;
                    break;
                case OptionStyle.DefaultRadio:
                    icon = IconProvider.GetOptionRadio(_g, font, fore, _node.Checked);
                    break;
            }
            return icon;
        }

        private Color GetForeColor(TreeNode _node)
        {
            Color color = Color.Empty;
            // With a Grid attached, the selected node uses HighlightText while the control has
            // focus and otherwise the grid's default cell fore color. Without a Grid, the node's
            // own color or the control's is used. A disabled control overrides both with Silver.
            if (Grid != null)
            {
                color = _node == SelectedNode && Focused ? SystemColors.HighlightText : Grid.DefaultCellStyle.ForeColor;
            }
            else
            {
                color = _node.ForeColor == Color.Empty ? ForeColor : _node.ForeColor;
            }
            if (!Enabled) color = Color.Silver;
            return color;
        }
        #endregion
    }
}
