using System;
using System.Text;

namespace SharedLibrary.Helper
{
    /// <summary>
    /// Conversion between hex text and bytes, as driver files and device replies write them.
    /// </summary>
    public static class HexEncoding
    {
        /// <summary>
        /// Turns hex text such as "0D0A" or "1b 5A" into bytes. Characters that are not hex digits
        /// are skipped and counted in discarded; an odd last digit is dropped.
        /// </summary>
        public static byte[] GetBytes(string hexString, out int discarded)
        {
            discarded = 0;
            StringBuilder digits = new StringBuilder(hexString.Length);
            foreach (char c in hexString)
            {
                if (Uri.IsHexDigit(c))
                    digits.Append(c);
                else
                    discarded++;
            }
            if (digits.Length % 2 != 0)
            {
                discarded++;
                digits.Length--;
            }
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(digits.ToString(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>
        /// Two upper-case hex digits, e.g. 10 gives "0A".
        /// </summary>
        public static string ToString(byte b)
        {
            return b.ToString("X2");
        }

        /// <summary>
        /// The bytes as hex digits with no separator, e.g. {13, 10} gives "0D0A".
        /// </summary>
        public static string ToString(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}
