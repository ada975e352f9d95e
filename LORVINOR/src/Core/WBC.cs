/*
 * Decrypts a base64 string with AES-256. The key is derived by PBKDF2 from a password that is
 * itself the SHA-256 hex of the name and salt inputs. The decoded bytes start with a
 * length-prefixed IV, read by ReadByteArray, followed by the ciphertext, which is streamed through
 * the decryptor into a string.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
namespace LORVINOR.Core
{
    public static class WBC
    {
        /// <summary>
        /// Changing this count, the separator in CreatePassword or the lowercase hex format changes
        /// the derived key and makes values encrypted earlier undecryptable.
        /// </summary>
        static int Iterations = 10000;
        public static string D(string n, string c, string s)
        {
            // Null or empty input yields an empty string rather than an error.
            if (string.IsNullOrEmpty(c))
            {
                return string.Empty;
            }
            AesManaged aesAlg = null;
            string plaintext = null;
            string password = CreatePassword(n, s);
            byte[] saltBytes = System.Text.Encoding.ASCII.GetBytes(s);
            try
            {
                var key = new Rfc2898DeriveBytes(password, saltBytes, Iterations);
                byte[] bytes = Convert.FromBase64String(c);
                using (MemoryStream msDecrypt = new MemoryStream(bytes))
                {
                    aesAlg = new AesManaged();
                    aesAlg.KeySize = 256;
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                    // Reading the IV first leaves the stream positioned at the ciphertext, which
                    // the CryptoStream then consumes.
                    aesAlg.IV = ReadByteArray(msDecrypt);
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        plaintext = srDecrypt.ReadToEnd();
                }
            }
            finally
            {
                // Clear runs even when decoding or decryption throws, wiping key material; the
                // exception itself still propagates to the caller.
                if (aesAlg != null) aesAlg.Clear();
            }

            return plaintext;

        }
        private static string CreatePassword(string name, string salt)
        {
            return Sha256Hex(string.Format("{0}-{1}", name, salt)); ;
        }

        private static string Sha256Hex(string s)
        {
            using (SHA256 sha256Hash = SHA256.Create())
            {

                byte[] bytes = sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(s));
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    builder.Append(bytes[i].ToString("x2"));
                }
                return builder.ToString();
            }
        }
        private static byte[] ReadByteArray(Stream s)
        {
            byte[] rawLength = new byte[sizeof(int)];
            if (s.Read(rawLength, 0, rawLength.Length) != rawLength.Length)
            {
                throw new SystemException("Stream did not contain properly formatted byte array");
            }

            // The 4-byte prefix is read in the platform byte order, e.g. bytes 10 00 00 00 on a
            // little-endian device give a 16-byte IV.
            byte[] buffer = new byte[BitConverter.ToInt32(rawLength, 0)];
            if (s.Read(buffer, 0, buffer.Length) != buffer.Length)
            {
                throw new SystemException("Did not read byte array properly");
            }

            return buffer;
        }
    }
}
