using TELBENIX.Framework.Security.Base;

namespace TELBENIX.Framework.Security
{
    /// <summary>
    /// Provides a custom Global.User for unauthenticated requests.
    /// </summary>
    public class UnauthenticatedPrincipal : PrincipalBase
    {
        /// <summary>
        /// Initializes a new instance of UnauthenticatedPrincipal.
        /// </summary>
        protected UnauthenticatedPrincipal() :
            base(new UnauthenticatedIdentity())
        {
        }
    }
}
