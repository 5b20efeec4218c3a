/*
 * Turns text into Base64 DES ciphertext and back, using a key and IV fixed in static fields, so
 * EncryptString output round-trips through DecryptString; null or empty input gives an empty
 * string in both directions.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Tools
{
    /// <summary>
    /// 字符串加密/解密（DES，Base64 文本）
    /// </summary>
    public class Encrypt
    {
        /// <summary>
        /// DES needs an 8-byte key and IV, and each ASCII string here yields exactly eight bytes.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("EMonitor");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("THLogger");

        public string EncryptString(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(Key, IV), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(str);
                    cs.Write(data, 0, data.Length);
                }
                // The CryptoStream is disposed first, which writes the final padded block into ms;
                // reading ms inside the inner using would miss it.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string DecryptString(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(Key, IV), CryptoStreamMode.Write))
                {
                    // Text that is not valid Base64 throws FormatException here.
                    byte[] data = Convert.FromBase64String(str);
                    cs.Write(data, 0, data.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
