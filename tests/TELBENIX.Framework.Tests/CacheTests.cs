using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using TELBENIX.Framework.Cache;
using TELBENIX.Framework.Service;
using Xunit;

namespace TELBENIX.Framework.Tests
{
    public class CacheTests
    {
        static ICache Create(bool entLib)
        {
            return entLib ? CacheFactory.CreateEntLibCache() : CacheFactory.CreateNetCache();
        }

        // NetCache drops an entry on a file change asynchronously (a FileSystemWatcher under Mono), so wait for it.
        static bool GoneWithin(ICache cache, string key, int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (cache.Contains(key) && watch.ElapsedMilliseconds < milliseconds)
                Thread.Sleep(20);
            return !cache.Contains(key);
        }

        [Theory, InlineData(false), InlineData(true)]
        public void AddGetContainsRemoveAndClear(bool entLib)
        {
            var cache = Create(entLib);
            string a = Guid.NewGuid().ToString(), b = Guid.NewGuid().ToString();
            cache.Add(a, "甲");
            cache.Add(b, "乙");
            Assert.True(cache.Contains(a));
            Assert.Equal("甲", cache.Get<string>(a));
            Assert.Null(cache.Get<Uri>(a));
            cache.Remove(a);
            Assert.False(cache.Contains(a));
            Assert.Null(cache.Get<string>(a));
            Assert.True(cache.Contains(b));
            cache.ClearAll();
            Assert.False(cache.Contains(b));
        }

        [Theory, InlineData(false), InlineData(true)]
        public void EntryExpiresAfterItsSeconds(bool entLib)
        {
            var cache = Create(entLib);
            cache.ExpirationSenconds = 1;
            var key = Guid.NewGuid().ToString();
            cache.Add(key, "值");
            Assert.True(cache.Contains(key));
            Assert.True(GoneWithin(cache, key, 3000));
        }

        [Theory, InlineData(false), InlineData(true)]
        public void EntryGoesWhenItsFileChanges(bool entLib)
        {
            var path = Path.GetTempFileName();
            try
            {
                var cache = Create(entLib);
                cache.DependencyFilePath = path;
                var key = Guid.NewGuid().ToString();
                cache.Add(key, "值");
                Assert.True(cache.Contains(key));
                File.WriteAllText(path, "changed");
                File.SetLastWriteTime(path, DateTime.Now.AddMinutes(1));
                Assert.True(GoneWithin(cache, key, 3000));
            }
            finally
            {
                File.Delete(path);
            }
        }

        class ProductAction : CacheAction
        {
            public int Reads;
            public bool Valid = true;
            protected override T GetFromRepository<T>(string key) { Reads++; return ("产品" + key) as T; }
            protected override bool IsValid() { return Valid; }
        }

        [Fact]
        public void CacheActionReadsRepositoryOnceThenCache()
        {
            var action = new ProductAction { ExpirationSenconds = 1 };
            var key = Guid.NewGuid().ToString();
            Assert.Equal("产品" + key, action.Get<string>(key));
            Assert.Equal("产品" + key, action.Get<string>(key));
            Assert.Equal(1, action.Reads);
            Assert.True(GoneWithin(action.Cache, key, 3000));
            action.Get<string>(key);
            Assert.Equal(2, action.Reads);
            action.Valid = false;
            Assert.Null(action.Get<string>(Guid.NewGuid().ToString()));
            Assert.Equal(2, action.Reads);
        }
    }
}
