/*
 * Builds and sends one SMTP mail from a sender-settings object and a content object. Instances
 * come only from CreateEmail because the constructor is private; callers fill Sender and Content,
 * then call Send. Send validates caption, body and recipients, and turns SSL on when the host
 * contains "gmail". It then builds a SmtpClient and a MailMessage from the two objects and sends
 * the message, disposing client, message and attachments afterwards. Validation failures return
 * false with ErrorMsg set; errors while sending propagate as exceptions.
 */
#region Using
using System.Net.Mail;
using System;
#endregion

namespace TELBENIX.Framework.Email
{
    /// <summary>
    /// 邮件管理器(工厂模式)
    /// </summary>
    public class EmailManager : IEmail
    {
        private EmailSenderInfo _sender;

        private EmailInfo _content;

        private string _errorMsg;

        private EmailManager()
        {
            _sender = new EmailSenderInfo();
            _content = new EmailInfo();
        }

        /// <summary>
        /// 邮件内部类
        /// </summary>
        public EmailSenderInfo Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        /// <summary>
        /// 邮件内部类
        /// </summary>
        public EmailInfo Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string ErrorMsg
        {
            get { return _errorMsg; }
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <returns>是/否</returns>
        public bool Send()
        {
            // Only validation can make Send return false; any exception from the SMTP client
            // escapes, so true means the message was handed to the client's Send without error.
            if (!IsValid)
            {
                return false;
            }
            // Must run before CreateSmtpClient, which reads _sender.EnableSsl; it changes the
            // shared Sender object, so the flag stays on for later sends.
            SetSsl();
            using (SmtpClient client = CreateSmtpClient())
            using (MailMessage msg = CreateMailMessage())
            // Mono's MailMessage.Dispose leaves the attachments' files open, so they are disposed too.
            using (msg.Attachments)
            {
                client.Send(msg);
            }
            return true;
        }

        /// <summary>
        /// 工厂方法创建，IEmailManager实例
        /// </summary>
        /// <returns></returns>
        public static IEmail CreateEmail()
        {
            return new EmailManager();
        }

        /// <summary>
        /// Checks caption, then body, then recipient count, and reports only the first missing
        /// item.
        /// </summary>
        private bool IsValid
        {
            get
            {
                if (_content.Caption == string.Empty)
                {
                    _errorMsg = "邮件标题不能为空！";
                    return false;
                }
                else if (_content.Content == string.Empty)
                {
                    _errorMsg = "邮件内容不能为空！";
                    return false;
                }
                else if (_content.ReceiveEmails.Count == 0)
                {
                    _errorMsg = "收件人地址不能为空！";
                    return false;
                }
                return true;
            }
        }

        private SmtpClient CreateSmtpClient()
        {
            SmtpClient smtp = new SmtpClient();
            smtp.UseDefaultCredentials = false;
            smtp.EnableSsl = _sender.EnableSsl;
            // With a null or empty host the client keeps its defaults from configuration and no
            // credentials are set.
            if (!string.IsNullOrEmpty(_sender.SmtpHost))
            {
                smtp.Host = _sender.SmtpHost;
                smtp.Port = _sender.SmtpPort;
                smtp.Credentials = new System.Net.NetworkCredential(_sender.UserName, _sender.Password);
            }
            return smtp;
        }

        private MailMessage CreateMailMessage()
        {
            MailMessage msg = new MailMessage();
            // The address comes from the sender settings and the display name from the content's
            // Sender field.
            msg.From = new MailAddress(_sender.SenderEmailAddress, _content.Sender);

            foreach (string recieve in _content.ReceiveEmails)
            {
                msg.To.Add(recieve);
            }
            msg.Subject = _content.Caption;
            msg.Body = _content.Content;
            msg.IsBodyHtml = _content.IsHtmlFormat;
            // The same encoding is applied to body and headers, so the subject and display names
            // follow it too.
            msg.BodyEncoding = _content.Encoding;
            msg.HeadersEncoding = _content.Encoding;

            foreach (string file in _content.Attachments)
            {
                // Each path is attached as a file with a generic binary media type, whatever its
                // extension.
                Attachment attch = new Attachment(file, "application/octet-stream");
                msg.Attachments.Add(attch);
            }

            return msg;
        }

        private void SetSsl()
        {
            if (_sender.SmtpHost != null && _sender.SmtpHost.Contains("gmail"))
            {
                _sender.EnableSsl = true;
            }
        }

    }

}
