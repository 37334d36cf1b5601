/*
 * Resolves objects from the Spring.NET application context that ContextRegistry supplies; the
 * context is fetched once in the constructor and reused by each Load, either by type or by
 * configured object name.
 */
using Spring.Context;
using Spring.Context.Support;

namespace TELBENIX.Framework.DI
{
    /// <summary>
    /// Spring容器
    /// </summary>
    internal class SpringContainer : IContainer
    {
        private IApplicationContext _context;
        public SpringContainer()
        {
            _context = ContextRegistry.GetContext();
        }

        public T Load<T>()
        {
            return _context.GetObject<T>();
        }

        public T Load<T>(string name) 
        {
            return _context.GetObject<T>(name);
        }
    }
}
