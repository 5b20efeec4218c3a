/*
 * Hashes the UTF-8 bytes of a string, treating null as empty, and writes each of the 16 hash bytes
 * as two uppercase hex digits, giving 32 characters.
 */
using System;
using System.Text;

namespace Tools
{
    /// <summary>
    /// MD5 摘要
    /// </summary>
    public static class MD5
    {
        /// <summary>
        /// 返回字符串的 MD5 值（32 位大写十六进制）
        /// </summary>
        public static string MDString(string str)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
    }
}
