/*
 * Holds the data for one email: sender, recipients, caption, attachments, encoding, HTML flag and
 * body. The constructor creates the template through TemplateFactory. Reading Content renders that
 * template only while no body has been set, then keeps the result. Clear resets the message fields
 * for reuse but keeps the current Template.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELBENIX.Framework.Template;

namespace TELBENIX.Framework.Email
{
    /// <summary>
    /// 邮件信息类
    /// </summary>
    public class EmailInfo
    {
        private List<string> _receiveEmails;
        private List<string> _attachments;
        /// <summary>
        /// Defaults to UTF-8, and Clear restores the same default.
        /// </summary>
        private Encoding _encoding = Encoding.GetEncoding("utf-8");//设置编码        
        private string _content = string.Empty;
        private ITemplate _template;
        public EmailInfo()
        {
            _receiveEmails = new List<string>();
            _attachments = new List<string>();
            // Content falls back to this template, so replacing it has no effect once a non-empty
            // body has been cached.
            _template = TemplateFactory.CreateTemplate();
        }

        /// <summary>
        /// 发送者
        /// </summary>
        public string Sender { get; set; }

        /// <summary>
        /// 接收者
        /// </summary>
        public string ReceiveEmail
        {
            get
            {
                // Returns the first recipient, or null when the list is empty.
                return _receiveEmails.FirstOrDefault();
            }
            set
            {
                // Setting this appends rather than replaces, so assigning "a" and then "b" leaves
                // two recipients while the getter still returns "a".
                _receiveEmails.Add(value);
            }
        }

        /// <summary>
        /// 接受者集合
        /// </summary>
        public List<string> ReceiveEmails 
        {
            get
            {
                return _receiveEmails;
            }
            set
            {
                _receiveEmails = value;
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content 
        {
            // Reading Content may call the template, so the first read can be slower and depends
            // on the template's state at that moment.
            get { return GetContent(); }
            set {  _content = value;}
        }

        /// <summary>
        /// 是否HTML格式
        /// </summary>
        public bool IsHtmlFormat { get; set; }

        /// <summary>
        /// 附件集合
        /// </summary>
        public List<string> Attachments
        {
            get
            {
                return _attachments;
            }
            set
            {
                _attachments = value;
            }
        }

        /// <summary>
        /// 设置编码
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                return _encoding;
            }
            set
            {
                _encoding = value;
            }
        }

        /// <summary>
        /// 邮件模板
        /// </summary>
        public ITemplate Template
        {
            get
            {
                return _template;
            }
            set
            {
                _template = value;
            }
        }

        /// <summary>
        /// 清空发送者，接收者，附件
        /// </summary>
        public void Clear()
        {
            // New lists are created rather than the old ones emptied, so references already handed
            // out from ReceiveEmails or Attachments keep their old contents.
            _receiveEmails = new List<string>();
            _attachments = new List<string>();
            _encoding = Encoding.GetEncoding("utf-8");//设置编码            
            _content = string.Empty;
            IsHtmlFormat = false;
            Caption = string.Empty;
            Sender = string.Empty;
        }

        /// <summary>
        /// Only the empty string triggers rendering: a null body is returned as null. A rendered
        /// result is stored in _content, so later template changes are ignored until Clear or a
        /// Content assignment resets it to empty.
        /// </summary>
        private string GetContent()
        {
            if (_content == string.Empty)
            {
                _content = _template.GetResult();
            }
            return _content;
        }
    }
}
