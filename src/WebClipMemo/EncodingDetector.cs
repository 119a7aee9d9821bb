/*
 * Chooses a text encoding for a byte array. DetectBom compares the leading bytes with five
 * byte-order marks and returns null when none matches. Detect, for BOM-less bytes, runs a strict
 * UTF-8 decode only as a test and falls back to a code page named in the string table when that
 * decode fails. Both methods rely on StartsWith, which checks a prefix and treats a too-short
 * array as no match.
 */
namespace WebClipMemo
{
    using System;
    using System.Text;

    /// <summary>
    /// テキストファイルの文字コード判定クラスです
    /// </summary>
    internal static class EncodingDetector
    {
        /// <summary>
        /// BOM から文字コードを判定します (BOM が無ければ null)
        /// </summary>
        public static Encoding DetectBom(byte[] bytes)
        {
            if (StartsWith(bytes, 0xEF, 0xBB, 0xBF))
            {
                // The true argument makes the returned encoding report the EF BB BF preamble,
                // matching the mark that was found.
                return new UTF8Encoding(true);
            }
            // UTF-32 LE の BOM は UTF-16 LE の BOM で始まるので先に調べる
            if (StartsWith(bytes, 0xFF, 0xFE, 0x00, 0x00))
            {
                // Arguments are (bigEndian: false, byteOrderMark: true), so this is little-endian
                // UTF-32 with a BOM.
                return new UTF32Encoding(false, true);
            }
            if (StartsWith(bytes, 0x00, 0x00, 0xFE, 0xFF))
            {
                return new UTF32Encoding(true, true);
            }
            // Safe only after the UTF-32 test above: bytes FF FE 00 00 would also match this
            // two-byte prefix.
            if (StartsWith(bytes, 0xFF, 0xFE))
            {
                return new UnicodeEncoding(false, true);
            }
            if (StartsWith(bytes, 0xFE, 0xFF))
            {
                return new UnicodeEncoding(true, true);
            }
            return null;
        }

        /// <summary>
        /// BOM の無いテキストの文字コードを判定します (UTF-8 として正しければ UTF-8、それ以外は Shift_JIS)
        /// </summary>
        public static Encoding Detect(byte[] bytes)
        {
            try
            {
                // throwOnInvalidBytes is true, so any invalid byte sequence throws; the decoded
                // string is thrown away. An empty array decodes without error and so comes out as
                // UTF-8.
                new UTF8Encoding(false, true).GetString(bytes);
                // A separate non-throwing instance without a BOM is returned, so later decoding
                // with it replaces bad bytes instead of throwing.
                return new UTF8Encoding(false);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding(Resources.StringTable.GetString30());
            }
        }

        private static bool StartsWith(byte[] bytes, params byte[] mark)
        {
            // This length check keeps the loop in range: a one-byte array tested against the
            // two-byte mark FF FE returns false here instead of throwing.
            if (bytes.Length < mark.Length)
            {
                return false;
            }
            for (int i = 0; i < mark.Length; i++)
            {
                if (bytes[i] != mark[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
