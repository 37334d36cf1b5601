/*
 * Declares a leveled logging contract from Fatal down to Debug. Fatal, Error and Warn also accept
 * a Warning or a message with an exception, and settable Message and Exception properties sit
 * beside the no-argument overloads.
 */
using System;
using TELBENIX.Framework.Exceptions;
using TELBENIX.Framework.Helper;

namespace TELBENIX.Framework
{
    /// <summary>
    /// 日志接口
    /// </summary>
    public interface ILog
    {
        TELBENIX.Framework.Helper.String Message { get;  set; }

        Exception Exception { get;  set; }
         
        void Fatal();
        void Fatal(string messgae);
        void Fatal(Warning ex);
        void Fatal(object messgae, Exception ex);

        void Error();
        void Error(string messgae);
        void Error(Warning ex);
        void Error(object messgae, Exception ex);

        void Warn();
        void Warn(string messgae);
        void Warn(Warning ex);
        void Warn(object messgae, Exception ex);

        void Info();
        void Info(string messgae);

        void Debug();
        void Debug(string messgae);

        /// <summary>
        /// Titled entry points that log an exception or a Warning directly.
        /// </summary>
        void LogException(string title,Exception ex);
        void LogWarn(string title, Warning warn);
    }
}
