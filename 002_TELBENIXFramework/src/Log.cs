/*
 * Entry point to log4net for the framework. Config sets log4net up from a given file or from the
 * application configuration file. GetLogger wraps a log4net logger named after a type in the
 * framework's ILog.
 */
using System;
using System.IO;
using log4net.Config;
using TELBENIX.Framework.Project.Log;

namespace TELBENIX.Framework
{
    /// <summary>
    /// 日志帮助类(log4net)
    /// </summary>
    public class Log
    {
        /// <summary>
        /// 根据类型获取日志对象
        /// </summary>
        /// <param name="type">类型，作为日志名称</param>
        /// <returns></returns>
        public static ILog GetLogger(Type type)
        {
            // Each call creates a new wrapper, so the Message and Exception state is never shared
            // between two results of this method.
            return new Log4NetLog(log4net.LogManager.GetLogger(type));
        }

        /// <summary>
        /// 配置log4net：指定文件时读取该文件并监视其变化，否则读取应用程序配置文件
        /// </summary>
        /// <param name="path">log4net配置文件路径</param>
        public static void Config(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                XmlConfigurator.Configure();
                return;
            }
            // ConfigureAndWatch also reloads the configuration whenever the file changes.
            XmlConfigurator.ConfigureAndWatch(new FileInfo(path));
        }
    }
}
