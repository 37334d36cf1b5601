/*
 * Covers smaller framework pieces. These are Response paging and result conversion, and
 * Excuter.TryRun with its failure callbacks. They also include configuration reads (app settings,
 * connection strings, Debug project settings) and the Enum, String, Format and Validate helpers.
 * Principals, roles and ApplicationContext's current user are tested last. The configuration tests
 * depend on the Trimmed, Blank and Shop entries in the test App.config and on the project file
 * that TestConfigFile provides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using TELBENIX.Framework.DataContract;
using TELBENIX.Framework.Exceptions;
using TELBENIX.Framework.Project;
using TELBENIX.Framework.Security;
using TELBENIX.Framework.Security.Base;
using Xunit;
using H = TELBENIX.Framework.Helper;

namespace TELBENIX.Framework.Tests
{
    /// <summary>Writes the Debug build's project settings file (d:\Test.config) into the working folder.</summary>
    internal static class TestConfigFile
    {
        /// <summary>
        /// Writes the file only if it is missing, so an existing file is kept and the project
        /// settings test then reads its values instead.
        /// </summary>
        public static void Ensure()
        {
            if (!System.IO.File.Exists(@"d:\Test.config"))
                System.IO.File.WriteAllText(@"d:\Test.config", "<configs><config key=\"StartForm\" value=\"MainForm\"/><config key=\"ERPInvokeMode\" value=\"wcf\"/><config key=\"DefaultConnectionKey\" value=\"Shop\"/></configs>");
        }
    }

    /// <summary>
    /// PageCount is RowCount divided by PageSize, rounded up: 45 rows at 20 per page give 3 pages,
    /// and 0 rows give 0.
    /// </summary>
    public class ResponseTests
    {
        [Theory]
        [InlineData(0, 20, 0)]
        [InlineData(40, 20, 2)]
        [InlineData(45, 20, 3)]
        public void PageCountRoundsUp(int rows, int size, int pages)
        {
            Assert.Equal(pages, new Response { RowCount = rows, PageSize = size }.PageCount);
        }

        [Fact]
        public void PagesAndConvertsResults()
        {
            var a = new Version(1, 0);
            var response = new Response<Version> { PageIndex = 2, RowCount = 3 };
            response.SetIsSuccess(true);
            // Of the five values, one repeats a reference and one is null; the three that remain
            // are 1.0, 2.0 and 3.0, which the conversion below confirms.
            response.AddResults(new List<Version> { a, a, null, new Version(2, 0), new Version(3, 0) });
            Assert.Equal(3, response.Results.Count);

            // To maps each result and drops null outputs: 1.0 gives "1", 2.0 gives null and is
            // dropped, 3.0 gives "3". PageIndex, RowCount and IsSuccess are carried over.
            var converted = response.To(v => v.Major == 2 ? null : v.Major.ToString());
            Assert.Equal(new[] { "1", "3" }, converted.Results);
            Assert.Equal(2, converted.PageIndex);
            Assert.Equal(3, converted.RowCount);
            Assert.True(converted.IsSuccess);
        }
    }

    public class ExcuterTests
    {
        [Fact]
        public void KeepsResultOrFailure()
        {
            // TryRun's result converts to bool (true on success) and holds the returned value.
            var ok = Excuter.TryRun(() => 42);
            Assert.True(ok);
            Assert.Equal(42, ok.Result);

            var warned = Excuter.TryRun(() => { throw new Warning("库存不足", new IOException("io")); });
            Assert.False(warned);
            // A Warning reports its own message even when it wraps another exception.
            Assert.Equal("库存不足", warned.ErrorMessage);

            var failed = Excuter.TryRun(() => { throw new InvalidOperationException("outer", new IOException("root")); });
            // Other exceptions report the message of the innermost exception, here "root" rather
            // than "outer".
            Assert.Equal("root", failed.ErrorMessage);

            var calls = new List<string>();
            // OnErr runs only for a failure; ThrowOn<T> runs its action when the failure's
            // exception is a T, and ThrowExcept<T> runs its action when it is not, giving exactly
            // "err", "on", "except-warning".
            failed.OnErr(r => calls.Add("err"));
            failed.ThrowOn<InvalidOperationException>(() => calls.Add("on"));
            failed.ThrowOn<Warning>(() => calls.Add("on-warning"));
            failed.ThrowExcept<InvalidOperationException>(() => calls.Add("except"));
            failed.ThrowExcept<Warning>(() => calls.Add("except-warning"));
            ok.OnErr(r => calls.Add("ok-err"));
            Assert.Equal(new[] { "err", "on", "except-warning" }, calls);
        }
    }

    public class ConfigTests
    {
        [Fact]
        public void ReadsAppSettingsConnectionsAndSections()
        {
            // Trimmed is stored as "value " (see the raw read below) and GetAppSettings trims it;
            // Blank exists but counts as absent; missing or blank keys give an empty string.
            Assert.Equal("value", H.Config.GetAppSettings("Trimmed"));
            Assert.True(H.Config.ContainsAppSettings("Trimmed"));
            Assert.False(H.Config.ContainsAppSettings("Blank"));
            Assert.Equal(string.Empty, H.Config.GetAppSettings("Missing"));
            Assert.Equal(string.Empty, H.Config.GetAppSettings(" "));
            Assert.True(H.Config.ContainsConnectionString("Shop"));
            Assert.False(H.Config.ContainsConnectionString("Missing"));
            Assert.Contains("Initial Catalog=Shop", H.Config.GetConnectionString("Shop"));
            Assert.Equal("System.Data.SqlClient", H.Config.GetProviderName("Shop"));
            Assert.Equal("value ", H.Config.GetSection<System.Collections.Specialized.NameValueCollection>("appSettings")["Trimmed"]);
            // Unlike ContainsConnectionString, GetConnectionString throws NullReferenceException
            // for an unknown name, so check for the name first.
            Assert.Throws<NullReferenceException>(() => H.Config.GetConnectionString("Missing"));
        }

        [Fact]
        public void ProjectSettingsComeFromTheTestFileInDebug()
        {
            TestConfigFile.Ensure();
            // The test build counts as Debug, so TXConfig reads the project file written above:
            // "wcf" maps to InvokeMode.Wcf, and a key absent from the file gives an empty string.
            Assert.True(ApplicationContext.IsDebug);
            Assert.Equal("MainForm", TXConfig.StartForm);
            Assert.Equal(InvokeMode.Wcf, TXConfig.ErpInvokeMode);
            Assert.Equal("Shop", TXConfig.DefaultConnectionKey);
            Assert.Equal(string.Empty, TXConfig.WcfLog4FilePathKey);
        }

        private class ShopContext : DataAccess.ContextBase
        {
            /// <summary>
            /// The "name=Shop" form makes the context look up the Shop connection string from
            /// configuration.
            /// </summary>
            public ShopContext() : base("name=Shop") { }
        }

        [Fact]
        public void ContextBuildsItsConnectionFromTheNamedConnectionString()
        {
            using (var context = new ShopContext())
            {
                Assert.Equal(H.Config.GetConnectionString("Shop"), context.Database.Connection.ConnectionString);
                Assert.Equal("SqlConnection", context.Database.Connection.GetType().Name);
            }
        }
    }

    public class HelperTests
    {
        private enum Color
        {
            /// <summary>
            /// Red carries a Description and Green has none, which covers both outcomes of
            /// GetMemberDescription.
            /// </summary>
            [Description("红色")] Red = 1,
            Green = 2,
        }

        [Fact]
        public void EnumsByNameValueAndDescription()
        {
            // Names parse without regard to case; a whitespace input gives null for a nullable
            // target; an unknown name throws ArgumentException.
            Assert.Equal(Color.Green, H.Enum.GetInstance<Color>("green"));
            Assert.Equal(Color.Red, H.Enum.GetInstance<Color?>((object)"Red"));
            Assert.Null(H.Enum.GetInstance<Color?>(" "));
            Assert.Throws<ArgumentException>(() => H.Enum.GetInstance<Color>("Blue"));
            // Member names and values can be looked up from either a value or a name, and nullable
            // enum types are accepted.
            Assert.Equal("Green", H.Enum.GetMemberName<Color>(2));
            Assert.Equal("Red", H.Enum.GetMemberName<Color>("Red"));
            Assert.Equal(2, H.Enum.GetMemberValue<Color, int>("Green"));
            Assert.Equal(1, H.Enum.GetMemberValue<Color?, int>(Color.Red));
            Assert.Equal("红色", H.Enum.GetMemberDescription<Color>(1));
            Assert.Equal(string.Empty, H.Enum.GetMemberDescription<Color>(Color.Green));
        }

        [Fact]
        public void StringBuilderFormatsAndTrims()
        {
            var s = new H.String();
            s.Append(" {a}");
            // Arguments are formatted only when passed: "{0}" becomes 1, while " {a}" appended
            // without arguments stays literal.
            s.AppendLine("-{0}-", 1);
            s.Append("x,");
            // RemoveEndString returns the text without the trailing comma but keeps the leading
            // space; ToString gives the text trimmed of both.
            Assert.Equal(" {a}-1-" + Environment.NewLine + "x", s.RemoveEndString(","));
            Assert.Equal("{a}-1-" + Environment.NewLine + "x", s.ToString());
            // Passing true quotes each item: 1 and 2 become '1','2'.
            Assert.Equal("'1','2'", H.String.GetCommaString(new List<int> { 1, 2 }, true));
            Assert.Equal("a,b", H.String.GetCommaString(new[] { "a", "b" }));
            Assert.Equal("1;2", new List<int> { 1, 2 }.Join(";"));
        }

        [Fact]
        public void TextHelpers()
        {
            // Backslash, newline, tab, carriage return and single quote each become their
            // backslash escape.
            Assert.Equal(@"a\\b\n\t\r\'", H.String.FiltrateScriptParam("a\\b\n\t\r'"));
            Assert.Equal("Hello", H.String.FirstCharToUpper("hello"));
            // ToCamel uppercases the first character and lowercases the rest: "hELLO" becomes
            // "Hello".
            Assert.Equal("Hello", H.String.ToCamel("hELLO"));
            // Trailing zeros are dropped (3.50 gives "3.5"), and null gives an empty string.
            Assert.Equal("3.5", H.Format.ToNumberString(3.50m));
            Assert.Equal("2", H.Format.ToNumberString(2));
            Assert.Equal(string.Empty, H.Format.ToNumberString(null));
            // The codes are lowercase hex of 16 or 32 characters, and two calls give different
            // codes.
            Assert.Matches("^[0-9a-f]{16}$", H.String.GenerateCodeBy16());
            Assert.Matches("^[0-9a-f]{32}$", H.String.GenerateCodeBy32());
            Assert.NotEqual(H.String.GenerateCodeBy32(), H.String.GenerateCodeBy32());
        }

        [Fact]
        public void EmptyChecksByType()
        {
            Assert.True(H.Validate.IsEmpty("  "));
            // Zero counts as empty through int? but not through int, and Guid.Empty counts as
            // empty both as Guid? and boxed as object.
            Assert.True(H.Validate.IsEmpty((int?)0));
            Assert.True(H.Validate.IsEmpty((Guid?)Guid.Empty));
            Assert.True(H.Validate.IsEmpty<object>(Guid.Empty));
            Assert.False(H.Validate.IsEmpty<object>(Guid.NewGuid()));
            Assert.False(H.Validate.IsEmpty<int>(0));
            Assert.True(H.Validate.IsEmpty((object)null));
        }
    }

    public class SecurityTests
    {
        private class Member : IdentityBase
        {
            /// <summary>
            /// The roles passed in become the identity's Roles.
            /// </summary>
            public Member(params string[] roles) { Roles = new List<string>(roles); }
        }

        private class Anonymous : UnauthenticatedPrincipal { }

        [Fact]
        public void RolesAndCurrentUser()
        {
            var principal = new PrincipalBase { Identity = new Member("admin", "admin", "clerk"), UserInfo = new UserInfo { UserName = "zhang" } };
            // The three roles include "admin" twice, yet only two are kept, so duplicates
            // collapse.
            Assert.Equal(2, ((IdentityBase)principal.Identity).Roles.Count);
            Assert.True(principal.IsInRole("clerk"));
            // Role checks match case-sensitively, and a blank role never matches.
            Assert.False(principal.IsInRole("Admin"));
            Assert.False(principal.IsInRole(" "));
            // ShowName falls back to UserName until Name is set.
            Assert.Equal("zhang", principal.UserInfo.ShowName);
            principal.UserInfo.Name = "张三";
            Assert.Equal("张三", principal.UserInfo.ShowName);

            var anonymous = new Anonymous();
            // An unauthenticated principal's identity is not authenticated and it is in no role.
            Assert.False(anonymous.Identity.IsAuthenticated);
            Assert.False(anonymous.IsInRole("admin"));
            // With an identity that is not an IdentityBase, IsInRole is false even for the
            // identity's own name.
            Assert.False(new PrincipalBase { Identity = new System.Security.Principal.GenericIdentity("x") }.IsInRole("x"));

            // The thread's principal is restored in finally so the principals set below don't leak
            // into later tests on this thread.
            var old = Thread.CurrentPrincipal;
            try
            {
                ApplicationContext.User = principal;
                Assert.Same(principal, ApplicationContext.CurrentUser);
                ApplicationContext.User = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity("x"), null);
                // CurrentUser is null when the current principal is not a PrincipalBase.
                Assert.Null(ApplicationContext.CurrentUser);
            }
            finally
            {
                Thread.CurrentPrincipal = old;
            }
        }
    }
}
