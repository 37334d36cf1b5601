using TELBENIX.Framework.DI;

namespace TELBENIX.Framework
{
    /// <summary>
    /// Ioc帮助类
    /// </summary>
    public class Ioc
    {
        /// <summary>
        /// 根据类型获取实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T Create<T>()
        {
            // An empty name makes the loader choose by type alone.
            return Create<T>(string.Empty);
        }

        /// <summary>
        /// 根据类型及名称获取实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public static T Create<T>(string name)
        {
            IContainer container = ContainerFactory.GetContainer();
            // A name that is whitespace only is treated like no name.
            if (string.IsNullOrWhiteSpace(name))
                return container.Load<T>(); 
            return container.Load<T>(name);
        }
    }
}
