/*
 * Decodes a second embedded resource through ResourceDecoder on first use and returns the strings
 * stored in it at given offsets. Each string has a length prefix in the same one-, two- or
 * four-byte scheme that EmbeddedData uses for byte runs.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace App.Lemmatizing
{
    internal sealed class StringTable
    {
        internal static readonly byte[]
        Data;
        static StringTable() {
            if (Data == null) {
                // As in EmbeddedData, the resource name is stored in Base64 and decoded to UTF-8
                // before lookup.
                string resourceName = "TGVtbWF0aXplclByb2plY3Qk";
                byte[] nameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                Data = ResourceDecoder.DecodeWithFallback(0, stream);
            }
        }

        public StringTable()
        {
        }

        /// <summary>
        /// The length counts bytes, not characters, and the bytes are decoded as UTF-16
        /// little-endian, so a length of 10 yields five characters. A zero length returns
        /// string.Empty.
        /// </summary>
        internal static String ReadString(int offset)
        {
            int length = 0;

            if ((Data[offset] & 0x80) == 0)
            {
                length = Data[offset];
                offset++;
            }
            else if ((Data[offset] & 0x40) == 0)
            {
                length = ((Data[offset] & ~0x80) << 8);
                length |= Data[offset + 1];
                offset += 2;
            }
            else
            {
                length = ((Data[offset] & ~0xC0) << 24);
                length |= (Data[offset + 1] << 16);
                length |= (Data[offset + 2] << 8);
                length |= Data[offset + 3];
                offset += 4;
            }

            if (length < 1)
            {
                return string.Empty;
            }

            string result =
            System.Text.Encoding.Unicode.GetString
            (Data, offset, length);
            // Interning makes repeated reads of the same offset share one string instance.
            return string.Intern(result);
        }
    }
}
