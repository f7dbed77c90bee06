using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Ralsario.Helpers
{
    /// <summary>
    /// TripleDES whose key is derived from a string. Text encrypted here can only be decrypted by
    /// an instance built from the same key string.
    /// </summary>
    internal class CryptDecryptHelper
    {
        private TripleDESCryptoServiceProvider TripleDes = new TripleDESCryptoServiceProvider();
        public CryptDecryptHelper(string key)
        {
            // The key is the SHA-1 hash of the UTF-16 key string, resized to KeySize/8 bytes.
            // SHA-1 gives 20 bytes, so a 192-bit key (24 bytes) ends in 4 zero bytes.
            TripleDes.Key = TruncateHash(key,
                                 TripleDes.KeySize / 8);
            // The IV does not depend on the key, so every instance uses the same one.
            TripleDes.IV = TruncateHash("", TripleDes.BlockSize / 8);
        }

        /// <summary>
        /// Array.Resize truncates when length is under 20 and pads with zeros when over. A 64-bit
        /// block keeps the first 8 hash bytes.
        /// </summary>
        private byte[] TruncateHash(string key,
                                           int length)
        {

            SHA1CryptoServiceProvider Sha1 =
                         new SHA1CryptoServiceProvider();

            // Hash the key.
            byte[] keyBytes = System.Text.Encoding.Unicode.GetBytes(key);
            byte[] hash = Sha1.ComputeHash(keyBytes);

            // Truncate or pad the hash.
            Array.Resize(ref hash, length);
            return hash;
        }

        /// <summary>
        /// Expects Base64 produced by EncryptData under the same key. Malformed Base64 throws
        /// FormatException. A wrong key or bad padding throws at FlushFinalBlock.
        /// </summary>
        public string DecryptData(string encryptedtext)
        {
            // Convert the encrypted text string to a byte array.
            byte[] encryptedBytes = Convert.FromBase64String(encryptedtext);

            // Create the stream.
            MemoryStream ms = new System.IO.MemoryStream();
            // Create the decoder to write to the stream.
            CryptoStream decStream = new CryptoStream(ms,
                TripleDes.CreateDecryptor(),
                System.Security.Cryptography.CryptoStreamMode.Write);

            // Use the crypto stream to write the byte array to the stream.
            decStream.Write(encryptedBytes, 0, encryptedBytes.Length);
            // Decrypts the last block and strips its padding. Without it the final bytes never
            // reach ms.
            decStream.FlushFinalBlock();

            // Convert the plaintext stream to a string.
            return System.Text.Encoding.Unicode.GetString(ms.ToArray());
        }

        // Method to encrypt a string.
        public string EncryptData(string plaintext)
        {
            // Convert the plaintext string to a byte array.
            byte[] plaintextBytes = System.Text.Encoding.Unicode.GetBytes(plaintext);

            // Create the stream.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // Create the encoder to write to the stream.
            CryptoStream encStream = new CryptoStream(ms,
                TripleDes.CreateEncryptor(),
                System.Security.Cryptography.CryptoStreamMode.Write);

            // Use the crypto stream to write the byte array to the stream.
            encStream.Write(plaintextBytes, 0, plaintextBytes.Length);
            // Writes the last padded block. A 10-character string is 20 UTF-16 bytes, padded to
            // 24, which gives 32 Base64 characters.
            encStream.FlushFinalBlock();

            // Convert the encrypted stream to a printable string.
            return Convert.ToBase64String(ms.ToArray());
        }
    }
}
