/*
 * Checks the three view buttons and the window layout: each button shows its panes, disables
 * itself and shows only the buttons that fit its panes. A prepared start view must be restored,
 * pressing a view button must leave explanation mode, and resizing must keep the split layout and
 * a minimum height. Every body runs on the shared UI thread through Ui.Run.
 */
using System.Windows.Forms;
using Xunit;

namespace WebClipMemo.Tests
{
    public class ViewTests
    {
        [Theory]
        [InlineData("textViewButton", true, false)]
        [InlineData("imageViewButton", false, true)]
        [InlineData("textAndImageViewButton", true, true)]
        public void EachViewButtonShowsItsPanesAndIsTheDisabledOne(string button, bool text, bool images)
        {
            Ui.Run(() =>
            {
                var form = Memo.Start(Memo.Edit("S0"));
                form.Press(button);
                var split = form.Field<SplitContainer>("SplitContainer1");
                // For imageViewButton, Panel1 must be collapsed and Panel2 shown, the other two
                // view buttons stay enabled, deleteKeyButton hides and assignImageButton shows.
                Assert.Equal(text, !split.Panel1Collapsed);
                Assert.Equal(images, !split.Panel2Collapsed);
                foreach (var name in new[] { "textViewButton", "imageViewButton", "textAndImageViewButton" })
                    Assert.Equal(name != button, form.Field<ToolStripButton>(name).Enabled);
                Assert.Equal(text, form.Field<ToolStripButton>("deleteKeyButton").Visible);
                Assert.Equal(images, form.Field<ToolStripButton>("assignImageButton").Visible);
                form.Dispose();
            });
        }

        [Fact]
        public void StartEditOpensTheStartViewerView()
        {
            Ui.Run(() =>
            {
                var form = Memo.Start(Memo.Edit("S2"));
                // The start view here is the image-only one: its button is the disabled one and
                // the text pane is collapsed.
                Assert.False(form.Field<ToolStripButton>("imageViewButton").Enabled);
                Assert.True(form.Field<SplitContainer>("SplitContainer1").Panel1Collapsed);
                form.Dispose();
            });
        }

        [Fact]
        public void AViewButtonEndsExplanationMode()
        {
            Ui.Run(() =>
            {
                var form = Memo.Start(null);
                var memo = form.Field<TextBox>("TextBox1");
                // The memo starts read-only in explanation mode; any view button turns on editing
                // and dropping for both the memo and the image box.
                Assert.True(memo.ReadOnly);
                form.Press("textViewButton");
                Assert.False(memo.ReadOnly);
                Assert.True(memo.AllowDrop);
                Assert.True(form.Field<PictureBox>("ImageBox").AllowDrop);
                form.Dispose();
            });
        }

        [Fact]
        public void ResizeKeepsThePanesFilledTheSplitterAndTheMinimumHeight()
        {
            Ui.Run(() =>
            {
                var form = Memo.Start(Memo.Edit());
                var split = form.Field<SplitContainer>("SplitContainer1");
                var tabs = form.Field<TabControl>("PageTabs");
                // The splitter is set before the resize, so the check below shows the extra 150
                // pixels all went to Panel2 and none to Panel1.
                split.SplitterDistance = 200;
                Memo.Pump();
                form.Height += 150;
                Memo.Pump();
                Assert.Equal(200, split.SplitterDistance);
                Assert.Equal(form.ClientSize.Height, split.Bottom);
                Assert.Equal(split.Panel2.ClientSize, tabs.Size);
                var memo = form.Field<TextBox>("TextBox1");
                // The memo is expected to be 6 pixels shorter than its pane's client height.
                Assert.Equal(split.Panel1.ClientSize.Height - 6, memo.Height);

                form.Height = 100;
                Memo.Pump();
                // Asking for 100 leaves the form at 263, so the form keeps that height as its
                // floor, and the tab control must still fill Panel2.
                Assert.Equal(263, form.Height);
                Assert.Equal(split.Panel2.ClientSize, tabs.Size);
                form.Dispose();
            });
        }
    }
}
