/*
 * Loads a byte table from an embedded assembly resource once, when the type is first used, and
 * serves typed values out of it by byte offset. The static constructor decodes the Base64 resource
 * name, opens the manifest stream and stores whatever ResourceDecoder.DecodeWithFallback returns
 * in Data. Every reader then indexes that one shared array, so each offset must point at a value
 * the table actually holds. The fixed-size readers use BitConverter, while ReadBlock copies out a
 * length-prefixed run of bytes.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.IO;
using System.Reflection;
namespace App.Segmentation
{
    internal sealed class Constants
    {
        internal readonly int Tag;
        internal static readonly byte[] Data;
        static Constants()
        {
            if (Constants.Data == null)
            {
                string resourceName = "cG9zVGFnZ2VyJQ==";
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                Constants.Data = ResourceDecoder.DecodeWithFallback(0, stream);
            }
        }
        /// <summary>
        /// Reads four bytes at offset in the machine's byte order; BitConverter throws if fewer
        /// than four bytes remain.
        /// </summary>
        internal static int ReadInt32(int offset)
        {
            return BitConverter.ToInt32(Constants.Data, offset);
        }
        internal static int GetInt32(int offset)
        {
            return ReadInt32(offset);
        }
        internal static double GetDouble(int offset)
        {
            return ReadDouble(offset);
        }
        internal static long ReadInt64(int offset)
        {
            return BitConverter.ToInt64(Constants.Data, offset);
        }
        internal static float ReadSingle(int offset)
        {
            return BitConverter.ToSingle(Constants.Data, offset);
        }
        internal static double ReadDouble(int offset)
        {
            return BitConverter.ToDouble(Constants.Data, offset);
        }
        /// <summary>
        /// The top bits of the first byte pick the header size: 0xxxxxxx is a one-byte length (0x05
        /// gives 5), 10xxxxxx plus one byte gives a 14-bit length (0x81 0x02 gives 1 &lt;&lt; 8 | 2
        /// = 258), and 11xxxxxx plus three bytes gives a 30-bit length.
        /// </summary>
        internal static void ReadBlock(Array target, int offset)
        {
            int length = 0;
            if ((Constants.Data[offset] & 128) == 0)
            {
                length = Constants.Data[offset];
                offset++;
            }
            else
            {
                if ((Constants.Data[offset] & 64) == 0)
                {
                    length = ((Constants.Data[offset] & -129) << 8);
                    length |= (int)Constants.Data[offset + 1];
                    offset += 2;
                }
                else
                {
                    length = ((Constants.Data[offset] & -193) << 24);
                    length |= (int)Constants.Data[offset + 1] << 16;
                    length |= (int)Constants.Data[offset + 2] << 8;
                    length |= (int)Constants.Data[offset + 3];
                    offset += 4;
                }
            }
            // A zero length leaves target untouched; otherwise length counts bytes, not elements,
            // and target must be large enough to hold them.
            if (length < 1)
            {
                return;
            }
            Buffer.BlockCopy(Constants.Data, offset, target, 0, length);
        }
    }
}
