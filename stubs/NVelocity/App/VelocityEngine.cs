// Part of the NVelocity stand-in: the engine (see the top of VelocityContext.cs: references only, no directives, file resource loader only).
using System.Collections.Generic;
using System.IO;
using System.Text;
using NVelocity.Runtime;

namespace NVelocity.App
{
    /// <summary>
    /// 模板引擎
    /// </summary>
    public class VelocityEngine
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        /// <summary>
        /// 设置引擎属性（键见 RuntimeConstants）
        /// </summary>
        public void SetProperty(string key, object value)
        {
            _properties[key] = value;
        }

        /// <summary>
        /// 初始化引擎
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// 合并模板字符串，写入 writer
        /// </summary>
        public bool Evaluate(VelocityContext context, TextWriter writer, string logTag, string inString)
        {
            new Template(inString).Merge(context, writer);
            return true;
        }

        /// <summary>
        /// 从文件资源路径按编码读取模板
        /// </summary>
        public Template GetTemplate(string name, string encoding)
        {
            object path;
            if (!_properties.TryGetValue(RuntimeConstants.FILE_RESOURCE_LOADER_PATH, out path))
            {
                path = ".";
            }
            return new Template(File.ReadAllText(Path.Combine((string)path, name), Encoding.GetEncoding(encoding)));
        }
    }
}
