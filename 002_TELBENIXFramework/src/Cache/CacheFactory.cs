namespace TELBENIX.Framework.Cache
{
    /// <summary>
    /// 缓存工厂
    /// </summary>
    public class CacheFactory
    {
        /// <summary>
        /// 创建默认的Cache实例
        /// </summary>        
        public static ICache CreateCache()
        {
            // The default is the .NET cache; CreateEntLibCache has to be called directly to get
            // the other one.
            return CreateNetCache();
        }

        /// <summary>
        /// 创建NET Framework的Cache实例
        /// </summary>        
        public static ICache CreateNetCache()
        {
            return new NetCache();
        }

        /// <summary>
        /// 创建EntLib的Cache实例
        /// </summary>        
        public static ICache CreateEntLibCache()
        {
            return new EntLibCache();
        }
    }
}
