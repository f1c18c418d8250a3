/*
 * Exercises design-time pieces inside a live WinForms session: the program-picker type editor, the
 * designers of three controls, and the icon background tool. The class itself acts as the editor's
 * service provider and editor service, so the picker's file dialog opens modally through
 * ShowDialog. Each file dialog is answered by a handler registered with Ui.OnDialog before the
 * action that opens it. The handler picks a temp file and presses the requested button. Temp files
 * carry GUID names so concurrent runs don't collide.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.CheckedSet;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.TypeEditor;
using Microsoft.WinControls.zAssistor.IocnBackground;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // What a form designer uses (the program picker of a property, the controls' designers)
    // and the icon background tool.
    [Collection("WinForms")]
    public class DesignTimeTests : IServiceProvider, IWindowsFormsEditorService
    {
        // The property grid hands the editor its service; the picker only needs it present.
        public object GetService(Type serviceType)
        {
            // Returning this only for IWindowsFormsEditorService gives the editor the one service
            // it asks for. Every other request gets null.
            return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
        }

        public void CloseDropDown() { }
        public void DropDownControl(Control control) { }
        /// <summary>
        /// The editor's dialog runs modally here, so EditValue returns only after the OnDialog
        /// handler closes it.
        /// </summary>
        public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }

        [Theory]
        [InlineData("Open")]
        [InlineData("Cancel")]
        public void TheProgramPickerReturnsTheChosenFile(string answer)
        {
            // The empty .exe only has to exist so the file dialog can select it.
            var program = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".exe");
            File.WriteAllText(program, "");
            using (Ui.Host())
            {
                var editor = new AppSelectEditor();
                // Modal tells a property grid to open a dialog for this property rather than a
                // drop-down.
                Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(null));
                Ui.OnDialog("DialogForm", dialog => Ui.ChooseFile(dialog, program, answer));
                // Cancel must leave the incoming value untouched, so the expected result is
                // "old.exe". Open must return the full chosen path.
                Assert.Equal(answer == "Open" ? program : "old.exe", editor.EditValue(null, this, "old.exe"));
            }
            File.Delete(program);
        }

        [Theory]
        [InlineData(typeof(ListViewEx), "Font")]
        [InlineData(typeof(CheckedSetEx), "Font")]
        [InlineData(typeof(CheckBoxListEx), "Items")]
        public void TheDesignersHideTheirPropertyFromTheGrid(Type type, string property)
        {
            // Creating the control through the host of a DesignSurface sites it and attaches its
            // designer. A plain new instance would have neither.
            using (var surface = new DesignSurface(typeof(Form)))
            {
                var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                var control = host.CreateComponent(type);
                Assert.NotNull(TypeDescriptor.GetProperties(type)[property]);
                // The type-level lookup above still lists the property. The lookup on the sited
                // instance goes through the designer's property filtering, which is where the
                // property disappears.
                Assert.Null(TypeDescriptor.GetProperties(control)[property]);
            }
        }

        [Fact]
        public void TheIconToolMakesAPictureBackgroundTransparentAtTheChosenSize()
        {
            // Source picture: a 32×32 white square with a black 16×16 block covering pixels 8 to
            // 23.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (var icon = new Bitmap(32, 32))
            {
                using (var g = Graphics.FromImage(icon))
                {
                    g.Clear(Color.White);
                    g.FillRectangle(Brushes.Black, 8, 8, 16, 16);
                }
                icon.Save(file);
            }
            using (var tool = new FrmIconBackground { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
            {
                Ui.Show(tool);
                Ui.OnDialog("DialogForm", dialog => Ui.ChooseFile(dialog, file));
                // Pressing the button opens the file dialog that the handler answers. The tool
                // then writes its result back over the same file.
                Ui.Click(Ui.Find<Button>(tool, b => b.Text == "select icon"));
            }
            using (var result = new Bitmap(file))
            {
                // The written image is 16×16. Its corner pixel has alpha 0, so the white
                // background became transparent, and pixel (8,8) stays opaque black.
                Assert.Equal(new Size(16, 16), result.Size);
                Assert.Equal(0, result.GetPixel(1, 1).A);
                Assert.Equal(Color.Black.ToArgb(), result.GetPixel(8, 8).ToArgb());
            }
            File.Delete(file);
        }
    }
}
