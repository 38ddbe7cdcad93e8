/*
 * Encrypts data with AES in CBC mode and authenticates it with an HMAC-SHA256 tag, using either
 * caller-supplied keys or two keys derived from a password. The string methods only convert text
 * to UTF-8 and the result to Base64 around the byte methods. The password methods derive the keys
 * with Rfc2898DeriveBytes, place their salts in the non-secret prefix and hand off to EncryptBytes
 * or DecryptBytes. All sizes and counts are read from Constants during type initialization.
 * Decryption returns null, rather than throwing, when a message is too short or its tag doesn't
 * match.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
namespace App.Segmentation
{
    internal static class TextUtil
    {
        private static readonly RandomNumberGenerator RandomGenerator = System.Security.Cryptography.RandomNumberGenerator.Create();
        /// <summary>
        /// These parameters are read from the Constants table in declaration order during type
        /// initialization, so the Constants resource must load successfully first. Every key-length
        /// check below divides KeySize by another stored value.
        /// </summary>
        public static readonly int BlockSize = Constants.ReadInt32(1352);
        public static readonly int KeySize = Constants.ReadInt32(1356);
        public static readonly int Iterations = Constants.ReadInt32(1360);
        public static readonly int SaltSize = Constants.ReadInt32(1364);
        public static readonly int MinPasswordLength = Constants.ReadInt32(1368);
        /// <summary>
        /// Returns fresh random bytes whose count is KeySize divided by a stored divisor.
        /// </summary>
        public static byte[] GenerateKey()
        {
            byte[] key = new byte[KeySize / Constants.ReadInt32(1208)];
            RandomGenerator.GetBytes(key);
            return key;
        }
        public static string EncryptString(string secretMessage, byte[] cryptKey, byte[] authKey, byte[] nonSecretPayload = null)
        {
            if (string.IsNullOrEmpty(secretMessage))
            {
                throw new ArgumentException(Messages.GetString(1208), Messages.GetString(1257));
            }
            byte[] plainText = Encoding.UTF8.GetBytes(secretMessage);
            byte[] cipherText = EncryptBytes(plainText, cryptKey, authKey, nonSecretPayload);
            return Convert.ToBase64String(cipherText);
        }
        /// <summary>
        /// This checks for whitespace rather than only for empty input, and returns null when
        /// DecryptBytes rejects the message. Invalid Base64 makes Convert throw FormatException.
        /// </summary>
        internal static string DecryptString(string encryptedMessage, byte[] cryptKey, byte[] authKey, int nonSecretPayloadLength = 0)
        {
            if (string.IsNullOrWhiteSpace(encryptedMessage))
            {
                throw new ArgumentException(Messages.GetString(1284), Messages.GetString(1339));
            }
            byte[] cipherText = Convert.FromBase64String(encryptedMessage);
            byte[] plainText = DecryptBytes(cipherText, cryptKey, authKey, nonSecretPayloadLength);
            return plainText == null ? null : Encoding.UTF8.GetString(plainText);
        }
        public static string EncryptWithPasswordString(string secretMessage, string password, byte[] nonSecretPayload = null)
        {
            if (string.IsNullOrEmpty(secretMessage))
            {
                throw new ArgumentException(Messages.GetString(1208), Messages.GetString(1257));
            }
            byte[] plainText = Encoding.UTF8.GetBytes(secretMessage);
            byte[] cipherText = EncryptWithPassword(plainText, password, nonSecretPayload);
            return Convert.ToBase64String(cipherText);
        }
        public static string DecryptWithPasswordString(string encryptedMessage, string password, int nonSecretPayloadLength = 0)
        {
            if (string.IsNullOrWhiteSpace(encryptedMessage))
            {
                throw new ArgumentException(Messages.GetString(1284), Messages.GetString(1339));
            }
            byte[] cipherText = Convert.FromBase64String(encryptedMessage);
            byte[] plainText = DecryptWithPassword(cipherText, password, nonSecretPayloadLength);
            return plainText == null ? null : Encoding.UTF8.GetString(plainText);
        }
        /// <summary>
        /// The output is laid out as nonSecretPayload, then the IV, then the ciphertext, then the
        /// HMAC tag over everything before it. The prefix and the IV are therefore authenticated
        /// but not encrypted.
        /// </summary>
        public static byte[] EncryptBytes(byte[] secretMessage, byte[] cryptKey, byte[] authKey, byte[] nonSecretPayload = null)
        {
            if (cryptKey == null || cryptKey.Length != KeySize / Constants.ReadInt32(1212))
            {
                throw new ArgumentException(string.Format(Messages.GetString(1372), KeySize), Messages.GetString(1421));
            }
            if (authKey == null || authKey.Length != KeySize / Constants.ReadInt32(1216))
            {
                throw new ArgumentException(string.Format(Messages.GetString(1372), KeySize), Messages.GetString(1438));
            }
            if (secretMessage == null || secretMessage.Length < Constants.ReadInt32(1220))
            {
                throw new ArgumentException(Messages.GetString(1208), Messages.GetString(1257));
            }
            // A null payload becomes a zero-filled array of a stored length, and the decryptor
            // must pass that same length as nonSecretPayloadLength.
            nonSecretPayload = nonSecretPayload ?? new byte[Constants.ReadInt32(1224)];
            byte[] cipherText, iv;
            using (var aes = new AesManaged
            {
                KeySize = KeySize,
                BlockSize = BlockSize,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            })
            {
                // Each call generates a new random IV, which is written in clear into the output
                // because decryption needs it.
                aes.GenerateIV();
                iv = aes.IV;
                using (var encryptor = aes.CreateEncryptor(cryptKey, iv))
                using (var cipherStream = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(cipherStream, encryptor, CryptoStreamMode.Write))
                    using (var cryptoWriter = new BinaryWriter(cryptoStream))
                    {
                        // BinaryWriter.Write(byte[]) writes the raw bytes with no length prefix.
                        cryptoWriter.Write(secretMessage);
                    }
                    // ToArray runs only after the CryptoStream is disposed, because disposing is
                    // what writes the final padded block; reading any earlier would lose it.
                    cipherText = cipherStream.ToArray();
                }
            }
            using (var hmac = new HMACSHA256(authKey))
            using (var encryptedStream = new MemoryStream())
            {
                using (var binaryWriter = new BinaryWriter(encryptedStream))
                {
                    binaryWriter.Write(nonSecretPayload);
                    binaryWriter.Write(iv);
                    binaryWriter.Write(cipherText);
                    // Flushing first makes the tag cover every byte written so far. The tag is
                    // appended last, so it is not part of its own hash.
                    binaryWriter.Flush();
                    var tag = hmac.ComputeHash(encryptedStream.ToArray());
                    binaryWriter.Write(tag);
                }
                return encryptedStream.ToArray();
            }
        }
        internal static byte[] DecryptBytes(byte[] encryptedMessage, byte[] cryptKey, byte[] authKey, int nonSecretPayloadLength = 0)
        {
            if (cryptKey == null || cryptKey.Length != KeySize / Constants.ReadInt32(1240))
            {
                throw new ArgumentException(string.Format(Messages.GetString(1453), KeySize), Messages.GetString(1421));
            }
            if (authKey == null || authKey.Length != KeySize / Constants.ReadInt32(1244))
            {
                throw new ArgumentException(string.Format(Messages.GetString(1512), KeySize), Messages.GetString(1438));
            }
            if (encryptedMessage == null || encryptedMessage.Length == 0)
            {
                throw new ArgumentException(Messages.GetString(1284), Messages.GetString(1339));
            }
            using (var hmac = new HMACSHA256(authKey))
            {
                // The tag length is the HMAC hash size divided by a stored divisor. The computed
                // tag covers the message from a stored start offset up to where the sent tag
                // begins.
                byte[] sentTag = new byte[hmac.HashSize / Constants.ReadInt32(1248)];
                byte[] calcTag = hmac.ComputeHash(encryptedMessage, Constants.ReadInt32(1252), encryptedMessage.Length - sentTag.Length);
                int ivLength = BlockSize / Constants.ReadInt32(1256);
                // A message too short to hold the prefix, the IV and the tag is rejected with null
                // before any slicing.
                if (encryptedMessage.Length < sentTag.Length + nonSecretPayloadLength + ivLength)
                {
                    return null;
                }
                Array.Copy(encryptedMessage, encryptedMessage.Length - sentTag.Length, sentTag, Constants.ReadInt32(1260), sentTag.Length);
                int compare = Constants.ReadInt32(1264);
                // Differences are OR-accumulated instead of returning at the first mismatch, so
                // the time the loop takes doesn't show where the tags first differ.
                for (int index = Constants.ReadInt32(1268); index < sentTag.Length; index += Constants.ReadInt32(1272))
                {
                    compare |= sentTag[index] ^ calcTag[index];
                }
                if (compare != 0)
                {
                    return null;
                }
                using (var aes = new AesManaged
                {
                    KeySize = KeySize,
                    BlockSize = BlockSize,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7
                })
                {
                    byte[] iv = new byte[ivLength];
                    // The IV sits directly after the non-secret prefix.
                    Array.Copy(encryptedMessage, nonSecretPayloadLength, iv, Constants.ReadInt32(1284), iv.Length);
                    using (var decryptor = aes.CreateDecryptor(cryptKey, iv))
                    using (var plainTextStream = new MemoryStream())
                    {
                        using (var decryptStream = new CryptoStream(plainTextStream, decryptor, CryptoStreamMode.Write))
                        using (var binaryWriter = new BinaryWriter(decryptStream))
                        {
                            // The ciphertext is everything between the IV and the tag. For
                            // example, with a 10-byte prefix, a 16-byte IV and a 32-byte tag, a
                            // 96-byte message yields 38 ciphertext bytes starting at offset 26.
                            binaryWriter.Write(encryptedMessage, nonSecretPayloadLength + iv.Length, encryptedMessage.Length - nonSecretPayloadLength - iv.Length - sentTag.Length);
                        }
                        // As in encryption, the CryptoStream is disposed before ToArray, so the
                        // final block is written with its padding removed.
                        return plainTextStream.ToArray();
                    }
                }
            }
        }
        /// <summary>
        /// Builds a prefix of nonSecretPayload, then the encryption-key salt, then the
        /// authentication-key salt. It passes that prefix to EncryptBytes as the non-secret
        /// payload, so both salts travel in clear and are covered by the tag.
        /// </summary>
        public static byte[] EncryptWithPassword(byte[] secretMessage, string password, byte[] nonSecretPayload = null)
        {
            nonSecretPayload = nonSecretPayload ?? new byte[Constants.ReadInt32(1292)];
            if (string.IsNullOrWhiteSpace(password) || password.Length < MinPasswordLength)
            {
                throw new ArgumentException(string.Format(Messages.GetString(1569), MinPasswordLength), Messages.GetString(1666));
            }
            if (secretMessage == null || secretMessage.Length == 0)
            {
                throw new ArgumentException(Messages.GetString(1208), Messages.GetString(1257));
            }
            // The buffer is the prefix length plus Iterations divided by one stored value and
            // multiplied by another; it must be large enough for both salts, or Array.Copy throws.
            byte[] payload = new byte[Iterations / Constants.ReadInt32(1296) * Constants.ReadInt32(1300) + nonSecretPayload.Length];
            Array.Copy(nonSecretPayload, payload, nonSecretPayload.Length);
            int payloadIndex = nonSecretPayload.Length;
            byte[] cryptKey, authKey;
            // In this constructor the second argument is the salt length in bytes and the third is
            // the iteration count. Here the salt length therefore comes from Iterations and the
            // iteration count from SaltSize. Each generator creates its own random salt, so the
            // two keys differ.
            using (var generator = new Rfc2898DeriveBytes(password, Iterations / Constants.ReadInt32(1304), SaltSize))
            {
                byte[] salt = generator.Salt;
                cryptKey = generator.GetBytes(KeySize / Constants.ReadInt32(1308));
                Array.Copy(salt, Constants.ReadInt32(1312), payload, payloadIndex, salt.Length);
                payloadIndex += salt.Length;
            }
            using (var generator = new Rfc2898DeriveBytes(password, Iterations / Constants.ReadInt32(1316), SaltSize))
            {
                byte[] salt = generator.Salt;
                authKey = generator.GetBytes(KeySize / Constants.ReadInt32(1320));
                Array.Copy(salt, Constants.ReadInt32(1324), payload, payloadIndex, salt.Length);
            }
            return EncryptBytes(secretMessage, cryptKey, authKey, payload);
        }
        /// <summary>
        /// Reverses EncryptWithPassword: it reads both salts right after the prefix, derives the
        /// same two keys and lets DecryptBytes treat the prefix plus the salts as its non-secret
        /// part. A wrong password gives a tag mismatch and therefore null.
        /// </summary>
        internal static byte[] DecryptWithPassword(byte[] encryptedMessage, string password, int nonSecretPayloadLength = 0)
        {
            if (string.IsNullOrWhiteSpace(password) || password.Length < MinPasswordLength)
            {
                throw new ArgumentException(string.Format(Messages.GetString(1569), MinPasswordLength), Messages.GetString(1666));
            }
            if (encryptedMessage == null || encryptedMessage.Length == 0)
            {
                throw new ArgumentException(Messages.GetString(1284), Messages.GetString(1339));
            }
            // These salt lengths must match the ones EncryptWithPassword generated, or the salts
            // and the IV are read from the wrong offsets.
            byte[] cryptSalt = new byte[Iterations / Constants.ReadInt32(1328)];
            byte[] authSalt = new byte[Iterations / Constants.ReadInt32(1332)];
            Array.Copy(encryptedMessage, nonSecretPayloadLength, cryptSalt, Constants.ReadInt32(1336), cryptSalt.Length);
            Array.Copy(encryptedMessage, nonSecretPayloadLength + cryptSalt.Length, authSalt, Constants.ReadInt32(1340), authSalt.Length);
            byte[] cryptKey, authKey;
            using (var generator = new Rfc2898DeriveBytes(password, cryptSalt, SaltSize))
            {
                cryptKey = generator.GetBytes(KeySize / Constants.ReadInt32(1344));
            }
            using (var generator = new Rfc2898DeriveBytes(password, authSalt, SaltSize))
            {
                authKey = generator.GetBytes(KeySize / Constants.ReadInt32(1348));
            }
            return DecryptBytes(encryptedMessage, cryptKey, authKey, cryptSalt.Length + authSalt.Length + nonSecretPayloadLength);
        }
    }
}
