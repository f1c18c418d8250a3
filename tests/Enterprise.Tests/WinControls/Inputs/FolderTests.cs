/*
 * Checks that FolderBrowserEx's browse button opens a folder dialog whose choice, when confirmed,
 * replaces the field's path. Open walks the dialog's tree the way a user would and returns the
 * node for the target folder. The test selects that node and presses OK or Cancel. Each run works
 * in its own GUID-named temp folder, which is deleted with its contents at the end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.WinControls.Default.FloderBrowser;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // A folder field; the user browses the folder tree of Mono's folder dialog.
    [Collection("WinForms")]
    public class FolderTests
    {
        // Opens the tree down to the folder, as a user clicks through it.
        static TreeNode Open(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode node in nodes)
            {
                var tag = (string)node.Tag;
                if (tag == path) return node;
                if (tag == "Desktop://" || tag == "MyComputer://" || path.StartsWith(tag.TrimEnd('/') + "/"))
                {
                    // The node is expanded before its children are searched, as a user's click
                    // would expand it.
                    node.Expand();
                    var found = Open(node.Nodes, path);
                    // If a branch holds no match, the loop moves on to the next sibling. Null
                    // comes back only when nothing matches anywhere.
                    if (found != null) return found;
                }
            }
            return null;
        }

        [Theory]
        [InlineData("OK")]
        [InlineData("Cancel")]
        public void TheFolderChosenInTheDialogFillsTheField(string answer)
        {
            var start = Path.Combine(Path.GetTempPath(), "folders" + Guid.NewGuid().ToString("N"));
            var chosen = Path.Combine(start, "exports");
            // CreateDirectory makes the start folder and its "exports" child in one call.
            Directory.CreateDirectory(chosen);
            using (var form = Ui.Host())
            {
                var field = new FolderBrowserEx { Location = new Point(20, 20), Width = 400, Path = start };
                form.Controls.Add(field);
                Ui.Pump(100);
                Ui.OnDialog("DialogForm", dialog =>
                {
                    var tree = Ui.Find<TreeView>(dialog, t => true);
                    tree.SelectedNode = Open(tree.Nodes, chosen);
                    Ui.Press(dialog, answer);
                });
                Ui.Click(field.Controls["btnBrowser"]);
                // OK puts the chosen folder into the field. Cancel leaves the starting path.
                Assert.Equal(answer == "OK" ? chosen : start, field.Path);
            }
            Directory.Delete(start, true);
        }
    }
}
