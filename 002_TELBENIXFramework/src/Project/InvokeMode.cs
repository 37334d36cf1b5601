namespace TELBENIX.Framework.Project
{
    /// <summary>
    /// 调用方式
    /// </summary>
    public enum InvokeMode
    {   /// <summary>
        /// IOC
        /// </summary>
        Ioc = 0,
        /// <summary>
        /// WCF
        /// </summary>
        Wcf = 1,
        /// <summary>
        /// 反射
        /// </summary>
        Reflection = 2
    }
}
