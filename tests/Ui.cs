/*
 * Gives the tests one background STA thread that runs every test body in turn, plus a way to
 * answer modal dialogs that the program opens during a body. Run posts a body to the queue drained
 * by that thread and blocks until it ends. Answer starts a WinForms timer on that thread that
 * answers dialogs as they appear, and Run stops all such timers after the body so none carries
 * into the next test. Set, Get and Call reach Form1's members by reflection.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WebClipMemo.Tests
{
    /// <summary>Runs test bodies on one UI thread and answers the program's modal dialogs.</summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        /// <summary>
        /// Filled by Answer and cleared by Run; when Answer is called from a body, both run on the
        /// UI thread, so the list needs no lock.
        /// </summary>
        private static readonly System.Collections.Generic.List<System.Windows.Forms.Timer> Timers = new System.Collections.Generic.List<System.Windows.Forms.Timer>();

        static Ui()
        {
            // Background, so the endless consuming loop does not keep the test process alive; STA,
            // as Windows Forms requires.
            var thread = new Thread(() => { foreach (var work in Queue.GetConsumingEnumerable()) work(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Queue.Add(() =>
                {
                    try { body(); } catch (Exception e) { error = e; }
                    finally
                    {
                        Timers.ForEach(t => t.Stop());
                        Timers.Clear();
                        done.Set();
                    }
                });
                done.Wait();
            }
            // The failure is rethrown on the calling thread inside a new exception, with the
            // original kept as the inner exception so its stack trace survives.
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>Hands each modal dialog that opens next, in turn, to one answer (which closes it).</summary>
        public static void Answer(params Action<Form>[] answers)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            Timers.Add(timer);
            // Forms already open at this point, such as the form under test, are never treated as
            // dialogs to answer.
            var handled = Application.OpenForms.Cast<Form>().ToList();
            int next = 0;
            timer.Tick += (s, e) =>
            {
                // A WinForms timer ticks inside the modal dialog's own message loop, which is how
                // an answer reaches a dialog while Close or another call is still blocked in it.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !handled.Contains(f) && f.Visible && f.Modal);
                if (dialog == null) return;
                handled.Add(dialog);
                // The counter moves and the timer stops before the answer runs; with two answers,
                // the first new dialog gets answers[0], the second answers[1], and then the ticks
                // end.
                if (++next == answers.Length) timer.Stop();
                answers[next - 1](dialog);
            };
            timer.Start();
        }

        public static readonly Action<Form> Ok = d => d.DialogResult = DialogResult.OK;
        public static readonly Action<Form> Cancel = d => d.DialogResult = DialogResult.Cancel;

        public static void Set(object target, string name, object value)
        {
            // GetField returns null for an unknown name, so a misspelt field fails here with a
            // NullReferenceException; the target is ignored for static fields.
            typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>Answers the open-file dialog with the given file.</summary>
        public static Action<Form> OpenFile(string path) => d =>
        {
            var all = new System.Collections.Generic.List<Control>();
            void Walk(Control c) { foreach (Control x in c.Controls) { all.Add(x); Walk(x); } }
            Walk(d);
            // The path goes into the first editable combo box in the dialog, and the button is
            // found only by its text Open.
            all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            all.OfType<Button>().First(b => b.Text == "Open").PerformClick();
        };

        public static T Get<T>(object target, string name)
        {
            var field = typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            // Only instance methods are searched, and an overloaded name makes GetMethod throw
            // AmbiguousMatchException.
            var method = typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return method.Invoke(target, args);
        }
    }
}
