/*
 * Extended tree view that builds its nodes from a data source through TreeTool and keeps a
 * flattened cache of every node in NodeList. In OwnerDrawText mode it draws each row itself:
 * highlight, option box, icon, text and an optional grid line. A running offset, m_drawOX, is
 * reset per row and advanced by each drawn image, so later parts shift right. Check toggling,
 * radio grouping and expand or collapse are decided in OnMouseDown rather than by the native
 * control. The ResetToFit methods size the control to its content from the same node cache.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.Generic;

using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.Common;

namespace Microsoft.WinControls.Default
{
    public class TreeViewEx:TreeView
    {
        private bool m_isGridMode = false;
        /// <summary>
        /// Flattened node cache. It is not updated when Nodes change, so callers must run
        /// RefreshNodeList after editing the tree; the getter rebuilds it only when it is null or
        /// empty.
        /// </summary>
        private List<TreeNode> m_nodeList;
        /// <summary>
        /// m_drawOX is reset at the start of each DrawItem and grows by the width of the option
        /// image and icon drawn for that row.
        /// </summary>
        private int m_textOffsetX = 0, m_drawOX = 0;
        private bool m_isChecking = false;

        public Microsoft.Common.Delegates.DataChangedHandler DataChanged;
        public MouseEventHandler AfterMouseDown;
        public EventHandler AfterResetEvent;
        public EventHandler AfterActivate;
        public EventHandler MsgHandler;

        public TreeViewEx()
        {
            InitializeComponent();
            // EnableNotifyMessage is what makes OnNotifyMessage run, so the background-erase
            // filter below depends on it.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);

        }

        [Browsable(false)]
        protected DataGridViewEx Grid { get; set; }

        [Browsable(false)]
        public List<TreeNode> NodeList
        {
            get
            {
                // An empty tree yields an empty list, so the cache is rebuilt on every read until
                // nodes exist.
                if (m_nodeList == null || m_nodeList.Count == 0)
                {
                    this.RefreshNodeList();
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
            get{return m_isGridMode;}
            set{m_isGridMode=value;}
        }

        private Color m_GridLineColor = Color.Silver;
        public Color GridLineColor
        {
            get
            {
                return this.m_GridLineColor;
            }
            set
            {
                this.m_GridLineColor = value;
            }
        }

        public int TextOffsetX
        {
            get { return m_textOffsetX; }
            set {
                m_textOffsetX = value;
            }
        }
        public int IconOffsetY { get; set; }

        private Color m_currentNodeBackColor = Color.FromArgb(200, 200, 200);
        public Color CurrentNodeBackColor
        {
            get { return m_currentNodeBackColor; }
            set { m_currentNodeBackColor = value; }
        }

        /// <summary>
        /// Used as the alpha of CurrentNodeBackColor when the selected row is painted; 255 or more
        /// paints the colour opaque.
        /// </summary>
        private int m_currentNodeBackOpacity = 150;
        public int CurrentNodeBackOpacity
        {
            get { return m_currentNodeBackOpacity; }
            set { m_currentNodeBackOpacity = value; }
        }

        #region Data Source

        /// <summary>
        /// These hide TreeView's own CheckBoxes and ImageList, so setting them here enables neither
        /// native check boxes nor native images; only the owner-draw code and Create read them.
        /// </summary>
        public bool CheckBoxes{get;set;}
        public ImageList ImageList { get; set; }

        public string PrimaryMember { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string ParentMember { get; set; }
        public string StatusMember { get; set; }
        public string StatusTrueValue { get; set; }
        public string StatusFalseValue { get; set; }
        public string DisabledMember { get; set; }
        public string DisabledValue { get; set; }
        public Object RootValue { get; set; }

        [Browsable(false)]
        public Object DataSource { get; set; }

        /// <summary>
        /// A non-null argument replaces DataSource; null reuses the current one. Only
        /// PrimaryMember, DisplayMember and ParentMember are required; otherwise a warning box is
        /// shown and nothing is built. Existing nodes are kept, so call ClearNodes first to replace
        /// the tree.
        /// </summary>
        public void Create(Object _dataSource = null)
        {
            if (_dataSource != null)
            {
                this.DataSource = _dataSource;
            }

            _dataSource = this.DataSource;

            if (
                DataSource == null
                || (
                string.IsNullOrEmpty(this.PrimaryMember)
                || string.IsNullOrEmpty(this.DisplayMember)
                || string.IsNullOrEmpty(this.ParentMember)
                )
                )
            {
                MessageBox.Show("必须提供DataSource、DiplayName、ParentMember", "使用提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The data source is turned into a list, and TreeTool nests the rows under one root by
            // parent key, starting from RootValue; that root's children become the top-level
            // nodes.
            TreeNode root = TreeTool.CreateTreeNode<Object>(_dataSource.ConvertObjectToList<Object>(), PrimaryMember, ParentMember, DisplayMember, string.Empty, RootValue);
            foreach (TreeNode node in root.Nodes)
            {
                
                // Only top-level nodes get the default check-box style here.
                if(this.CheckBoxes)
                {
                    node.SetOptionStyle(OptionStyle.DefaultCheckBox);
                }
                this.Nodes.Add(node);
            }

            this.RefreshNodeList();
        }

        public void RefreshNodeList()
        {
            this.m_nodeList = TreeTool.BrowserNodesToList(this);
        }

        #endregion

        /// <summary>
        /// Width is the widest node, counting Indent per level, plus the first node's X and 5
        /// pixels. Height is visible rows times ItemHeight. Example: Indent 19, a level-2 node 60
        /// wide gives 98; with first X 20 the width is 123, and 7 visible rows at 16 give 112.
        /// Hidden nodes still count toward width.
        /// </summary>
        public Size ResetToFitSize()
        {
            if (this.Nodes.Count == 0)
            {
                return new Size(0, 0);
            }
            
            List<TreeNode> list = this.NodeList;

            int treeWidth = 0;
            int x = this.Indent;
            int rowCount = 0;

            foreach (TreeNode node in list)
            {
                int width = x * node.Level + node.Bounds.Width;

                if (width > treeWidth)
                {
                    treeWidth = width;
                }
                
                if(this.GetNodeVisible(node))
                {
                    rowCount++;
                }
            }

            int treeX = this.Nodes[0].Bounds.X + treeWidth+5;
            int treeY = rowCount * this.ItemHeight;

            this.Width = treeX;
            this.Height = treeY;

            return new Size(treeX, treeY);
        }

        /// <summary>
        /// Same row count as ResetToFitSize, applied to the height only.
        /// </summary>
        public Int32 ResetToFitHeight()
        {
            if (this.Nodes.Count == 0)
            {
                return 0;
            }

            List<TreeNode> list = this.NodeList;

            int rowCount = 0;

            foreach (TreeNode node in list)
            {
                if (this.GetNodeVisible(node))
                {
                    rowCount++;
                }
            }
            int treeY = rowCount * this.ItemHeight;

            this.Height = treeY;

            return treeY;
        }

        /// <summary>
        /// Position in the flattened NodeList by reference, defaulting to the selected node; -1
        /// when there is no node or it is absent from the cache.
        /// </summary>
        public int GetNodeIndex(TreeNode _node = null)
        {
            if (_node == null)
            {
                if (this.SelectedNode == null)
                {
                    return -1;
                }
                else
                {
                    _node = this.SelectedNode;
                }
            }

            if (this.NodeList == null)
            {
                this.RefreshNodeList();
            }
            
            for (int i = 0; i < this.NodeList.Count; i++)
            {
                if (_node == this.NodeList[i])
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The selection is cleared before the nodes; the empty cache makes the next NodeList read
        /// rebuild it.
        /// </summary>
        public void ClearNodes()
        {
            this.SelectedNode = null;

            this.m_nodeList = new List<TreeNode>();
            this.Nodes.Clear();

            if (this.Grid != null)
            {
                this.Grid.DataSource = null;
            }

        }

        /// <summary>
        /// IsChecking stays true while every cached node is unchecked, so check-change handlers can
        /// tell these changes apart.
        /// </summary>
        public void ClearChecked()
        {
            if (this.m_nodeList == null || this.m_nodeList.Count == 0)
            {
                this.RefreshNodeList();
            }

            this.IsChecking = true;
            foreach (TreeNode node in this.m_nodeList)
            { 
                node.Checked=false;
            }
            this.IsChecking = false;
        }

        /// <summary>
        /// Enabled shows black on white; disabled shows silver on a 250,250,250 grey. Each colour
        /// is assigned only when it differs.
        /// </summary>
        public void SetEnabled(bool _value)
        {
            this.Enabled = _value;
            Color c = _value ? Color.Black : Color.Silver;
            if (this.ForeColor != c)
            {
                this.ForeColor = c;
            }

            Color c2 = _value ? Color.White : Color.FromArgb(250, 250, 250);
            if (this.BackColor != c2)
            {
                this.BackColor = c2;
            }
        }

        /// <summary>
        /// With CheckBoxes, returns the Tags of checked nodes in NodeList order; otherwise the
        /// selected node's Tag. Nodes without a Tag are skipped, so the list may be empty.
        /// </summary>
        public List<Object> GetCheckedList()
        {
            List<Object> listAll = new List<Object>();
            if (this.CheckBoxes == true)
            {
                foreach (TreeNode node in this.NodeList)
                {
                    if (node.Checked == true && node.Tag!=null)
                    {
                        listAll.Add(node.Tag);
                    }
                }
            }
            else
            {
                if (this.SelectedNode != null && SelectedNode.Tag != null)
                {
                    listAll.Add(SelectedNode.Tag);
                }
            }
            return listAll;
        }

        #region Override Member

        /// <summary>
        /// The hit test uses x = 0, so a press anywhere in a row finds its node; presses within 20
        /// pixels of the right edge, or on no node, are ignored.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            this.IsChecking = true;

            TreeNode node = this.GetNodeAt(0, e.Y);
            if (e.X > this.Width - 20 || node == null)
            {
                this.IsChecking = false;
                return;
            }

            if (node != null)
            {
                this.SelectedNode = node;
            }

            //编辑框
            if (e.X >= node.Bounds.X)
            {
                // Both radio styles contain "radio" in their names, so siblings under the same
                // parent are unchecked while IsChecking is true; top-level nodes skip this. The
                // clicked node's own toggle then happens with IsChecking false.
                OptionStyle style = node.GetOptionStyle();
                if (node.Parent != null && style.ToString().ToLower().IndexOf("radio") >= 0)
                {
                    foreach (TreeNode item in node.Parent.Nodes)
                    {
                        if (item != node)
                        {
                            item.Checked = false;
                        }
                    }
                }

                this.IsChecking = false;
                node.Checked = !node.Checked;
            }
            //展开显示.
            else if (node.Nodes.Count > 0)
            {
                // Reached only for presses left of the node's bounds on a node with children.
                if (node.IsExpanded)
                {
                    node.Expand();
                }
                else
                {
                    node.Collapse();
                }
            }

            this.IsChecking = false;

            // Lets queued messages, such as repaints from the changes above, run before
            // AfterMouseDown.
            Application.DoEvents();
            if (this.AfterMouseDown != null)
            {
                this.AfterMouseDown(this, e);
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            
            this.RefreshCurrentNode();
        }

        /// <summary>
        /// Nodes that are not displayed have empty bounds, so a child at X 0 is skipped. The row is
        /// cleared to BackColor before either custom or default drawing.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            if (e.Node.Parent != null)
            {
                if (e.Node.Bounds.X == 0)
                {
                    return;
                }
            }

            e.Graphics.FillRectangle(new SolidBrush(this.BackColor), e.Bounds);

            Graphics g = e.Graphics;

            if (DrawMode == TreeViewDrawMode.OwnerDrawText)
            {
                this.DrawItem(g, e.Node);
                return;
            }

            base.OnDrawNode(e);
        }

        private Boolean GetNodeVisible(TreeNode _node)
        {
            return TreeTool.GetNodeVisible(_node);
        }

        /// <summary>
        /// Draws outside a paint cycle with its own Graphics, so the selected row is redrawn at
        /// once after a click or when focus leaves.
        /// </summary>
        private void RefreshCurrentNode()
        {
            if (SelectedNode != null)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    this.DrawItem(g, SelectedNode);
                }
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            this.RefreshCurrentNode();
        }

        /// <summary>
        /// Remembers the previously selected node and its colour. Example: node A with an empty
        /// BackColor stores the tree BackColor; selecting B returns A to it and paints B with
        /// CurrentNodeBackColor, or Highlight when that is empty.
        /// </summary>
        private TreeNode m_lastNode;
        private Color m_lastBackColor = Color.Empty;
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);

            if (m_lastNode != null)
            {
                Color c = m_lastBackColor != Color.Empty ? m_lastBackColor : this.BackColor;
                m_lastNode.BackColor = c;
            }

            m_lastBackColor = e.Node.BackColor != Color.Empty ? e.Node.BackColor : this.BackColor;
            m_lastNode = e.Node;

            Color color = CurrentNodeBackColor != Color.Empty ? CurrentNodeBackColor : SystemColors.Highlight;
            e.Node.BackColor = color;
            
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // This extended style has Windows paint the control and its children
                // double-buffered, which reduces flicker during redraws.
                CreateParams handleParam = base.CreateParams;

                handleParam.ExStyle |= 0x02000000;   //WS_EX_COMPOSITED 
                return handleParam;
            }
        }
        
        protected override void OnNotifyMessage(Message m)
        {
            // 过滤掉消息WM_ERASEBKGND,不过滤的话,窗体缩放,
            //由于窗体背景被刷新,导致滚动条就会反复不停的闪烁.
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }

        #endregion

        #region Owner Draw
        
        /// <summary>
        /// Order matters because each step advances m_drawOX. Example: node X 40, a 13-pixel option
        /// image and a 16-pixel icon put the box at 40, the icon at 55 (offset 13 plus 2) and the
        /// text at 69 when TextOffsetX is 0.
        /// </summary>
        private void DrawItem(Graphics _g, TreeNode _node)
        {
            if (this.DrawMode != TreeViewDrawMode.OwnerDrawText || (_node.Bounds.X == 0 && _node.Parent != null))
            {
                return;
            }

            this.m_drawOX = 0;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            _g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            Rectangle rect = _node.Bounds;

            this.DrawItemBackground(_g, _node);

            if (this.CheckBoxes == true)
            {
                this.DrawCheckBox(_g, _node);
            }
            
            this.DrawIcon(_g, _node);
            this.DrawText(_g, _node);

            if (this.IsGridMode == true)
            {
                this.DrawLine(_g, _node, rect);
            }
            
        }

        /// <summary>
        /// Unselected rows only reset a node's BackColor if it still equals the highlight colour.
        /// The selected row is cleared, then filled across the full control width. With alpha 150
        /// of 200 grey over white, the blend comes out near 223 grey.
        /// </summary>
        private void DrawItemBackground(Graphics _g, TreeNode _node)
        {
            Color c = GetCurrentNodeBackColor();
            if (_node != this.SelectedNode)
            {
                if(_node.BackColor==c)
                {
                    _node.BackColor = this.BackColor;
                }
                return;
            }

            Rectangle rect = _node.Bounds;
            SolidBrush brush;

            brush = new SolidBrush(this.BackColor);
            Rectangle r1 = new Rectangle(rect.X, rect.Y, rect.Width + 1, rect.Height + 1);
            _g.FillRectangle(brush, r1);

            brush = new SolidBrush(c);
            Rectangle r4 = new Rectangle(0, rect.Y, this.Width, rect.Height);
            _g.FillRectangle(brush, r4);

            SolidBrush brush2 = new SolidBrush(c);
            Rectangle r3 = new Rectangle(0, rect.Y, this.Width, rect.Height);
            _g.FillRectangle(brush2, r3);
        }

        /// <summary>
        /// The image is centred vertically and drawn only at positive coordinates, but its width is
        /// added to the offset whenever an image exists.
        /// </summary>
        private void DrawCheckBox(Graphics _g, TreeNode _node)
        {
            OptionStyle style = _node.GetOptionStyle();
            if (style == OptionStyle.None
                || this.CheckBoxes == false)
            {
                return;
            }

            Image image = this.GetOptionIcon(_g, _node);
            if (image != null)
            {
                int x = _node.Bounds.X;
                int y = _node.Bounds.Y + (_node.Bounds.Height - image.Height) / 2;
                if (x > 0 && y > 0)
                {
                    _g.DrawImage(image, x, y);
                }
            }


            if (image != null)
            {
                this.m_drawOX += image.Size.Width;
            }
        }

        /// <summary>
        /// With a Grid, the focused selected node uses HighlightText and every other node uses the
        /// grid's cell colour; without one, the node's colour falls back to the tree's. A disabled
        /// tree always uses silver.
        /// </summary>
        private Color GetForeColor(TreeNode _node)
        {
            Color forecolor = Color.Empty;

            if (this.Grid != null)
            {
                forecolor = this.SelectedNode == _node && this.Focused ? SystemColors.HighlightText : this.Grid.DefaultCellStyle.ForeColor;
            }
            else
            {
                forecolor = _node.ForeColor == Color.Empty ? this.ForeColor : _node.ForeColor;
            }
            

            if (this.Enabled == false)
            {
                forecolor = Color.Silver;
            }
            return forecolor;

        }

        /// <summary>
        /// Opacity of 255 or more returns the colour unchanged; otherwise the same RGB is returned
        /// with that alpha.
        /// </summary>
        private Color GetCurrentNodeBackColor()
        {
            Color currbackcolor=Color.FromArgb(
                        this.CurrentNodeBackOpacity,
                        this.CurrentNodeBackColor.R,
                        this.CurrentNodeBackColor.G,
                        this.CurrentNodeBackColor.B);

            if (this.CurrentNodeBackOpacity >= 255)
            {
                return this.CurrentNodeBackColor;
            }

            return currbackcolor;


        }

        /// <summary>
        /// Images are looked up by key only: the selected node tries SelectedImageKey first, then
        /// ImageKey. IconOffsetY shifts the icon down, and a disabled tree draws a greyed copy.
        /// </summary>
        private void DrawIcon(Graphics _g, TreeNode _node)
        {
            if (this.ImageList == null)
            {
                return;
            }

            ImageList.ImageCollection images = this.ImageList.Images;
            Image image = null;

            //选择图片
            if (this.SelectedNode == _node
                && !string.IsNullOrEmpty(_node.SelectedImageKey)
                && images.ContainsKey(_node.SelectedImageKey))
            {
                image = images[_node.SelectedImageKey];
            }

            //默认图片
            if (image == null && !string.IsNullOrEmpty(_node.ImageKey) && images.ContainsKey(_node.ImageKey))
            {
                image = images[_node.ImageKey];
            }

            if (image == null)
            {
                return;
            }

            int x = _node.Bounds.X + this.m_drawOX + 2;
            int y = _node.Bounds.Y + (_node.Bounds.Height - image.Height) / 2 + this.IconOffsetY;

            if (x > 0 && y > 0)
            {
                if (this.Enabled == false)
                {
                    image = GraphicsTool.GetDisableImage(image as Bitmap);
                }
                _g.DrawImage(image, x, y);
                this.m_drawOX += (image.Width);
            }

        }

        /// <summary>
        /// Text is centred vertically in ItemHeight by its measured height, a negative y is clamped
        /// to 1, and one more pixel is added. Example: row Y 40, ItemHeight 20 and a text height of
        /// 14 give y 43, drawn at 44.
        /// </summary>
        private void DrawText(Graphics _g, TreeNode _node)
        {
            Rectangle rect = _node.Bounds;

            Color forecolor = GetForeColor(_node);
            int x = _node.Bounds.X + this.m_drawOX + this.m_textOffsetX;
            int y = (int)(rect.Y + (this.ItemHeight - _g.MeasureString(_node.Text, this.Font).Height) / 2);
            if (y < 0)
            {
                y = 1;
            }
            Point p = new Point(x, y + 1);
            Font f = _node.NodeFont == null ? this.Font : _node.NodeFont;
            _g.DrawString(_node.Text, f, new SolidBrush(forecolor), p);

        }

        /// <summary>
        /// A single line across the full control width on the row's bottom pixel.
        /// </summary>
        private void DrawLine(Graphics _g, TreeNode _node, Rectangle _rect)
        {
            
            Pen pen = new Pen(new SolidBrush(this.GridLineColor));
            int x1 = 0;
            int x2 = this.Width;
            int y1 = _rect.Y + _rect.Height - 1;
            int y2 = y1; ;

            _g.DrawLine(pen, x1, y1, x2, y2);
            
        }

        /// <summary>
        /// System styles use stored bitmaps; the default styles are drawn by IconProvider in the
        /// node's font and colour at alpha 180; None returns null.
        /// </summary>
        private Image GetOptionIcon(Graphics _g, TreeNode _node)
        {
            OptionStyle style = _node.GetOptionStyle();

            Font font = _node.NodeFont != null ? _node.NodeFont : this.Font;
            Color color = _node.ForeColor != Color.Empty ? _node.ForeColor : this.ForeColor;
            color = Color.FromArgb(180,color.R, color.G, color.B);
            
            Image i = null;
            switch (style)
            {
                case OptionStyle.SystemCheckBox:
                    i = (_node.Checked ? Properties.Resources.check_system_true : Properties.Resources.check_system_false);
                    break;
                case OptionStyle.DefaultCheckBox:
                    i = IconProvider.GetOptionCheckBox(_g, font, color, System.Drawing.Color.Empty, _node.Checked);
                    break;
                case OptionStyle.SystemRadio:
                    i = (_node.Checked ? Properties.Resources.radio_system_true : Properties.Resources.radio_system_false);
                    break;
                case OptionStyle.DefaultRadio:
                    i = IconProvider.GetOptionRadio(_g, font, color, _node.Checked);
                    break;
            }
            return i;
        }
        #endregion
    }
}
