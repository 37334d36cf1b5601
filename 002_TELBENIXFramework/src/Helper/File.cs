using System.IO;
using System.Text;

namespace TELBENIX.Framework.Helper
{
    /// <summary>
    /// 文件操作类
    /// </summary>
    public class File
    {
        /// <summary>
        /// 读取文件内容
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="encoding">编码</param>
        /// <returns></returns>
        public static string FileToString(string path, Encoding encoding)
        {
            return System.IO.File.ReadAllText(path, encoding);
        }

        /// <summary>
        /// 创建文件，目录不存在时一并创建
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="content">内容</param>
        public static void CreateFile(string path, string content)
        {
            string directory = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(directory);
            System.IO.File.WriteAllText(path, content);
        }
    }
}
