namespace ClipMemo.Config
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Program クラス
    /// このクラスはアプリケーションのメインクラスとして使用されます
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before the first window is created, or WinForms throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // The message loop runs until Form1 closes, so closing Form1 ends the application.
            Application.Run(new WebClipMemo.Form1());
        }
    }
}
