/*
 * Hosts a LabelDesigner beside a ToolStrip in a test form and builds a template the way a user
 * would. It drags toolbox items through the X server onto the paper, then moves the selected
 * element with arrow keys and the mouse. Next it edits an element's config, selects all and aligns
 * the tops. The result is saved through LabelDao into the per-test database from TempDatabase,
 * read back, compared as JSON and shown again in the designer.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.WinControls.Inputs;
using Microsoft.AjaxJsonEx;
using Microsoft.WinControls.Designers;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Xunit;

namespace Enterprise.Tests.WinControls.Designers
{
    // A template laid out in the designer, saved through LabelDao and read back.
    [Collection("WinForms")]
    public class LabelDesignerTests : TempDatabase
    {
        // A toolbox item, as a caller's toolbox makes one, dragged through the X server onto the
        // paper; the pointer rests a moment before the button is released.
        static void DropTool(ToolStrip tools, Control paper, DesignerElementType type, string field, string text, DesignerElementPresentType present, Point at)
        {
            // The element's type, field, caption and present type ride in the button's Tag, and
            // the button itself is the drag data.
            ToolStripButton button = new ToolStripButton(type.ToString()) { Tag = new FieldElementConfigData { DesignerType = type, FieldName = field, DisplayName = text, PresentType = present } };
            // The drag starts on MouseDown, so the press in Ui.Drag begins DoDragDrop and the
            // release over the paper drops the item.
            button.MouseDown += (s, e) =>
            {
                DataObject data = new DataObject();
                data.SetData(typeof(ToolStripItem), button);
                tools.DoDragDrop(data, DragDropEffects.Copy);
            };
            tools.Items.Add(button);
            // Both points are in the tool strip's client coordinates: the target point on the
            // paper goes to screen coordinates and then back into the strip's.
            Ui.Drag(tools, new Point(button.Bounds.X + button.Width / 2, tools.Height / 2), tools.PointToClient(paper.PointToScreen(at)));
        }

        [Fact]
        public void PlacesMovesAndAlignsElementsThenSavesATemplateThatReadsBackEqual()
        {
            using (Form form = Ui.Host(800, 500))
            {
                LabelDesigner designer = new LabelDesigner { Dock = DockStyle.Fill };
                ToolStrip tools = new ToolStrip();
                form.Controls.AddRange(new Control[] { designer, tools });
                // Forwarding the form's KeyDown to ProcessKeys is how the arrow keys sent by
                // Ui.Key reach the designer.
                form.KeyDown += (s, e) => designer.ProcessKeys(e.KeyData);
                // InitFace has to run before designer.paper is used as a drop target.
                designer.InitFace();
                Control paper = designer.paper;
                DropTool(tools, paper, DesignerElementType.Label, null, "单价", DesignerElementPresentType.默认, new Point(8, 8));
                DropTool(tools, paper, DesignerElementType.Field, "GoodsName", "品名", DesignerElementPresentType.默认, new Point(8, 32));
                DropTool(tools, paper, DesignerElementType.Field, "BarCode", "条码", DesignerElementPresentType.条码, new Point(8, 60));
                DropTool(tools, paper, DesignerElementType.Field, "BarCode", "二维码", DesignerElementPresentType.二维码, new Point(176, 60));
                DropTool(tools, paper, DesignerElementType.Picture, null, null, DesignerElementPresentType.默认, new Point(200, 8));
                DropTool(tools, paper, DesignerElementType.CurrentTime, null, null, DesignerElementPresentType.默认, new Point(90, 8));
                Assert.Equal(6, designer.GetData().ElementList.Count);

                // The element dropped last is the one selected: the arrow keys move it.
                DesignerElementConfig time = designer.GetSelectedElements().Single().Config;
                Assert.Equal(DesignerElementType.CurrentTime, time.ElementType);
                Assert.Equal(new Point(90, 8), new Point(time.Left, time.Top));
                Ui.Key("Right Right Down");
                // Each arrow moves the element one unit: Right twice takes Left from 90 to 92, and
                // Down takes Top from 8 to 9.
                Assert.Equal(new Point(92, 9), new Point(time.Left, time.Top));

                // Dragged with the mouse, it moves exactly as far as the pointer.
                Ui.Drag(paper, new Point(110, 15), new Point(140, 35));
                // The press at (110, 15) lands on the time element, and the pointer moves by (30,
                // 20), so (92, 9) becomes (122, 29).
                Assert.Equal(new Point(122, 29), new Point(time.Left, time.Top));

                // As the property editor does: change an element's settings, then refresh the designer.
                DesignerElementConfig picture = designer.GetData().ElementList.Single(c => c.ElementType == DesignerElementType.Picture);
                picture.Image = new Bitmap(20, 20);
                picture.Width = 20;
                // Edits made straight on a config only show once RefreshFace redraws the designer.
                designer.RefreshFace();

                // Ctrl+A selects all; the tops line up with the first selected.
                designer.ProcessKeys(Keys.A | Keys.Control);
                designer.SetAlign("top");
                PaperData data = designer.GetData();
                Assert.Equal(6, data.ElementList.Count);
                // Every Top now equals the first element's Top.
                Assert.All(data.ElementList, c => Assert.Equal(data.ElementList[0].Top, c.Top));

                LabelData label = new LabelData { LabelName = "价签", PaperData = data };
                // A null ErrMessage means the insert succeeded, and Insert fills in label.LabelId,
                // which the read below relies on.
                Assert.Null(new LabelDao().Insert(label).ErrMessage);
                LabelData read = new LabelDao().SelectById(new LabelQuery { LabelId = label.LabelId }).Data;

                // Comparing the JSON of the whole paper checks every saved element property at
                // once.
                Assert.Equal(JsonTool.Serialize(data), JsonTool.Serialize(read.PaperData));
                designer.ShowData(read.PaperData);
                Assert.False(designer.IsModify);
                // The three field elements are the barcode and QR code, both bound to BarCode, and
                // GoodsName; sorting makes the order fixed.
                Assert.Equal(new[] { "BarCode", "BarCode", "GoodsName" }, designer.GetData().ElementList.Where(c => c.FieldName != null).Select(c => c.FieldName).OrderBy(n => n));
            }
        }
    }
}
