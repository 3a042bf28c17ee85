using System;
using System.Security.Cryptography;
using System.Text;

namespace LansaLin.Tools
{
    /// <summary>
    /// AES encryption of short texts (such as the user name the client keeps in the registry): the
    /// key is the UTF-8 bytes of a 16, 24 or 32 character text, ECB mode with PKCS7 padding, and the
    /// cipher text is Base64.
    /// </summary>
    public static class AESHelper
    {
        /// <summary>
        /// Encrypts a text; the result is Base64.
        /// </summary>
        public static string AESEncrypt(string text, string key)
        {
            byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
            using (var aes = Create(key))
            using (var encryptor = aes.CreateEncryptor())
            {
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// Decrypts a Base64 text made by AESEncrypt with the same key; an empty text gives an empty
        /// text.
        /// </summary>
        public static string AESDecrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            byte[] cipher = Convert.FromBase64String(text);
            using (var aes = Create(key))
            using (var decryptor = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static Aes Create(string key)
        {
            var aes = Aes.Create();
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
