/*
 * Loads proxy hosts on construction and checks them in parallel on the thread pool.
 * ExcuteByAnonymousHosts queues one Check per host, and each Check counts its completion under a
 * lock. The last one to finish filters the usable anonymous hosts and hands them to the callback
 * on that pool thread. ExcuteByAllHosts calls back at once with the unchecked list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace TELBENIX.Framework.WebProxy
{
    /// <summary>
    /// 代理服务器检查
    /// </summary>
    public class WebProxySerice
    {
        private Action<List<WebProxyHost>> Callback { get; set; }

        private List<WebProxyHost> Hosts { get; set; }

        /// <summary>
        /// 检测的代理主机总数
        /// </summary>
        private int checkcount = 0;
        private object lockobj = new object();

        public WebProxySerice()
        {
            Hosts = WebProxyHost.GetHost();
        }

        /// <summary>
        /// 使用匿名代理
        /// </summary>
        public void ExcuteByAnonymousHosts(Action<List<WebProxyHost>> callback)
        {
            Callback = callback;
            // Reset so the completion count starts fresh for each run.
            checkcount = 0;

            //设置线程池最大线程数
            ThreadPool.SetMaxThreads(50, 1000 * 10);
            Hosts.ForEach(host => ThreadPool.QueueUserWorkItem(o => Check(o as WebProxyHost), host));
        }

        /// <summary>
        /// 使用所有代理
        /// </summary>
        /// <param name="callback"></param>
        public void ExcuteByAllHosts(Action<List<WebProxyHost>> callback)
        {
            callback(this.Hosts);
        }

        /// <summary>
        /// 获取所有代理主机
        /// </summary>
        /// <returns></returns>
        public List<WebProxyHost> GetAllHosts()
        {
            return this.Hosts;
        }

        private void Check(WebProxyHost host)
        {
            host.Check();

            lock (lockobj)
            {
                checkcount++;
                // Comparing with the host count means only the final completion calls Start; with
                // 3 hosts, the third Check to finish triggers it.
                if (checkcount >= this.Hosts.Count)
                {
                    Start();
                }
            }
        }

        /// <summary>
        /// 将经验证的匿名代理返回给调用方
        /// </summary>
        private void Start()
        {
            List<WebProxyHost> hosts = this.Hosts.Where(h => h.UseAble && h.Type == ProxyHostType.Anonymous).ToList();
            this.Callback(hosts);
        }
    }
}
