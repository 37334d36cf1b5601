using System.Xml.Linq;

namespace TELBENIX.Framework.Helper
{
    /// <summary>
    /// Linq to XML 帮助类
    /// </summary>
    public class Linq
    {
        /// <summary>
        /// 读取XML文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        public static XDocument GetXmlDocument(string path)
        {
            using (var stream = System.IO.File.OpenRead(path))
            {
                return XDocument.Load(stream);
            }
        }
    }
}
