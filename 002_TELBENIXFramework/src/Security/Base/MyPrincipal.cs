/*
 * Implements IPrincipal over a replaceable identity that defaults to an unauthenticated one. Role
 * checks go to the identity only when it implements ICheckRoles, and otherwise they report no
 * role. A separate UserInfo carries display details for the current user.
 */
using System.Security.Principal;
using TELBENIX.Framework.Security.Contract;

namespace TELBENIX.Framework.Security.Base
{
    public class PrincipalBase: IPrincipal
    {
        private IIdentity _identity;

        public PrincipalBase()
        {
            _identity = new UnauthenticatedIdentity();
        }

        protected PrincipalBase(IIdentity identity)
        {
            _identity = identity;
        }

        #region IPrincipal 成员

        public virtual IIdentity Identity
        {
            get { return _identity; }
            set { _identity = value; }
        }

        /// <summary>
        /// An identity without ICheckRoles, including a null one, makes every role check return
        /// false.
        /// </summary>
        public virtual bool IsInRole(string role)
        {
            ICheckRoles identity = _identity as ICheckRoles;
            if (identity == null)
            {
                return false;
            }
            return identity.IsInRole(role);
        }

        #endregion

        public UserInfo UserInfo { get; set; }
    }

    public class UserInfo
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public string UserName { get; set; }

        public string EngLishName { get; set; }

        public string UserRole { get; set; }

        /// <summary>
        /// Falls back to UserName when Name is null, empty or only whitespace, so Name "  " with
        /// UserName "li" gives "li".
        /// </summary>
        public string ShowName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.Name))
                {
                    return Name;
                }
                return this.UserName;
            }
        }
    }
}
