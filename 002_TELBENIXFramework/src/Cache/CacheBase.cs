/*
 * Holds the expiration and file-dependency settings shared by the cache classes. All three
 * expiration properties read and write one seconds field, so setting any of them replaces the
 * others. The constructor starts every cache at one hour.
 */
namespace TELBENIX.Framework.Cache
{
    /// <summary>
    /// 缓存基类：过期时间（秒、分钟、小时是同一秒数的不同单位，默认一小时）与依赖文件路径
    /// </summary>
    public abstract class CacheBase
    {
        /// <summary>
        /// The only backing store, in seconds. Minutes and hours are derived from it by integer
        /// division, so 5400 seconds reads back as 90 minutes but as 1 hour.
        /// </summary>
        private int _time;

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
            get
            {
                return _time / 60;
            }
            set
            {
                _time = value * 60;
            }
        }

        /// <summary>
        /// 缓存过期时间（以小时为单位）
        /// </summary>
        public int ExpirationHours
        {
            get
            {
                return _time / 60 / 60;
            }
            set
            {
                _time = value * 60 * 60;
            }
        }

        /// <summary>
        /// 缓存依赖文件路径, 文件修改后缓存失效
        /// </summary>
        public string DependencyFilePath { get; set; }

        /// <summary>
        /// 缓存基类构造函数
        /// </summary>
        protected CacheBase()
        {
            // Stores 3600 seconds in _time. Any expiration property set after construction
            // overwrites it.
            ExpirationHours = 1;
        }
    }
}
