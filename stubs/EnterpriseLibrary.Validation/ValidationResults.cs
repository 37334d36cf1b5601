// Stand-in for Enterprise Library's Validation Application Block (see ValidationFactory.cs for what it covers and leaves out).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// 校验结果集
    /// </summary>
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly IList<ValidationResult> _results;

        internal ValidationResults(IList<ValidationResult> results)
        {
            _results = results;
        }

        /// <summary>
        /// 是否通过校验
        /// </summary>
        public bool IsValid
        {
            get { return _results.Count == 0; }
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return _results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// 一条未通过的校验
    /// </summary>
    public class ValidationResult
    {
        internal ValidationResult(string message)
        {
            Message = message;
        }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string Message { get; private set; }
    }
}
