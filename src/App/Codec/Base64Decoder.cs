/*
 * Turns Base64 text back into a string by reading the decoded bytes as UTF-16.
 */
using System;
using System.Text;
namespace App.Codec
{
	internal partial class Base64Decoder
	{
		internal static string DecodeBase64(string e)
		{
			// Convert.FromBase64String throws FormatException on malformed input and
			// ArgumentNullException on null.
			byte[] array = Convert.FromBase64String(e);
			// Encoding.Unicode is little-endian UTF-16, so each two bytes give one character.
			return Encoding.Unicode.GetString(array, 0, array.Length);
		}
	}
}
