/*
 * Shifts characters within a fixed alphabet by the characters of a fixed key, Vigenère style, and
 * packages encoded form fields as HTTP request content. Crypt adds each key offset, while Decrypt
 * adds the complementary offset from RevertedKey, so both run through one Encode routine over a
 * precomputed table of rotated alphabets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace DefaultNamespace
{
    public class Vigenere
    {
        private const string Line = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnoprstuwxyz0123456789ęóąśłżźćńĘÓĄŚŁŻŹĆŃ";
        private const string Key = "REPLACEWITHSECRETKEY";

        private static readonly string[] Table = CreateTable();

        /// <summary>
        /// Returns Line rotated left by lineNo, so row i starts at Line[i] and wraps around to the
        /// start.
        /// </summary>
        private static string ArrayLine(int lineNo = 0)
        {
            string result = string.Empty;
            for (int i = lineNo; i < Line.Length + lineNo; i++)
            {
                result += Line[i % Line.Length];
            }

            return result;
        }

        private static string[] CreateTable()
        {
            string[] table = new string[Line.Length];
            for (int i = 0; i < Line.Length; i++)
                table[i] = ArrayLine(i);
            return table;
        }

        /// <summary>
        /// Replaces each key character at index k with the one at (length − k) mod length, so
        /// adding it undoes adding the original.
        /// </summary>
        private static string RevertedKey()
        {
            string result = string.Empty;
            for (int i = 0; i < Key.Length; i++)
            {
                int idx = Line.IndexOf(Key[i]);
                result += Line[(Line.Length - idx) % Line.Length];
            }

            return result;
        }

        /// <summary>
        /// Characters outside Line pass through unchanged and do not advance the key index x. For
        /// example, a character at index 3 with a key character at index 5 becomes Line[8], and the
        /// reverted key adds length − 5, which returns it to index 3.
        /// </summary>
        private static string Encode(string data, string key)
        {
            string result = string.Empty;

            for (int i = 0, x = 0; i < data.Length; i++)
            {
                char c = data[i];
                int idx = Line.IndexOf(c);
                if (idx != -1 && idx < Table.Length)
                {
                    result += Table[idx][Line.IndexOf(key[x++ % key.Length])];
                }
                else
                {
                    result += c;
                }
            }

            return result;
        }

        public static string Crypt(string data)
        {
            return Encode(data, Key);
        }

        public static string Decrypt(string data)
        {
            // Empty input and text starting with '<' are returned as is.
            if (data.Length > 0 && data[0] != '<')
                return Encode(data, RevertedKey());
            else
            {
                return data;
            }
        }
    }

    public class VigenereContent : HttpContent
    {
        private readonly byte[] data;

        public VigenereContent(IEnumerable<KeyValuePair<string, string>> nameValueCollection)
        {
            // Each pair becomes "key=value\n", with both parts trimmed and zero-width spaces
            // removed from the value, and then the whole text is encoded.
            var str = Vigenere.Crypt(nameValueCollection.Aggregate(string.Empty, (enc, item) => enc + item.Key.Trim() + "=" + item.Value.Trim().Replace("\u200B",  "") + "\n"));
            data = Encoding.UTF8.GetBytes(str);
        }

        protected override Task SerializeToStreamAsync(System.IO.Stream stream, System.Net.TransportContext context)
        {
            // The last byte is left out; it is the final newline, which Encode leaves unchanged,
            // and TryComputeLength reports the same shortened length.
            stream.Write(data, 0, data.Length - 1);
            var t = new TaskCompletionSource<object>();
            t.SetResult(null);

            return t.Task;
        }

        protected override bool TryComputeLength(out long length)
        {
            length = data.Length - 1;
            return true;
        }
    }
}
