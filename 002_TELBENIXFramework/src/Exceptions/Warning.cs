/*
 * An exception type with extra display data: a caption, a reason, a detail text, the inner
 * exception and a show flag. Each constructor that takes a message chains to the three-argument
 * one. That constructor passes the message and inner exception to the base Exception and copies
 * them into Reason and Exception. IsShow defaults to true there unless it is given.
 */
using System;

namespace TELBENIX.Framework.Exceptions
{
    /// <summary>
    /// 警告
    /// </summary>
    public class Warning : Exception
    {
        /// <summary>
        /// The parameterless form sets nothing, so Reason and Exception stay null and IsShow is
        /// false, unlike the other constructors.
        /// </summary>
        public Warning() { }

        /// <param name="message"></param>
        public Warning(string message) : this(message, null) { }

        /// <param name="message"></param>
        /// <param name="ex"></param>
        public Warning(string message, Exception ex) : this(message, ex, true) { }

        /// <param name="message"></param>
        /// <param name="isShow"></param>
        public Warning(string message, bool isShow) : this(message, null, isShow) { }

        /// <param name="message"></param>
        /// <param name="ex"></param>
        /// <param name="isShow"></param>
        public Warning(string message, Exception ex, bool isShow)
            : base(message, ex)
        {
            this.Reason = message;
            this.Exception = ex;
            this.IsShow = isShow;
        }

        /// <summary>
        /// No constructor sets Caption or Detail; callers assign them after construction.
        /// </summary>
        private string _caption;
        /// <summary>
        /// 标题
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        private string _reason;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }

        private string _detail;
        /// <summary>
        /// 错误详细
        /// </summary>
        public string Detail
        {
            get { return _detail; }
            set { _detail = value; }
        }

        private Exception _exception;
        /// <summary>
        /// 内部异常
        /// </summary>
        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }

        private Boolean _isShow;
        /// <summary>
        /// 是否显示出来
        /// </summary>
        public Boolean IsShow
        {
            get { return _isShow; }
            set { _isShow = value; }
        }
    }
}
