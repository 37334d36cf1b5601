/*
 * Exercises the two cache implementations built by CacheFactory: add, get, remove, clear, timed
 * expiry and eviction when a dependency file changes. It also tests CacheAction's read-through
 * from a repository. Each test body is a static method that InOwnDomain runs inside a new
 * AppDomain. The choice of implementation travels through domain data and is read back by Create.
 * Expiry and eviction are polled with GoneWithin rather than checked once.
 */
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
        // Under Mono, where the domain's configuration file is not the program's own <exe>.config (as in the test host),
        // HttpRuntime (NetCache's store) swaps the domain's configuration system for the web one, so each test runs in
        // an application domain of its own and App.config stays readable for the others.
        static void InOwnDomain(CrossAppDomainDelegate body, bool entLib = false)
        {
            // The new domain gets the current setup information, so it shares the base directory
            // and configuration file.
            var domain = AppDomain.CreateDomain("cache", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Both values must be stored before DoCallBack, because RunBody and Create read
                // them inside the new domain; the body methods are static, so the delegate carries
                // no instance.
                domain.SetData("entLib", entLib);
                domain.SetData("body", body);
                domain.DoCallBack(RunBody);
            }
            finally
            {
                // Unloading in finally drops the domain and its cache even when the body fails.
                AppDomain.Unload(domain);
            }
        }

        // xunit's assertion exceptions cannot cross domains: pass their text on.
        static void RunBody()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))();
            }
            catch (Exception ex)
            {
                // Only the message survives; the original exception type and stack trace are lost.
                throw new Exception(ex.Message);
            }
        }

        static ICache Create()
        {
            // The entLib slot is set only by InOwnDomain, so Create works only inside a domain
            // started that way.
            return (bool)AppDomain.CurrentDomain.GetData("entLib") ? CacheFactory.CreateEntLibCache() : CacheFactory.CreateNetCache();
        }

        // NetCache drops an entry on a file change asynchronously (a FileSystemWatcher under Mono), so wait for it.
        static bool GoneWithin(ICache cache, string key, int milliseconds)
        {
            // Polls every 20 ms until the key is gone or the time runs out, then checks once more,
            // so a removal right at the deadline still counts; 3000 ms allows about 150 polls.
            var watch = Stopwatch.StartNew();
            while (cache.Contains(key) && watch.ElapsedMilliseconds < milliseconds)
                Thread.Sleep(20);
            return !cache.Contains(key);
        }

        [Theory, InlineData(false), InlineData(true)]
        public void AddGetContainsRemoveAndClear(bool entLib)
        {
            InOwnDomain(AddGetContainsRemoveAndClearIn, entLib);
        }

        static void AddGetContainsRemoveAndClearIn()
        {
            var cache = Create();
            // Fresh GUID keys ensure no other entry can satisfy Contains.
            string a = Guid.NewGuid().ToString(), b = Guid.NewGuid().ToString();
            cache.Add(a, "甲");
            cache.Add(b, "乙");
            Assert.True(cache.Contains(a));
            Assert.Equal("甲", cache.Get<string>(a));
            // Asking for the wrong type returns null instead of throwing.
            Assert.Null(cache.Get<Uri>(a));
            cache.Remove(a);
            Assert.False(cache.Contains(a));
            Assert.Null(cache.Get<string>(a));
            Assert.True(cache.Contains(b));
            // ClearAll also removes b, which Remove never touched.
            cache.ClearAll();
            Assert.False(cache.Contains(b));
        }

        [Theory, InlineData(false), InlineData(true)]
        public void EntryExpiresAfterItsSeconds(bool entLib)
        {
            InOwnDomain(EntryExpiresAfterItsSecondsIn, entLib);
        }

        static void EntryExpiresAfterItsSecondsIn()
        {
            var cache = Create();
            // The expiry must be set before Add so the entry is stored with the one-second
            // lifetime; the wait below allows three seconds.
            cache.ExpirationSenconds = 1;
            var key = Guid.NewGuid().ToString();
            cache.Add(key, "值");
            Assert.True(cache.Contains(key));
            Assert.True(GoneWithin(cache, key, 3000));
        }

        [Theory, InlineData(false), InlineData(true)]
        public void EntryGoesWhenItsFileChanges(bool entLib)
        {
            InOwnDomain(EntryGoesWhenItsFileChangesIn, entLib);
        }

        static void EntryGoesWhenItsFileChangesIn()
        {
            // GetTempFileName creates the empty file that the entry will depend on.
            var path = Path.GetTempFileName();
            try
            {
                var cache = Create();
                cache.DependencyFilePath = path;
                var key = Guid.NewGuid().ToString();
                cache.Add(key, "值");
                Assert.True(cache.Contains(key));
                File.WriteAllText(path, "changed");
                // Moving the modification time a minute ahead makes the change differ clearly from
                // the time the dependency was set up.
                File.SetLastWriteTime(path, DateTime.Now.AddMinutes(1));
                Assert.True(GoneWithin(cache, key, 3000));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The repository stub counts its reads and returns "产品" plus the key; Valid is what
        /// IsValid reports.
        /// </summary>
        class ProductAction : CacheAction
        {
            public int Reads;
            public bool Valid = true;
            /// <summary>
            /// The as cast yields null when T is not string.
            /// </summary>
            protected override T GetFromRepository<T>(string key) { Reads++; return ("产品" + key) as T; }
            protected override bool IsValid() { return Valid; }
        }

        [Fact]
        public void CacheActionReadsRepositoryOnceThenCache()
        {
            InOwnDomain(CacheActionIn);
        }

        static void CacheActionIn()
        {
            // The trace runs as follows. The first Get reads the repository (Reads 1) and caches
            // the value. The second Get is served from the cache. After the one-second expiry a
            // Get reads again (Reads 2). With IsValid false, the repository is read (Reads 3) even
            // though the value was just cached.
            var action = new ProductAction { ExpirationSenconds = 1 };
            var key = Guid.NewGuid().ToString();
            Assert.Equal("产品" + key, action.Get<string>(key));
            Assert.Equal("产品" + key, action.Get<string>(key));
            Assert.Equal(1, action.Reads);
            Assert.True(GoneWithin(action.Cache, key, 3000));
            action.Get<string>(key);
            Assert.Equal(2, action.Reads);
            action.Valid = false;
            Assert.Equal("产品" + key, action.Get<string>(key));
            Assert.Equal(3, action.Reads);
        }
    }
}
