/*
 * Declares a keyed object cache with expiration settings in seconds, minutes and hours, a
 * dependency file path, and typed retrieval.
 */
namespace TELBENIX.Framework.Cache
{
    /// <summary>
    /// 缓存接口
    /// </summary>
    public interface ICache
    {
        int ExpirationSenconds { get; set; }

        int ExpirationMinutes { get; set; }

        int ExpirationHours { get; set; }

        string DependencyFilePath { get; set; }

        bool Contains(string key);

        void Add(string key, object target);

        T Get<T>(string key) where T : class;

        void Remove(string key);

        void ClearAll();
    }
}
