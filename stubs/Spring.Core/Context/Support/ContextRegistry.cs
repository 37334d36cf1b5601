// Stand-in for Spring.NET's Spring.Core, which NuGet does not serve. It covers only what the framework calls:
// IApplicationContext.GetObject<T>() / GetObject<T>(name) and ContextRegistry.GetContext(), the one context of the
// process, built from the application's config file:
//   <configSections>
//     <section name="spring" type="Spring.Context.Support.ObjectsSectionHandler, Spring.Core" />
//   </configSections>
//   <spring>
//     <objects>
//       <object id="mailer" type="Namespace.Class, Assembly" />
//     </objects>
//   </spring>
// Each object is made once per context, on first request, with its public parameterless constructor.
// Left out: constructor arguments and property injection, prototypes (non-singletons), parent and child contexts,
// other resources (XML files, assembly resources), AOP, and every other member of Spring.NET.
using System;
using System.Configuration;

namespace Spring.Context.Support
{
    /// <summary>
    /// 上下文注册表：进程内唯一的应用上下文
    /// </summary>
    public static class ContextRegistry
    {
        private static readonly object _syncRoot = new object();
        private static IApplicationContext _context;

        /// <summary>
        /// 取得配置文件spring节所定义的上下文，没有该节时抛出异常
        /// </summary>
        /// <returns></returns>
        public static IApplicationContext GetContext()
        {
            lock (_syncRoot)
            {
                if (_context == null)
                {
                    _context = (IApplicationContext)ConfigurationManager.GetSection("spring");
                    if (_context == null)
                    {
                        throw new InvalidOperationException("配置文件中没有spring节");
                    }
                }
                return _context;
            }
        }
    }
}
