/*
 * Runs the framework inside an in-process ASP.NET pipeline. WebSite copies the test assemblies
 * into a temporary site with a web.config. That config sets forms authentication with cookie
 * TXAUTH, explicit machine keys, a handler at t.ashx and a mail sender address. WebSite then
 * creates a WebHost in the site's own domain. Each Get sends one request with an optional cookie
 * and returns the body and the Set-Cookie value, and WebHandler acts on the do query value. As an
 * xUnit class fixture, one WebSite serves every test in WebHostTests and is stopped and deleted
 * after them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.Hosting;
using TELBENIX.Framework.Security;
using TELBENIX.Framework.Security.Base;
using Xunit;
using H = TELBENIX.Framework.Helper;

namespace TELBENIX.Framework.Tests
{
    /// <summary>The page of the test site (registered in its web.config); runs the framework in the request.</summary>
    public class WebHandler : IHttpHandler
    {
        /// <summary>
        /// False means a new handler instance is used for each request.
        /// </summary>
        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            switch (context.Request.QueryString["do"])
            {
                case "save":
                    // SaveTo writes the forms cookie that the sign-in test later sends back.
                    new WebPrincipal { Identity = new IdentityBase { Name = "bob" }, UserInfo = new UserInfo { Id = "7", UserName = "Bob", UserRole = "admin" } }.SaveTo(context);
                    break;
                case "clear":
                    WebPrincipal.Clear();
                    break;
                case "mail":
                    // Writes the configured sender address followed by True or False, for whether
                    // a root configuration was found.
                    context.Response.Write(H.Config.SendEmailAddress + (H.Config.GetRootConfiguration() != null));
                    break;
                default:
                    var p = WebPrincipal.From(context);
                    // Gives six comma-separated fields; the last two are True when
                    // ApplicationContext.User is the same principal and it has the admin role.
                    context.Response.Write(p == null ? "null" : string.Join(",", p.Identity.Name, p.UserInfo.Id, p.UserInfo.UserName, p.UserInfo.UserRole, ApplicationContext.User == p, p.IsInRole("admin")));
                    break;
            }
        }
    }

    /// <summary>Mono's in-process ASP.NET host; one request sends a cookie and returns the body and Set-Cookie.</summary>
    public class WebHost : MarshalByRefObject
    {
        /// <summary>
        /// Requests t.ashx with the given query and hands the pipeline only the cookie the caller
        /// chose.
        /// </summary>
        private class Request : SimpleWorkerRequest
        {
            private readonly string _cookie;
            public string SetCookie;

            public Request(string query, string cookie, TextWriter output) : base("t.ashx", query, output) { _cookie = cookie; }

            /// <summary>
            /// Supplies the Cookie header from the constructor argument and leaves every other
            /// known header to the base class.
            /// </summary>
            public override string GetKnownRequestHeader(int index) { return index == HeaderCookie ? _cookie : base.GetKnownRequestHeader(index); }

            /// <summary>
            /// Keeps the last Set-Cookie value and ignores all other known response headers.
            /// </summary>
            public override void SendKnownResponseHeader(int index, string value) { if (index == HeaderSetCookie) SetCookie = value; }
        }

        /// <summary>
        /// Returns the body first, then the Set-Cookie value, which is null when the response set
        /// no cookie.
        /// </summary>
        public string[] Get(string query, string cookie = null)
        {
            var output = new StringWriter();
            var request = new Request(query, cookie, output);
            HttpRuntime.ProcessRequest(request);
            return new[] { output.ToString(), request.SetCookie };
        }

        public void Stop()
        {
            // Unloads the site's application domain.
            HttpRuntime.UnloadAppDomain();
        }
    }

    public sealed class WebSite : IDisposable
    {
        /// <summary>
        /// A unique directory per fixture, so parallel runs do not share a site.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "txweb-" + Guid.NewGuid().ToString("N"));
        public readonly WebHost Host;

        public WebSite()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "bin"));
            // The site loads the handler and the framework from its own bin folder, so every
            // assembly beside the tests is copied there.
            foreach (var dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(dll, Path.Combine(_dir, "bin", Path.GetFileName(dll)));
            File.WriteAllText(Path.Combine(_dir, "web.config"), @"<configuration><system.web>
<authentication mode=""Forms""><forms name=""TXAUTH"" timeout=""30""/></authentication>
<machineKey validationKey=""0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF"" decryptionKey=""0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF"" validation=""SHA1"" decryption=""AES""/>
<httpHandlers><add verb=""*"" path=""t.ashx"" type=""TELBENIX.Framework.Tests.WebHandler, TELBENIX.Framework.Tests""/></httpHandlers>
</system.web><system.net><mailSettings><smtp from=""noreply@portal.example""/></mailSettings></system.net></configuration>");
            // Creates the site's domain with virtual path / rooted at the temporary directory and
            // returns a proxy to the WebHost inside it.
            Host = (WebHost)ApplicationHost.CreateApplicationHost(typeof(WebHost), "/", _dir);
        }

        public void Dispose()
        {
            // Stops the site first, then removes its files.
            Host.Stop();
            Directory.Delete(_dir, true);
        }
    }

    public class WebHostTests : IClassFixture<WebSite>
    {
        private readonly WebHost _host;

        public WebHostTests(WebSite site) { _host = site.Host; }

        [Fact]
        public void SignInIsKnownOnTheNextRequest()
        {
            // The Set-Cookie from the save request is the new forms ticket.
            string cookie = _host.Get("do=save")[1];
            Assert.StartsWith("TXAUTH=", cookie);
            Assert.Contains("HttpOnly", cookie);
            // Only the name=value part before the first semicolon is sent back, as a browser would
            // send it.
            Assert.Equal("bob,7,Bob,admin,True,True", _host.Get("", cookie.Split(';')[0])[0]);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("TXAUTH=0123456789ABCDEF")]
        public void NoOrBadTicketIsAnonymous(string cookie)
        {
            Assert.Equal("null", _host.Get("", cookie)[0]);
        }

        [Fact]
        public void SignOutSendsAnExpiredCookie()
        {
            string cookie = _host.Get("do=clear")[1];
            Assert.StartsWith("TXAUTH=;", cookie);
            // Takes the value after expires= up to the next semicolon and parses it in RFC 1123
            // form; a past date tells the browser to drop the cookie.
            string expires = cookie.Substring(cookie.IndexOf("expires=") + 8).Split(';')[0];
            Assert.True(DateTime.ParseExact(expires, "r", CultureInfo.InvariantCulture) < DateTime.UtcNow);
        }

        [Fact]
        public void ReadsTheSenderFromWebConfig()
        {
            Assert.Equal("noreply@portal.exampleTrue", _host.Get("do=mail")[0]);
        }
    }
}
