namespace TELBENIX
{
    using System.Security.Principal;
    using System.Threading;
    using System.Web;
    using TELBENIX.Framework.Security.Base;

    /// <summary>
    /// 应用程序上下文
    /// </summary>
    public class ApplicationContext
    {
        /// <summary>
        /// 获取一个值，指示当前是调试模式还是发布模式     
        /// </summary>   
        public static bool IsDebug
        {
            get
            {
#if DEBUG
                return true;
#else

                return false;
#endif
            }
        }
        
        /// <summary>
        /// 获取或设置当前用户
        /// </summary>
        public static IPrincipal User
        {
            get
            {
                if (HttpContext.Current == null)
                {
                    return Thread.CurrentPrincipal;
                }

                return HttpContext.Current.User;
            }
            set
            {
                if (HttpContext.Current != null)
                {
                    HttpContext.Current.User = value;
                }

                Thread.CurrentPrincipal = value;
            }
        }

        /// <summary>
        /// 获取当前用户
        /// </summary>
        public static PrincipalBase CurrentUser
        {
            get
            {
                if (User == null)
                {
                    return null;
                }
                return User as PrincipalBase;
            }
        } 
    }
}
