/*
 * Checks how WebProxySerice classifies proxies using three candidates. Two tinyproxy processes are
 * started: one with DisableViaHeader set and one with default settings. A third port has nothing
 * listening on it. A local HttpListener page answers each request with the headers it received,
 * and its URL is given to the service as WebProxyCheckUrl. CheckHosts runs in an AppDomain whose
 * config lists the three proxies and stores its formatted results with SetData. The test reads
 * those results back with GetData before killing the proxies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TELBENIX.Framework.WebProxy;
using Xunit;

namespace TELBENIX.Framework.Tests
{
    public class WebProxyTests
    {
        static Process StartTinyproxy(int port, string extra)
        {
            string conf = Path.Combine(Path.GetTempPath(), "tinyproxy-" + port + ".conf");
            File.WriteAllText(conf, "Port " + port + "\nListen 127.0.0.1\nAllow 127.0.0.1\nLogLevel Critical\n" + extra);
            var process = Process.Start(new ProcessStartInfo("/usr/bin/tinyproxy", "-d -c " + conf) { UseShellExecute = false });
            for (int i = 0; i < 50; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            File.Delete(conf);
            return process;
        }

        /// <summary>
        /// Runs in an AppDomain whose config file holds the proxy settings (Mono does not reload appSettings).
        /// </summary>
        static void CheckHosts()
        {
            var service = new WebProxySerice();
            // The callback records each list under a lock and signals done, so each wait ends once
            // a callback has arrived or 20 seconds pass.
            var calls = new List<List<WebProxyHost>>();
            var done = new ManualResetEvent(false);
            Action<List<WebProxyHost>> callback = hosts => { lock (calls) calls.Add(hosts); done.Set(); };
            service.ExcuteByAnonymousHosts(callback);
            done.WaitOne(20000);
            // A second run on the same service calls back once more, after all of its checks.
            done.Reset();
            service.ExcuteByAnonymousHosts(callback);
            done.WaitOne(20000);
            // The extra second lets any further callback arrive before counting; the expected
            // count of 2 means each run called back exactly once.
            Thread.Sleep(1000);
            List<WebProxyHost> all = null;
            service.ExcuteByAllHosts(hosts => all = hosts);
            // Formats a host as its port and type when usable, or its port and a dash when not,
            // for example 8080 Anonymous or 8082 -.
            Func<List<WebProxyHost>, string> show = hosts => string.Join(",", hosts.Select(h => h.Port + (h.UseAble ? " " + h.Type : " -")));
            // The result is the callback count, each callback's list, then the lists from
            // ExcuteByAllHosts and GetAllHosts.
            AppDomain.CurrentDomain.SetData("result", new[] { calls.Count.ToString() }.Concat(calls.Concat(new[] { all, service.GetAllHosts() }).Select(show)).ToArray());
        }

        [Fact]
        public void AnonymousHosts_AreTheUsableProxiesThatHideTheClient()
        {
            // Four distinct ports, taken together so none repeats.
            int[] ports = FreePort.Take(4);
            int transparent = ports[0], anonymous = ports[1], dead = ports[2], page = ports[3];
            var check = new HttpListener();
            check.Prefixes.Add("http://127.0.0.1:" + page + "/");
            check.Start();
            // A background thread serves the page; exceptions raised when the listener closes are
            // swallowed, and the loop ends once IsListening is false.
            new Thread(() =>
            {
                while (check.IsListening)
                {
                    try
                    {
                        var context = check.GetContext();
                        var headers = context.Request.Headers;
                        // The body lists each received header as "name: value", one per line.
                        byte[] body = Encoding.UTF8.GetBytes(string.Join("\n", headers.AllKeys.Select(k => k + ": " + headers[k])));
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }
            }) { IsBackground = true }.Start();
            Process[] proxies = { StartTinyproxy(transparent, ""), StartTinyproxy(anonymous, "DisableViaHeader Yes\n") };
            string config = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            // The host list mixes ", " and "," separators, and all three hosts still appear in the
            // expected result.
            File.WriteAllText(config, string.Format("<configuration><appSettings><add key=\"WebProxyHosts\" value=\"127.0.0.1:{0}, 127.0.0.1:{1},127.0.0.1:{2}\" />"
                + "<add key=\"WebProxyCheckUrl\" value=\"http://127.0.0.1:{3}/check\" /></appSettings></configuration>", transparent, anonymous, dead, page));
            var domain = AppDomain.CreateDomain("WebProxy", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            string[] result;
            try
            {
                domain.DoCallBack(CheckHosts);
                result = (string[])domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
                foreach (var proxy in proxies)
                {
                    proxy.Kill();
                    proxy.WaitForExit();
                }
                check.Close();
            }
            // The transparent proxy is usable as Transparent, the anonymous one as Anonymous, and
            // the dead port is unusable; the anonymous-host callbacks list only the anonymous
            // proxy.
            string all = string.Format("{0} Transparent,{1} Anonymous,{2} -", transparent, anonymous, dead);
            Assert.Equal(new[] { "2", anonymous + " Anonymous", anonymous + " Anonymous", all, all }, result);
        }
    }
}
