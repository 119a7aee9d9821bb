/*
 * Exercises the settings dialog opened by btnSetting, and the help windows. In each test the
 * lambda given to Ui.Answer works on the dialog as Form4: it reads what the dialog shows, changes
 * its controls and presses its accept or cancel button. OK must change the toolbar, page panel,
 * font size and image extension at once and keep them after a restart from the saved ini file.
 * Cancel must change none of them. Switching the toolbar either way must leave the strips stacked
 * with no gap, which AssertStrips checks by hit-testing points.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WebClipMemo.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void OkAppliesTheChoicesAtOnceAndTheyPersist()
        {
            Ui.Run(() =>
            {
                string folder = Memo.NewFolder();
                // The new folder is passed inside the settings text given to Memo.Edit, and the
                // later save writes into it.
                var form = Memo.Start(Memo.Edit("S0", "[S476]\nS477=" + folder + "\n"));
                bool shownPng = false, shownToolbar = false;
                Ui.Answer(d =>
                {
                    var settings = (Form4)d;
                    // Before anything is changed, the dialog is expected to show FormatFourthRadio
                    // and ToolbarCheckBox checked.
                    shownPng = settings.FormatFourthRadio.Checked;
                    shownToolbar = settings.ToolbarCheckBox.Checked;
                    settings.FormatThirdRadio.Checked = true;
                    settings.ToolbarCheckBox.Checked = false;
                    settings.PicturenameCheckBox.Checked = false;
                    settings.FontSizeUpDown.Value = 14;
                    ((Button)settings.AcceptButton).PerformClick();
                });
                form.Press("btnSetting");
                Assert.True(shownPng && shownToolbar);
                // After OK, ToolStrip1 and PagePanel are hidden and the memo font is 14 at once,
                // with no restart.
                Assert.False(form.Field<ToolStrip>("ToolStrip1").Visible);
                Assert.False(form.Field<Panel>("PagePanel").Visible);
                Assert.Equal(14f, form.Field<TextBox>("TextBox1").Font.Size);
                using (var g = form.CreateGraphics()) g.MeasureString("memo", form.Field<TextBox>("TextBox1").Font);
                // Choosing FormatThirdRadio shows the .jpg extension.
                Assert.Equal(".jpg", form.Field<Label>("ExtensionLabel").Text);
                Memo.DropFiles(form.Field<PictureBox>("ImageBox"), Memo.Png(Memo.NewFolder(), "a.png", 8, System.Drawing.Color.Red));
                form.Field<TextBox>("fileNameBox").Text = "j";
                Ui.Answer(Ui.Ok, Ui.Ok);
                form.Press("btnSave");
                // Saving memo j with one page writes j.txt and j_(001).jpg, so the picture takes
                // the chosen format's extension.
                Assert.Equal(new[] { "j.txt", "j_(001).jpg" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
                form.Close();

                // A new form started from the saved ini must keep the toolbar hidden and the 14
                // point font, and its dialog must show FormatThirdRadio checked and picture names
                // off.
                form = Memo.Start(File.ReadAllText(Memo.Ini));
                Assert.False(form.Field<ToolStrip>("ToolStrip1").Visible);
                Assert.Equal(14f, form.Field<TextBox>("TextBox1").Font.Size);
                bool shownJpeg = false, shownNames = true;
                Ui.Answer(d =>
                {
                    shownJpeg = ((Form4)d).FormatThirdRadio.Checked;
                    shownNames = ((Form4)d).PicturenameCheckBox.Checked;
                    ((Form4)d).CancelButton.PerformClick();
                });
                form.Press("btnSetting");
                Assert.True(shownJpeg);
                Assert.False(shownNames);
                form.Dispose();
            });
        }

        [Fact]
        public void EachStripIsWholeWithTheToolbarOffAtStartOrSwitchedEitherWay()
        {
            Ui.Run(() =>
            {
                // The toolbar is off from the start, then switched on and off again through the
                // dialog, and the strips are checked after each step.
                var form = Memo.Start(Memo.Edit("S0", "[S479]\nS480=S482\n"));
                AssertStrips(form, false);
                foreach (bool toolbar in new[] { true, false })
                {
                    Ui.Answer(d =>
                    {
                        ((Form4)d).ToolbarCheckBox.Checked = toolbar;
                        ((Button)d.AcceptButton).PerformClick();
                    });
                    form.Press("btnSetting");
                    AssertStrips(form, toolbar);
                }
                form.Dispose();
            });
        }

        /// <summary>The strips a click at the window's top finds, row by row: toolbar (25), command strip (41), name row.</summary>
        private static void AssertStrips(Form1 form, bool toolbar)
        {
            // With the toolbar shown, every row shifts down by 25. ToolStrip2 must then cover y 26
            // to 65 with fileNamePanel starting at 66; without the toolbar, ToolStrip2 covers 1 to
            // 40 and the panel starts at 41.
            int top = toolbar ? 25 : 0;
            if (toolbar) Assert.Same(form.Field<ToolStrip>("ToolStrip1"), At(form, new Point(10, 1)));
            Assert.Same(form.Field<ToolStrip>("ToolStrip2"), At(form, new Point(10, top + 1)));
            Assert.Same(form.Field<ToolStrip>("ToolStrip2"), At(form, new Point(10, top + 40)));
            Assert.Equal(top + 41, form.Field<Control>("fileNamePanel").Top);
        }

        /// <summary>
        /// Descends through the visible child under p, shifting p into each child's own
        /// coordinates, and returns the deepest control found. A point over no child returns parent
        /// itself.
        /// </summary>
        private static Control At(Control parent, Point p)
        {
            var child = parent.GetChildAtPoint(p, GetChildAtPointSkip.Invisible);
            return child == null ? parent : At(child, new Point(p.X - child.Left, p.Y - child.Top));
        }

        [Fact]
        public void CancelChangesNothing()
        {
            Ui.Run(() =>
            {
                var form = Memo.Start(Memo.Edit());
                Ui.Answer(d =>
                {
                    var settings = (Form4)d;
                    // After the format, toolbar and font size are changed, Cancel must leave the
                    // defaults: toolbar shown, 8 point font, .png and PicImageFormat "S385".
                    settings.FormatFirstRadio.Checked = true;
                    settings.ToolbarCheckBox.Checked = false;
                    settings.FontSizeUpDown.Value = 20;
                    settings.CancelButton.PerformClick();
                });
                form.Press("btnSetting");
                Assert.True(form.Field<ToolStrip>("ToolStrip1").Visible);
                Assert.Equal(8f, form.Field<TextBox>("TextBox1").Font.Size);
                Assert.Equal(".png", form.Field<Label>("ExtensionLabel").Text);
                Assert.Equal("S385", Form1.PicImageFormat);
                form.Dispose();
            });
        }

        [Fact]
        public void EachHelpWindowOpensOncePerLabel()
        {
            Ui.Run(() =>
            {
                var form = Memo.Start(Memo.Edit());
                // Pressing lblFileNameHint twice still leaves a single Form2. lblSaveHint opens a
                // single Form5, no taller than the primary screen.
                form.Press("lblFileNameHint");
                form.Press("lblFileNameHint");
                form.Press("lblSaveHint");
                Assert.Single(Application.OpenForms.OfType<Form2>());
                Assert.Single(Application.OpenForms.OfType<Form5>());
                Assert.True(Application.OpenForms.OfType<Form5>().First().Height <= Screen.PrimaryScreen.Bounds.Height);
                form.Dispose();
            });
        }
    }
}
