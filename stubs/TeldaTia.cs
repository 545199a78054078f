// Stand-in for TeldaTia.EncDec, the maker's helper library: AES from the framework, keyed by the key text.
using System;
using System.Security.Cryptography;
using System.Text;

namespace TeldaTia
{
    public static class EncDec
    {
        public static string Encrypt(string text, string key)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            using (var aes = Create(key))
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
        }

        public static string Decrypt(string text, string key)
        {
            var bytes = Convert.FromBase64String(text);
            using (var aes = Create(key))
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
        }

        private static Aes Create(string key)
        {
            var aes = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes(key, Encoding.UTF8.GetBytes("TeldaTia"), 1000))
            {
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
            }
            return aes;
        }
    }
}
