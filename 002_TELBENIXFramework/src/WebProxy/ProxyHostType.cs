namespace TELBENIX.Framework.WebProxy
{
    /// <summary>
    /// 代理服务设备类型
    /// </summary>
    public enum ProxyHostType
    {
        /// <summary>
        /// 透明
        /// </summary>
        Transparent = 0,

        /// <summary>
        /// 匿名
        /// </summary>
        Anonymous = 1
    }
}
