/*
 * Declares nested types for Form1: a byte-packed, sequential layout of the Windows shell
 * file-operation structure for native calls, and three private enums naming confirmation sizes,
 * display states and status kinds.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebClipMemo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Field order and Pack = 1 must match what native code reads by offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        public struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.U4)] public int wFunc;
            /// <summary>
            /// The shell expects this path list to end with two null characters.
            /// </summary>
            public string pFrom;
            public string pTo;
            public short fFlags;
            [MarshalAs(UnmanagedType.Bool)] public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        private enum ConfirmKind
        {
            Compact,
            Normal,
            Expanded,
        }

        private enum DisplayState
        {
            Empty,
            Text,
            Image,
            TextAndImage,
            TextOnly,
            ImageOnly,
            None,
        }

        private enum StatusKind
        {
            Idle,
            Busy,
            Error,
        }

    }
}
