/*
 * Exercises PictureBrowserEx against a DataTable or a list whose "pic" member holds a file name, a
 * path or image bytes. The constructor writes red.png and green.png, each 120×90, into a
 * per-instance temp folder, and Dispose deletes it. xUnit builds a fresh instance for every test,
 * so each test gets its own files. Gallery binds the rows with that folder as ImagePath so
 * relative names resolve, and Item finds one rendered picture by its content. The tests cover
 * viewing, adding through the file dialog, deleting behind a confirmation and the error text for
 * bad content.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Default.PictureBrowser;
using Xunit;

namespace Enterprise.Tests.WinControls.Inputs
{
    // A gallery bound to rows of picture files; the user views, adds and removes pictures.
    [Collection("WinForms")]
    public class PictureTests : IDisposable
    {
        readonly string m_folder = Path.Combine(Path.GetTempPath(), "pictures" + Guid.NewGuid().ToString("N"));

        public PictureTests()
        {
            Directory.CreateDirectory(m_folder);
            foreach (var name in new[] { "red", "green" })
            {
                using (var image = new Bitmap(120, 90))
                {
                    using (var g = Graphics.FromImage(image)) g.Clear(Color.FromName(name));
                    image.Save(Path.Combine(m_folder, name + ".png"));
                }
            }
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        static DataTable Rows(params object[] pictures)
        {
            var table = new DataTable();
            // The column type follows the first value: byte[] when it is a byte array, otherwise
            // string, and string also when no values are given.
            table.Columns.Add("pic", pictures.Length > 0 && pictures[0] is byte[] ? typeof(byte[]) : typeof(string));
            foreach (var picture in pictures) table.Rows.Add(picture);
            return table;
        }

        PictureBrowserEx Gallery(Form form, object rows)
        {
            var gallery = new PictureBrowserEx { Dock = DockStyle.Top, Height = 120, DataSource = rows, ImageMember = "pic", ImagePath = m_folder, IsShowCloseButton = true, IsShowFooter = true, FooterHeight = 16 };
            form.Controls.Add(gallery);
            Ui.Pump(100);
            // Create is called only after the gallery is on the form and messages have been
            // pumped. Items exist only after that.
            gallery.Create();
            Ui.Pump(100);
            return gallery;
        }

        static PictureItem Item(PictureBrowserEx gallery, string file)
        {
            // The items are PictureItem children of the gallery's first child, matched on their
            // bound content. Single throws when there is no match or more than one.
            return gallery.Controls[0].Controls.OfType<PictureItem>().Single(i => file.Equals(i.Data.Content));
        }

        [Fact]
        public void PicturesShowTheirOriginalWhenClickedAndAPickedFileIsAdded()
        {
            using (var form = Ui.Host())
            {
                var rows = Rows("red.png");
                var gallery = Gallery(form, rows);
                object added = null;
                gallery.AfterAdd += (s, e) => added = s;
                // The footer shows the loaded image's width×height, here 120×90.
                Assert.Equal("120×90", Item(gallery, "red.png").Data.Footer);

                Ui.Click(Item(gallery, "red.png"), 40, 50);
                var original = Application.OpenForms.OfType<FrmOrginalImage>().Single();
                Assert.True(original.Visible);
                // The original-image window shows the picture at its full 120×90 size, not the
                // thumbnail size.
                Assert.Equal(new Size(120, 90), original.Picture.Size);
                original.Dispose();

                Ui.OnDialog("DialogForm", dialog => Ui.ChooseFile(dialog, Path.Combine(m_folder, "green.png")));
                Ui.Click(gallery.Controls[0].Controls["btnAdd"]);
                Assert.Equal(2, rows.Rows.Count);
                // AfterAdd passes the new DataRow as its sender.
                Assert.Same(rows.Rows[1], added);
                // The added row holds the dialog's full path, unlike the relative name of the
                // first row.
                Assert.Equal(Path.Combine(m_folder, "green.png"), rows.Rows[1]["pic"]);
                Assert.Equal(2, gallery.GetImageList().Count(i => i.IsNotNull));
            }
        }

        public class Pic
        {
            /// <summary>
            /// The lowercase name matches ImageMember "pic", so binding to a list finds it.
            /// </summary>
            public string pic { get; set; }
        }

        // Bound to a list, a picked file is added to that list.
        [Fact]
        public void APickedFileIsAddedToTheBoundList()
        {
            using (var form = Ui.Host())
            {
                var pics = new List<Pic> { new Pic { pic = "red.png" } };
                var gallery = Gallery(form, pics);
                Ui.OnDialog("DialogForm", dialog => Ui.ChooseFile(dialog, Path.Combine(m_folder, "green.png")));
                Ui.Click(gallery.Controls[0].Controls["btnAdd"]);
                // The new Pic is appended after the existing one, and it too holds the full path.
                Assert.Equal(new[] { "red.png", Path.Combine(m_folder, "green.png") }, pics.Select(p => p.pic));
            }
        }

        [Theory]
        [InlineData("Yes", 1)]
        [InlineData("No", 2)]
        public void ClosingAPictureAsksFirst(string answer, int left)
        {
            using (var form = Ui.Host())
            {
                var gallery = Gallery(form, Rows("red.png", "green.png"));
                int deleted = 0;
                gallery.AfterDelete += (s, e) => deleted++;
                Ui.OnDialog("MessageBoxForm", box => Ui.Press(box, answer));
                Ui.Click(Item(gallery, "red.png").Controls["btnClose"]);
                Assert.Equal(left, gallery.GetImageList().Count);
                // Answering Yes deletes one of the two pictures and raises AfterDelete once. No
                // keeps both and raises nothing.
                Assert.Equal(2 - left, deleted);
            }
        }

        [Theory]
        [InlineData("gone.png", "文件丢失！")]
        [InlineData("bytes", "")]
        [InlineData("junk", "数据无效！")]
        public void EachKindOfContentLoadsOrSaysWhyNot(string content, string error)
        {
            using (var form = Ui.Host())
            {
                object picture = content;
                // Real PNG bytes must load with an empty ErrMessage. The three junk bytes and the
                // missing "gone.png" must each set their own message.
                if (content == "bytes") picture = File.ReadAllBytes(Path.Combine(m_folder, "red.png"));
                if (content == "junk") picture = new byte[] { 1, 2, 3 };
                var gallery = Gallery(form, Rows(picture));
                Assert.Equal(error, gallery.GetImageList().Single().ErrMessage);
            }
        }
    }
}
