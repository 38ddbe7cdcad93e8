/*
 * Holds a second embedded byte table, loaded the same way as Constants, and turns offsets into it
 * into strings. Each string is stored as a length header followed by UTF-16 little-endian bytes.
 * GetString decodes the header, reads that many bytes and interns the result, and Get only
 * forwards to it.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
namespace App.Segmentation
{
    internal sealed class Messages
    {
        internal static readonly byte[] Data;
        static Messages()
        {
            if (Messages.Data == null)
            {
                string resourceName = "cG9zVGFnZ2VyJA==";
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                Messages.Data = ResourceDecoder.DecodeWithFallback(0, stream);
            }
        }
        internal static string Get(int offset)
        {
            return GetString(offset);
        }
        /// <summary>
        /// The header rules match Constants.ReadBlock: one byte when it is below 0x80, two bytes
        /// when it starts with bits 10, and four bytes when it starts with 11, with the marker bits
        /// masked off.
        /// </summary>
        internal static string GetString(int offset)
        {
            int length = 0;
            if ((Messages.Data[offset] & 128) == 0)
            {
                length = Messages.Data[offset];
                offset++;
            }
            else
            {
                if ((Messages.Data[offset] & 64) == 0)
                {
                    length = ((Messages.Data[offset] & -129) << 8);
                    length |= (int)Messages.Data[offset + 1];
                    offset += 2;
                }
                else
                {
                    length = ((Messages.Data[offset] & -193) << 24);
                    length |= (int)Messages.Data[offset + 1] << 16;
                    length |= (int)Messages.Data[offset + 2] << 8;
                    length |= (int)Messages.Data[offset + 3];
                    offset += 4;
                }
            }
            // The length is in bytes, so a header of 0x0A yields 5 characters and zero yields an
            // empty string. Interning makes equal strings share one instance.
            if (length < 1)
            {
                return string.Empty;
            }
            return string.Intern(Encoding.Unicode.GetString(Messages.Data, offset, length));
        }
    }
}
