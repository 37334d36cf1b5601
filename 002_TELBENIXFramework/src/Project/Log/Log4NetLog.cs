/*
 * Implements the framework's ILog on top of one log4net logger, in two styles. The parameterless
 * level methods write the collected Message and Exception and then call Reset. The overloads with
 * arguments write only what they are given and leave that state alone. The Warning overloads
 * format the warning's caption, reason and detail as the message text and also pass the warning as
 * the exception. The collected state belongs to the instance and is shared by everyone who uses
 * it.
 */
using System;
using TELBENIX.Framework.Exceptions;

namespace TELBENIX.Framework.Project.Log
{
    /// <summary>
    /// 基于log4net的日志
    /// </summary>
    public class Log4NetLog : ILog
    {
        /// <summary>
        /// The wrapped logger, set once in the constructor and used by every method.
        /// </summary>
        private readonly log4net.ILog _log;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="log">log4net日志对象</param>
        public Log4NetLog(log4net.ILog log)
        {
            _log = log;
            // Starts with an empty builder, so Message can be appended to straight away.
            _message = new TELBENIX.Framework.Helper.String();
        }

        #region 属性

        private TELBENIX.Framework.Helper.String _message;
        /// <summary>
        /// 日志内容
        /// </summary>
        public TELBENIX.Framework.Helper.String Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private Exception _exception;
        /// <summary>
        /// 日志异常
        /// </summary>
        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }

        #endregion

        #region Fatal

        public void Fatal()
        {
            // Message is rendered to text here. Reset then swaps in a fresh builder and clears the
            // exception, so the next entry starts empty.
            _log.Fatal(_message.ToString(), _exception);
            Reset();
        }

        /// <summary>
        /// Writes only the given text. Any Message and Exception already collected wait for a later
        /// parameterless call.
        /// </summary>
        public void Fatal(string messgae)
        {
            _log.Fatal(messgae);
        }

        public void Fatal(Warning ex)
        {
            // The warning is passed both as formatted text and as the exception argument, so
            // log4net renders it after the text.
            _log.Fatal(GetWarningText(ex), ex);
        }

        public void Fatal(object messgae, Exception ex)
        {
            _log.Fatal(messgae, ex);
        }

        #endregion

        #region Error

        public void Error()
        {
            _log.Error(_message.ToString(), _exception);
            Reset();
        }

        public void Error(string messgae)
        {
            _log.Error(messgae);
        }

        public void Error(Warning ex)
        {
            _log.Error(GetWarningText(ex), ex);
        }

        public void Error(object messgae, Exception ex)
        {
            _log.Error(messgae, ex);
        }

        #endregion

        #region Warn

        public void Warn()
        {
            _log.Warn(_message.ToString(), _exception);
            Reset();
        }

        public void Warn(string messgae)
        {
            _log.Warn(messgae);
        }

        public void Warn(Warning ex)
        {
            _log.Warn(GetWarningText(ex), ex);
        }

        public void Warn(object messgae, Exception ex)
        {
            _log.Warn(messgae, ex);
        }

        #endregion

        #region Info / Debug

        public void Info()
        {
            _log.Info(_message.ToString(), _exception);
            Reset();
        }

        public void Info(string messgae)
        {
            _log.Info(messgae);
        }

        public void Debug()
        {
            _log.Debug(_message.ToString(), _exception);
            Reset();
        }

        public void Debug(string messgae)
        {
            _log.Debug(messgae);
        }

        #endregion

        /// <summary>
        /// 记录异常(Error级别)
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="ex">异常</param>
        public void LogException(string title, Exception ex)
        {
            // Uses the title as the whole message. Unlike Error(Warning), it adds no formatted
            // caption or reason.
            _log.Error(title, ex);
        }

        /// <summary>
        /// 记录警告(Warn级别)
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="warn">警告</param>
        public void LogWarn(string title, Warning warn)
        {
            // The warning is written at Warn level with the plain title as its text.
            _log.Warn(title, warn);
        }

        /// <summary>
        /// 写完一条日志后重新开始
        /// </summary>
        private void Reset()
        {
            // A new builder is created instead of the old one being cleared. A builder obtained
            // earlier through the Message getter keeps its contents but will no longer be logged.
            _message = new TELBENIX.Framework.Helper.String();
            _exception = null;
        }

        /// <summary>
        /// 警告的标题、错误信息及详细
        /// </summary>
        private static string GetWarningText(Warning warn)
        {
            var text = new TELBENIX.Framework.Helper.String();
            // Produces labelled lines for caption and reason, a label line, then the detail on its
            // own line. A null warn throws here.
            text.AppendLine("标题: {0}", warn.Caption);
            text.AppendLine("错误信息: {0}", warn.Reason);
            text.AppendLine("详细信息:");
            text.AppendLine(warn.Detail);
            return text.ToString();
        }
    }
}
