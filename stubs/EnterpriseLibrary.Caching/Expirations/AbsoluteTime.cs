// Part of the Enterprise Library Caching stand-in; see CacheFactory.cs.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Expirations
{
    /// <summary>
    /// 到达指定时间后过期
    /// </summary>
    public class AbsoluteTime : ICacheItemExpiration
    {
        readonly DateTime _utcExpirationTime;

        /// <summary>
        /// 在指定时间过期
        /// </summary>
        public AbsoluteTime(DateTime absoluteTime)
        {
            _utcExpirationTime = absoluteTime.ToUniversalTime();
        }

        /// <summary>
        /// 从现在起经过指定时长后过期
        /// </summary>
        public AbsoluteTime(TimeSpan timeFromNow)
            : this(DateTime.UtcNow + timeFromNow)
        {
        }

        public bool HasExpired()
        {
            return DateTime.UtcNow >= _utcExpirationTime;
        }
    }
}
