// Stand-in for the NVelocity template engine, which NuGet does not serve; it holds only the members NVelocityTemplate calls.
// It merges references only: $name, ${name}, $!name, $!{name} and dotted property paths ($order.Customer.Name, through
// object properties or IDictionary entries); a reference that cannot be resolved is kept as written, the $! forms give "".
// No directives (#if, #foreach, #set, #macro and the rest are output as written), method calls, indexes, escapes or
// macros; the file resource loader is the only one.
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
