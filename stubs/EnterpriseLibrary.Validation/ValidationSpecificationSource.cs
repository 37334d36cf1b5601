// Stand-in for Enterprise Library's Validation Application Block (see ValidationFactory.cs for what it covers and leaves out).
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// 规则来源
    /// </summary>
    public enum ValidationSpecificationSource
    {
        /// <summary>
        /// 特性与配置
        /// </summary>
        Both
    }
}
