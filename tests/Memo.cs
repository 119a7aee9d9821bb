using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WebClipMemo.Tests
{
    /// <summary>Starts the memo window as the program does and plays a user's actions on it.</summary>
    internal static class Memo
    {
        public static readonly string Ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebClipMemo.ini");

        /// <summary>Edit mode (StartEdit on) in the view of the viewer token: S1 text, S2 images, else both.</summary>
        public static string Edit(string viewer = "S364", string more = "") => "[S486]\nS487=S481\nS488=" + viewer + "\n" + more;

        public static Form1 Start(string ini)
        {
            if (ini == null) File.Delete(Ini); else File.WriteAllText(Ini, ini);
            var form = new Form1();
            form.Show();
            Pump();
            return form;
        }

        public static void Pump()
        {
            for (int i = 0; i < 10; i++) Application.DoEvents();
        }

        public static T Field<T>(this Form1 form, string name) => Ui.Get<T>(form, name);

        public static void Press(this Form1 form, string item)
        {
            var field = Ui.Get<object>(form, item);
            // Mono's PerformClick clicks a disabled toolbar button too; a user can't
            if (field is ToolStripItem tsi) { if (tsi.Enabled) tsi.PerformClick(); } else ((Button)field).PerformClick();
            Pump();
        }

        /// <summary>Raises the control's drag events as a drop of data; returns the effect DragEnter chose.</summary>
        public static DragDropEffects Drop(Control target, IDataObject data, bool dropIt = true)
        {
            var args = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            Raise(target, "OnDragEnter", args);
            if (dropIt && args.Effect == DragDropEffects.Copy) Raise(target, "OnDragDrop", args);
            Pump();
            return args.Effect;
        }

        public static DragDropEffects DropFiles(Control target, params string[] files) => Drop(target, new DataObject(DataFormats.FileDrop, files));

        /// <summary>A key press sent to the control as the message loop sends it.</summary>
        public static void Key(Control target, Keys key)
        {
            var down = Message.Create(target.Handle, 0x0100, (IntPtr)(int)key, IntPtr.Zero);
            if (!target.PreProcessMessage(ref down))
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { down });
            Pump();
        }

        public static void Raise(Control target, string method, EventArgs args)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { args });
        }

        /// <summary>Puts text on the clipboard from another program (xclip), as a copy in another window does.</summary>
        public static void CopyElsewhere(string text)
        {
            // Mono asks the owner for every format this process has put on the clipboard, and xclip answers
            // each with its text; a format once holding a serializable object would then be deserialized.
            // Forget that, as if the owner refused the formats it doesn't offer.
            foreach (var name in new[] { "System.String", DataFormats.FileDrop })
                typeof(DataFormats.Format).GetField("is_serializable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(DataFormats.GetFormat(name), false);
            var xclip = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xclip", "-selection clipboard") { UseShellExecute = false, RedirectStandardInput = true });
            xclip.StandardInput.Write(text);
            xclip.StandardInput.Close();
            xclip.WaitForExit();
            // xclip's child takes the clipboard after the parent exits: wait until it holds the text,
            // answering the X server meanwhile while this process still holds it
            for (int i = 0; i < 100; i++)
            {
                var read = System.Threading.Tasks.Task.Run(() => Run("xclip", "-o -selection clipboard"));
                while (!read.Wait(10)) Application.DoEvents();
                if (read.Result == text) break;
            }
        }

        private static string Run(string program, string arguments)
        {
            var run = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = run.StandardOutput.ReadToEnd();
            run.WaitForExit();
            return output;
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wcm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A PNG of the given size and colour.</summary>
        public static string Png(string dir, string name, int size, Color color)
        {
            string path = Path.Combine(dir, name);
            using (var b = new Bitmap(size, size))
            {
                using (var g = Graphics.FromImage(b)) g.Clear(color);
                b.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>A file with an image's name that holds no image.</summary>
        public static string NoImage(string dir, string name)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "no image");
            return path;
        }

        /// <summary>The page name box, title and picture of page i.</summary>
        public static TextBox PageName(this Form1 form, int i) => (TextBox)Page(form, i, "S27");
        public static PictureBox PagePicture(this Form1 form, int i) => (PictureBox)Page(form, i, "S15");

        private static Control Page(Form1 form, int i, string name)
        {
            var tabs = form.Field<TabControl>("PageTabs");
            tabs.SelectedIndex = i;
            Pump();
            return tabs.TabPages[i].Controls.Find(name, true).First();
        }
    }
}
