using System;
using System.Text;

namespace TorteRo.Common
{
	public class BinaryConversionHelper
	{
		public static string ConvertUnicodeStringToUnicodeARTSBinary(string str)
		{
			StringBuilder sb = new StringBuilder();

			foreach (ushort u in str)
			{
				sb.AppendFormat("\\u{0,0:x4}", u);
			}

			return sb.ToString();
		}

		public static string ConvertUnicodeARTSBinaryToUnicodeString(string bin)
		{
			string[] binTokens = bin.Split(new string[] { "\\u" }, StringSplitOptions.None);

			if (binTokens.Length < 2)
			{
				throw new System.ArgumentException("Bad ARTSBinary format.");
			}

			if (binTokens[0] != string.Empty)
			{
				throw new System.ArgumentException("Bad ARTSBinary format. ARTSBinary must be begun \\u");
			}

			StringBuilder sb = new StringBuilder();

			for (int i = 1; i < binTokens.Length; i++)
			{
				string token = binTokens[i];

				if (token.Length != 4)
				{
					throw new System.ArgumentException("Bad ARTSBinary format.");
				}

				if (!ValidateARTSBinaryToken(token))
				{
					throw new System.ArgumentException("Bad ARTSBinary format.");
				}

				// Four hex digits give at most 0xffff, so the cast to char keeps the full value.
				int code = System.Convert.ToInt32(token, 16);

				sb.Append((char)code);
			}

			return sb.ToString();
		}


		//
		// Unicode文字列 -> UnicodeARTSBinary文字列 -> NIBBLE文字列 (Unicodeエンコーディング)
		//
		public static string ConvertUnicodeARTSBinaryToUnicodeNIBBLE(string bin)
		{
			string[] binTokens = bin.Split(new string[] { "\\u" }, StringSplitOptions.None);

			if (binTokens.Length < 2)
			{
				throw new System.ArgumentException("Bad ARTSBinary format.");
			}

			if (binTokens[0] != string.Empty)
			{
				throw new System.ArgumentException("Bad ARTSBinary format. ARTSBinary must be begun \\u");
			}

			StringBuilder sb = new StringBuilder();

			for (int i = 1; i < binTokens.Length; i++)
			{
				string token = binTokens[i];

				if (token.Length != 4)
				{
					throw new System.ArgumentException("Bad ARTSBinary format.");
				}

				if (!ValidateARTSBinaryToken(token))
				{
					throw new System.ArgumentException("Bad ARTSBinary format.");
				}

				int code = System.Convert.ToInt32(token, 16);

				sb.Append((char)code);
			}

			string unicodeString = sb.ToString();

			byte[] bytes = System.Text.Encoding.Unicode.GetBytes(unicodeString);

			return ConvertBytesToNIBBLE(bytes);
		}

		//
		// Unicode文字列 -> UnicodeARTSBinary文字列 -> NIBBLE文字列 (Shift_JISエンコーディング)
		//
		public static string ConvertUnicodeARTSBinaryToSJISNIBBLE(string bin)
		{
			// Code page 932 is Shift_JIS, so the bytes come from that encoding rather than UTF-16.
			string[] binTokens = bin.Split(new string[] { "\\u" }, StringSplitOptions.None);

			if (binTokens.Length < 2)
			{
				throw new System.ArgumentException("Bad ARTSBinary format.");
			}

			if (binTokens[0] != string.Empty)
			{
				throw new System.ArgumentException("Bad ARTSBinary format. ARTSBinary must be begun \\u");
			}

			StringBuilder sb = new StringBuilder();

			for (int i = 1; i < binTokens.Length; i++)
			{
				string token = binTokens[i];

				if (token.Length != 4)
				{
					throw new System.ArgumentException("Bad ARTSBinary format.");
				}

				if (!ValidateARTSBinaryToken(token))
				{
					throw new System.ArgumentException("Bad ARTSBinary format.");
				}

				int code = System.Convert.ToInt32(token, 16);

				sb.Append((char)code);
			}

			string unicodeString = sb.ToString();

			//SHIFT_JIS code
			byte[] sjisBytes = System.Text.Encoding.GetEncoding(932).GetBytes(unicodeString);

			// Characters that code page 932 cannot represent are replaced by the encoding's
			// fallback before they reach the nibble text.
			return ConvertBytesToNIBBLE(sjisBytes);
		}


		/// <summary>
		/// Each byte becomes two characters, high nibble first, with 0x30 ORed onto each nibble.
		/// 0xA5 gives ":5", because nibbles 10 to 15 map to ':' through '?'.
		/// </summary>
		public static string ConvertBytesToNIBBLE(byte[] bytes)
		{
			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < bytes.Length; i++)
			{
				byte b = bytes[i];

				int high = ((b >> 4) | 0x30);
				int low = ((b & 0x0f) | 0x30);

				sb.Append((char)high);
				sb.Append((char)low);
			}

			return sb.ToString();
		}


		/// <summary>
		/// The input must have an even length. Only the low four bits of each character are used,
		/// so ":5" and "J5" both decode to 0xA5.
		/// </summary>
		public static string ConvertSJISNIBBLEToUnicodeARTSBinary(string nibble)
		{
			//Shift_JISテーブルによるNIBBLE形式のデコード
			char[] chars = nibble.ToCharArray();
			byte[] bytes = new byte[chars.Length / 2];

			for (int index = 0; index < chars.Length; index += 2)
			{
				ushort code1 = (ushort)((chars[index] & 0x0f) << 4);
				ushort code2 = (ushort)((chars[index + 1] & 0x0f));
				byte code = (byte)(code1 | code2);

				bytes[index / 2] = code;
			}

			// The bytes are read as Shift_JIS, and the resulting string is escaped per UTF-16
			// unit, so the output is in escaped form rather than in Shift_JIS.
			string unicodeString = System.Text.Encoding.GetEncoding(932).GetString(bytes);

			//文字列リテラルをARTSBinary文字列に変換
			return ConvertUnicodeStringToUnicodeARTSBinary(unicodeString);
		}

		public static string ConvertUnicodeNIBBLEToUnicodeARTSBinary(string nibble)
		{
			byte[] bytes = ConvertNIBBLEToBytes(nibble);

			string unicodeString = System.Text.Encoding.Unicode.GetString(bytes);

			//文字列リテラルをARTSBinary文字列に変換
			return ConvertUnicodeStringToUnicodeARTSBinary(unicodeString);
		}

		/// <summary>
		/// An empty token would pass this check, so callers test for a length of four first.
		/// </summary>
		private static bool ValidateARTSBinaryToken(string token)
		{
			foreach (char ch in token)
			{
				if (ch != '0' && ch != '1' && ch != '2' && ch != '3' &&
					ch != '4' && ch != '5' && ch != '6' && ch != '7' &&
					ch != '8' && ch != '9' && ch != 'a' && ch != 'b' &&
					ch != 'c' && ch != 'd' && ch != 'e' && ch != 'f')
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// This is the inverse of ConvertBytesToNIBBLE. The length must be even, and the result
		/// holds half as many bytes.
		/// </summary>
		public static byte[] ConvertNIBBLEToBytes(string nibble)
		{
			char[] chars = nibble.ToCharArray();
			byte[] bytes = new byte[chars.Length / 2];

			for (int index = 0; index < chars.Length; index += 2)
			{
				ushort code1 = (ushort)((chars[index] & 0x0f) << 4);
				ushort code2 = (ushort)((chars[index + 1] & 0x0f));
				byte code = (byte)(code1 | code2);

				bytes[index / 2] = code;
			}

			return bytes;
		}
	}
}
