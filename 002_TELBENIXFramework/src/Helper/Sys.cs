/*
 * Resolves a configured path to a physical path under the application's base directory.
 */
using System;
using System.IO;

namespace TELBENIX.Framework.Helper
{
    /// <summary>
    /// 系统信息类
    /// </summary>
    public class Sys
    {
        /// <summary>
        /// 获取物理路径：绝对路径原样返回，相对路径或~/路径取自应用程序根目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetPhysicalPath(string path)
        {
            if (Path.IsPathRooted(path))
            {
                return path;
            }
            // Strips a leading "~" and any slashes, so "~/config/a.xml" becomes "config/a.xml".
            // Without this, "~" would end up as a folder name under the base directory.
            path = path.TrimStart('~').TrimStart('/', '\\');
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
    }
}
