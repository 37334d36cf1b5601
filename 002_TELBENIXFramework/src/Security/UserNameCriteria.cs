/*
 * Holds a user name and password pair used as user lookup criteria. The constructor sets both
 * fields, and the properties read and overwrite them directly, with no checks, so null values pass
 * through unchanged.
 */
using System;

namespace TELBENIX.Framework.Security
{
    /// <summary>
    /// 用户查询条件
    /// </summary>
    [Serializable]
    public class UserNameCriteria
    {
        /// <summary>
        /// Because the class is [Serializable], both fields, including the password, are written
        /// out whenever an instance is serialized.
        /// </summary>
        private string _userName;
        private string _password;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        public UserNameCriteria(string userName, string password)
        {
            this._userName = userName;
            this._password = password;
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return this._userName; }
            set { this._userName = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return this._password; }
            set { this._password = value; }
        }
    }
}
