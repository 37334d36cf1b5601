/*
 * Identity for anonymous users: it is not authenticated and has an empty name and an empty role
 * list.
 */
using System.Collections.Generic;
using TELBENIX.Framework.Security.Base;


namespace TELBENIX.Framework.Security
{
    public class UnauthenticatedIdentity : IdentityBase
    {
        public UnauthenticatedIdentity()
        {
            this.IsAuthenticated = false;
            this.Name = string.Empty;
            this.Roles = new List<string>();
        }
    }
}
