// Stand-in for Spring.NET's Spring.Core (see ContextRegistry.cs for what it covers and leaves out).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace Spring.Context.Support
{
    /// <summary>
    /// 配置节处理类：读取spring节下objects/object的id与type，生成应用上下文
    /// </summary>
    public class ObjectsSectionHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// 由配置节生成上下文
        /// </summary>
        public object Create(object parent, object configContext, XmlNode section)
        {
            var definitions = new Dictionary<string, Type>();
            foreach (XmlElement element in section.SelectNodes("objects/object"))
            {
                definitions.Add(element.GetAttribute("id"), Type.GetType(element.GetAttribute("type"), true));
            }
            return new ConfiguredApplicationContext(definitions);
        }
    }
}
