namespace TELBENIX.Framework.Validation
{
    /// <summary>
    /// 合法性检验类工厂
    /// </summary>
    public class ValidationFactory
    {
        /// <summary>
        /// 创建合法性检验类
        /// </summary>
        /// <returns></returns>
        public static IValidation CreateValidation()
        {
            // A new validator is built on every validation; change the implementation here for all
            // domain objects.
            return new EntLibValidation();
        }
    }
}
