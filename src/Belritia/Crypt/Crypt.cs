using System;
using System.Security.Cryptography;
using System.Text;

namespace Belritia.Crypt
{
    /// <summary>
    /// The protocol's encryption of the "crypt" field: AES with a key made by SHA-256 of the
    /// secret, a random IV put in front of the cipher text, all as base64.
    /// </summary>
    public static class Crypt
    {
        public static string Encrypt(string plainText, string secret) {
            using(Aes aes = Aes.Create()) {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(secret));
                aes.GenerateIV();
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                byte[] result = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(result, 0);
                cipher.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string Decrypt(string cipherText, string secret) {
            byte[] bytes = Convert.FromBase64String(cipherText);
            using(Aes aes = Aes.Create()) {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(secret));
                byte[] iv = new byte[16];
                Array.Copy(bytes, iv, iv.Length);
                byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(bytes, iv.Length, bytes.Length - iv.Length), iv);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
