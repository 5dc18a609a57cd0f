using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DatabaseConfigurator
{
    /// <summary>
    /// Encrypts the stored connection string (AES, random IV in front, Base64). The Web API links this file
    /// to decrypt ConnectionStrings:SqlServer, so it must build for net48 and net10.0 alike.
    /// </summary>
    public static class EncodingHelper
    {
        private static byte[] Key()
        {
            using (var sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes("DatabaseConfigurator.ConnectionStrings.SqlServer"));
        }

        public static string Encrypt(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key();
                aes.GenerateIV();
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>A plain value starting with "server=" (any case) is returned unchanged.</summary>
        public static string Decrypt(string cipherText)
        {
            if (cipherText.StartsWith("server=", StringComparison.OrdinalIgnoreCase))
                return cipherText;

            byte[] data = Convert.FromBase64String(cipherText);
            using (var aes = Aes.Create())
            {
                aes.Key = Key();
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
            }
        }
    }
}
