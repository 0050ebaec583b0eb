/*
 * Hashes a string's UTF-8 bytes with MD5 and returns 32 lowercase hex characters; null is hashed
 * as if it were the empty string.
 */
using System.Security.Cryptography;
using System.Text;

namespace tallaViaCommon.Utils
{
    public static class MD5Helper
    {
        /// <summary>
        /// 取字符串(UTF-8)的MD5值，小写十六进制
        /// </summary>
        public static string ParseMd5(string input)
        {
            using (var md5 = MD5.Create())
            {
                var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? ""));
                var sb = new StringBuilder();
                foreach (var b in bytes)
                {
                    // x2 pads each byte to two digits, so 10 becomes "0a".
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
