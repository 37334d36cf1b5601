/*
 * Null-or-empty checks for several types, chosen by overload resolution. Strings count as empty
 * when null or whitespace, Guids when null or Guid.Empty, nullable ints when null or zero, and
 * plain objects only when null. The generic version covers other types with the same string and
 * Guid rules.
 */
using System;

namespace TELBENIX.Framework.Helper
{
    /// <summary>
    /// 验证类（提供多种数据类型的验证：非空）
    /// </summary>
    public class Validate
    {
        /// <summary>
        /// 验证data是否为NULL
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsEmpty(object data)
        {
            // An argument typed as object is only checked for null, so a string or Guid passed as
            // object is never empty unless it is null.
            if (data == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 验证字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsEmpty(string data)
        {
            // A string of only spaces or tabs counts as empty once trimmed.
            if (data == null)
            {
                return true;
            }
            else if (data.Trim() == string.Empty)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 验证字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsEmpty(String data)
        {
            if (data == null)
            {
                return true;
            }
            else if (string.IsNullOrWhiteSpace(data.ToString()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 验证Guid类型
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsEmpty(Guid? data)
        {
            if (data == null)
            {
                return true;
            }
            else if (data == Guid.Empty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 验证值类型
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsEmpty(Guid data)
        {
            if (data == Guid.Empty)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 验证int?类型
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsEmpty(int? data)
        {
            // Zero counts as empty here: IsEmpty((int?)0) is true.
            if (data == null)
            {
                return true;
            }
            else if (data == 0)
            {
                return true;
            }
            return false;
        }

    

        /// <summary>
        /// 验证泛型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsEmpty<T>(T data)
        {
            // For a plain int argument this generic overload beats IsEmpty(int?) because it needs
            // no conversion, so IsEmpty(0) returns false while IsEmpty((int?)0) returns true;
            // value types other than Guid are never empty here.
            if (data == null)
            {
                return true;
            }
            else if (data is string && data.ToString().Trim() == string.Empty)
            {
                return true;
            }
            else if (data is Guid)
            {
                if (Convert.ToGuid(data) == Guid.Empty)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
