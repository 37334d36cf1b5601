// Part of the Enterprise Library Caching stand-in; see CacheFactory.cs.
using System;
using System.IO;

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Expirations
{
    /// <summary>
    /// 依赖的文件被修改（最后写入时间变化）或删除后过期
    /// </summary>
    public class FileDependency : ICacheItemExpiration
    {
        readonly string _fileName;
        readonly DateTime _lastWriteTime;

        public FileDependency(string fullFileName)
        {
            _fileName = Path.GetFullPath(fullFileName);
            _lastWriteTime = File.GetLastWriteTimeUtc(_fileName);
        }

        public bool HasExpired()
        {
            // A missing file reads as a fixed early date, so deleting the file also counts as a change.
            return File.GetLastWriteTimeUtc(_fileName) != _lastWriteTime;
        }
    }
}
