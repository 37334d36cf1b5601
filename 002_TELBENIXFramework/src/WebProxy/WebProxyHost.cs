/*
 * Reads proxy endpoints from app settings and tests each one through a configured page that echoes
 * the headers it received. GetHost only parses the setting; UseAble and Type keep their defaults
 * until Check runs on that host. Check sends one request through a private IWebProxy that never
 * bypasses the proxy, sets UseAble from the status code, and sets Type from whether the echoed
 * headers show forwarding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using TELBENIX.Framework.Helper;

namespace TELBENIX.Framework.WebProxy
{
    /// <summary>
    /// 代理服务器主机
    /// </summary>
    public class WebProxyHost
    {
        /// <summary>
        /// 配置项：代理主机列表，格式 host:port,host:port
        /// </summary>
        private const string _hostsKey = "WebProxyHosts";

        /// <summary>
        /// 配置项：检测页面地址，该页面返回它收到的请求头
        /// </summary>
        private const string _checkUrlKey = "WebProxyCheckUrl";

        /// <summary>
        /// 检测超时(毫秒)
        /// </summary>
        private const int _timeout = 5000;

        #region 属性

        /// <summary>
        /// 主机
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool UseAble { get; set; }

        /// <summary>
        /// 代理类型
        /// </summary>
        public ProxyHostType Type { get; set; }

        #endregion

        /// <summary>
        /// 获取配置的所有代理主机
        /// </summary>
        /// <returns></returns>
        public static List<WebProxyHost> GetHost()
        {
            // Example: "a:80, b:3128" gives host "a" on port 80 and host "b" on port 3128; empty
            // entries from a doubled or trailing comma are skipped, an entry without a colon
            // throws IndexOutOfRangeException and a non-numeric port throws FormatException.
            return Config.GetAppSettings(_hostsKey)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(item => item.Trim().Split(':'))
                .Select(parts => new WebProxyHost { Host = parts[0], Port = int.Parse(parts[1]) })
                .ToList();
        }

        /// <summary>
        /// 通过代理访问检测页面：返回200即可用；页面回显的请求头带有Via或X-Forwarded-For的为透明代理，否则为匿名代理
        /// </summary>
        public void Check()
        {
            // Reset first so that a failed check leaves the host unusable even after an earlier
            // success.
            UseAble = false;
            try
            {
                // Only WebException is caught, so a malformed check URL or Host raises
                // UriFormatException to the caller.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Config.GetAppSettings(_checkUrlKey));
                request.Proxy = new HostProxy(new Uri(string.Format("http://{0}:{1}/", Host, Port)));
                // Timeout covers getting the response and ReadWriteTimeout covers reading the
                // body, 5 seconds each.
                request.Timeout = _timeout;
                request.ReadWriteTimeout = _timeout;
                // GetResponse throws WebException for error status codes, so those end in the
                // catch with UseAble false.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string headers = reader.ReadToEnd();
                    UseAble = response.StatusCode == HttpStatusCode.OK;
                    // A case-insensitive substring search over the whole page, so "via:" anywhere
                    // in the body also counts; Type is only set on success and otherwise keeps its
                    // earlier value.
                    Type = headers.IndexOf("Via:", StringComparison.OrdinalIgnoreCase) >= 0
                        || headers.IndexOf("X-Forwarded-For:", StringComparison.OrdinalIgnoreCase) >= 0
                        ? ProxyHostType.Transparent
                        : ProxyHostType.Anonymous;
                }
            }
            catch (WebException)
            {
                // 连接失败或超时：不可用
            }
        }

        /// <summary>
        /// 始终经过本代理的IWebProxy：System.Net.WebProxy对本机地址(127.0.0.1、localhost)不走代理，检测页面在本机时测不到代理
        /// </summary>
        private class HostProxy : IWebProxy
        {
            private readonly Uri _address;

            public HostProxy(Uri address)
            {
                _address = address;
            }

            /// <summary>
            /// Check never sets this, so requests go through the proxy without credentials.
            /// </summary>
            public ICredentials Credentials { get; set; }

            /// <summary>
            /// Every destination is routed to the same proxy address.
            /// </summary>
            public Uri GetProxy(Uri destination)
            {
                return _address;
            }

            public bool IsBypassed(Uri host)
            {
                return false;
            }
        }
    }
}
