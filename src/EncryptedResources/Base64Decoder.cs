/*
 * Turns Base64 text back into a string by reading the decoded bytes as UTF-16 little-endian.
 */
using System;
using System.Text;

namespace EncryptedResources
{
    internal partial class Base64Decoder
    {
        internal static string DecodeBase64Unicode(string e)
        {
            // Throws FormatException if the input is not valid Base64.
            byte[] i = System.Convert.FromBase64String(e);
            return System.Text.Encoding.Unicode.GetString(i, 0, i.Length);
        }
    }
}
