/*
 * Checks start-up and shutdown against the settings file: a prepared settings text must show up as
 * window bounds, font size, toolbar layout and read-only state, closing must write the bounds
 * back, and a changed memo must be confirmed before closing. The last test drives the IniFile
 * functions directly on a fresh file. Each UI test runs its body on the shared UI thread through
 * Ui.Run.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ClipMemo.Config;
using Xunit;

namespace WebClipMemo.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartTakesThePreparedIni()
        {
            Ui.Run(() =>
            {
                // The numbers 40, 30, 600 and 500 in this text are the ones the next assertion
                // expects as the window bounds, and 12 is the expected memo font size.
                var form = Memo.Start("[S469]\nS470=40\nS471=30\n[S472]\nS473=600\nS474=500\n[S475]\nS472=12\n[S479]\nS480=S482\n");
                Assert.Equal(new Rectangle(40, 30, 600, 500), form.Bounds);
                Assert.Equal(12f, form.Field<TextBox>("TextBox1").Font.Size);
                Assert.False(form.Field<ToolStrip>("ToolStrip1").Visible);
                var commands = form.Field<ToolStrip>("ToolStrip2");
                // Mapping the strip's own origin into form client coordinates gives Y 0 only when
                // the command strip sits flush at the top, as expected with ToolStrip1 hidden.
                Assert.Equal(0, form.PointToClient(commands.PointToScreen(Point.Empty)).Y);
                // The file-name panel is expected to start right under the command strip, at a Top
                // equal to the strip's height.
                Assert.Equal(commands.Height, form.Field<Panel>("fileNamePanel").Top);
                // No StartEdit key: explanation mode, the memo read-only and closed to drops.
                Assert.True(form.Field<TextBox>("TextBox1").ReadOnly);
                Assert.False(form.Field<TextBox>("TextBox1").AllowDrop);
                form.Dispose();
            });
        }

        [Fact]
        public void CloseWritesTheWindowBoundsToTheIni()
        {
            Ui.Run(() =>
            {
                var form = Memo.Start(null);
                form.Bounds = new Rectangle(12, 34, 520, 610);
                Memo.Pump();
                form.Close();
                string ini = File.ReadAllText(Memo.Ini);
                // Only text fragments are checked, so the four bounds must appear as key=value
                // lines anywhere in the file, whatever section holds them.
                Assert.Contains("S470=12", ini);
                Assert.Contains("S471=34", ini);
                Assert.Contains("S473=520", ini);
                Assert.Contains("S474=610", ini);
            });
        }

        [Fact]
        public void CloseAsksWhenTheMemoChangedAndCancelKeepsTheWindow()
        {
            Ui.Run(() =>
            {
                var form = Memo.Start(Memo.Edit());
                form.Field<TextBox>("TextBox1").Text = "unsaved";
                // Deleting the file first makes its reappearance the sign that closing went
                // through and wrote settings.
                File.Delete(Memo.Ini);
                // The answer is queued before Close because Close blocks in the modal confirmation
                // until the timer answers it.
                Ui.Answer(Ui.Cancel);
                form.Close();
                Memo.Pump();
                // Cancel must leave the form open and nothing written; OK then lets the second
                // Close finish and write the file.
                Assert.False(form.IsDisposed);
                Assert.False(File.Exists(Memo.Ini));
                Ui.Answer(Ui.Ok);
                form.Close();
                Assert.True(File.Exists(Memo.Ini));
            });
        }

        [Fact]
        public void IniStandInCreatesUpdatesInPlaceAndFallsBackToTheDefault()
        {
            string path = Path.Combine(Memo.NewFolder(), "t.ini");
            var value = new StringBuilder(256);
            IniFile.GetPrivateProfileString("A", "k", "none", value, 256, path);
            Assert.Equal("none", value.ToString());
            Assert.Equal(7u, IniFile.GetPrivateProfileInt("A", "k", 7, path));

            IniFile.WritePrivateProfileString("A", "k", "1", path);
            IniFile.WritePrivateProfileString("B", "k", "2", path);
            IniFile.WritePrivateProfileString("A", "j", "3", path);
            // Rewriting A/k replaces its value where it stands, while the new key j went to the
            // end of section A, before section B, as the expected text shows.
            IniFile.WritePrivateProfileString("A", "k", "-4", path);
            Assert.Equal("[A]\nk=-4\nj=3\n[B]\nk=2\n", File.ReadAllText(path));
            // Lookup ignores case in both section and key, and the unsigned result gives -4 back
            // when cast to int.
            Assert.Equal(-4, (int)IniFile.GetPrivateProfileInt("a", "K", 0, path));
            IniFile.GetPrivateProfileString("B", "missing", "none", value, 256, path);
            Assert.Equal("none", value.ToString());
        }
    }
}
