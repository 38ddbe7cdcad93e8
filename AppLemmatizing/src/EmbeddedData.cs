/*
 * Decodes an embedded assembly resource into a shared byte array through ResourceDecoder the first
 * time the class is used. It then reads typed numbers and length-prefixed byte runs from that
 * array at given offsets. SharedHelpers reads its constants from fixed offsets here, so those
 * offsets must match the resource's layout.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace App.Lemmatizing
{
    internal sealed class EmbeddedData
    {
        internal static readonly byte[]
        Data;
        internal readonly Int32 Seed;
        /// <summary>
        /// The resource name is kept Base64-encoded and turned back into a UTF-8 string before the
        /// manifest lookup.
        /// </summary>
        static EmbeddedData() {
            if (Data == null) {
                string resourceName = "TGVtbWF0aXplclByb2plY3Ql";
                byte[] nameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                Data = ResourceDecoder.DecodeWithFallback(0, stream);
            }
        }


        public EmbeddedData()
        {
        }


        /// <summary>
        /// BitConverter follows the machine's byte order, and it throws when fewer than four bytes
        /// remain after offset.
        /// </summary>
        internal static Int32 ReadInt32(int offset)
        {
            return System.BitConverter.ToInt32(Data, offset);
        }

        internal static Int64 ReadInt64(int offset)
        {
            return System.BitConverter.ToInt64(Data, offset);
        }

        internal static Single ReadSingle(int offset)
        {
            return System.BitConverter.ToSingle(Data, offset);
        }

        internal static Double ReadDouble(int offset)
        {
            return System.BitConverter.ToDouble(Data, offset);
        }

        /// <summary>
        /// The top bits of the first byte set the width of the length. If the top bit is clear, the
        /// length is one byte; 10 gives a 14-bit length over two bytes; 11 gives a 30-bit length
        /// over four bytes. For example, 0x81 0x02 gives (0x01 &lt;&lt; 8) | 0x02 = 258.
        /// </summary>
        internal static void CopyLengthPrefixedBytes(Array destination, int offset)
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

            // A zero length leaves destination untouched.
            if (length < 1)
            {
                return;
            }

            System.Buffer.BlockCopy(Data, offset,
                destination, 0, length);
        }
    }
}
