/*
 * Turns an embedded resource stream into plain bytes. The first byte of the stream, inverted,
 * holds flags: value 2 means DES-encrypted and value 8 means deflate-compressed. The two bytes
 * after it are skipped. Both stages write into static MemoryStreams that every call shares, so
 * DecodeSynchronized holds a lock on SyncRoot during a decode. DecodeWithFallback calls the
 * decoder without the lock when a HostProtectionException is raised. The result is a new array
 * copied from the last buffer filled, or the raw rest of the stream when neither flag is set.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;
using System.Security;
using System.Security.Cryptography;
using UnmanagedType = System.Runtime.InteropServices.UnmanagedType;
namespace App.Lemmatizing
{
    internal sealed class ResourceDecoder
    {
        private static readonly object SyncRoot;
        private static readonly Int32 DecryptedCapacity;
        private static readonly Int32 DecompressedCapacity;
        /// <summary>
        /// These two buffers are shared by every decode; their Position is reset to zero before
        /// each use.
        /// </summary>
        private static readonly MemoryStream DecryptedBuffer;
        private static readonly MemoryStream DecompressedBuffer;
        static ResourceDecoder() {
            DecryptedBuffer = null;
            DecompressedBuffer = null;
            DecryptedCapacity = Int32.MaxValue;
            DecompressedCapacity = Int32.MinValue;
            DecryptedBuffer = new MemoryStream(0);
            DecompressedBuffer = new MemoryStream(0);
            SyncRoot = new object();
        }
        public ResourceDecoder() {
        }


        /// <summary>
        /// Parses the 16 hex digits after "PublicKeyToken=" in the assembly's display name as a
        /// long. It then reverses BitConverter's bytes so that, on little-endian machines, the
        /// array follows the digit order. For example, 0123456789abcdef gives 01 23 45 67 89 AB CD
        /// EF. It returns null when the name has no token or parsing fails.
        /// </summary>
        private static byte[] GetPublicKeyToken(Assembly assembly) {
            try {
                string fullName = assembly.FullName;
                int tokenIndex = fullName.IndexOf("PublicKeyToken=");
                if (tokenIndex < 0) {
                    tokenIndex = fullName.IndexOf("publickeytoken=");
                }
                if (tokenIndex < 0) {
                    return null;
                }
                // Fifteen is the length of "PublicKeyToken=", so tokenIndex then points at the first
                // hex digit.
                tokenIndex += 15;
                // An unsigned assembly shows "PublicKeyToken=null", which has no key bytes.
                if (fullName[tokenIndex] == 'n' || fullName[tokenIndex] == 'N') {
                    return null;
                }
                string hexToken = fullName.Substring(tokenIndex, 16);
                long value = long.Parse(hexToken, NumberStyles.HexNumber);
                byte[] array = BitConverter.GetBytes(value);
                Array.Reverse(array);
                return array;
            }
            catch {
            }
            return null;
        }

        /// <summary>
        /// The lock keeps two decodes from interleaving their writes into the shared buffers.
        /// </summary>
        internal static byte[] DecodeSynchronized(System.IO.Stream input) {
            byte[] result;
            object obj;
            System.Threading.Monitor.Enter(obj = SyncRoot);
            try {
                result = DecodeStreamContent(0, input);
            } finally {
                System.Threading.Monitor.Exit(obj);
            }
            return result;
        }

        /// <summary>
        /// mode is not read; the fallback path runs without the lock.
        /// </summary>
        internal static byte[] DecodeWithFallback(sbyte mode, System.IO.Stream input) {
            try {
                return DecodeSynchronized(input);
            } catch (System.Security.HostProtectionException) {
                return DecodeStreamContent(0, input);
            }
        }

        internal static byte[] DecodeStreamContent(sbyte mode, System.IO.Stream input) {
            Stream current = input;
            MemoryStream result = null;
            // Only the first of the three header bytes carries flags. The loop reads and discards
            // the other two.
            ushort header = (ushort)input.ReadByte();
            header = (ushort)~header;
            for (int i = 1; i < 3; i++) {
                input.ReadByte();
            }
            if ((header & 2) != 0) {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // When the stream is encrypted, the header is followed by an 8-byte IV, an 8-byte
                // key, and then ciphertext up to the end of the stream.
                byte[] iv = new byte[8];
                input.Read(iv, 0, 8);
                des.IV = iv;
                byte[] key = new byte[8];
                input.Read(key, 0, 8);
                bool keyIsEmpty = true;
                foreach (byte keyByte in key) {
                    if (keyByte != 0) {
                        keyIsEmpty = false;
                        break;
                    }
                }
                // If the stored key is all zero, the key comes from the executing assembly's
                // public key token.
                if (keyIsEmpty) {
                    key = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                }
                des.Key = key;
                if (DecryptedBuffer == null) {
                    if (DecryptedCapacity == Int32.MaxValue) {
                        DecryptedBuffer.Capacity = (int)input.Length;
                    } else {
                        DecryptedBuffer.Capacity = DecryptedCapacity;
                    }
                }
                DecryptedBuffer.Position = 0L;
                System.Security.Cryptography.ICryptoTransform decryptor = des.CreateDecryptor();
                int inputBlockSize = decryptor.InputBlockSize;
                byte[] outputBlock = new byte[decryptor.OutputBlockSize];
                byte[] inputBlock = new byte[decryptor.InputBlockSize];
                // Full blocks are transformed only while more than one block remains, so the last
                // block, which holds the padding, goes to TransformFinalBlock. For example, with
                // 40 ciphertext bytes in 8-byte blocks, there are four TransformBlock calls and a
                // final block of 8 bytes.
                int position = (int)input.Position;
                while (position + inputBlockSize < input.Length) {
                    input.Read(inputBlock, 0, inputBlockSize);
                    int written = decryptor.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
                    DecryptedBuffer.Write(outputBlock, 0, written);
                    position += inputBlockSize;
                }
                input.Read(inputBlock, 0, (int)(input.Length - position));
                byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, (int)(input.Length - position));
                DecryptedBuffer.Write(finalBlock, 0, finalBlock.Length);
                // The decrypted buffer is rewound so that the deflate stage reads it from the
                // start.
                current = DecryptedBuffer;
                current.Position = 0L;
                result = DecryptedBuffer;
            }
            // Inflates from current, which is either the decrypted buffer or the raw input after
            // the header.
            if ((header & 8) != 0) {
                // Any exception while inflating is swallowed, so result stays as the decrypted
                // buffer or null.
                try {
                    if (DecompressedBuffer == null) {
                        if (DecompressedCapacity == Int32.MinValue) {
                            DecompressedBuffer.Capacity = (int)current.Length * 2;
                        } else {
                            DecompressedBuffer.Capacity = DecompressedCapacity;
                        }
                    }
                    DecompressedBuffer.Position = 0L;
                    System.IO.Compression.DeflateStream deflate = new System.IO.Compression.DeflateStream(current, System.IO.Compression.CompressionMode.Decompress);
                    int chunkSize = 1000;
                    byte[] chunk = new byte[chunkSize];

                    int bytesRead;
                    // Copies 1000-byte chunks and ends on the first read that returns fewer bytes
                    // than that.
                    do
                    {
                        bytesRead = deflate.Read(chunk, 0, chunkSize);
                        if (bytesRead > 0) {
                            DecompressedBuffer.Write(chunk, 0, bytesRead);
                        }
                    } while (bytesRead >= chunkSize);
                    result = DecompressedBuffer;
                }
                catch (System.Exception) {
                }
            }
            // If neither flag is set, the bytes after the three-byte header are returned
            // unchanged.
            if (result != null) {
                return result.ToArray();
            } else {
                byte[] remaining = new byte[input.Length - input.Position];
                input.Read(remaining, 0, remaining.Length);
                return remaining;
            }
        }
    }
}
