/*
 * Base for WCF services. It configures logging once from TXConfig.WcfLog4FilePathKey in the static
 * constructor and gives each instance a logger created on first use.
 */
namespace TELBENIX.Framework.Service
{
    using System.ServiceModel;

    using TELBENIX.Framework;
    using TELBENIX.Framework.Project;
    using TELBENIX.Framework.Project.Log;

    /// <summary>
    /// 酒店管理系统----Wcf服务
    /// </summary>
    public class WcfService : IWcfService
    {
        static WcfService()
        {
            TELBENIX.Framework.Log.Config(TXConfig.WcfLog4FilePathKey);
        }

        #region 变量定义

        private ILog _log;

        /// <summary>
        /// 日志对象的获取
        /// </summary>
        protected ILog Log
        {
            get
            {
                if (_log == null)
                {
                    // The logger is named after the runtime type, so a derived service logs under
                    // its own type.
                    _log = TELBENIX.Framework.Log.GetLogger(this.GetType());
                }
                return _log;
            }
        }        

        #endregion
    }
}
