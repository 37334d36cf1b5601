// Stand-in for Enterprise Library's Validation Application Block (assembly Microsoft.Practices.EnterpriseLibrary.Validation),
// which NuGet does not serve. It covers only what the framework's EntLibValidation calls: ValidationFactory.CreateValidator,
// Validator.Validate, ValidationResults and ValidationSpecificationSource. The rules are the
// System.ComponentModel.DataAnnotations attributes on the object's properties (and IValidatableObject), checked by
// System.ComponentModel.DataAnnotations.Validator on the object's runtime type.
// Left out: the block's own validator attributes, rules from configuration (every specification source reads the
// attributes only), rule sets, tags and keys of results, self validation, and every other member of the block.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// 校验器工厂
    /// </summary>
    public static class ValidationFactory
    {
        /// <summary>
        /// 创建类型的校验器
        /// </summary>
        /// <param name="targetType">对象类型</param>
        /// <returns></returns>
        public static Validator CreateValidator(Type targetType)
        {
            return new Validator();
        }

        /// <summary>
        /// 创建类型的校验器
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="source">规则来源</param>
        /// <returns></returns>
        public static Validator CreateValidator<T>(ValidationSpecificationSource source)
        {
            return new Validator();
        }
    }
}
