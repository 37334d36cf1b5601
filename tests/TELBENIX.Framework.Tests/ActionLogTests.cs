/*
 * Tests that an Action subclass runs its hooks in a fixed order and writes exactly one log4net
 * entry per run. A successful run writes an Info entry with the title and the detail. A failed run
 * writes an Error entry and rethrows the original exception. Before each test, log4net is
 * reconfigured from a file that sends every level to a single MemoryAppender. Only entries from
 * OrderAction's logger are read. A third test checks that an argumentless Warn on the framework's
 * ILog resets the buffered message and exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net.Appender;
using log4net.Core;
using TELBENIX.Framework.Exceptions;
using Xunit;

namespace TELBENIX.Framework.Tests
{
    /// <summary>
    /// xunit runs the tests of one collection one after another, and log4net's configuration is
    /// global to the process, so tests that configure it share this collection.
    /// </summary>
    [Collection("log4net")]
    public class ActionLogTests
    {
        /// <summary>
        /// Each overridden hook records its name in Steps, so a test can check which hooks ran and
        /// in what order.
        /// </summary>
        class OrderAction : TELBENIX.Framework.Service.Action
        {
            /// <summary>
            /// When set, Executing throws this after recording its step, which drives the failure
            /// path.
            /// </summary>
            public Exception Throw;
            public List<string> Steps = new List<string>();
            protected override void ExecuteBegin() { Steps.Add("Begin"); }
            protected override void ValidatePermission() { Steps.Add("Permission"); }
            protected override void ValidateBusiness() { Steps.Add("Business"); }
            protected override void ExecuteBefore() { Steps.Add("Before"); }
            protected override void Executing() { Steps.Add("Executing"); if (Throw != null) throw Throw; }
            protected override void ExecuteAfter() { Steps.Add("After"); }
            protected override void ExecuteFinally() { Steps.Add("Finally"); }
            /// <summary>
            /// The action name becomes the log title, with "成功" appended on success and "失败" on
            /// failure.
            /// </summary>
            protected override string GetActionName() { return "下单"; }
            protected override string GetLogDetail() { return "订单号1001"; }
        }

        /// <summary>
        /// Evaluated once when the type initializes, so the config file is written once and reused
        /// by every test instance.
        /// </summary>
        static readonly string ConfigPath = WriteConfig();
        readonly MemoryAppender _memory;

        /// <summary>
        /// Writes a minimal config: one MemoryAppender named mem on the root logger at level ALL,
        /// so both Info and Error entries are kept.
        /// </summary>
        static string WriteConfig()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ActionLogTests.log4net.config");
            File.WriteAllText(path, "<log4net><appender name=\"mem\" type=\"log4net.Appender.MemoryAppender\" />"
                + "<root><level value=\"ALL\" /><appender-ref ref=\"mem\" /></root></log4net>");
            return path;
        }

        /// <summary>
        /// Configured per test: any other test that configures log4net replaces the appenders.
        /// </summary>
        public ActionLogTests()
        {
            TELBENIX.Framework.Log.Config(ConfigPath);
            // Single throws if the repository holds no MemoryAppender or several, so a
            // configuration that did not take effect fails here.
            _memory = log4net.LogManager.GetRepository().GetAppenders().OfType<MemoryAppender>().Single();
        }

        LoggingEvent[] Entries()
        {
            // The action's entries are expected under a logger named after OrderAction's full type
            // name; filtering on it ignores anything else in the shared appender.
            return _memory.GetEvents().Where(e => e.LoggerName == typeof(OrderAction).FullName).ToArray();
        }

        [Fact]
        public void RunToItsEnd_WritesOneInfoEntryWithTitleAndDetail()
        {
            var action = new OrderAction();
            action.Execute();
            var entry = Assert.Single(Entries());
            Assert.Equal(Level.Info, entry.Level);
            Assert.Contains("标题: 下单成功", entry.RenderedMessage);
            Assert.Contains("订单号1001", entry.RenderedMessage);
            // On success all seven hooks run, in this order.
            Assert.Equal(new[] { "Begin", "Permission", "Business", "Before", "Executing", "After", "Finally" }, action.Steps);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Failure_WritesOneErrorEntryAndRethrowsTheSameException(bool warning)
        {
            // Covers both a framework Warning and an ordinary exception carrying the same text.
            Exception thrown = warning ? new Warning("库存不足") : (Exception)new InvalidOperationException("库存不足");
            var action = new OrderAction { Throw = thrown };
            Assert.Same(thrown, Assert.ThrowsAny<Exception>(() => action.Execute()));
            var entry = Assert.Single(Entries());
            Assert.Equal(Level.Error, entry.Level);
            Assert.Contains("下单失败", entry.RenderedMessage);
            Assert.Contains("库存不足", entry.RenderedMessage);
            Assert.Contains("订单号1001", entry.RenderedMessage);
            // The logged exception is always a Warning: for a thrown Warning it is that object
            // itself, otherwise it is a Warning whose InnerException is the thrown exception.
            var logged = Assert.IsType<Warning>(entry.ExceptionObject);
            Assert.Same(thrown, warning ? logged : logged.InnerException);
            // After the four validation and setup hooks, only Executing and Finally appear: After
            // is skipped on failure while Finally still runs.
            Assert.Equal(new[] { "Executing", "Finally" }, action.Steps.Skip(4));
        }

        [Fact]
        public void ArgumentlessWrite_StartsAFreshEntry()
        {
            // Writes straight through the framework ILog, which collects text in Message and an
            // optional Exception before a level call emits them.
            ILog log = TELBENIX.Framework.Log.GetLogger(typeof(OrderAction));
            log.Message.Append("第一条");
            log.Exception = new Exception();
            log.Warn();
            log.Message.Append("第二条");
            // The second Warn shows that the first call cleared the buffer and the exception: the
            // entry holds only "第二条" and no exception object.
            log.Warn();
            var entries = Entries();
            Assert.Equal(new[] { "第一条", "第二条" }, entries.Select(e => e.RenderedMessage));
            Assert.Null(entries[1].ExceptionObject);
        }
    }
}
