/*
 * Loads a byte table once, in the static constructor, from a named manifest resource decoded by
 * ResourceDecoder, and returns strings from it by byte offset.
 */
namespace A
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;

    internal class StringTable
    {
        internal static readonly byte[] data;

        static StringTable()
        {
            if (data is null)
            {
                string s = "V3NBcHBGb3VuZGF0aW9uJA==";
                byte[] bytes = Convert.FromBase64String(s);
                s = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(s);
                data = ResourceDecoder.Decode((long) 0x61L, manifestResourceStream);
            }
        }

        /// <summary>
        /// Each entry starts with a big-endian length prefix. A clear high bit means one byte
        /// (0–127). Top bits 10 mean two bytes with 14 length bits, so 0x81 0x02 gives 258. Top
        /// bits 11 mean four bytes with 30 bits. The length counts bytes of UTF-16LE text, and a
        /// zero length returns an empty string.
        /// </summary>
        internal static string Get(int offset)
        {
            int length = 0;
            if ((data[offset] & 0x80) == 0)
            {
                length = data[offset];
                offset++;
            }
            else if ((data[offset] & 0x40) == 0)
            {
                length = (data[offset] & -129) << 8;
                length |= data[offset + 1];
                offset += 2;
            }
            else
            {
                length = (data[offset] & -193) << 0x18;
                length |= data[offset + 1] << 0x10;
                length |= data[offset + 2] << 8;
                length |= data[offset + 3];
                offset += 4;
            }
            if (length < 1)
            {
                return string.Empty;
            }
            string str = Encoding.Unicode.GetString(data, offset, length);
            // Interning makes repeated lookups of the same offset return one shared instance.
            return string.Intern(str);
        }
    }
}
