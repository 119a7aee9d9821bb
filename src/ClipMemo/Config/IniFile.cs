/*
 * Keeps the window position and size, font size, save location, image format and option flags in a
 * private profile (INI) file, using the kernel32 profile functions. ResolveIniPath fills the
 * shared static path. SaveSettings and LoadSettings pass that path to every call, so
 * ResolveIniPath must run before either of them. Values travel through static members of Form1:
 * SaveSettings writes their current values out, and LoadSettings reads them back, putting in a
 * default for each key the file lacks. Section names, key names, the default marker and the two
 * flag strings all come from the string table, so both methods must use the same entries for a
 * value to round-trip.
 */
namespace ClipMemo.Config
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using WebClipMemo;

    /// <summary>
    /// INI クラスです
    /// </summary>
    internal class IniFile
    {
        /// <summary>
        /// INI ファイルのパス
        /// </summary>
        private static string iniPath;

        /// <summary>
        /// INI ファイルから値を読み込む Win32 API 関数
        /// </summary>
        /// <param name="lpAppName">セクション名</param>
        /// <param name="lpKeyName">キー名</param>
        /// <param name="lpDefault">規定値</param>
        /// <param name="lpReturnedString">セクション内の指定したキー名に対応するキーの値が格納される文字列ポインタへのポインタ</param>
        /// <param name="nSize">lpReturnedString バッファーのサイズ</param>
        /// <param name="lpFileName">INIファイルのパス</param>
        /// <returns>戻り値 ＞ ０以下は読み込みに失敗</returns>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString")]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// INI ファイルから整数値を読み込む Win32 API 関数
        /// </summary>
        /// <param name="lpAppName">セクション名</param>
        /// <param name="lpKeyName">キー名</param>
        /// <param name="lpDefault">規定値</param>
        /// <param name="lpFileName">INIファイルのパス</param>
        /// <returns>読み込んだ整数値</returns>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileInt")]
        public static extern uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int lpDefault, string lpFileName);

        /// <summary>
        /// INI ファイルに値を書き込む Win32 API 関数
        /// </summary>
        /// <param name="lpAppName">セクション名</param>
        /// <param name="lpKeyName">キー名</param>
        /// <param name="lpString">値</param>
        /// <param name="lpFileName">INIファイルのパス</param>
        /// <returns>戻り値 ＞ ０以下は書き込みに失敗</returns>
        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileString")]
        public static extern uint WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// INIファイルのパスを作成
        /// </summary>
        public static void ResolveIniPath()
        {
            // The location of the running assembly is the starting point; its base name and its
            // folder are split out below.
            string exePath = Assembly.GetExecutingAssembly().Location;
            string exeFile = System.IO.Path.GetFileNameWithoutExtension(exePath);
            // The INI file name is the executable's base name with a table string appended, so
            // renaming the executable changes which file is read and written.
            string iniFile = exeFile + Resources.StringTable.GetString464();
            string directoryPath = System.IO.Path.GetDirectoryName(exePath);
            // The folder is compared with a table string ignoring case (third argument true); only
            // a match of the whole folder path takes this branch.
            if (string.Compare(directoryPath, Resources.StringTable.GetString465(), true) == 0)
            {
                // 特定のフォルダから起動された場合
                string strMsg = Resources.StringTable.GetString466() + Environment.NewLine + Resources.StringTable.GetString467();
                // The message box blocks until the user presses OK, and only then is the path
                // assigned.
                MessageBox.Show(strMsg, Resources.StringTable.GetString468(), MessageBoxButtons.OK);
                // In this branch the path is a fixed table string instead of one built from the
                // executable's folder.
                iniPath = Resources.StringTable.GetString0();
            }
            else
            {
                // 通常
                iniPath = directoryPath + Resources.StringTable.GetString60() + iniFile;
            }
        }

        /// <summary>
        /// INI ファイルへ各種設定値を書き込み
        /// </summary>
        public static void SaveSettings()
        {
            // Form位置・サイズ
            WritePrivateProfileString(Resources.StringTable.GetString469(), Resources.StringTable.GetString470(), Form1.FormLeft.ToString(), iniPath);   // アプリケーション位置X
            // Each number is written as its decimal text; LoadSettings reads the same section and
            // key pairs back as integers through GetPrivateProfileInt.
            WritePrivateProfileString(Resources.StringTable.GetString469(), Resources.StringTable.GetString471(), Form1.FormTop.ToString(), iniPath);    // アプリケーション位置Y
            // Size goes to a different section from position; the table string used as this
            // section's name is reused on the next write as the key for the font size.
            WritePrivateProfileString(Resources.StringTable.GetString472(), Resources.StringTable.GetString473(), Form1.FormWidth.ToString(), iniPath); // アプリケーションサイズW
            WritePrivateProfileString(Resources.StringTable.GetString472(), Resources.StringTable.GetString474(), Form1.FormHeight.ToString(), iniPath);// アプリケーションサイズH
            // A stored font size of 0 is read back as 8 by LoadSettings.
            WritePrivateProfileString(Resources.StringTable.GetString475(), Resources.StringTable.GetString472(), Form1.FontSize.ToString(), iniPath); // アプリケーション文字サイズ

            // 保存場所
            WritePrivateProfileString(Resources.StringTable.GetString476(), Resources.StringTable.GetString477(), Form1.SavePlace, iniPath);
            // Both strings share one section under separate keys and are written as they are, with
            // no conversion.
            WritePrivateProfileString(Resources.StringTable.GetString476(), Resources.StringTable.GetString478(), Form1.PicImageFormat, iniPath);

            // オプション画面表示設定
            if (Form1.ToolbarDisp == true)
            {
                // Each flag is stored as one of two table strings: GetString481 for true,
                // GetString482 for false. LoadSettings compares the text it reads against exactly
                // these strings.
                WritePrivateProfileString(Resources.StringTable.GetString479(), Resources.StringTable.GetString480(), Resources.StringTable.GetString481(), iniPath);
            }
            else
            {
                WritePrivateProfileString(Resources.StringTable.GetString479(), Resources.StringTable.GetString480(), Resources.StringTable.GetString482(), iniPath);
            }

            // The picture-name flag uses the same two strings, in the same section as the toolbar
            // flag.
            if (Form1.PicturenameDisp == true)
            {
                WritePrivateProfileString(Resources.StringTable.GetString479(), Resources.StringTable.GetString483(), Resources.StringTable.GetString481(), iniPath);
            }
            else
            {
                WritePrivateProfileString(Resources.StringTable.GetString479(), Resources.StringTable.GetString483(), Resources.StringTable.GetString482(), iniPath);
            }

            // The linked-search flag has its own section but the same true and false strings.
            if (Form1.LinkedSearch == true)
            {
                WritePrivateProfileString(Resources.StringTable.GetString484(), Resources.StringTable.GetString485(), Resources.StringTable.GetString481(), iniPath);
            }
            else
            {
                WritePrivateProfileString(Resources.StringTable.GetString484(), Resources.StringTable.GetString485(), Resources.StringTable.GetString482(), iniPath);
            }

            // オプション起動設定
            if (Form1.StartEdit == true)
            {
                // The start-edit flag is encoded the same way, but LoadSettings treats a missing
                // key as false for this flag, unlike the three flags above.
                WritePrivateProfileString(Resources.StringTable.GetString486(), Resources.StringTable.GetString487(), Resources.StringTable.GetString481(), iniPath);
            }
            else
            {
                WritePrivateProfileString(Resources.StringTable.GetString486(), Resources.StringTable.GetString487(), Resources.StringTable.GetString482(), iniPath);
            }

            // StartViewer is written as it is, in the startup section next to the start-edit flag.
            WritePrivateProfileString(Resources.StringTable.GetString486(), Resources.StringTable.GetString488(), Form1.StartViewer, iniPath);
        }

        /// <summary>
        /// INI ファイルから各種設定値を呼び出し
        /// </summary>
        public static void LoadSettings()
        {
            // グローバル変数設定
            StringBuilder lpString = new StringBuilder();   // 戻り値格納用
            // One builder is reused for every string read, and each call overwrites its contents.
            // Its capacity of 256 is passed as the buffer size, so a stored value longer than 255
            // characters comes back truncated by the API.
            lpString.Capacity = 256;    // 初期化

            // Form位置・サイズ
            Form1.FormLeft = (int)GetPrivateProfileInt(Resources.StringTable.GetString469(), Resources.StringTable.GetString470(), 0, iniPath);   // アプリケーション位置X
            // A missing position or size key reads as 0, the default passed in, and the unsigned
            // result is cast to int.
            Form1.FormTop = (int)GetPrivateProfileInt(Resources.StringTable.GetString469(), Resources.StringTable.GetString471(), 0, iniPath);    // アプリケーション位置Y
            Form1.FormWidth = (int)GetPrivateProfileInt(Resources.StringTable.GetString472(), Resources.StringTable.GetString473(), 0, iniPath);  // アプリケーションサイズW
            Form1.FormHeight = (int)GetPrivateProfileInt(Resources.StringTable.GetString472(), Resources.StringTable.GetString474(), 0, iniPath);// アプリケーションサイズH

            // The font size is read with 0 as the default, so a missing key and a stored 0 give
            // the same result.
            int val = (int)GetPrivateProfileInt(Resources.StringTable.GetString475(), Resources.StringTable.GetString472(), 0, iniPath); // アプリケーション文字サイズ
            // A result of 0 becomes 8. Any other value is used as read: a stored 11 gives a font
            // size of 11.
            if (val == 0)
            {
                Form1.FontSize = 8;
            }
            else
            {
                Form1.FontSize = val;
            }

            // 保存場所
            GetPrivateProfileString(Resources.StringTable.GetString476(), Resources.StringTable.GetString477(), Resources.StringTable.GetString489(), lpString, (uint)lpString.Capacity, iniPath);
            // GetString489 is passed as the default, so getting it back means the key was absent,
            // or held that exact text. In that case the current user's desktop folder is used.
            if (lpString.ToString() == Resources.StringTable.GetString489())
            {
                Form1.SavePlace = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            else
            {
                Form1.SavePlace = lpString.ToString();
            }

            // 画像形式（ファイル指定時）
            GetPrivateProfileString(Resources.StringTable.GetString476(), Resources.StringTable.GetString478(), Resources.StringTable.GetString489(), lpString, (uint)lpString.Capacity, iniPath);
            // Same default-marker test: a missing image format falls back to another table string.
            if (lpString.ToString() == Resources.StringTable.GetString489())
            {
                Form1.PicImageFormat = Resources.StringTable.GetString385();
            }
            else
            {
                Form1.PicImageFormat = lpString.ToString();
            }

            // オプション画面表示設定
            GetPrivateProfileString(Resources.StringTable.GetString479(), Resources.StringTable.GetString480(), Resources.StringTable.GetString489(), lpString, (uint)lpString.Capacity, iniPath);
            // A missing key or the true string gives true. Any other text gives false, including
            // the false string and a value that differs only in case or spacing, because ==
            // compares ordinally and is case-sensitive.
            if (lpString.ToString() == Resources.StringTable.GetString489() || lpString.ToString() == Resources.StringTable.GetString481())
            {
                Form1.ToolbarDisp = true;
            }
            else
            {
                Form1.ToolbarDisp = false;
            }

            GetPrivateProfileString(Resources.StringTable.GetString479(), Resources.StringTable.GetString483(), Resources.StringTable.GetString489(), lpString, (uint)lpString.Capacity, iniPath);
            // Same rule for the picture-name flag: default true, and only the exact true string
            // keeps it true.
            if (lpString.ToString() == Resources.StringTable.GetString489() || lpString.ToString() == Resources.StringTable.GetString481())
            {
                Form1.PicturenameDisp = true;
            }
            else
            {
                Form1.PicturenameDisp = false;
            }

            GetPrivateProfileString(Resources.StringTable.GetString484(), Resources.StringTable.GetString485(), Resources.StringTable.GetString489(), lpString, (uint)lpString.Capacity, iniPath);
            // Same rule for linked search.
            if (lpString.ToString() == Resources.StringTable.GetString489() || lpString.ToString() == Resources.StringTable.GetString481())
            {
                Form1.LinkedSearch = true;
            }
            else
            {
                Form1.LinkedSearch = false;
            }

            // オプション起動設定
            GetPrivateProfileString(Resources.StringTable.GetString486(), Resources.StringTable.GetString487(), Resources.StringTable.GetString489(), lpString, (uint)lpString.Capacity, iniPath);
            // The default is reversed here: a missing key or the false string gives false, and
            // anything else, including the true string, gives true.
            if (lpString.ToString() == Resources.StringTable.GetString489() || lpString.ToString() == Resources.StringTable.GetString482())
            {
                Form1.StartEdit = false;
            }
            else
            {
                Form1.StartEdit = true;
            }

            GetPrivateProfileString(Resources.StringTable.GetString486(), Resources.StringTable.GetString488(), Resources.StringTable.GetString489(), lpString, (uint)lpString.Capacity, iniPath);
            // StartViewer falls back to a table string only when the key is missing; a key that is
            // present is taken as is.
            if (lpString.ToString() == Resources.StringTable.GetString489())
            {
                Form1.StartViewer = Resources.StringTable.GetString364();
            }
            else
            {
                Form1.StartViewer = lpString.ToString();
            }
        }
    }
}
