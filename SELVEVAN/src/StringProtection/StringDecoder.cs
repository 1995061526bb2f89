/*
 * Rebuilds a string in which every four letters hold one character as four 4-bit digits, lowest
 * first, each counted from 'a', then subtracts a key-derived shift that grows per character.
 */
using System;

namespace StringProtection
{
    public class StringDecoder
    {
        public static string Decode(string encoded, int key)
        {
            char[] decoded;
            Int16 shift;

            shift = (Int16)((ushort)key);
            // Integer division drops any trailing one to three letters.
            decoded = new char[encoded.Length / 4];
            for (int index = 0; index < encoded.Length / 4; index++)
            {
                UInt16 value;
                value = (UInt16)((encoded[4 * index] - 97) + ((encoded[4 * index + 1] - 97) << 4) + ((encoded[4 * index + 2] - 97) << 8) + ((encoded[4 * index + 3] - 97) << 12));
                // Subtraction wraps modulo 65536 instead of failing.
                value -= (UInt16)shift;
                decoded[index] = (char)value;
                shift += 1789;
            }
            return new string(decoded);
        }
    }
}
