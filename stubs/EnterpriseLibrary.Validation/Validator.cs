// Stand-in for Enterprise Library's Validation Application Block (see ValidationFactory.cs for what it covers and leaves out).
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// 校验器：按对象属性上的校验特性校验
    /// </summary>
    public class Validator
    {
        /// <summary>
        /// 校验对象
        /// </summary>
        /// <param name="target">目标对象</param>
        /// <returns></returns>
        public ValidationResults Validate(object target)
        {
            var results = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
            System.ComponentModel.DataAnnotations.Validator.TryValidateObject(target, new ValidationContext(target), results, true);
            return new ValidationResults(results.Select(r => new ValidationResult(r.ErrorMessage)).ToList());
        }
    }
}
