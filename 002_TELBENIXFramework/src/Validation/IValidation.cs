using System;

namespace TELBENIX.Framework.Validation
{
    /// <summary>
    /// 验证接口
    /// </summary>
   public interface IValidation
    {
        /// <summary>
        /// 验证对象
        /// </summary>
        /// <param name="type">对象类型</param>
        /// <param name="target">目标对象</param>
        IValidationResult Validate(Type type, object target);

        /// <summary>
        /// 验证对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="target">目标对象</param>
        IValidationResult Validate<T>(T target);
    }

    /// <summary>
    /// 验证结果
    /// </summary>
    public interface IValidationResult
    {
        /// <summary>
        /// 合法
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// 错误消息
        /// </summary>
        String ErrorMsg { get; }
    }
}
