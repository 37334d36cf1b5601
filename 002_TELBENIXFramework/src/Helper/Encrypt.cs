/*
 * Computes MD5 digests of UTF-8 text as uppercase hexadecimal. The 16-character form is cut out of
 * the 32-character one.
 */
using System.Security.Cryptography;
using System.Text;

namespace TELBENIX.Framework.Helper
{
    /// <summary>
    /// 加密类
    /// </summary>
    public class Encrypt
    {
        /// <summary>
        /// 32位MD5加密
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string MD5By32(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The text is encoded as UTF-8 before hashing. A null text throws from GetBytes.
                byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in bytes)
                {
                    // X2 writes two uppercase hex digits per byte, so the 16-byte digest gives 32
                    // characters.
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 16位MD5加密（32位结果的第9到24位）
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string MD5By16(string text)
        {
            // Takes characters 8 to 23 (zero-based) of the 32-character string, which are the
            // middle eight bytes of the digest.
            return MD5By32(text).Substring(8, 16);
        }
    }
}
