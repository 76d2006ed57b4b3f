/*
 * Turns a resource stream into plain bytes according to a flags header: bit 2 selects DES
 * decryption and bit 8 selects Deflate, applied in that order. Each stage writes into one of two
 * shared static MemoryStreams, and Decode serializes callers with a lock around them. If neither
 * stage sets an output buffer and XPM.I is null, the rest of the input after the header is
 * returned unchanged.
 */
namespace A
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Reflection;
    using System.Security;
    using System.Security.Cryptography;

    internal class ResourceDecoder
    {
        private static readonly object syncRoot = new object();
        private static readonly MemoryStream decryptBuffer;
        private static readonly MemoryStream inflateBuffer;

        static ResourceDecoder()
        {
            decryptBuffer = new MemoryStream(0);
            inflateBuffer = new MemoryStream(0);
        }

        /// <summary>
        /// Reads the 16 hex digits after the public-key-token marker in the assembly's full name
        /// and parses them as a 64-bit number. On a little-endian platform, reversing the bytes
        /// restores text order, so "0011223344556677" gives 00,11,…,77. Returns YPM.I when there is
        /// no token or the token is null, and returns null on any parse failure.
        /// </summary>
        private static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                string fullName = assembly.FullName;
                int startIndex = fullName.IndexOf("PublicKeyToken=");
                if (startIndex < 0)
                {
                    startIndex = fullName.IndexOf("publickeytoken=");
                }
                if (startIndex < 0)
                {
                    return YPM.I;
                }
                // 15 is the marker's length, so the index now points at the first token character;
                // an n there is taken as a null token.
                startIndex += 15;
                if ((fullName[startIndex] == 'n') || (fullName[startIndex] == 'N'))
                {
                    return YPM.I;
                }
                string s = fullName.Substring(startIndex, 0x10);
                long num2 = long.Parse(s, NumberStyles.HexNumber);
                byte[] bytes = BitConverter.GetBytes(num2);
                Array.Reverse(bytes);
                return bytes;
            }
            catch
            {
                return null;
            }
        }

        internal static byte[] Decode(Stream stream)
        {
            lock (syncRoot)
            {
                return DecodeCore(0x61L, stream);
            }
        }

        internal static byte[] Decode(long num, Stream stream)
        {
            try
            {
                // On HostProtectionException it retries through DecodeCore directly, outside the
                // lock.
                return Decode(stream);
            }
            catch (HostProtectionException)
            {
                return DecodeCore(0x61L, stream);
            }
        }

        internal static byte[] DecodeCore(long num, Stream baseStream)
        {
            Stream innerStream = baseStream;
            MemoryStream stream2 = XPM.I;
            // The first byte is bit-inverted to give the flags, then three more header bytes are
            // skipped. For example, a stored 0xF5 becomes 0xFF0A, which has both bit 2 and bit 8
            // set.
            ushort flags = (ushort) baseStream.ReadByte();
            flags = (ushort) ~flags;
            for (int i = 1; i < 4; i++)
            {
                baseStream.ReadByte();
            }
            // The DES header holds 8 IV bytes then 8 key bytes. A key of all zero bytes is
            // replaced by the executing assembly's public key token.
            if ((flags & 2) != 0)
            {
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                byte[] buffer = FOM.I(8);
                baseStream.Read(buffer, 0, 8);
                provider.IV = buffer;
                byte[] array = FOM.I(8);
                baseStream.Read(array, 0, 8);
                bool flag = true;
                byte[] buffer3 = array;
                for (int j = 0; j < (int) CMM.I(buffer3); j++)
                {
                    if (buffer3[j] != 0)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    array = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                }
                provider.Key = array;
                decryptBuffer.Position = 0L;
                ICryptoTransform transform = provider.CreateDecryptor();
                int inputBlockSize = transform.InputBlockSize;
                byte[] buffer4 = FOM.I(transform.OutputBlockSize);
                byte[] buffer5 = FOM.I(transform.InputBlockSize);
                // Full blocks are transformed while more than one block remains, and the last
                // block goes to TransformFinalBlock so padding is removed. With 24 ciphertext
                // bytes, two blocks pass through the loop and the third is final.
                int k = (int) baseStream.Position;
                for (; k + inputBlockSize < baseStream.Length; k += inputBlockSize)
                {
                    baseStream.Read(buffer5, 0, inputBlockSize);
                    int count = transform.TransformBlock(buffer5, 0, inputBlockSize, buffer4, 0);
                    decryptBuffer.Write(buffer4, 0, count);
                }
                baseStream.Read(buffer5, 0, (int) (baseStream.Length - k));
                byte[] buffer6 = transform.TransformFinalBlock(buffer5, 0, (int) (baseStream.Length - k));
                decryptBuffer.Write(buffer6, 0, (int) CMM.I(buffer6));
                innerStream = decryptBuffer;
                innerStream.Position = 0L;
                stream2 = decryptBuffer;
            }
            // Inflates either the decrypted buffer or the raw stream in 1000-byte reads. It stops
            // after the first read returning fewer than 1000 bytes. Any exception leaves the
            // output choice as it was before this stage.
            if ((flags & 8) != 0)
            {
                try
                {
                    inflateBuffer.Position = 0L;
                    DeflateStream stream3 = new DeflateStream(innerStream, CompressionMode.Decompress);
                    int count = 0x3e8;
                    byte[] buffer7 = FOM.I(count);
                    int num9;
                    do
                    {
                        num9 = stream3.Read(buffer7, 0, count);
                        if (num9 > 0)
                        {
                            inflateBuffer.Write(buffer7, 0, num9);
                        }
                    }
                    while (num9 >= count);
                    stream2 = inflateBuffer;
                }
                catch (Exception)
                {
                }
            }
            if (stream2 != null)
            {
                return stream2.ToArray();
            }
            byte[] buffer8 = FOM.I((int) (baseStream.Length - baseStream.Position));
            baseStream.Read(buffer8, 0, (int) CMM.I(buffer8));
            return buffer8;
        }
    }
}
