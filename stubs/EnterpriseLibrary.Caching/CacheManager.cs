// Part of the Enterprise Library Caching stand-in; see CacheFactory.cs.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    /// <summary>
    /// 内存缓存管理器, 读取时检查过期条件
    /// </summary>
    class CacheManager : ICacheManager
    {
        readonly Dictionary<string, KeyValuePair<object, ICacheItemExpiration[]>> _items = new Dictionary<string, KeyValuePair<object, ICacheItemExpiration[]>>();

        public void Add(string key, object value, CacheItemPriority scavengingPriority, ICacheItemRefreshAction refreshAction, params ICacheItemExpiration[] expirations)
        {
            lock (_items)
            {
                _items[key] = new KeyValuePair<object, ICacheItemExpiration[]>(value, expirations ?? new ICacheItemExpiration[0]);
            }
        }

        public object GetData(string key)
        {
            lock (_items)
            {
                KeyValuePair<object, ICacheItemExpiration[]> item;
                if (!_items.TryGetValue(key, out item))
                {
                    return null;
                }
                // An expired item is dropped on the read that finds it expired.
                if (item.Value.Any(e => e.HasExpired()))
                {
                    _items.Remove(key);
                    return null;
                }
                return item.Key;
            }
        }

        public bool Contains(string key)
        {
            return GetData(key) != null;
        }

        public void Remove(string key)
        {
            lock (_items)
            {
                _items.Remove(key);
            }
        }

        public void Flush()
        {
            lock (_items)
            {
                _items.Clear();
            }
        }
    }
}
