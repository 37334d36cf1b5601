/*
 * Internal contract that resolves objects by type, or by type and name.
 */
namespace TELBENIX.Framework.DI
{
    /// <summary>
    /// 这是一个负责对象装配的容器的合约
    /// </summary>
    internal interface IContainer
    {
        T Load<T>();

        T Load<T>(string name);
    }
}
