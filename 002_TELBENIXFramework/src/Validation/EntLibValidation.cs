/*
 * Validates objects with Enterprise Library validators and reduces the outcome to a
 * ValidationResult that carries a valid flag and, on failure, one message.
 */
namespace TELBENIX.Framework.Validation
{
    using System;
    using System.Linq;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using TELBENIX.Framework.Validation;

    /// <summary>
    /// 企业库数据校验
    /// </summary>
    class EntLibValidation : IValidation
    {
        /// <summary>
        /// 企业库规则校验
        /// </summary>
        /// <param name="type"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public IValidationResult Validate(Type type, object target)
        {
            // This overload builds its validator from the given Type, which may differ from the
            // target's runtime type.
            var validator = Microsoft.Practices.EnterpriseLibrary.Validation.ValidationFactory.CreateValidator(type);
            var result = validator.Validate(target);
            return GetResult(result);
        }

        public IValidationResult Validate<T>(T target)
        {
            // The generic overload draws its rules from both attributes and configuration.
            var validator = Microsoft.Practices.EnterpriseLibrary.Validation.ValidationFactory.CreateValidator<T>(ValidationSpecificationSource.Both);
            var result = validator.Validate(target);
            return GetResult(result);
        }

        private ValidationResult GetResult(ValidationResults results)
        {
            var result = new ValidationResult();
            result.SetIsValid(results.IsValid);
            if (!results.IsValid)
            {
                // Only the first failure's message is kept; any further failures are dropped.
                result.SetMessage(results.FirstOrDefault().Message);
            }
            return result;
        }
    }
}
