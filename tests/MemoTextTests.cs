/*
 * Exercises the memo text box through the main form's buttons, context menu, keys and drops. Each
 * test checks the text, the clipboard and the confirmButton state after every step. A form is
 * built with Start, driven inside Ui.Run, and disposed at the end. The clipboard is set or read
 * directly, so the assertions see exactly what the program put there. Cuts, Delete-key runs and
 * deleted lines are each followed by confirmButton to show the removed text comes back, and
 * opening another memo is shown to drop that pending restore. The last test checks
 * EncodingDetector on raw bytes, with no form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WebClipMemo.Tests
{
    public class MemoTextTests
    {
        /// <summary>
        /// Builds a form from Memo.Edit(viewer), activates it and focuses TextBox1 before calling
        /// Memo.Pump, so later key presses and pastes go to the memo. The memo box is handed back
        /// through memo and the form as the result.
        /// </summary>
        private static Form1 Start(out TextBox memo, string viewer = "S1")
        {
            var form = Memo.Start(Memo.Edit(viewer));
            form.Activate();
            memo = form.Field<TextBox>("TextBox1");
            memo.Focus();
            Memo.Pump();
            return form;
        }

        [Fact]
        public void PasteInsertsTheClipboardTextAtTheCaret()
        {
            Ui.Run(() =>
            {
                var form = Start(out var memo, "S0");
                memo.Text = "xy";
                // The caret sits after "x", so the pasted text must land between "x" and "y".
                memo.SelectionStart = 1;
                Memo.CopyElsewhere("a\nb");
                form.Press("btnPaste");
                // Line breaks are reduced to \n before comparing, because the box may hold the
                // pasted break as \r\n.
                Assert.Equal("xa\nby", memo.Text.Replace("\r\n", "\n"));
                form.Dispose();
            });
        }

        [Fact]
        public void CutThenConfirmBringsTheTextBack()
        {
            Ui.Run(() =>
            {
                var form = Start(out var memo);
                memo.Text = "hello world";
                // Selects "hello " (six characters, including the space), so the cut leaves
                // "world" and puts "hello " on the clipboard.
                memo.Select(0, 6);
                form.Press("cutTextButton");
                Assert.Equal("world", memo.Text);
                Assert.Equal("hello ", Clipboard.GetText());
                // The cut enables confirmButton, and pressing it puts the cut text back where it
                // was.
                Assert.True(form.Field<ToolStripButton>("confirmButton").Enabled);
                form.Press("confirmButton");
                Assert.Equal("hello world", memo.Text);
                form.Dispose();
            });
        }

        [Fact]
        public void ConfirmWithNothingCutInThisMemoKeepsTheText()
        {
            // m.txt is written before Ui.Run so it exists when btnOpen is pressed later in the
            // test.
            string dir = Memo.NewFolder();
            File.WriteAllText(Path.Combine(dir, "m.txt"), "opened");
            Ui.Run(() =>
            {
                var form = Start(out var memo);
                memo.Text = "typed";
                // With nothing cut yet, confirm must leave the typed text as it is, in the text
                // view and again after the view switch and deleteKeyButton.
                form.Press("confirmButton");
                Assert.Equal("typed", memo.Text);
                form.Press("textAndImageViewButton");
                form.Press("deleteKeyButton");
                form.Press("confirmButton");
                Assert.Equal("typed", memo.Text);

                // a cut in the memo before, then another memo opened
                form.Press("textViewButton");
                memo.Select(0, 2);
                form.Press("cutTextButton");
                Ui.Answer(Ui.Ok, Ui.OpenFile(Path.Combine(dir, "m.txt")));
                form.Press("btnOpen");
                Assert.Equal("opened", memo.Text);
                // After "ty" was cut, opening m.txt replaces the text with "opened" and disables
                // confirmButton, so the cut from the earlier memo can no longer be put back into
                // this one.
                Assert.False(form.Field<ToolStripButton>("confirmButton").Enabled);
                form.Dispose();
            });
        }

        [Fact]
        public void DeleteRunShowsItsPreviewAndConfirmRestoresIt()
        {
            Ui.Run(() =>
            {
                var form = Start(out var memo);
                memo.Text = "abcdef";
                memo.SelectionStart = 1;
                // Three Delete presses at caret 1 remove b, c and d one after another from
                // "abcdef", leaving "aef". deleteKeyButton then shows the whole run "bcd", and
                // confirm restores all three at once.
                for (int i = 0; i < 3; i++)
                {
                    Memo.Key(memo, Keys.Delete);
                }
                Assert.Equal("aef", memo.Text);
                Assert.Equal("bcd", form.Field<ToolStripButton>("deleteKeyButton").Text);
                form.Press("confirmButton");
                Assert.Equal("abcdef", memo.Text);
                form.Dispose();
            });
        }

        [Fact]
        public void DeleteLineRemovesTheCaretsLineAndConfirmRestoresIt()
        {
            Ui.Run(() =>
            {
                var form = Start(out var memo);
                memo.Text = "one\ntwo\nthree";
                // Offset 5 falls inside "two", since "one\n" takes four characters, so btnDelLine
                // removes that whole line.
                memo.SelectionStart = 5;
                form.Press("btnDelLine");
                Assert.Equal("one\nthree", memo.Text);
                // Trailing whitespace, such as a kept line break, is ignored when comparing the
                // removed line shown on deleteKeyButton.
                Assert.Equal("two", form.Field<ToolStripButton>("deleteKeyButton").Text.TrimEnd());
                form.Press("confirmButton");
                Assert.Equal("one\ntwo\nthree", memo.Text);
                form.Dispose();
            });
        }

        [Fact]
        public void CopyAllPutsTheWholeMemoOnTheClipboardAndAsksWithASelection()
        {
            Ui.Run(() =>
            {
                var form = Start(out var memo);
                memo.Text = "whole memo";
                // With no selection, btnCopyText copies the whole memo.
                form.Press("btnCopyText");
                Assert.Equal("whole memo", Clipboard.GetText());

                // The clipboard is reset to "other" so the second check can tell whether anything
                // was copied.
                Clipboard.SetText("other");
                memo.Select(0, 5);
                // With part of the memo selected the button asks first, and a Cancel answer must
                // leave the clipboard as it was.
                Ui.Answer(Ui.Cancel);
                form.Press("btnCopyText");
                Assert.Equal("other", Clipboard.GetText());
                form.Dispose();
            });
        }

        [Fact]
        public void TextFilesDropInReadablyAndOtherFilesAreRefused()
        {
            string dir = Memo.NewFolder();
            // The same kind of text is stored in three encodings: UTF-8 with a mark, Shift_JIS,
            // and UTF-8 without a mark.
            string bom = Path.Combine(dir, "bom.txt"), sjis = Path.Combine(dir, "sjis.txt"), plain = Path.Combine(dir, "plain.txt");
            File.WriteAllText(bom, "いろは", new UTF8Encoding(true));
            File.WriteAllText(sjis, "にほへ", Encoding.GetEncoding("shift_jis"));
            File.WriteAllText(plain, "とちり", new UTF8Encoding(false));
            Ui.Run(() =>
            {
                var form = Start(out var memo);
                // One text file dropped on the empty memo is accepted with Copy and becomes its
                // text.
                Assert.Equal(DragDropEffects.Copy, Memo.DropFiles(memo, bom));
                Assert.Equal("いろは", memo.Text);
                // Two more files are appended, each on its own line after the existing text, in
                // the order given.
                Memo.DropFiles(memo, sjis, plain);
                Assert.Equal("いろは\nにほへ\nとちり", memo.Text.Replace("\r\n", "\n"));
                // A drop that mixes a text file with a PNG is refused as a whole.
                Assert.Equal(DragDropEffects.None, Memo.DropFiles(memo, plain, Memo.Png(dir, "p.png", 4, Color.Red)));
                form.Dispose();
            });
        }

        [Fact]
        public void ContextMenuPasteFollowsTheClipboardAndActsOnItsBox()
        {
            Ui.Run(() =>
            {
                var form = Start(out var memo);
                var paste = form.Field<ToolStripMenuItem>("pasteTextMenuItem");
                Clipboard.Clear();
                // A right mouse-down on the memo refreshes pasteTextMenuItem from the clipboard:
                // it is disabled while the clipboard is empty and enabled once it holds text.
                Memo.Raise(memo, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Assert.False(paste.Enabled);
                Clipboard.SetText("x");
                Memo.Raise(memo, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Assert.True(paste.Enabled);

                // The same menu acts on whichever box was right-clicked. A cut on fileNameBox,
                // with all of it selected, empties the box and copies "trip", and paste then puts
                // it back.
                var name = form.Field<TextBox>("fileNameBox");
                name.Text = "trip";
                name.SelectAll();
                Memo.Raise(name, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Assert.True(form.Field<ToolStripMenuItem>("cutMenuItem").Enabled);
                form.Field<ToolStripMenuItem>("cutMenuItem").PerformClick();
                Assert.Equal("", name.Text);
                Assert.Equal("trip", Clipboard.GetText());
                form.Field<ToolStripMenuItem>("pasteTextMenuItem").PerformClick();
                Assert.Equal("trip", name.Text);
                form.Dispose();
            });
        }

        [Fact]
        public void RightClickOnTheMemoAndTheNameBoxesOpensTheProgramsMenu()
        {
            Ui.Run(() =>
            {
                var form = Start(out var memo, "S0");
                string dir = Memo.NewFolder();
                // Two pictures are dropped so that page names 0 and 1 exist for the loop.
                Memo.DropFiles(form.Field<PictureBox>("ImageBox"), Memo.Png(dir, "a.png", 4, Color.Red), Memo.Png(dir, "b.png", 4, Color.Red));
                var menu = form.Field<ContextMenuStrip>("cmsText");
                // Each of the four boxes must show cmsText when it gets the message. The menu is
                // closed before the next box is tried.
                foreach (var box in new Control[] { memo, form.Field<TextBox>("fileNameBox"), form.PageName(0), form.PageName(1) })
                {
                    // Mono's own TextBox menu (which its ContextMenu hides) would win over the program's, and wait for a click
                    Assert.Null(typeof(Control).GetField("context_menu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    // WM_CONTEXTMENU, which Mono sends to the box on a right-click
                    var click = Message.Create(box.Handle, 0x7B, box.Handle, (IntPtr)(-1));
                    // WndProc is protected, so reflection invokes it directly with the built
                    // message.
                    typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { click });
                    Memo.Pump();
                    Assert.True(menu.Visible);
                    menu.Close();
                }
                form.Dispose();
            });
        }

        [Fact]
        public void EncodingRules()
        {
            // DetectBom looks only at the leading mark: EF BB BF gives UTF-8, FF FE gives
            // little-endian UTF-16, and FE FF gives big-endian UTF-16.
            Assert.Equal(Encoding.UTF8.CodePage, EncodingDetector.DetectBom(new byte[] { 0xEF, 0xBB, 0xBF, 0x41 }).CodePage);
            Assert.Equal(Encoding.Unicode.CodePage, EncodingDetector.DetectBom(new byte[] { 0xFF, 0xFE, 0x41, 0 }).CodePage);
            Assert.Equal(Encoding.BigEndianUnicode.CodePage, EncodingDetector.DetectBom(new byte[] { 0xFE, 0xFF, 0, 0x41 }).CodePage);
            // FF FE 00 00 is read as the four-byte UTF-32 mark rather than as UTF-16 followed by a
            // zero character, so the longer mark wins over its two-byte prefix.
            Assert.Equal(Encoding.UTF32.CodePage, EncodingDetector.DetectBom(new byte[] { 0xFF, 0xFE, 0, 0 }).CodePage);
            Assert.Equal(12001, EncodingDetector.DetectBom(new byte[] { 0, 0, 0xFE, 0xFF }).CodePage);
            // Bytes with no mark give null, not a default encoding.
            Assert.Null(EncodingDetector.DetectBom(new byte[] { 0x41 }));
            // Detect judges the bytes themselves when there is no mark: valid UTF-8 is reported as
            // UTF-8, and the Shift_JIS bytes of "あいう" as the code page asserted.
            Assert.Equal(Encoding.UTF8.CodePage, EncodingDetector.Detect(Encoding.UTF8.GetBytes("あ")).CodePage);
            Assert.Equal(932, EncodingDetector.Detect(Encoding.GetEncoding("shift_jis").GetBytes("あいう")).CodePage);
        }
    }
}
