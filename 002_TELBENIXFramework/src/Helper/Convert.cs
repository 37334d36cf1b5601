using System;

namespace TELBENIX.Framework.Helper
{
    /// <summary>
    /// 类型转换类
    /// </summary>
    public class Convert
    {
        /// <summary>
        /// 转换成Guid
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Guid ToGuid(object data)
        {
            if (data is Guid)
            {
                return (Guid)data;
            }
            return new Guid(System.Convert.ToString(data));
        }

        /// <summary>
        /// 转换成字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ToString(object data)
        {
            return System.Convert.ToString(data);
        }

        /// <summary>
        /// 转换成指定类型
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object ChangeType(object data, Type type)
        {
            return System.Convert.ChangeType(data, type);
        }
    }
}
