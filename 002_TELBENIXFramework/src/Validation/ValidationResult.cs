namespace TELBENIX.Framework.Validation 
{
    /// <summary>
    /// 验证结果类
    /// </summary>
    public class ValidationResult : IValidationResult
    {
        /// <summary>
        /// A fresh result reads as failed with an empty message until SetIsValid is called.
        /// </summary>
        private bool _isValid = false;

        /// <summary>
        /// 是否通过验证
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
        }

        /// <summary>
        /// Stays empty on success, because Validate only sets it when at least one rule fails.
        /// </summary>
        private string _message = string.Empty;
        /// <summary>
        /// 验证信息
        /// </summary>
        public string ErrorMsg
        {
            get { return _message; }
        }

        /// <summary>
        /// 设置类验证结果
        /// </summary>
        /// <param name="isValid">布尔值</param>
        public void SetIsValid(bool isValid)
        {
            this._isValid = isValid;
        }

        /// <summary>
        /// 设置验证信息
        /// </summary>
        /// <param name="message">信息</param>
        public void SetMessage(string message)
        {
            this._message = message;
        }
    }
}
