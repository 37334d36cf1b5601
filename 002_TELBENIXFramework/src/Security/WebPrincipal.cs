/*
 * Rebuilds and stores the signed-in user through an encrypted forms-authentication cookie. From
 * decrypts the cookie, rebuilds an IdentityBase and UserInfo, and installs the principal on the
 * request, the thread and ApplicationContext. SaveTo writes the same data back as a new ticket,
 * and Clear replaces the cookie with an expired empty one. SaveTo joins Id, UserName and UserRole
 * with '|' and From splits on it, so the two must stay in step.
 */
namespace TELBENIX.Framework.Security
{
    using System;
    using System.Web;
    using System.Web.Security;

    using TELBENIX.Framework.Security.Base;

    /// <summary>
    /// 酒店web的认证主题
    /// </summary>
    public class WebPrincipal : PrincipalBase
    {
        /// <summary>
        /// 从web上下文创建web主体
        /// </summary>
        /// <param name="webcontext"></param>
        /// <returns></returns>
        public static WebPrincipal From(HttpContext webcontext)
        {
            if (webcontext == null)
            {
                return null;
            }

            string cookieName = FormsAuthentication.FormsCookieName;
            HttpCookie authCookie = webcontext.Request.Cookies[cookieName];
            if (null == authCookie)
            {
                return null;
            }

            FormsAuthenticationTicket authTicket = null;
            try
            {
                // Decryption failures are swallowed, so a cookie that cannot be decrypted gives a
                // null principal, just like a missing cookie.
                authTicket = FormsAuthentication.Decrypt(authCookie.Value);
            }
            catch
            {
            }

            if (null == authTicket)
            {
                return null;
            }

            FormsIdentity identity = new FormsIdentity(authTicket);
            string account = identity.Ticket.Name;
            IdentityBase customIdentity = new IdentityBase()
            {
                Name = account,
                IsAuthenticated = true,
            };

            WebPrincipal principal = new WebPrincipal()
            {
                Identity = customIdentity
            };

            //读取数据
            string userDataString = identity.Ticket.UserData;
            if (!string.IsNullOrWhiteSpace(userDataString))
            {
                string[] userArr = userDataString.Split('|');
                // Exactly three fields are required; a value containing '|' changes the count,
                // which leaves UserInfo unset and adds no role.
                if (userArr.Length == 3)
                {
                    principal.UserInfo = new UserInfo()
                    {
                        Id = userArr[0].Trim(),
                        UserName = userArr[1].Trim(),
                        UserRole = userArr[2].Trim()
                    };
                    // The role is added to the live list of a fresh identity, so the user ends up
                    // with exactly this one role.
                    customIdentity.Roles.Add(principal.UserInfo.UserRole);
                }
            }

            // ApplicationContext.User sets both the thread principal and HttpContext.Current's
            // user; the passed context's User is then set as well.
            ApplicationContext.User = principal;

            webcontext.User = principal;
            return principal;
        }

        /// <summary>
        /// 保存当前主题到Web上下文
        /// </summary>
        /// <param name="webcontext"></param>
        /// <param name="boo"></param>
        public void SaveTo(HttpContext webcontext, bool boo = true)
        {
            // The ticket is persistent and expires after the forms-authentication timeout, counted
            // from now; UserInfo must be set, or building the user data fails.
            FormsAuthenticationTicket webAuthTicket = new FormsAuthenticationTicket(
                    1,
                    this.Identity.Name,
                    DateTime.Now,
                    DateTime.Now.AddMinutes(FormsAuthentication.Timeout.TotalMinutes),
                    true,
                    this.UserInfo.Id + "|" + this.UserInfo.UserName + "|" + this.UserInfo.UserRole,
                    "/");

            string authTicket = FormsAuthentication.Encrypt(webAuthTicket);
            var authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, authTicket);
            authCookie.HttpOnly = true;
            authCookie.Secure = FormsAuthentication.RequireSSL;

            // When boo is true the cookie is scoped to a fixed domain; Clear must make the same
            // choice, or its expired cookie will not replace this one.
            if (boo)
            {
                authCookie.Domain = "portal.example";
            }

            HttpContext.Current.Response.Cookies.Add(authCookie);

            ApplicationContext.User = this;
        }

        /// <summary>
        /// 清除当前web主题
        /// </summary>
        public static void Clear(bool boo = true)
        {
            HttpCookie authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, "");

            if (boo)
            {
                authCookie.Domain = "portal.example";
            }

            // An expiry one hour in the past makes the browser discard the cookie; the user on the
            // thread and the request is cleared as well.
            authCookie.Expires = DateTime.Now.AddHours(-1);
            HttpContext.Current.Response.Cookies.Add(authCookie);

            ApplicationContext.User = null;
        }
    }
}
