/*
 * Builds a demo window from WinControls parts and feeds them sample data made in memory: 95 goods
 * and a two-level category list. The constructor wires each control's callbacks before adding it
 * to a scrolling top-down panel, and ends by showing page 0 so the grid and page bar start filled.
 * Paging and lookup search both read the same goods list. A button opens the label designer on a
 * separate form, where the designer and the property editor refresh each other through callbacks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.KeyBoard;
using Microsoft.WinControls.Default.TitleBars;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.SelectControl;
using Microsoft.WinControls.Designers;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.AppFace.Environment;

namespace WinControlsDemo
{
    public class Good
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Kind { get; set; }
        public decimal Price { get; set; }
    }

    public class Category
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ParentId { get; set; }
    }

    // One form, its controls stacked top to bottom: tabs, an amount box with its on-screen keyboard
    // and a button, a lookup, a paged grid, a tree and a button that opens the label designer.
    public class DemoForm : Form
    {
        const int PageSize = 20;
        static readonly string[] Kinds = { "水果", "蔬菜", "饮料" };

        /// <summary>
        /// Codes run G001 to G095 and the kind cycles by i % 3, so G001 gets Kinds[1] and G003 gets
        /// Kinds[0]; the price is i * 1.5, e.g. 4.5 for G003.
        /// </summary>
        readonly List<Good> goods = Enumerable.Range(1, 95)
            .Select(i => new Good { Code = "G" + i.ToString("000"), Name = Kinds[i % 3] + i, Kind = Kinds[i % 3], Price = i * 1.5m })
            .ToList();

        /// <summary>
        /// TopDown with WrapContents false keeps every control in one column, and AutoScroll lets
        /// it scroll once the controls exceed the client height.
        /// </summary>
        readonly FlowLayoutPanel body = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(8) };
        readonly WinSelect lookup = new WinSelect { Size = new Size(300, 30), ReadOnly = false, Prompt = "输入编码或名称查找", NoFoundPrompt = "没有找到" };
        readonly DataGridViewEx grid = new DataGridViewEx { Size = new Size(600, 300), AutoGenerateColumns = false, AllowUserToAddRows = false, RowHeadersVisible = false };
        readonly PageBar pageBar = new PageBar { Size = new Size(600, 30) };
        readonly TitleControl tabs = new TitleControl { Size = new Size(600, 32) };
        readonly TextBoxUC amount = new TextBoxUC { Width = 420, IsOnlyInputNumeric = true, DecimalPlaces = 2, Tail = "元" };
        readonly ButtonEx pay = new ButtonEx { Size = new Size(100, 36), Text = "结账" };
        /// <summary>
        /// Nodes link by Id and ParentId; items whose ParentId equals RootValue "0" become
        /// top-level nodes.
        /// </summary>
        readonly TreeViewEx tree = new TreeViewEx { Size = new Size(600, 150), PrimaryMember = "Id", DisplayMember = "Name", ParentMember = "ParentId", RootValue = "0" };

        public DemoForm()
        {
            Text = "WinControls";
            ClientSize = new Size(640, 700);

            // The dialog is cast to FrmDropDownListOne, and matching uses string.Contains, which
            // is ordinal and case-sensitive, so "g001" finds nothing while "G001" does.
            lookup.SearchHandler = (control, dialog, text) =>
                ((FrmDropDownListOne)dialog).ShowData(goods.Where(g => g.Code.Contains(text) || g.Name.Contains(text)).ToList());
            lookup.AfterSelect = (sender, data) =>
            {
                var good = data as Good;
                // Selections that are not a Good are ignored.
                if (good != null) sender.SetData("dialog", good.Name, good.Code, null, true);
            };

            // With AutoGenerateColumns off, only these four columns appear, each bound to a Good
            // property by DataPropertyName.
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Code", HeaderText = "编码" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "名称", Width = 200 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Kind", HeaderText = "类别" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Price", HeaderText = "价格" });
            // Each page change rebinds the grid to the slice for pageBar.PageIndex.
            pageBar.PageChanged = (s, e) => ShowPage(pageBar.PageIndex);

            // Three kind nodes, k0 to k2, hang under root "0".
            var categories = Kinds.Select((k, i) => new Category { Id = "k" + i, Name = k, ParentId = "0" }).ToList();
            // The first six goods become leaves under their kind: G001 has Kinds[1], so
            // Array.IndexOf gives 1 and its parent is k1.
            categories.AddRange(goods.Take(6).Select(g => new Category { Id = g.Code, Name = g.Name, ParentId = "k" + Array.IndexOf(Kinds, g.Kind) }));
            tree.Create(categories);
            tree.ExpandAll();

            tabs.Items.Add(new TitleData { Text = "收银" });
            tabs.Items.Add(new TitleData { Text = "会员" });
            // The keyboard's styled confirm key is blank placeholder art, so the plain one is used.
            var keys = new KeyBoardIcon { KeyBoardType = KeyBoarType.Numeric, KeyConfirmStyle = KeyBoardStyle.None, TabStop = false, LinkControl = amount };
            // The amount is read when the button is clicked and shown with two decimals.
            pay.Click += (s, e) => MessageBox.Show("实收 " + amount.Value.ToString("0.00"));
            var payRow = new FlowLayoutPanel { AutoSize = true };
            payRow.Controls.AddRange(new Control[] { amount, keys, pay });
            // The order of adding is the top-to-bottom order on screen.
            body.Controls.AddRange(new Control[] { tabs, payRow });

            body.Controls.Add(new Label { Text = "查找商品", AutoSize = true });
            body.Controls.AddRange(new Control[] { lookup, grid, pageBar, tree });
            var designerButton = new Button { Text = "标签设计", AutoSize = true };
            designerButton.Click += (s, e) => OpenDesigner();
            body.Controls.Add(designerButton);
            Controls.Add(body);
            // Fills the grid and page bar before any page change happens.
            ShowPage(0);
        }

        void ShowPage(int index)
        {
            // The index is zero-based: page 4 skips 80 goods and takes the last 15, G081 to G095.
            grid.SetBindSource(goods.Skip(index * PageSize).Take(PageSize).ToList());
            // PageCount rounds up: (95 + 19) / 20 = 5 pages, the last one partial.
            pageBar.ShowData(new PaginationResult<List<object>>
            {
                PageIndex = index,
                PageSize = PageSize,
                RecNum = goods.Count,
                PageCount = (goods.Count + PageSize - 1) / PageSize
            });
        }

        // The label designer on a form of its own: a toolbox strip whose items are dragged onto the
        // paper, the property editor beside it, and a save through LabelDao (Data/Print.db beside
        // the demo). The demo signs in as user 1, as a calling program does after its own sign-in.
        void OpenDesigner()
        {
            // LoginData is replaced each time the designer opens, before the save button can call
            // LabelDao.Insert.
            AppCache.LoginData = new LoginData { UserId = 1, UserName = "demo", TenantId = 1, BranchId = 1 };
            var form = new Form { Text = "标签设计", Size = new Size(1000, 600), KeyPreview = true };
            var designer = new LabelDesigner { Dock = DockStyle.Fill };
            var editor = new PropertyEditor { Dock = DockStyle.Right, Width = 260 };
            var tools = new ToolStrip();
            // Only these four element types get a toolbox button; the Field one is given FieldName
            // "Name", the others none.
            foreach (DesignerElementType type in new[] { DesignerElementType.Label, DesignerElementType.Field, DesignerElementType.Picture, DesignerElementType.CurrentTime })
            {
                var tool = new ToolStripButton(type.ToString()) { Tag = new FieldElementConfigData { DesignerType = type, DisplayName = type.ToString(), FieldName = type == DesignerElementType.Field ? "Name" : null } };
                // Pressing a button starts a copy drag whose data holds the button itself under
                // the ToolStripItem type, so its Tag config travels with it.
                tool.MouseDown += (s, e) =>
                {
                    var data = new DataObject();
                    data.SetData(typeof(ToolStripItem), tool);
                    tools.DoDragDrop(data, DragDropEffects.Copy);
                };
                tools.Items.Add(tool);
            }
            // The label name carries the current tick count, so each save names a new label; a
            // null ErrMessage shows the fallback text.
            tools.Items.Add(new ToolStripButton("保存", null, (s, e) =>
                MessageBox.Show(new LabelDao().Insert(new LabelData { LabelName = "标签" + DateTime.Now.Ticks, PaperData = designer.GetData() }).ErrMessage ?? "已保存")));
            // Changes in the designer reload the editor with the selected objects, and edits in
            // the editor redraw the designer.
            designer.AfterDataChanged = (s, e) => editor.RefreshData(designer.GetSelectedObjects());
            editor.PropertyChanged = (s, e) => designer.RefreshFace();
            // WinForms docks from the end of the collection: the tool strip takes the top, the
            // editor the right edge, and the designer, being first, fills what is left.
            form.Controls.AddRange(new Control[] { designer, editor, tools });
            // With KeyPreview on, the form sees keys first and passes them to the designer only
            // while the editor's IsProcessing is false.
            form.KeyDown += (s, e) => { if (!editor.IsProcessing) designer.ProcessKeys(e.KeyData); };
            // InitFace waits for the Shown event, which comes after the form is first displayed.
            form.Shown += (s, e) => designer.InitFace();
            // Show is modeless, so the demo form stays usable and several designer forms can be
            // open at once.
            form.Show();
        }
    }
}
