// Stand-in for Spring.NET's Spring.Core (see ContextRegistry.cs for what it covers and leaves out).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spring.Context.Support
{
    /// <summary>
    /// 由配置定义生成的上下文，每个定义只创建一个对象
    /// </summary>
    internal class ConfiguredApplicationContext : IApplicationContext
    {
        private readonly IDictionary<string, Type> _definitions;
        private readonly IDictionary<string, object> _objects = new Dictionary<string, object>();

        public ConfiguredApplicationContext(IDictionary<string, Type> definitions)
        {
            _definitions = definitions;
        }

        public T GetObject<T>()
        {
            var ids = _definitions.Where(p => typeof(T).IsAssignableFrom(p.Value)).Select(p => p.Key).ToList();
            if (ids.Count != 1)
            {
                throw new InvalidOperationException(string.Format("类型{0}应有一个对象定义，实有{1}个", typeof(T).FullName, ids.Count));
            }
            return GetObject<T>(ids[0]);
        }

        public T GetObject<T>(string name)
        {
            if (!_definitions.ContainsKey(name))
            {
                // An unknown id throws InvalidOperationException here, where Spring.NET throws
                // NoSuchObjectDefinitionException.
                throw new InvalidOperationException(string.Format("没有id为{0}的对象定义", name));
            }
            lock (_objects)
            {
                object value;
                if (!_objects.TryGetValue(name, out value))
                {
                    value = Activator.CreateInstance(_definitions[name]);
                    _objects.Add(name, value);
                }
                return (T)value;
            }
        }
    }
}
