/*
 * Exercises the image pages of the main form. Pages are added by file drop, paste, URL drop and
 * download, then selected, removed and put back with confirm, and named. Some tests open memos
 * whose page files do not all load as images. Most tests start from StartWithPages and compare the
 * image width of every page through Sizes, since each test picture has a distinct width. A local
 * HttpListener started by Serve answers the URL tests and is stopped only after Ui.Run returns.
 */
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
        /// <summary>
        /// The widths 30, 10 and 20 tell the three pictures apart in Sizes. The folder and ImageBox
        /// are handed back for further drops.
        /// </summary>
        private static Form1 StartWithPages(out string dir, out PictureBox box)
        {
            dir = Memo.NewFolder();
            var form = Memo.Start(Memo.Edit());
            box = form.Field<PictureBox>("ImageBox");
            Memo.DropFiles(box, Memo.Png(dir, "c.png", 30, Color.Blue), Memo.Png(dir, "a.png", 10, Color.Red), Memo.Png(dir, "b.png", 20, Color.Green));
            return form;
        }

        /// <summary>
        /// Gives the width of each page's image in tab order, and 0 for a page whose picture holds
        /// no image, so a page that failed to load shows up as 0.
        /// </summary>
        private static int[] Sizes(Form1 form) =>
            Enumerable.Range(0, form.Field<TabControl>("PageTabs").TabCount).Select(i => form.PagePicture(i).Image?.Width ?? 0).ToArray();

        [Fact]
        public void DroppingImageFilesAddsAPageShowingEach()
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out _, out _);
                // Page 1 takes the last file of the sorted drop; the others follow in order.
                Assert.Equal(new[] { 30, 10, 20 }, Sizes(form));
                // With pictures present, removePageButton is visible.
                Assert.True(form.Field<ToolStripButton>("removePageButton").Visible);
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
                var box = form.Field<PictureBox>("ImageBox");
                // A file drop that includes any non-image file is refused as a whole.
                Assert.Equal(DragDropEffects.None, Memo.DropFiles(box, Memo.Png(dir, "a.png", 4, Color.Red), Path.Combine(dir, "n.txt")));
                // A text URL not ending in an image name is refused. One ending in .png is
                // accepted with Copy even though nothing serves it, yet it adds no page and leaves
                // ImageBox empty.
                Assert.Equal(DragDropEffects.None, Memo.Drop(box, new DataObject(DataFormats.Text, "http://127.0.0.1/page.html"), false));
                Assert.Equal(DragDropEffects.Copy, Memo.Drop(box, new DataObject(DataFormats.Text, "http://127.0.0.1/a.png"), false));
                Assert.Equal(1, form.Field<TabControl>("PageTabs").TabCount);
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
                // btnPaste and PasteImageButton both take a file list from the clipboard. The
                // later paste, 14 px wide, ends up on the first page, giving 14 then 12.
                Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { Memo.Png(dir, "a.png", 12, Color.Red) });
                form.Press("btnPaste");
                Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { Memo.Png(dir, "b.png", 14, Color.Red) });
                form.Press("PasteImageButton");
                Assert.Equal(new[] { 14, 12 }, Sizes(form));
                form.Dispose();
            });
        }

        /// <summary>Serves a 16-pixel PNG on this machine for the given number of requests; the action returned ends it.</summary>
        private static Action Serve(int requests, out string url)
        {
            byte[] png = File.ReadAllBytes(Memo.Png(Memo.NewFolder(), "s.png", 16, Color.Red));
            // A random port in 18000–19999 keeps repeated runs from always asking for the same
            // one.
            int port = 18000 + new Random().Next(2000);
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // The background thread answers exactly the given number of requests with the same PNG
            // and then ends. If fewer requests arrive, it stays blocked in GetContext, but as a
            // background thread it does not keep the process alive.
            var serving = new Thread(() =>
            {
                for (int i = 0; i < requests; i++)
                {
                    var context = server.GetContext();
                    context.Response.ContentType = "image/png";
                    context.Response.OutputStream.Write(png, 0, png.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true };
            serving.Start();
            url = "http://127.0.0.1:" + port + "/s.png";
            // The returned action waits up to five seconds for the serving thread, then stops the
            // listener.
            return () => { serving.Join(5000); server.Stop(); };
        }

        [Fact]
        public void AnImageUrlDroppedOrOnTheClipboardIsDownloadedAsAPage()
        {
            // Two requests are served: one for the dropped URL and one for DownloadButton with the
            // URL on the clipboard, so both pages show the 16 px picture.
            var served = Serve(2, out string url);
            Ui.Run(() =>
            {
                var form = Memo.Start(Memo.Edit());
                Assert.Equal(DragDropEffects.Copy, Memo.Drop(form.Field<PictureBox>("ImageBox"), new DataObject(DataFormats.Text, url)));
                Clipboard.SetText(url);
                form.Press("DownloadButton");
                Assert.Equal(new[] { 16, 16 }, Sizes(form));
                form.Dispose();
            });
            // Ends the server once the UI part is done.
            served();
        }

        [Fact]
        public void FirstAndLastSelectTheEnds()
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out _, out _);
                var tabs = form.Field<TabControl>("PageTabs");
                form.Press("lastPageButton");
                Assert.Equal(2, tabs.SelectedIndex);
                form.Press("firstPageButton");
                Assert.Equal(0, tabs.SelectedIndex);
                form.Dispose();
            });
        }

        /// <summary>
        /// Each row removes one page from 30, 10, 20 and gives the widths left and the index
        /// selected afterwards. Removing page 2 selects the new last page, index 1, while removing
        /// page 0 or 1 keeps the same index.
        /// </summary>
        [Theory]
        [InlineData(0, new[] { 20, 10 }, 0)]
        [InlineData(1, new[] { 30, 20 }, 1)]
        [InlineData(2, new[] { 30, 10 }, 1)]
        public void RemovingAPageAndConfirmingPutsItBackAtItsPlace(int page, int[] left, int selected)
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out _, out _);
                var tabs = form.Field<TabControl>("PageTabs");
                string name = form.PageName(page).Text;
                tabs.SelectedIndex = page;
                form.Press("removePageButton");
                Assert.Equal(selected, tabs.SelectedIndex);
                Assert.Equal(left, Sizes(form));

                // assignImageButton then confirmButton put the removed page back at its old index,
                // with its old name and a loaded image.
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
                // A fourth picture, 40 px wide, is added so that putting page 1 back moves several
                // pages. Every page must then show the same width as before the removal.
                Memo.DropFiles(box, Memo.Png(dir, "d.png", 40, Color.Yellow));
                int[] pages = Sizes(form);
                form.Field<TabControl>("PageTabs").SelectedIndex = 1;
                form.Press("removePageButton");
                form.Press("assignImageButton");
                form.Press("confirmButton");
                Assert.Equal(pages, Sizes(form));
                form.Dispose();
            });
        }

        [Fact]
        public void OpeningAMemoLeavesNoPageRemovedFromTheLastOneToPutBack()
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out string dir, out _);
                form.Field<TabControl>("PageTabs").SelectedIndex = 1;
                form.Press("removePageButton");
                // the click on the open button takes the focus from the page's button, as under Xvfb
                form.Field<ToolStrip>("ToolStrip2").Focus();
                // m.txt with the single page file m_(001).png is the memo opened in place of the
                // three-page one.
                File.WriteAllText(Path.Combine(dir, "m.txt"), "memo");
                Memo.Png(dir, "m_(001).png", 10, Color.Red);
                Ui.Answer(Ui.Ok, Ui.OpenFile(Path.Combine(dir, "m.txt")));
                form.Press("btnOpen");
                // After the open, putting back the page removed earlier must change nothing: the
                // opened memo keeps its one page.
                form.Press("assignImageButton");
                form.Press("confirmButton");
                Assert.Equal(1, form.Field<TabControl>("PageTabs").TabCount);
                form.Dispose();
            });
        }

        [Fact]
        public void ApplyMenuNamesTheSelectedPageFromTheClipboard()
        {
            Ui.Run(() =>
            {
                var form = StartWithPages(out _, out _);
                form.Field<TabControl>("PageTabs").SelectedIndex = 1;
                // applyMenuItem takes the clipboard text as the name of the selected page.
                Clipboard.SetText("harbour");
                form.Field<ToolStripMenuItem>("applyMenuItem").PerformClick();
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
                var tabs = form.Field<TabControl>("PageTabs");
                // memoFolder and askBeforePageMove are set directly on the form. ConfirmKind is
                // looked up as a non-public nested type, and its value 0 is passed to
                // ConfirmAction.
                Ui.Set(form, "memoFolder", dir);
                Ui.Set(form, "askBeforePageMove", true);
                tabs.SelectedIndex = 1;
                // Cancel makes ConfirmAction return false and leaves the order 30, 10, 20.
                Ui.Answer(Ui.Cancel);
                Assert.False((bool)Ui.Call(form, "ConfirmAction", Enum.ToObject(typeof(Form1).GetNestedType("ConfirmKind", System.Reflection.BindingFlags.NonPublic), 0)));
                Assert.Equal(new[] { 30, 10, 20 }, Sizes(form));

                tabs.SelectedIndex = 1;
                // With Ok it returns true and the last page (20) moves to the front, giving 20,
                // 30, 10. The selection becomes 2, where the picture of width 10 that was selected
                // at index 1 now sits.
                Ui.Answer(Ui.Ok);
                Assert.True((bool)Ui.Call(form, "ConfirmAction", Enum.ToObject(typeof(Form1).GetNestedType("ConfirmKind", System.Reflection.BindingFlags.NonPublic), 0)));
                Assert.Equal(2, tabs.SelectedIndex);
                Assert.Equal(new[] { 20, 30, 10 }, Sizes(form));
                form.Dispose();
            });
        }

        /// <summary>A memo m of three pages, (002) a file that is no image, opened by the open button; page 0 is selected.</summary>
        private static Form1 OpenMemoWithABadPage(out string dir)
        {
            dir = Memo.NewFolder();
            File.WriteAllText(Path.Combine(dir, "m.txt"), "memo");
            Memo.Png(dir, "m_(001).png", 10, Color.Red);
            Memo.NoImage(dir, "m_(002).png");
            Memo.Png(dir, "m_(003).png", 30, Color.Blue);
            var form = Memo.Start(Memo.Edit());
            Ui.Answer(Ui.OpenFile(Path.Combine(dir, "m.txt")));
            form.Press("btnOpen");
            return form;
        }

        [Fact]
        public void CancellingTheQuestionBeforeAnAddedPageChangesNothing()
        {
            var served = Serve(1, out string url);
            Ui.Run(() =>
            {
                var form = OpenMemoWithABadPage(out string dir);
                var box = form.Field<PictureBox>("ImageBox");
                // The same Bitmap object is offered under both EnhancedMetafile and Bitmap
                // formats.
                var image = new DataObject(DataFormats.EnhancedMetafile, new Bitmap(8, 8));
                image.SetData(DataFormats.Bitmap, image.GetData(DataFormats.EnhancedMetafile));
                // Cancel is answered before the bitmap drop and before the URL drop, and three
                // pages remain.
                Ui.Answer(Ui.Cancel);
                Memo.Drop(box, image);
                Ui.Answer(Ui.Cancel);
                Memo.Drop(box, new DataObject(DataFormats.Text, url));
                Assert.Equal(3, form.Field<TabControl>("PageTabs").TabCount);
                // a page with a file still loads it when selected, and the next page takes the next number
                Assert.Equal(30, form.PagePicture(2).Image?.Width);
                form.Field<TabControl>("PageTabs").SelectedIndex = 0;
                // With Ok the bitmap drop goes in while page 0 is selected, and page 0 then
                // carries the name (004), one past m_(003).
                Ui.Answer(Ui.Ok);
                Memo.Drop(box, image);
                Assert.Equal("(004)", form.PageName(0).Text);
                form.Dispose();
            });
            served();
        }

        [Fact]
        public void AfterTheQuestionAPageWhoseFileIsNoImageStillLetsTheDropIn()
        {
            Ui.Run(() =>
            {
                var form = OpenMemoWithABadPage(out string dir);
                // Page 1 holds m_(002), the file that is no image. With Ok, the drop still adds a
                // fourth page.
                form.Field<TabControl>("PageTabs").SelectedIndex = 1;
                Ui.Answer(Ui.Ok);
                Memo.DropFiles(form.Field<PictureBox>("ImageBox"), Memo.Png(dir, "d.png", 40, Color.Yellow));
                Assert.Equal(4, form.Field<TabControl>("PageTabs").TabCount);
                form.Dispose();
            });
        }

        [Fact]
        public void RemovingAPageBeforeOneWhoseFileIsNoImageLeavesTheOthersLoading()
        {
            Ui.Run(() =>
            {
                string dir = Memo.NewFolder();
                var form = Memo.Start(Memo.Edit());
                // The sorted drop a, b, c, d puts d (40) first, then a (10), the non-image b (0)
                // and c (30). Removing a at index 1 leaves 40, 0, 30: b is still empty and c still
                // loads.
                Memo.DropFiles(form.Field<PictureBox>("ImageBox"), Memo.Png(dir, "a.png", 10, Color.Red), Memo.NoImage(dir, "b.png"), Memo.Png(dir, "c.png", 30, Color.Blue), Memo.Png(dir, "d.png", 40, Color.Green));
                form.Field<TabControl>("PageTabs").SelectedIndex = 1;
                form.Press("removePageButton");
                Assert.Equal(new[] { 40, 0, 30 }, Sizes(form));
                form.Dispose();
            });
        }

        [Fact]
        public void RemovingTheOnlyPageWhenItsFileIsNoImageLeavesLaterPagesLoading()
        {
            Ui.Run(() =>
            {
                string dir = Memo.NewFolder();
                var form = Memo.Start(Memo.Edit());
                var box = form.Field<PictureBox>("ImageBox");
                // The only page is the non-image b. After it is removed, dropping a and c gives
                // three pages: the two pictures keep their widths 30 and 10, and one page shows no
                // image.
                Memo.DropFiles(box, Memo.NoImage(dir, "b.png"));
                form.Press("removePageButton");
                Memo.DropFiles(box, Memo.Png(dir, "a.png", 10, Color.Red), Memo.Png(dir, "c.png", 30, Color.Blue));
                Assert.Equal(new[] { 30, 0, 10 }, Sizes(form));
                form.Dispose();
            });
        }

        [Fact]
        public void FilesFromTheAppDataFolderDroppedOnAPageWithAFileKeepTheirOwnPictures()
        {
            string data = Memo.NewFolder();
            // XDG_DATA_HOME is set to a new folder, and the two extra pictures are created in it.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            Ui.Run(() =>
            {
                var form = StartWithPages(out _, out PictureBox box);
                Memo.DropFiles(box, Memo.Png(data, "p.png", 20, Color.Green), Memo.Png(data, "q.png", 40, Color.Yellow));
                // The two files from that folder keep their own pictures: 40 leads and 20 comes
                // last, with the earlier pages 10, 20 and 30 between them.
                Assert.Equal(new[] { 40, 10, 20, 30, 20 }, Sizes(form));
                form.Dispose();
            });
        }
    }
}
