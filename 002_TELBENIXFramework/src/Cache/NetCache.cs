using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;

namespace TELBENIX.Framework.Cache
{
    /// <summary>
    /// NET Framework缓存（HttpRuntime.Cache，非Web程序中也可使用）
    /// </summary>
    public class NetCache : CacheBase, ICache
    {
        /// <summary>
        /// 是否存在指定键的缓存
        /// </summary>
        public bool Contains(string key)
        {
            return HttpRuntime.Cache.Get(key) != null;
        }

        /// <summary>
        /// 写入缓存, 在过期时间后或依赖文件修改后失效
        /// </summary>
        public void Add(string key, object target)
        {
            // HttpRuntime.Cache refuses null values; a null is simply not cached, so the next
            // read misses (as CacheAction expects).
            if (target == null)
            {
                return;
            }
            CacheDependency dependency = null;
            if (!string.IsNullOrEmpty(DependencyFilePath))
            {
                dependency = new CacheDependency(DependencyFilePath);
            }
            HttpRuntime.Cache.Insert(key, target, dependency, DateTime.Now.AddSeconds(ExpirationSenconds), System.Web.Caching.Cache.NoSlidingExpiration);
        }

        /// <summary>
        /// 获取缓存
        /// </summary>
        public T Get<T>(string key) where T : class
        {
            return HttpRuntime.Cache.Get(key) as T;
        }

        /// <summary>
        /// 移除缓存
        /// </summary>
        public void Remove(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }

        /// <summary>
        /// 清空全部缓存
        /// </summary>
        public void ClearAll()
        {
            var keys = new List<string>();
            foreach (DictionaryEntry entry in HttpRuntime.Cache)
            {
                keys.Add((string)entry.Key);
            }
            foreach (var key in keys)
            {
                HttpRuntime.Cache.Remove(key);
            }
        }
    }
}
