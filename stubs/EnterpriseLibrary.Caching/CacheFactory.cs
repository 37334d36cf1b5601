// Stand-in for Enterprise Library's Caching Application Block (assembly Microsoft.Practices.EnterpriseLibrary.Caching),
// which no package feed serves. It holds only what TELBENIX.Framework.Cache.EntLibCache calls: CacheFactory.GetCacheManager(),
// ICacheManager (Add, GetData, Contains, Remove, Flush), CacheItemPriority, and the AbsoluteTime and FileDependency expirations.
// Items live in one in-memory cache manager per process; their expirations are checked when the item is read.
// Left out: configuration and named cache managers, background scavenging and eviction by priority or item count
// (the priority is accepted and ignored), refresh actions (accepted, never called), backing stores and persistence,
// sliding and extended-format expirations, instrumentation.

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    /// <summary>
    /// 缓存管理器工厂
    /// </summary>
    public static class CacheFactory
    {
        static readonly ICacheManager _cacheManager = new CacheManager();

        /// <summary>
        /// 获取进程内默认的缓存管理器
        /// </summary>
        public static ICacheManager GetCacheManager()
        {
            return _cacheManager;
        }
    }
}
