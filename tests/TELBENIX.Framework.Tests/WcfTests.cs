using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TELBENIX.Framework.Helper;
using TELBENIX.Framework.Service;
using Xunit;
using File = System.IO.File;

namespace TELBENIX.Framework.Tests
{
    [ServiceContract]
    public interface IEcho
    {
        [OperationContract]
        string Echo(string text);
    }

    public class EchoService : WcfService, IEcho
    {
        public string Echo(string text)
        {
            // On the call without a Ticket header, the test expects a FaultException instead of a
            // reply.
            string ticket = Wcf.FetchFromMessageHeader<string>("Ticket", "urn:tx");
            Log.Info(text + ticket);
            return text + "," + ticket;
        }
    }

    /// <summary>Hosts and calls the service in an AppDomain whose config is App.config with the run-time port.</summary>
    public class EchoClient : MarshalByRefObject
    {
        /// <summary>
        /// Returns the first reply, ",fault" if the second call faulted, and the proxy state after
        /// closing; the expected value is "hi,T-42,fault,Closed".
        /// </summary>
        public string Run(int port)
        {
            ServiceHost host = Wcf.OpenServiceHost(typeof(EchoService), new Uri("http://127.0.0.1:" + port + "/echo"));
            try
            {
                IEcho proxy = Wcf.CreateProxy<IEcho>("Echo", "bob", "secret");
                string reply;
                // The header inserted inside this scope goes only on calls made within it, so the
                // next call after the scope carries no ticket.
                using (new OperationContextScope((IContextChannel)proxy))
                {
                    Wcf.InsertToMessageHeader("T-42", "Ticket", "urn:tx");
                    reply = proxy.Echo("hi");
                }
                try
                {
                    proxy.Echo("no ticket");
                }
                catch (FaultException)
                {
                    reply += ",fault";
                }
                Wcf.CloseProxy(proxy);
                // The state is read after CloseProxy, and the test expects Closed.
                return reply + "," + ((ICommunicationObject)proxy).State;
            }
            finally
            {
                // Closes the host even when a call throws, before the domain is unloaded.
                host.Close();
            }
        }
    }

    internal static class FreePort
    {
        public static int Next()
        {
            return Take(1)[0];
        }

        /// <summary>The listeners stay open until all are bound, so the ports differ.</summary>
        public static int[] Take(int count)
        {
            // Port 0 lets the system pick a port for each listener; all are started before any
            // port is read.
            var listeners = Enumerable.Range(0, count).Select(i => new TcpListener(IPAddress.Loopback, 0)).ToList();
            listeners.ForEach(l => l.Start());
            int[] ports = listeners.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
            // The listeners are stopped before returning, so callers can bind the returned ports
            // themselves.
            listeners.ForEach(l => l.Stop());
            return ports;
        }
    }

    public class WcfTests
    {
        [Fact]
        public void CallsHostedServiceWithMessageHeader()
        {
            TestConfigFile.Ensure();
            int port = FreePort.Next();
            string config = Path.GetTempFileName();
            // Only the endpoint address changes; everything else in the copied config stays as it
            // was.
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("127.0.0.1:1/echo", "127.0.0.1:" + port + "/echo"));
            // Sharing ApplicationBase lets the new domain load the test assembly.
            var domain = AppDomain.CreateDomain("wcf", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // EchoClient derives from MarshalByRefObject, so this is a proxy and Run executes
                // inside the new domain.
                var client = (EchoClient)domain.CreateInstanceAndUnwrap(typeof(EchoClient).Assembly.FullName, typeof(EchoClient).FullName);
                Assert.Equal("hi,T-42,fault,Closed", client.Run(port));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
