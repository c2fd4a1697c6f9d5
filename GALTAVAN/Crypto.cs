/*
 * AES-CBC encryption of strings. The caller's key string is hashed with SHA-256 into the AES key.
 * Encrypt writes the random IV from Aes.Create in front of the ciphertext and base64-encodes both.
 * Decrypt splits that layout apart, so both directions need the same key string. Null or empty
 * text maps to an empty string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace GALTAVAN
{
    public static class Crypto
    {
        // AES with a key derived from the given key; the IV leads the base64 result
        public static string Encrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            using (Aes aes = Aes.Create())
            {
                // SHA-256 always yields 32 bytes, so AES-256 is used whatever the key's length; a
                // null key is treated as empty.
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key ?? string.Empty));
                byte[] data = Encoding.UTF8.GetBytes(text);
                // With the default PKCS7 padding, 19 bytes of UTF-8 become 32 bytes of ciphertext,
                // so the result is 16 + 32 = 48 bytes.
                byte[] crypted = aes.EncryptCbc(data, aes.IV);
                byte[] result = new byte[aes.IV.Length + crypted.Length];
                aes.IV.CopyTo(result, 0);
                crypted.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string Decrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            using (Aes aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key ?? string.Empty));
                byte[] data = Convert.FromBase64String(text);
                // 16 bytes is the AES block and IV size that Encrypt put at the start.
                byte[] iv = new byte[16];
                Array.Copy(data, iv, iv.Length);
                byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(data, iv.Length, data.Length - iv.Length), iv);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
