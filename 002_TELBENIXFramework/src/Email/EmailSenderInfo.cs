namespace TELBENIX.Framework.Email
{
    /// <summary>
    /// 发送者信息
    /// </summary>
   public class EmailSenderInfo
    {
        /// <summary>
        /// Smtp服务器地址
        /// </summary>
        public string SmtpHost { get; set; }

        /// <summary>
        /// 25 is the standard SMTP port; set 465 or 587 when the server expects SSL or submission.
        /// </summary>
        private int _smtpPort = 25;
        /// <summary>
        /// Smtp端口号
        /// </summary>
        public int SmtpPort
        {
            get { return _smtpPort; }
            set { _smtpPort = value; }
        }

        /// <summary>
        /// 发送邮件的地址(发送人)
        /// </summary>
        public string SenderEmailAddress { get; set; }

        /// <summary>
        /// 发送者邮箱账号
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 发送者邮箱密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 是否使用ssl
        /// </summary>
        public bool EnableSsl { get; set; }
    }
}
