/*
 * Shows a folder browser dialog modally over the given owner and returns its DialogResult
 * unchanged; the options dialog reads SelectedPath only after OK.
 */
namespace WebClipMemo
{
    using System.Windows.Forms;

    /// <summary>
    /// フォルダ選択ダイアログ表示クラスです
    /// </summary>
    internal static class FolderDialogHelper
    {
        /// <summary>
        /// ダイアログを表示して結果を返します
        /// </summary>
        public static DialogResult ShowDialog(FolderBrowserDialog dialog, IWin32Window owner)
        {
            return dialog.ShowDialog(owner);
        }
    }
}
