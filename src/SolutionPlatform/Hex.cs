/*
 * Converts text to and from space-separated hex byte strings using the system default encoding.
 */
using System;
using System.Text;

namespace SolutionPlatform.Text
{
    /// <summary>
    /// 16进制文本的转换，形如"48 65 6C"，字节间以空格分隔。
    /// </summary>
    public static class Hex
    {
        public static byte[] HexStringToHexByte(string hexString)
        {
            // Any mix of spaces, tabs and line breaks separates tokens; empty input yields an
            // empty array.
            string[] parts = hexString.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] result = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                result[i] = Convert.ToByte(parts[i], 16);
            }
            return result;
        }

        public static string StringToHexString(string text)
        {
            // BitConverter gives "48-65"; swapping dashes for spaces yields the form the parser
            // accepts.
            return BitConverter.ToString(Encoding.Default.GetBytes(text)).Replace("-", " ");
        }

        public static string HexStringToString(string hexString)
        {
            return Encoding.Default.GetString(HexStringToHexByte(hexString));
        }
    }
}
