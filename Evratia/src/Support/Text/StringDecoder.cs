namespace Support.Text
{
	using System;
	
	
	/// <summary>
	/// String decoding helper class.
	/// </summary>
	public class StringDecoder
	{
		
		/// <summary>
		/// Decodes a string whose characters are stored as four letters each, shifted by a running key.
		/// </summary>
		public static string DecodeString(string encoded, int key)
		{
			char[] chars;
			int i;
			ushort c;
			ushort k = (ushort)key;
			// Input shorter than four letters is returned as is. Up to three trailing letters
			// beyond a multiple of four are ignored.
			if (encoded.Length >= 4)
			{
				chars = new char[encoded.Length / 4];
				for (i = 0; i < encoded.Length / 4; i++)
				{
					// Each output character is built from four letters, each giving a 4-bit value
					// (letter minus 'a'), lowest nibble first.
					c = (ushort)((encoded[4 * i] - 97) + ((encoded[4 * i + 1] - 97) << 4)
						+ ((encoded[4 * i + 2] - 97) << 8) + ((encoded[4 * i + 3] - 97) << 12));
					c = (ushort)(c - k);
					chars[i] = (char)c;
					// The key advances by 1789 per character and wraps within 16 bits.
					k = (ushort)(k + 1789);
				}
				return new string(chars);
			}
			else
			{
				return encoded;
			}
		}
	}
}
