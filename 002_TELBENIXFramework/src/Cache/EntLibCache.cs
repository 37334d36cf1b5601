/*
 * Adapts the Enterprise Library caching block to the framework's ICache. Each instance takes the
 * default cache manager once, in its constructor, and passes lookups, removal and flushing
 * straight to it. Add reads the inherited CacheBase settings at the moment of the call, so a
 * change to ExpirationSenconds or DependencyFilePath affects only items added afterwards.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;

namespace TELBENIX.Framework.Cache
{
    /// <summary>
    /// EntLib缓存（Enterprise Library缓存模块）
    /// </summary>
    public class EntLibCache : CacheBase, ICache
    {
        /// <summary>
        /// The default Enterprise Library cache manager, obtained in the constructor; every method
        /// goes through it.
        /// </summary>
        ICacheManager _cacheManager;

        /// <summary>
        /// EntLib缓存构造函数
        /// </summary>
        public EntLibCache()
        {
            // Qualified: inside this namespace CacheFactory is the framework's own factory.
            _cacheManager = Microsoft.Practices.EnterpriseLibrary.Caching.CacheFactory.GetCacheManager();
        }

        /// <summary>
        /// 是否存在指定键的缓存
        /// </summary>
        public bool Contains(string key)
        {
            return _cacheManager.Contains(key);
        }

        /// <summary>
        /// 写入缓存, 在过期时间后或依赖文件修改后失效
        /// </summary>
        public void Add(string key, object target)
        {
            var expirations = new List<ICacheItemExpiration>();
            // Absolute expiration counted from the time of the Add. With the default 3600 seconds,
            // an item added at 10:00 expires at 11:00, however often it is read in between.
            expirations.Add(new AbsoluteTime(TimeSpan.FromSeconds(ExpirationSenconds)));
            if (!string.IsNullOrEmpty(DependencyFilePath))
            {
                // Added next to the time expiration, so the item is dropped by whichever of the
                // two fires first.
                expirations.Add(new FileDependency(DependencyFilePath));
            }
            _cacheManager.Add(key, target, CacheItemPriority.Normal, null, expirations.ToArray());
        }

        /// <summary>
        /// 获取缓存
        /// </summary>
        public T Get<T>(string key) where T : class
        {
            // The as cast means a missing key and an item of another type both come back as null.
            return _cacheManager.GetData(key) as T;
        }

        /// <summary>
        /// 移除缓存
        /// </summary>
        public void Remove(string key)
        {
            _cacheManager.Remove(key);
        }

        /// <summary>
        /// 清空全部缓存
        /// </summary>
        public void ClearAll()
        {
            _cacheManager.Flush();
        }
    }
}
