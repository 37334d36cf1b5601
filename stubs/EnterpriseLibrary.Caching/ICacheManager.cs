// Part of the Enterprise Library Caching stand-in; see CacheFactory.cs.

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    /// <summary>
    /// 缓存管理器
    /// </summary>
    public interface ICacheManager
    {
        void Add(string key, object value, CacheItemPriority scavengingPriority, ICacheItemRefreshAction refreshAction, params ICacheItemExpiration[] expirations);

        object GetData(string key);

        bool Contains(string key);

        void Remove(string key);

        void Flush();
    }

    /// <summary>
    /// 缓存项清理优先级（本替代品不做清理，只接受该参数）
    /// </summary>
    public enum CacheItemPriority
    {
        None,
        Low,
        Normal,
        High,
        NotRemovable
    }

    /// <summary>
    /// 缓存项过期后的刷新动作（本替代品只接受该参数，从不调用）
    /// </summary>
    public interface ICacheItemRefreshAction
    {
    }

    /// <summary>
    /// 缓存项过期条件
    /// </summary>
    public interface ICacheItemExpiration
    {
        bool HasExpired();
    }
}
