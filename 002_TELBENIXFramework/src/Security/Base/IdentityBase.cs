/*
 * Holds a user's name, an authentication flag and a role list for role checks. A new identity is
 * unauthenticated with no roles, and AuthenticationType is always empty.
 */
namespace TELBENIX.Framework.Security.Base
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Principal;

    using TELBENIX.Framework.Security.Contract;

    /// <summary>
    /// 身份认证基本
    /// </summary>
    [Serializable]
    public class IdentityBase : IIdentity, ICheckRoles
    {
        #region 构造函数
        public IdentityBase()
        {
            _isAuthenticated = false;
            _roles = new List<string>();
        }
        #endregion

        #region IIdentity 成员
        public string AuthenticationType
        {
            get { return string.Empty; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private bool _isAuthenticated;
        /// <summary>
        /// 是否认证过
        /// </summary>
        public bool IsAuthenticated
        {
            get { return _isAuthenticated; }
            set { _isAuthenticated = value; }
        }

        private List<string> _roles;
        /// <summary>
        /// The getter hands out the live list, so callers can add roles directly and bypass the
        /// setter's duplicate filtering.
        /// </summary>
        public List<string> Roles
        {
            get { return _roles; }
            protected set
            {
                // Assigning null leaves the current roles untouched; otherwise the list is
                // replaced by the new roles with duplicates dropped, so admin, user, admin becomes
                // admin, user.
                if (value == null)
                {
                    return;
                }
                _roles.Clear();
                foreach (var role in value)
                {
                    if (!_roles.Contains(role))
                    {
                        _roles.Add(role);
                    }
                }
            }
        }
        #endregion
        #region ICheckRoles 成员

        public bool IsInRole(string role)
        {
            if (string.IsNullOrWhiteSpace(role))
            {
                return false;
            }
            // A blank name is never in a role; any other name must match an entry exactly,
            // including case.
            return _roles.Contains(role);
        }
        #endregion
    }
}
