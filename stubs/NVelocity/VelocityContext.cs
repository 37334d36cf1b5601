// 替身：代替 NuGet 上没有的 NVelocity 模板引擎，只含 NVelocityTemplate 调用的成员。
// 只合并引用：$name、${name}、$!name、$!{name} 以及点号属性路径（$order.Customer.Name，经对象属性或 IDictionary 项）；
// 解析不到的引用原样保留，$! 形式输出空。
// 不支持任何指令（#if、#foreach、#set、#macro 等原样输出）、方法调用、索引、转义和宏；只有文件资源加载器。
using System.Collections.Generic;

namespace NVelocity
{
    /// <summary>
    /// 模板数据上下文
    /// </summary>
    public class VelocityContext
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// 放入数据
        /// </summary>
        public void Put(string key, object value)
        {
            _values[key] = value;
        }

        internal bool TryGet(string key, out object value)
        {
            return _values.TryGetValue(key, out value);
        }
    }
}
