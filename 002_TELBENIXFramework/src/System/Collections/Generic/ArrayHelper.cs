/*
 * Adds a Join extension for any IList<T> that writes each element's string form with a separator
 * between elements, a comma by default.
 */
using System.Collections.Generic;
using System.Text;

namespace System.Collections.Generic
{
    public static class ArrayHelper
    {
        /// <summary>
        /// 将数组转换成分割符号连接的字符串
        /// </summary>
        /// <param name="joinstr"></param>
        public static string Join<T>(this IList<T> array,string joinstr=",")
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < array.Count; i++)
            {
                sb.Append(array[i]);

                // The separator goes only between elements: [1,2,3] gives "1,2,3", and an empty
                // list gives "".
                if (i < array.Count - 1)
                {
                    sb.Append(joinstr);
                }
            }
            return sb.ToString();
        }
    }
}
