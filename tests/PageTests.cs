using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WebClipMemo.Tests
{
    public class PageTests
    {
        private static Form1 StartWithPages(out string dir, out PictureBox box)
        {
            dir = Memo.NewFolder();
            var form = Memo.Start(Memo.Edit());
            box = form.C<PictureBox>("ImageBox");
            Memo.DropFiles(box, Memo.Png(dir, "c.png", 30, Color.Blue), Memo.Png(dir, "a.png", 10, Color.Red), Memo.Png(dir, "b.png", 20, Color.Green));
            return form;
        }

        private static int[] Sizes(Form1 form) =>
            Enumerable.Range(0, form.C<TabControl>("PageTabs").TabCount).Select(i => form.PagePicture(i).Image?.Width ?? 0).ToArray();

        [Fact]
        public void DroppingImageFilesAddsAPageShowingEach()
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out _, out _);
                // Page 1 takes the last file of the sorted drop; the others follow in order.
                Assert.Equal(new[] { 30, 10, 20 }, Sizes(form));
                Assert.True(form.C<ToolStripButton>("pageButton").Visible);
                form.Dispose();
            });
        }

        [Fact]
        public void DropFiltersRefuseOtherFilesAndText()
        {
            string dir = Memo.NewFolder();
            File.WriteAllText(Path.Combine(dir, "n.txt"), "x");
            Ui.Run(() =>
            {
                var form = Memo.Start(Memo.Edit());
                var box = form.C<PictureBox>("ImageBox");
                Assert.Equal(DragDropEffects.None, Memo.DropFiles(box, Memo.Png(dir, "a.png", 4, Color.Red), Path.Combine(dir, "n.txt")));
                Assert.Equal(DragDropEffects.None, Memo.Drop(box, new DataObject(DataFormats.Text, "http://127.0.0.1/page.html"), false));
                Assert.Equal(DragDropEffects.Copy, Memo.Drop(box, new DataObject(DataFormats.Text, "http://127.0.0.1/a.png"), false));
                Assert.Equal(1, form.C<TabControl>("PageTabs").TabCount);
                Assert.Null(box.Image);
                form.Dispose();
            });
        }

        [Fact]
        public void PastingImageFilesAddsPages()
        {
            string dir = Memo.NewFolder();
            Ui.Run(() =>
            {
                var form = Memo.Start(Memo.Edit("S2"));
                Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { Memo.Png(dir, "a.png", 12, Color.Red) });
                form.Press("btnPaste");
                Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { Memo.Png(dir, "b.png", 14, Color.Red) });
                form.Press("DeleteButton");
                Assert.Equal(new[] { 14, 12 }, Sizes(form));
                form.Dispose();
            });
        }

        [Fact]
        public void AnImageUrlDroppedOrOnTheClipboardIsDownloadedAsAPage()
        {
            string dir = Memo.NewFolder();
            byte[] png = File.ReadAllBytes(Memo.Png(dir, "s.png", 16, Color.Red));
            int port = 18000 + new Random().Next(2000);
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            var serving = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var context = server.GetContext();
                    context.Response.ContentType = "image/png";
                    context.Response.OutputStream.Write(png, 0, png.Length);
                    context.Response.Close();
                }
            });
            serving.Start();
            string url = "http://127.0.0.1:" + port + "/s.png";
            Ui.Run(() =>
            {
                var form = Memo.Start(Memo.Edit());
                Assert.Equal(DragDropEffects.Copy, Memo.Drop(form.C<PictureBox>("ImageBox"), new DataObject(DataFormats.Text, url)));
                Clipboard.SetText(url);
                form.Press("AddButton");
                Assert.Equal(new[] { 16, 16 }, Sizes(form));
                form.Dispose();
            });
            serving.Join(5000);
            server.Stop();
        }

        [Fact]
        public void FirstAndLastSelectTheEnds()
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out _, out _);
                var tabs = form.C<TabControl>("PageTabs");
                form.Press("nextButton");
                Assert.Equal(2, tabs.SelectedIndex);
                form.Press("previousButton");
                Assert.Equal(0, tabs.SelectedIndex);
                form.Dispose();
            });
        }

        [Theory]
        [InlineData(0, new[] { 20, 10 }, 0)]
        [InlineData(1, new[] { 30, 20 }, 1)]
        [InlineData(2, new[] { 30, 10 }, 1)]
        public void RemovingAPageAndConfirmingPutsItBackAtItsPlace(int page, int[] left, int selected)
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out _, out _);
                var tabs = form.C<TabControl>("PageTabs");
                string name = form.PageName(page).Text;
                tabs.SelectedIndex = page;
                form.Press("pageButton");
                Assert.Equal(selected, tabs.SelectedIndex);
                Assert.Equal(left, Sizes(form));

                form.Press("assignImageButton");
                form.Press("confirmButton");
                Assert.Equal(3, tabs.TabCount);
                Assert.Equal(name, form.PageName(page).Text);
                Assert.NotNull(form.PagePicture(page).Image);
                form.Dispose();
            });
        }

        [Fact]
        public void PuttingAPageBackLeavesEveryMovedPageItsOwnPicture()
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out string dir, out PictureBox box);
                Memo.DropFiles(box, Memo.Png(dir, "d.png", 40, Color.Yellow));
                int[] pages = Sizes(form);
                form.C<TabControl>("PageTabs").SelectedIndex = 1;
                form.Press("pageButton");
                form.Press("assignImageButton");
                form.Press("confirmButton");
                Assert.Equal(pages, Sizes(form));
                form.Dispose();
            });
        }

        [Fact]
        public void ApplyMenuNamesTheSelectedPageFromTheClipboard()
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out _, out _);
                form.C<TabControl>("PageTabs").SelectedIndex = 1;
                Clipboard.SetText("harbour");
                form.C<ToolStripMenuItem>("applyMenuItem").PerformClick();
                Assert.Equal("harbour", form.PageName(1).Text);
                form.Dispose();
            });
        }

        [Fact]
        public void ConfirmActionAsksThenRotatesTheLastPageToTheFront()
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out string dir, out _);
                var tabs = form.C<TabControl>("PageTabs");
                Ui.Set(form, "protectionKey", dir);
                Ui.Set(form, "warnBeforeClose", true);
                tabs.SelectedIndex = 1;
                Ui.Answer(Ui.Cancel);
                Assert.False((bool)Ui.Call(form, "ConfirmAction", Enum.ToObject(typeof(Form1).GetNestedType("ConfirmKind", System.Reflection.BindingFlags.NonPublic), 0)));
                Assert.Equal(new[] { 30, 10, 20 }, Sizes(form));

                tabs.SelectedIndex = 1;
                Ui.Answer(Ui.Ok);
                Assert.True((bool)Ui.Call(form, "ConfirmAction", Enum.ToObject(typeof(Form1).GetNestedType("ConfirmKind", System.Reflection.BindingFlags.NonPublic), 0)));
                Assert.Equal(2, tabs.SelectedIndex);
                Assert.Equal(new[] { 20, 30, 10 }, Sizes(form));
                form.Dispose();
            });
        }
    }
}
