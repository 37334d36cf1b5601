// Stand-in for Spring.NET's Spring.Core (see Context/Support/ContextRegistry.cs for what it covers and leaves out).
namespace Spring.Context
{
    /// <summary>
    /// 应用上下文：按类型或名称取得配置的对象
    /// </summary>
    public interface IApplicationContext
    {
        /// <summary>
        /// 取得类型可赋给T的唯一对象，没有或多于一个时抛出异常
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        T GetObject<T>();

        /// <summary>
        /// 取得id为name的对象，id未配置时抛出异常
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name">对象id</param>
        /// <returns></returns>
        T GetObject<T>(string name);
    }
}
