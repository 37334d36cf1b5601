using System;
using System.ServiceModel;
using TELBENIX.Framework.DI;

namespace TELBENIX.Framework.Helper
{
    /// <summary>
    /// Wcf 服务帮助类
    /// </summary>
    public class Wcf
    {
        /// <summary>
        /// 创建服务主机
        /// </summary>
        /// <param name="serviceType">服务类型</param>
        /// <param name="baseAddresses">服务地址</param>
        /// <returns></returns>
        public static ServiceHost CreateServiceHost(Type serviceType, params Uri[] baseAddresses)
        {
            // The host is returned unopened, so the caller must call Open and later Close it.
            return new ServiceHost(serviceType, baseAddresses);
        }

        /// <summary>
        /// 开始服务主机
        /// </summary>
        /// <param name="serviceType">服务类型</param>
        /// <param name="baseAddresses">服务地址</param>
        /// <returns></returns>
        public static ServiceHost OpenServiceHost(Type serviceType, params Uri[] baseAddresses)
        {
            ServiceHost host = new ServiceHost(serviceType, baseAddresses);
            // Open throws if the configuration is invalid or an address is in use; the host is
            // then aborted and the error passed on.
            try
            {
                host.Open();
            }
            catch (Exception)
            {
                host.Abort();
                throw;
            }
            return host;
        }

        /// <summary>
        /// 插入数据到Message Header
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">数据对象</param>
        /// <param name="name">名称</param>
        /// <param name="nameSpace">命名空间</param>
        public static void InsertToMessageHeader<T>(T obj, string name, string nameSpace)
        {
            MessageHeader<T> messageHeader = new MessageHeader<T>(obj);
            // This needs an active OperationContext; OperationContext.Current is null outside a
            // call or an OperationContextScope, which throws here.
            OperationContext.Current.OutgoingMessageHeaders.Add(messageHeader.GetUntypedHeader(name, nameSpace));
        }

        /// <summary>
        /// 从Message Header获取数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name">名称</param>
        /// <param name="nameSpace">命名空间</param>
        /// <returns></returns>
        public static T FetchFromMessageHeader<T>(string name, string nameSpace)
        {
            // GetHeader throws when no header with this name and namespace is present, rather than
            // returning default(T).
            return OperationContext.Current.IncomingMessageHeaders.GetHeader<T>(name, nameSpace);
        }

        /// <summary>
        /// 创建代理
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="endpointConfigName">服务接口配置节名称</param>
        /// <returns></returns>
        public static T CreateProxy<T>(string endpointConfigName)
        {
            // Empty strings fail the IsNullOrWhiteSpace checks below, so no credentials are set.
            return CreateProxy<T>(endpointConfigName, string.Empty, string.Empty);
        }

        /// <summary>
        /// 创建代理
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="endpointConfigName">服务接口配置节名称</param>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public static T CreateProxy<T>(string endpointConfigName, string userName, string password)
        {
            // The endpoint settings come from the client configuration section of this name; the
            // factory is not kept and is not closed here.
            ChannelFactory<T> factory = new ChannelFactory<T>(endpointConfigName);
            // Blank values leave the credential as configured, so the user name and password can
            // be set independently.
            if (!string.IsNullOrWhiteSpace(userName))
            {
                factory.Credentials.UserName.UserName = userName;
            }

            if (!string.IsNullOrWhiteSpace(password))
            {
                factory.Credentials.UserName.Password = password;
            }

            return factory.CreateChannel();
        }

        /// <summary>
        /// 关闭服务代理
        /// </summary>
        /// <param name="proxy">代理</param>
        public static void CloseProxy(object proxy)
        {
            try
            {
                if (proxy is ICommunicationObject)
                {
                    ICommunicationObject channelObject = proxy as ICommunicationObject;
                    // A faulted channel cannot be closed, since Close would throw; it is aborted
                    // instead.
                    if (channelObject.State == CommunicationState.Faulted)
                    {
                        channelObject.Abort();
                        return;
                    }

                    // Close waits for pending work to finish and can throw a timeout or
                    // communication error; the channel is then aborted and the error propagates.
                    channelObject.Close();

                    //释放资源 防止发生异常错误     1个内核对象 已被进程 错误
                    if (proxy is IDisposable)
                    {
                        IDisposable disposable = proxy as IDisposable;
                        disposable.Dispose();
                    }
                }
            }
            catch (CommunicationObjectFaultedException ex)
            {
                // This rethrow resets the stack trace to this line.
                throw ex;
            }
            catch (Exception)
            {
                ((ICommunicationObject)proxy).Abort();
                throw;
            }
        }
    }
}
