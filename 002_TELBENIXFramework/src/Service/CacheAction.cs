using System;
using TELBENIX.Framework;
using TELBENIX.Framework.Cache;
using TELBENIX.Framework.Helper;
using System.Data.Entity;

namespace TELBENIX.Framework.Service
{ 
    /// <summary>
    /// 缓存线程执行
    /// </summary>
    public abstract class CacheAction : ICacheAction
    {
        int _time;
        ICache _cache;
       

        /// <summary>
        /// 缓存过期时间（以秒为单位）
        /// </summary>
        public int ExpirationSenconds
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        } 

        /// <summary>
        /// 缓存过期时间（以分钟为单位）
        /// </summary>
        public int ExpirationMinutes
        {
            // Integer division, so 90 seconds reads as 1 minute.
            get
            {
                return _time/60;
            }
            set
            {
                // Minutes and hours share the seconds field: setting 2 minutes gives 120 seconds,
                // and ExpirationHours then reads 0.
                _time = value*60;
            }
        }

        /// <summary>
        /// 缓存过期时间（以小时为单位）
        /// </summary>
        public int ExpirationHours
        {
            get
            {
                return _time/60/60;
            }
            set
            {
                _time = value * 60 * 60;
            }
        }

        /// <summary>
        /// 内置缓存
        /// </summary>
        public ICache Cache
        {
            get
            {
                // Created lazily on first use, so a cache assigned before that is used instead.
                if (_cache == null)
                {
                    _cache = CacheFactory.CreateCache();
                }
                return _cache;
            }
            set
            {
                _cache = value;
            }
        }   

        /// <summary>
        /// 缓存线程执行构造函数
        /// </summary>
        public CacheAction()
        {
            // The default lifetime is 3600 seconds.
            ExpirationHours = 1;
        }

        /// <summary>
        /// 获取缓存服务, 如果不满足缓存命中条件则从仓储获取
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public T Get<T>(string key)
                   where T : class
        {
            if (string.IsNullOrEmpty(key))
                return null;

            // When the hit condition fails, the cache is bypassed and the value comes straight
            // from the repository.
            if (!IsValid())
            {
                return GetFromRepository<T>(key);
            }

            T result = GetFromCache<T>(key);
            if (result == null)
            {
                // A null from the repository is still passed to the cache, and the next call
                // misses and queries the repository again.
                result = GetFromRepository<T>(key);
                SetToCache(key, result);
            }
            return result;
        }

        /// <summary>
        /// 子类需重写该方法, 实现如何根据key从仓储获取指定的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        protected abstract T GetFromRepository<T>(string key)
            where T : class;


        /// <summary>
        /// 子类可重写该方法, 实现是否满足缓存的命中条件
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// 子类通常不需重写, 实现从缓存获取命中的缓存值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        protected virtual T GetFromCache<T>(string key) where T : class
        {
            return Cache.Get<T>(key);
        }

        /// <summary>
        /// 子类通常不需重写, 实现写入缓存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="target"></param>
        protected virtual void SetToCache(string key, object target)
        {
            Cache.ExpirationSenconds = ExpirationSenconds;
            Cache.Add(key, target);
        }

      
    }
}
