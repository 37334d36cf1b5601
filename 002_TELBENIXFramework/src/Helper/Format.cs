/*
 * Turns a value into a number string with up to two decimals and no trailing zeros: 3.456 gives
 * "3.46", 2.50 gives "2.5", and null gives an empty string.
 */
namespace TELBENIX.Framework.Helper
{
    /// <summary>
    /// 格式化操作工具
    /// </summary>    
    public class Format
    {
        #region 基本操作
        /// <summary>
        /// 转换成数值字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ToNumberString(object data)
        {
            if (data == null)
            {
                return string.Empty; 
            }
            return string.Format("{0:0.##}", data);
        }
        #endregion
    }
}
