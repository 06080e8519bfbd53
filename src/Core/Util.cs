using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace OutLookEMail2OSS.Core
{
    /// <summary>
    /// AES encryption of short strings with a key derived from a shared secret. The random IV is
    /// written before the ciphertext, and the whole is returned as Base64 text.
    /// </summary>
    public static class Util
    {
        private static readonly byte[] salt = Encoding.ASCII.GetBytes("OSS32Bridge.Salt");

        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            using (var key = new Rfc2898DeriveBytes(sharedSecret, salt))
            using (Aes aes = Aes.Create())
            {
                aes.Key = key.GetBytes(aes.KeySize / 8);
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Throws when the text is not Base64, or was not encrypted with this secret.
        /// </summary>
        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            byte[] cipher = Convert.FromBase64String(cipherText);
            using (var key = new Rfc2898DeriveBytes(sharedSecret, salt))
            using (Aes aes = Aes.Create())
            {
                aes.Key = key.GetBytes(aes.KeySize / 8);
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(cipher, iv, iv.Length);
                aes.IV = iv;
                using (var input = new MemoryStream(cipher, iv.Length, cipher.Length - iv.Length))
                using (var crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var reader = new StreamReader(crypto, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
